using UnityEngine;

/// <summary>
/// The hero's normal movement; the story only switches it off.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
}
