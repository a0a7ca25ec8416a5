#pragma warning disable 1591
namespace BELTENIX
{
	using BELTENIX.Driving;
	using UnityEngine;

	/// <summary>
	/// The gameplay camera: follows its target as the mode says (Gameplay at the height the camera
	/// started at), and shakes on request.
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		public const float SHAKE_STRENGTH_DEFAULT = 0.2f;

		public CameraMode Mode;
		public Transform Target;

		private Vector3 center;
		private float gameplayHeight;
		private float shakeStrength;
		private float shakeTime;

		public void Shake(float strength, float duration)
		{
			shakeStrength = strength;
			shakeTime = duration;
		}

		/// <summary>
		/// Follows the hero when shooting and the hero car when driving.
		/// </summary>
		public void SetupCamera()
		{
			Mode = CameraMode.Gameplay;
			if (Gameplay.Instance.GameMode == GameMode.Driving)
			{
				Target = HeroCar.Instance != null ? HeroCar.Instance.transform : null;
			}
			else
			{
				Target = Gameplay.Instance.Hero.transform;
			}
		}

		private void Awake()
		{
			center = transform.position;
			gameplayHeight = center.y;
		}

		private void Start()
		{
			SetupCamera();
		}

		private void Update()
		{
			if (Target != null)
			{
				center.x = Target.position.x;
				center.y = Mode == CameraMode.Cinematic ? Target.position.y : gameplayHeight;
			}
			shakeTime -= Time.deltaTime;
			transform.position = shakeTime > 0f ? center + (Vector3)(MathUtil.RandomOnUnitCircle() * shakeStrength) : center;
		}
	}
}
#pragma warning restore 1591
