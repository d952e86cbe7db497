using UnityEngine;

/// <summary>
/// One earth of the play scene (the normal earth or the ocean hero ship): where the SATI and the
/// pets stand on it, and how far it reaches.
/// </summary>
public class Earth : MonoBehaviour
{
	public Transform Tf_SATIPos;
	public Transform[] Tf_PetPos;
	/// <summary>
	/// The earth's reach from the centre of the earth: what comes inside it has arrived.
	/// </summary>
	public float Radius = 400f;

	/// <summary>
	/// The earth's trigger (no physics engine raises it here): enemies and missiles that have arrived
	/// attack the earth.
	/// </summary>
	void FixedUpdate()
	{
		if(GameManager.gameState != GameState.Play)
			return;
		Vector3 Center = Mng_Earth.Tf_CenterOfEarth.position;
		foreach(EnemiesBaseAI enemy in FindObjectsOfType(typeof(EnemiesBaseAI)))
			if(Vector3.Distance(enemy.transform.position, Center) <= Radius)
				enemy.AttackToEarth();
		foreach(EnemyMissile missile in FindObjectsOfType(typeof(EnemyMissile)))
			if(Vector3.Distance(missile.transform.position, Center) <= Radius)
				missile.AttackToEarth();
	}
}
