/// <summary>
/// Kind of item that a killed star fruit leaves for the SATI to eat (Spawner_Enemies.SpawnRandomItem).
/// The files name no kind; the seed is the one that every stage drops.
/// </summary>
public enum EatingItemType { Seed }
