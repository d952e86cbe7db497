using UnityEngine;

/// <summary>
/// A fixed formation of enemies loaded from Prefabs/40_Play/Patterns/...: each child's local position is
/// where one enemy of the formation appears, relative to the spawn origin.
/// </summary>
public class Pattern : MonoBehaviour
{
}
