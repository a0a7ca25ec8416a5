using UnityEngine;

/// <summary>
/// The blur image effect on the gameplay camera, on while enabled.
/// </summary>
public class CameraPostProcess : MonoBehaviour
{
}
