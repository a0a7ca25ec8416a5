#pragma warning disable 1591
namespace BELTENIX
{
	using BELTENIX.GameCenter;
	using BELTENIX.UI;
	using UnityEngine;

	/// <summary>
	/// The application root, kept across scene loads. It owns the overlay stack and the screen
	/// transitions (set by the scene, else found in the children).
	/// </summary>
	public class BeltenixGame : MonoBehaviour
	{
		public Transitions Transitions;

		public static BeltenixGame Instance { get; private set; }

		public UIStack UIStack { get; private set; }

		private void Awake()
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			UIStack = new UIStack();
			if (Transitions == null)
			{
				Transitions = GetComponentInChildren<Transitions>();
			}
		}

		private void Start()
		{
			GameCenterUtil.Authenticate();
		}

		private void Update()
		{
			UIStack.Update();
		}
	}
}
#pragma warning restore 1591
