using UnityEngine;

/// <summary>
/// One earth of the play scene (the normal earth or the ocean hero ship): where the SATI and the
/// pets stand on it.
/// </summary>
public class Earth : MonoBehaviour
{
	public Transform Tf_SATIPos;
	public Transform[] Tf_PetPos;
}
