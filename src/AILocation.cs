using UnityEngine;

/// <summary>
/// Marks a place enemy AI can go to.
/// </summary>
public class AILocation : MonoBehaviour
{
}
