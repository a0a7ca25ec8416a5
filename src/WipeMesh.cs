using UnityEngine;

/// <summary>
/// A full-screen wipe in front of the camera: a hole of WipeScale around WipeCenter, driven by
/// the wipe animation.
/// </summary>
public class WipeMesh : MonoBehaviour
{
	public float WipeScale;
	public Vector3 WipeCenter;
}
