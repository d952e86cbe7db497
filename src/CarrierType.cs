/// <summary>
/// Kind of score carrier text (Text_Score): the combos and the bonuses for what remains at the end.
/// The order is the title animation index.
/// </summary>
public enum CarrierType { ComboPet, ComboShaker, ComboDanger, ScoreRemainHealth, ScoreRemainShot, ScoreRemainShip }
