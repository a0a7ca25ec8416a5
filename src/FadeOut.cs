/*
 * Leaves the first child sprite visible for SafeDuration seconds, fades it out over FadeDuration,
 * then destroys the object. A DOTween sequence built in Start drives this. World pause pauses the
 * sequence and resume plays it, and OnDestroy kills it.
 */
using UnityEngine;
using DG.Tweening;
using BELTENIX;
using UnityEngine.SceneManagement;

public class FadeOut : MonoBehaviour, IPausable
{
	public float SafeDuration = 6f;
	public float FadeDuration = 2f;
	private Sequence fadeOut;

	public PauseFlags PauseFlags
	{
		get
		{
			return PauseFlags.World;
		}
	}

	private void Awake()
	{
		PauseStack.Instance.AddPausable(this);
	}

	public void Start()
	{
		fadeOut = DOTween.Sequence();
		// Insert at time SafeDuration delays the fade. With defaults, it runs from 6 to 8 seconds.
		fadeOut.Insert(SafeDuration, GetComponentInChildren<SpriteRenderer>().DOFade(0, FadeDuration));
		fadeOut.OnComplete(() => Destroy(gameObject));
	}

	private void OnDestroy()
	{
		PauseStack.Instance.RemovePausable(this);
		// fadeOut is still null if the object is destroyed before Start runs.
		if (fadeOut != null)
		{
			fadeOut.Kill();
		}
	}

	public void OnPause()
	{
		fadeOut.Pause();
	}

	public void OnResume()
	{
		fadeOut.Play();
	}
}
