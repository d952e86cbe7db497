using UnityEngine;

/// <summary>
/// The background earth that Mng_Earth lines up with the selected earth.
/// </summary>
public class BG_Earth : MonoBehaviour
{
}
