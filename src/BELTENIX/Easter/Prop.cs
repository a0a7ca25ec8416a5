#pragma warning disable 1591
namespace BELTENIX.Easter
{
	using UnityEngine;

	/// <summary>
	/// A friendly prop with health, one the hero can protect.
	/// </summary>
	[RequireComponent(typeof(Health))]
	public class Prop : MonoBehaviour
	{
		public Health Health { get { return GetComponent<Health>(); } }
	}
}
#pragma warning restore 1591
