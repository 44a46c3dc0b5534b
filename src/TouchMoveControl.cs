using UnityEngine;

/// <summary>
/// The game's normal touch control; the story only switches it on and off.
/// </summary>
public class TouchMoveControl : MonoBehaviour
{
}
