/// <summary>
/// The class of an enemy that sets its life bar, shield and effect sizes and its drop rules
/// (EnemiesBaseAI.getCategory).
/// </summary>
public enum EnemyCategory { Normal, DropShip, Boss }
