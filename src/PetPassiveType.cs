/// <summary>
/// Passive skill of a mini-SATI pet.
/// </summary>
public enum PetPassiveType { None }
