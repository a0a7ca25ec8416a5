using UnityEngine;

/// <summary>
/// A gate opened by charging it up.
/// </summary>
public class ChargeGate : MonoBehaviour
{
	public float Charge;

	public void Empty()
	{
		Charge = 0f;
	}
}
