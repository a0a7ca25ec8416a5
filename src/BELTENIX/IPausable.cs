#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// Something the PauseStack pauses when a pause covers its flags.
	/// </summary>
	public interface IPausable
	{
		PauseFlags PauseFlags { get; }

		void OnPause();

		void OnResume();
	}
}
#pragma warning restore 1591
