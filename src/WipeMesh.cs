using UnityEngine;

/// <summary>
/// A full-screen wipe in front of the camera: a hole of WipeScale around WipeCenter, driven by
/// the wipe animation. No renderer is here, so the mesh is neither built nor drawn.
/// </summary>
public class WipeMesh : MonoBehaviour
{
	public float WipeScale;
	public Vector3 WipeCenter;
}
