#pragma warning disable 1591
namespace BELTENIX.Driving
{
	using UnityEngine;

	/// <summary>
	/// A road section scrolling back at Speed; while DoLoop it jumps forward by Length each time it
	/// has scrolled Length, so the road repeats.
	/// </summary>
	public class SimpleLoopingSection : MonoBehaviour
	{
		public bool DoLoop = true;
		public float Speed = 10f;
		public float Length = 20f;

		private void Update()
		{
			transform.localPosition -= new Vector3(Speed * Time.deltaTime, 0f);
			if (DoLoop && transform.localPosition.x <= -Length)
			{
				transform.localPosition += new Vector3(Length, 0f);
			}
		}
	}
}
#pragma warning restore 1591
