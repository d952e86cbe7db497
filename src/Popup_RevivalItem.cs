using UnityEngine;

/// <summary>
/// The popup that offers a revival item; while it is open a stage does not end.
/// </summary>
public class Popup_RevivalItem : MonoBehaviour
{
}
