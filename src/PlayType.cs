/// <summary>
/// Kind of play of a stage; sheets store it as a number. The ready box plays the value as its animation
/// index (Shield borrows index 8, PetParty has no picture of its own).
/// </summary>
public enum PlayType { Normal, OceanHero, SafeReturn, RockTheRock, LimitedChance, RunAndRun, Boss, Survival, PetParty, Shield }
