using UnityEngine;

/// <summary>
/// The blur image effect on the gameplay camera, on while enabled. No renderer is here, so it
/// draws nothing.
/// </summary>
public class CameraPostProcess : MonoBehaviour
{
}
