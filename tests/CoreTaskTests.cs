/*
 * Runs core behaviour-tree tasks as leaves, several per test, then steps the engine. It reads each
 * leaf's status along with its effects on the fade, camera, animator, pools, blackboard and UI.
 */
using System.Linq;
using BELTENIX;
using NodeCanvas.Actions;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a core behaviour tree task.
/// </summary>
public class CoreTaskTests : CoreTest
{
	[Fact]
	public void FadeTransitionWaitsForTheFade()
	{
		Boot();
		Image fade = BeltenixGame.Instance.Transitions.Fade;
		FadeTransition toRed = Leaf<FadeTransition>();
		toRed.Type = FadeTransition.FadeType.FadeToColor;
		toRed.FadeColor = new Color(1, 0, 0, 1);
		Engine.Step(30);
		// Fading to red is expected to still be running after 30 steps and done after 62, leaving
		// the fade image red.
		Assert.Equal(Status.Running, Result(toRed));
		Engine.Step(32);
		Assert.Equal((Status.Success, new Color(1, 0, 0, 1)), (Result(toRed), fade.color));
		FadeTransition back = Leaf<FadeTransition>();
		// With default settings and WaitUntilDone off, this second fade is expected to succeed and
		// bring the fade alpha back to 0.
		back.WaitUntilDone = false;
		Engine.Step(62);
		Assert.Equal((Status.Success, 0f), (Result(back), fade.color.a));
	}

	[Fact]
	public void CameraTasksSetModeTargetBlurAndShake()
	{
		Boot();
		CameraController camera = Gameplay.Instance.CameraController;
		SetCameraMode cinematic = Leaf<SetCameraMode>();
		cinematic.CameraMode = CameraMode.Cinematic;
		cinematic.Target.value = new GameObject("Npc");
		cinematic.Target.value.transform.position = new Vector3(3, 4, 0);
		cinematic.Blurry = true;
		Engine.Step(2);
		// Cinematic mode follows the target at (3,4) while keeping the camera at z -10, and Blurry
		// turns the post-process on.
		Assert.Equal(new Vector3(3, 4, -10), camera.transform.position);
		Assert.True(camera.GetComponent<CameraPostProcess>().enabled);
		// A default SetCameraMode is expected to return to gameplay mode on the hero with blur
		// off. The shake moves the camera, which settles back within 15 more steps.
		Leaf<SetCameraMode>();
		Leaf<ShakeCamera>();
		Engine.Step(2);
		Assert.Equal((CameraMode.Gameplay, "Hero", false), (camera.Mode, camera.Target.name, camera.GetComponent<CameraPostProcess>().enabled));
		Assert.NotEqual(new Vector3(0, 0, -10), camera.transform.position);
		Engine.Step(15);
		Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
	}

	[Fact]
	public void PlayAnimationWaitsForTheClipAndTheAnimatorIsFound()
	{
		GameObject actor = new GameObject("Actor", typeof(Animator));
		AnimationClip clip = new AnimationClip { name = "Wave", length = 0.5f };
		actor.GetComponent<Animator>().clips = new[] { clip };
		// With animator speed 2 and a 0.5 s clip, the leaf is expected to be running after 15
		// steps and to succeed two steps later.
		actor.GetComponent<Animator>().speed = 2f;
		PlayAnimation play = Leaf<PlayAnimation>(actor);
		play.Animation = clip;
		GameObject holder = new GameObject("Holder");
		actor.transform.SetParent(holder.transform);
		GetAnimatorInChildren find = Leaf<GetAnimatorInChildren>(holder);
		find.SaveAs.dataName = "animator";
		// The first lookup finds the animator below holder and stores it as "animator". This one
		// has no animator below its own object and fails.
		GetAnimatorInChildren none = Leaf<GetAnimatorInChildren>();
		Engine.Step(15);
		Assert.Equal(Status.Running, Result(play));
		Assert.True(actor.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Wave"));
		Engine.Step(2);
		Assert.Equal(Status.Success, Result(play));
		Assert.Equal((Status.Success, Status.Failure), (Result(find), Result(none)));
		Assert.Same(actor.GetComponent<Animator>(), holder.GetComponent<Blackboard>().GetValue<Animator>("animator"));
	}

	[Fact]
	public void ClonesArePlacedPooledAndThePoolDestroyed()
	{
		GameObject spot = new GameObject("Spot");
		spot.transform.position = new Vector3(4, 1, 0);
		GameObject crate = new GameObject("Crate");
		// The crate is scaled by 3, yet its clone is expected at unit scale, at the spot's
		// position and parented to it.
		crate.transform.localScale = new Vector3(3, 3, 3);
		InstantiateGameObject2 clone = Leaf<InstantiateGameObject2>();
		clone.overrideAgent.value = crate;
		clone.ClonePosition.value = spot;
		clone.Parent.value = spot;
		clone.SaveCloneAs.dataName = "clone";
		GameObject barrel = new GameObject("Barrel");
		// Both pooled leaves spawn the barrel into a pool named NodeCanvas, whose two children are
		// the placed clones.
		foreach (InstantiatePreloadedGameObject pooled in new[] { Leaf<InstantiatePreloadedGameObject>(), Leaf<InstantiatePreloadedGameObject>() })
		{
			pooled.overrideAgent.value = barrel;
			pooled.ClonePosition.value = spot;
			pooled.SaveCloneAs.dataName = "clone";
		}
		Engine.Step(3);
		Transform crateClone = clone.GetComponent<Blackboard>().GetValue<GameObject>("clone").transform;
		Assert.Equal((new Vector3(4, 1, 0), spot.transform, Vector3.one), (crateClone.position, crateClone.parent, crateClone.localScale));
		Transform pool = GameObject.Find("NodeCanvas").transform;
		Assert.Equal((2, new Vector3(4, 1, 0)), (pool.Cast<Transform>().Count(), pool.GetChild(1).position));
		Leaf<DestroySpawnPool>();
		Engine.Step(1);
		Assert.False(PoolManager.Pools.TryGetValue("NodeCanvas", out SpawnPool _));
	}

	[Fact]
	public void NullAndOnScreenChecks()
	{
		Boot();
		IsOnScreen seen = Leaf<IsOnScreen>();
		IsOnScreen away = Leaf<IsOnScreen>();
		// At x 50 the second object is expected to be off screen. A CheckNull with nothing
		// assigned succeeds.
		away.transform.position = new Vector3(50, 0, 0);
		CheckNull unset = Leaf<CheckNull>();
		Engine.Step(1);
		Assert.Equal(new[] { Status.Success, Status.Failure, Status.Success }, new[] { Result(seen), Result(away), Result(unset) });
	}

	[Fact]
	public void ButtonClickEndsTheWaitAndTheLabelShowsTheTimer()
	{
		Button button = new GameObject("Ok", typeof(Button)).GetComponent<Button>();
		WaitForButtonPressed wait = Leaf<WaitForButtonPressed>();
		wait.Button = button;
		UpdateTextLabelTimer timer = Leaf<UpdateTextLabelTimer>();
		timer.TextLabel = new GameObject("Timer", typeof(Text)).GetComponent<Text>();
		timer.TimerValue.dataName = "time";
		// The timer value 3.456 is expected to show rounded to two decimals with an "s" suffix,
		// giving "3.46s".
		timer.GetComponent<Blackboard>().SetValue("time", 3.456f);
		Engine.Step(2);
		Assert.Equal((Status.Running, "3.46s"), (Result(wait), timer.TextLabel.text));
		button.onClick.Invoke();
		Engine.Step(1);
		Assert.Equal(Status.Success, Result(wait));
	}

	[Fact]
	public void GraphicGetsColourAndImageSpriteAtNativeSize()
	{
		Image image = new GameObject("Icon", typeof(Image)).GetComponent<Image>();
		SetGraphicColor colour = Leaf<SetGraphicColor>();
		colour.TargetGraphic = image;
		colour.NewColor = new Color(0, 1, 0, 0.5f);
		SetImageSprite sprite = Leaf<SetImageSprite>();
		sprite.TargetImage = image;
		sprite.NewSprite = new Sprite { rect = new Rect(0, 0, 64, 48) };
		// SetNativeSize is expected to resize the rect to the sprite's 64 by 48.
		sprite.SetNativeSize = true;
		Engine.Step(1);
		Assert.Equal((new Color(0, 1, 0, 0.5f), sprite.NewSprite, 64f, 48f), (image.color, image.sprite, image.GetComponent<RectTransform>().rect.width, image.GetComponent<RectTransform>().rect.height));
	}
}
