#pragma warning disable 1591
namespace BELTENIX.Steering
{
	/// <summary>
	/// One slot of a SteeringAgent; empty while Target is null.
	/// </summary>
	public class SteeringBehaviourHandle
	{
		public SteeringBehaviour Target { get; set; }
	}
}
#pragma warning restore 1591
