using UnityEngine;

/// <summary>
/// The popup that offers to revive the earth; while it is open a stage does not end.
/// </summary>
public class Popup_Revival : MonoBehaviour
{
}
