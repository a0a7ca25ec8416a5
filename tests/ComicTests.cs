/*
 * Exercises comic, HUD and minigame behaviour-tree tasks. A shared base class builds each task on
 * a GameObject of its own. Actions are hung on a one-leaf tree and the engine is stepped until
 * they end. Conditions are evaluated once, in place, without a step. Touches are fed across
 * separate frames. Tests that touch the game singletons, HUD, camera or UI stack call Boot first.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Comic, HUD and dialogue tests: each task runs on a behaviour tree of its own.</summary>
public abstract class ComicTest : GameTest
{
	/// <summary>
	/// Names the new GameObject after the type and returns the added component, so every task gets
	/// its own object and the leaf and tree added later stay separate from other tasks.
	/// </summary>
	protected static T Task<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	protected static BTAction Run(ActionTask task)
	{
		// The leaf and the tree both live on the task's GameObject. Finish finds the tree through
		// leaf.GetComponent, so they must share that object.
		BTAction leaf = task.gameObject.AddComponent<BTAction>();
		leaf.action = task;
		task.gameObject.AddComponent<BehaviourTree>().root = leaf;
		return leaf;
	}

	/// <summary>Steps until the leaf has ended, then stops its tree so it does not start over.</summary>
	protected static Status Finish(BTAction leaf, int frames = 300)
	{
		// Steps while the leaf's status sits at or below Running in the enum order. If the frame
		// budget runs out first, the status is returned as it stands, so a caller may still get
		// Running.
		for (int i = 0; i < frames && leaf.status <= Status.Running; i++) Engine.Step();
		// Disabling the tree keeps a finished leaf from being run again on later steps. Tests that
		// want a second run enable it again.
		leaf.GetComponent<BehaviourTree>().enabled = false;
		return leaf.status;
	}

	protected static bool Check(ConditionTask condition)
	{
		// Reuses a BTCondition already on the object, so checking the same condition several times
		// does not pile up leaves.
		BTCondition leaf = condition.GetComponent<BTCondition>() ?? condition.gameObject.AddComponent<BTCondition>();
		leaf.condition = condition;
		// Executes the leaf directly with the condition's own transform as agent and no
		// blackboard. No engine step runs, so the result reflects the state at the moment of the
		// call.
		return leaf.Execute(condition.transform, null) == Status.Success;
	}

	protected static GameObject Ui(string name, Transform parent, params System.Type[] types)
	{
		GameObject go = new GameObject(name, types);
		// Passing false keeps the local position, so UI children sit relative to their canvas.
		go.transform.SetParent(parent, false);
		return go;
	}

	protected static void Drag(int finger, Vector2 from, Vector2 to)
	{
		// Begin, move and end each get their own step, so components see every phase on a separate
		// frame. Distinct finger ids keep overlapping touches apart.
		Input.BeginTouch(finger, from);
		Engine.Step();
		Input.MoveTouch(finger, to);
		Engine.Step();
		Input.EndTouch(finger);
		Engine.Step();
	}
}

public class ComicTests : ComicTest
{
	[Fact]
	public void SlidablesTakeTheirOwnTouchesAndTheWavesFollow()
	{
		Boot();
		Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
		ComicSlidable[] sliders = new ComicSlidable[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject go = Ui("Slider", canvas, typeof(RectTransform));
			// Each slider spans 100 by 100 around its position: the first at (200,100), the second
			// at (600,100). A drag that starts at a slider's centre therefore lands on that slider
			// only.
			go.GetComponent<RectTransform>().rect = new Rect(-50, -50, 100, 100);
			go.transform.localPosition = new Vector3(200 + 400 * i, 100, 0);
			sliders[i] = go.AddComponent<ComicSlidable>();
		}
		TransmitterGame transmitter = Task<TransmitterGame>();
		// Both wave components share one GameObject, so the position and scale effects act on the
		// same transform.
		transmitter.PositionWave = Ui("Wave", canvas, typeof(RectTransform)).AddComponent<UpdatePositionYFromSlidable>();
		transmitter.PositionWave.Slidable = sliders[0];
		transmitter.ScaleWave = transmitter.PositionWave.gameObject.AddComponent<UpdateScaleYFromSlidable>();
		transmitter.ScaleWave.Slidable = sliders[1];
		transmitter.SuccessText = Ui("Text", canvas, typeof(Text)).GetComponent<Text>();
		Transform wave = transmitter.PositionWave.transform;
		CheckSlidableDistance distance = Task<CheckSlidableDistance>();
		distance.Slidable = sliders[0];
		// The distance check is expected to fail at rest and to pass once the first slider has
		// been dragged 40 units up.
		distance.Threshold.value = 0.4f;
		Assert.False(Check(distance));

		Drag(0, new Vector2(200, 100), new Vector2(200, 140));
		Assert.True(Check(distance));
		Assert.Equal(new Vector3(200, 140, 0), sliders[0].transform.localPosition);
		// After the first drag the wave stays at local zero with scale y 0.5. The transmitter
		// still fails because the second slider has not moved.
		Assert.Equal(new Vector3(0, 0, 0), wave.localPosition);
		Assert.Equal(0.5f, wave.localScale.y);
		Assert.False(Check(transmitter));

		// A 33-unit drag on the second slider gives scale y 0.995, close enough for the
		// transmitter to succeed. One more step snaps the scale to exactly 1.
		Drag(1, new Vector2(600, 100), new Vector2(600, 133));
		Assert.Equal(0.995f, wave.localScale.y, 4);
		Assert.True(Check(transmitter));
		Engine.Step();
		Assert.Equal(1f, wave.localScale.y);
	}

	[Fact]
	public void ColourAndFadeTasksTweenToTheirTargets()
	{
		Image image = new GameObject("Image", typeof(Image)).GetComponent<Image>();
		ColorGraphic color = Task<ColorGraphic>();
		color.TargetGraphic = image;
		color.NewColor = new Color(1, 0, 0, 1);
		Assert.Equal(Status.Success, Finish(Run(color)));
		Assert.Equal(new Color(1, 0, 0, 1), image.color);

		CanvasGroup group = new GameObject("Panel", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
		NodeCanvas.Actions.FadeOut fadeOut = Task<NodeCanvas.Actions.FadeOut>();
		fadeOut.CanvasGroup = group;
		Assert.Equal(Status.Success, Finish(Run(fadeOut)));
		// The extra step lets Unity's end-of-frame destruction happen. After it, Unity's
		// overloaded == reports the destroyed group as null.
		Engine.Step();
		Assert.True(group == null);
	}

	[Fact]
	public void PopFadeOutHidesAndSlideFadeInComesBack()
	{
		CanvasGroup group = new GameObject("Panel", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
		group.transform.localPosition = new Vector3(10, 20, 0);
		PopFadeOut pop = Task<PopFadeOut>();
		pop.CanvasGroup = group;
		// With DestroyOnDone off, the panel is kept, deactivated and scaled to zero, so
		// SlideFadeIn can bring the same object back.
		pop.DestroyOnDone = false;
		Assert.Equal(Status.Success, Finish(Run(pop)));
		Assert.False(group.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, group.transform.localScale);

		SlideFadeIn slide = Task<SlideFadeIn>();
		slide.CanvasGroup = group;
		Assert.Equal(Status.Success, Finish(Run(slide)));
		// SlideFadeIn is expected to finish at the panel's original local position (10,20) with
		// full alpha.
		Assert.Equal(new Vector3(10, 20, 0), group.transform.localPosition);
		Assert.Equal(1f, group.alpha);
	}

	[Fact]
	public void TransformTasksRotateTheShortWayAndSlideToTheTarget()
	{
		Transform parent = new GameObject("Parent").transform;
		parent.position = new Vector3(100, 0, 0);
		Transform node = new GameObject("Node").transform;
		node.SetParent(parent, false);
		Rotate rotate = Task<Rotate>();
		rotate.Node = node;
		// Going from 0 to 270 the short way means turning backwards through 360. So after 30 steps
		// the angle lies between 271 and 359, not below 270.
		rotate.TargetAngle = 270;
		BTAction leaf = Run(rotate);
		Engine.Step(30);
		Assert.InRange(node.eulerAngles.z, 271f, 359f);
		Assert.Equal(Status.Success, Finish(leaf));
		Assert.Equal(270f, node.eulerAngles.z, 3);

		Slide slide = Task<Slide>();
		slide.Node = node;
		// Slide is expected to reach the target's world position (300,400), even though the node's
		// parent sits at x 100.
		slide.Target = new GameObject("Target").transform;
		slide.Target.position = new Vector3(300, 400, 0);
		Assert.Equal(Status.Success, Finish(Run(slide)));
		Assert.Equal(new Vector3(300, 400, 0), node.position);
	}

	[Fact]
	public void BlackBarsFrameTheCentreThenReset()
	{
		Boot();
		BELTENIX.UI.Transitions transitions = BeltenixGame.Instance.Transitions;
		MoveBlackBars move = Task<MoveBlackBars>();
		move.Center = Ui("Focus", transitions.transform, typeof(RectTransform)).transform;
		// The focus point is local to the transitions object. At (640,400) the top bar's offsetMin
		// y is expected at -270 and the bottom bar's offsetMax y at 350.
		move.Center.localPosition = new Vector3(640, 400, 0);
		Assert.Equal(Status.Success, Finish(Run(move)));
		Assert.Equal(new Vector2(0, -270), transitions.BarTop.offsetMin);
		Assert.Equal(new Vector2(0, 350), transitions.BarBottom.offsetMax);

		Assert.Equal(Status.Success, Finish(Run(Task<ResetBlackBars>())));
		Assert.Equal(Vector2.zero, transitions.BarTop.offsetMin);
		Assert.False(transitions.BlackBarsMoving);
	}

	/// <summary>
	/// Runs its children in order starting from a remembered index and returns the first status
	/// that is not Success. On the next tick it resumes at that same child instead of starting
	/// over.
	/// </summary>
	private class Sequence : BTNodeBase
	{
		/// <summary>
		/// Index of the child to run next. It carries across ticks so a Running child is resumed,
		/// and only OnReset sets it back to zero.
		/// </summary>
		private int current;

		public T Add<T>() where T : ActionTask
		{
			// Each leaf and its action live on the sequence's own GameObject. Connect appends the
			// leaf after the earlier ones, so the order of Add calls is the order of execution.
			BTAction leaf = gameObject.AddComponent<BTAction>();
			leaf.action = gameObject.AddComponent<T>();
			Connect(leaf);
			return (T)leaf.action;
		}

		protected override Status OnExecute(Component agent, Blackboard blackboard)
		{
			for (; current < outConnections.Count; current++)
			{
				Status status = outConnections[current].Execute(agent, blackboard);
				// Returning here leaves current unchanged, so a Running or failed child is the one
				// executed next time.
				if (status != Status.Success) return status;
			}
			return Status.Success;
		}

		protected override void OnReset() { current = 0; }
	}

	/// <summary>
	/// Declares the Comic flag, so the test can see whether playing a comic pauses objects
	/// registered under that flag.
	/// </summary>
	private class Pausable : IPausable
	{
		public bool Paused;

		public PauseFlags PauseFlags { get { return PauseFlags.Comic; } }

		public void OnPause() { Paused = true; }

		public void OnResume() { Paused = false; }
	}

	[Fact]
	public void PlayComicHoldsThePauseUntilTheComicLeavesThroughItsDoor()
	{
		Boot();
		Pausable pausable = new Pausable();
		PauseStack.Instance.AddPausable(pausable);
		// Scenes are registered by name as factories. The door points at a room whose scene name
		// is "Room", which builds a floor object when loaded.
		SceneManager.RegisterScene("Room", () => new GameObject("Floor"));
		DoorNode door = ScriptableObject.CreateInstance<DoorNode>();
		door.Room = ScriptableObject.CreateInstance<RoomNode>();
		door.Room.SceneName = "Room";
		CanvasGroup panel = null;
		// The comic scene is a canvas holding a fade panel, a touch target, and a sequence of
		// tasks run in the order they are added. The panel is captured so the test can read its
		// alpha after the scene loads.
		SceneManager.RegisterScene("Comic", () =>
		{
			GameObject root = new GameObject("Comic", typeof(RectTransform), typeof(Canvas));
			Comic comic = root.AddComponent<Comic>();
			panel = Ui("Panel", root.transform, typeof(RectTransform), typeof(CanvasGroup)).GetComponent<CanvasGroup>();
			Collider2D target = Ui("Target", root.transform, typeof(RectTransform), typeof(Collider2D)).GetComponent<Collider2D>();
			// With a 100 by 100 target, the test expects a touch at (500,500) to leave the comic
			// running and a touch at the origin to move it on.
			target.size = new Vector2(100, 100);
			Sequence sequence = root.AddComponent<Sequence>();
			root.AddComponent<BehaviourTree>().root = sequence;
			sequence.Add<ComicScenePreload>().Comic = comic;
			sequence.Add<FadeIn>().CanvasGroup = panel;
			sequence.Add<InputTarget>().TouchTarget = target;
			sequence.Add<DisableSkipping>();
			sequence.Add<ComicSceneExitDoor>().Comic = comic;
			sequence.Add<ComicSceneUnload>().Comic = comic;
			sequence.Add<EndComic>().Comic = comic;
		});
		PlayComic play = Task<PlayComic>();
		play.ComicKey = "Comic";
		play.NextDoorNode = door;
		BTAction playing = Run(play);

		// After 90 steps the comic is expected to be on top of the UI stack, the room preloaded,
		// the panel faded in, comic-flagged objects paused and the skip button shown.
		Engine.Step(90);
		Assert.Equal("Comic", BeltenixGame.Instance.UIStack.Peek());
		Assert.True(SceneManager.GetSceneByName("Room").isLoaded);
		Assert.Equal(1f, panel.alpha);
		Assert.True(pausable.Paused);
		Assert.True(Gameplay.Instance.Hud.SkipButton.activeSelf);
		Input.BeginTouch(0, new Vector2(500, 500));
		Engine.Step(5);
		Assert.Equal(Status.Running, playing.status);

		// Touching the target lets the rest of the sequence finish within 10 steps. The navigator
		// then holds the door's room, the pause is lifted, the skip button is hidden and the UI
		// stack is empty.
		Input.BeginTouch(1, Vector2.zero);
		Assert.Equal(Status.Success, Finish(playing, 10));
		Assert.Equal(door.Room, Gameplay.Instance.Navigator.CurrentRoom);
		Assert.True(SceneManager.GetSceneByName("Room").isLoaded);
		Assert.False(Gameplay.Instance.Hud.SkipButton.activeSelf);
		Assert.False(pausable.Paused);
		Assert.Equal("", BeltenixGame.Instance.UIStack.Peek());

		// The second run ends through the skip button instead of a touch and is expected to finish
		// within two steps with the same cleanup.
		playing.GetComponent<BehaviourTree>().enabled = true;
		Engine.Step(90);
		Assert.True(Gameplay.Instance.Hud.SkipButton.activeSelf);
		Gameplay.Instance.Hud.SkipButton.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(Status.Success, Finish(playing, 2));
		Assert.False(Gameplay.Instance.Hud.SkipButton.activeSelf);
		Assert.Equal("", BeltenixGame.Instance.UIStack.Peek());
	}

	[Fact]
	public void WipeMeshSitsOnTheCameraForTheLengthOfItsClip()
	{
		Boot();
		AnimationClip clip = new AnimationClip { name = "Wipe", length = 0.5f };
		GameObject prefab = new GameObject("Wipe", typeof(Animator));
		prefab.GetComponent<Animator>().clips = new[] { clip };
		CreateWipeMesh create = Task<CreateWipeMesh>();
		create.WipeMeshPrefab = prefab.AddComponent<WipeMesh>();
		create.WipeAnimation = clip;
		BTAction leaf = Run(create);
		// With a 0.5 s clip, the task is expected to still be running after 25 steps and to
		// succeed within 10 more. Meanwhile the wipe sits under the main camera with WipeScale 2.
		Engine.Step(25);
		GameObject wipe = create.SaveWipeMeshAs.value;
		Assert.Equal(Camera.main.transform, wipe.transform.parent);
		Assert.Equal(2f, wipe.GetComponent<WipeMesh>().WipeScale);
		Assert.Equal(Status.Running, leaf.status);
		Assert.Equal(Status.Success, Finish(leaf, 10));

		SetWipeMeshCenter center = Task<SetWipeMeshCenter>();
		// The wipe is handed over through the blackboard parameter, and the new centre is expected
		// to land on its WipeMesh component.
		center.WipeMesh.value = wipe;
		center.NewCenter.value = Vector3.one;
		Finish(Run(center));
		Assert.Equal(Vector3.one, wipe.GetComponent<WipeMesh>().WipeCenter);
	}

	[Fact]
	public void TouchConditionsAnswerATouchAndAPointInTheCollider()
	{
		Boot();
		InputAny any = Task<InputAny>();
		Assert.False(Check(any));
		Input.BeginTouch(0, Vector2.zero);
		Engine.Step();
		Assert.True(Check(any));

		// The collider box is centred at (640,360) with size 100 by 100. The test expects a Point
		// at the world origin to count as inside and one at (1,0,0) not to.
		GameObject box = new GameObject("Box", typeof(RectTransform), typeof(Canvas), typeof(Collider2D));
		box.transform.position = new Vector3(640, 360, 0);
		box.GetComponent<Collider2D>().size = new Vector2(100, 100);
		ContainsPoint contains = Task<ContainsPoint>();
		contains.Collider = box.GetComponent<Collider2D>();
		contains.Point = new GameObject("Point").transform;
		Assert.True(Check(contains));
		contains.Point.position = new Vector3(1, 0, 0);
		Assert.False(Check(contains));
	}

	[Fact]
	public void PusherGlowsRepelTheBodiesUntilTheGameStops()
	{
		Boot();
		GameObject content = new GameObject("Content", typeof(RectTransform), typeof(Canvas));
		GameObject body = Ui("Body", content.transform, typeof(RectTransform), typeof(CanvasGroup), typeof(Rigidbody2D));
		body.transform.localPosition = new Vector3(100, 0, 0);
		PusherGame pusher = Task<PusherGame>();
		pusher.ContentParent.value = content;
		BTAction leaf = Run(pusher);
		// One step starts the game before the touch begins, so the touch reaches a game that is
		// already running.
		Engine.Step();
		Input.BeginTouch(0, Vector2.zero);
		Engine.Step(3);
		Image glow = content.GetComponentInChildren<Image>();
		// A touch at zero is expected to spawn a glow Image at local zero under the content. It
		// pushes the body, which sits 100 units to the right, towards +x, and the glow is removed
		// once the touch ends.
		Assert.Equal(Vector3.zero, glow.transform.localPosition);
		Assert.True(body.GetComponent<Rigidbody2D>().velocity.x > 0f);
		Input.EndTouch(0);
		Engine.Step();
		Assert.True(glow == null);

		// Disabling the tree and resetting the leaf stops the game. After 61 more steps the body
		// is expected to be destroyed.
		leaf.GetComponent<BehaviourTree>().enabled = false;
		leaf.Reset();
		Engine.Step(61);
		Assert.True(body == null);
	}

	[Fact]
	public void MapGameSucceedsAtTheSpotAndZoom()
	{
		Boot();
		ScrollRect scroll = new GameObject("Scroll", typeof(RectTransform), typeof(ScrollRect)).GetComponent<ScrollRect>();
		scroll.content = Ui("Map", scroll.transform, typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
		scroll.content.gameObject.AddComponent<BELTENIX.UI.Zoomable>();
		MapGame map = Task<MapGame>();
		map.ScrollRect = scroll;
		map.TargetScrollRectPosition.value = new Vector2(-300, 100);
		map.TargetZoomableZoom.value = 1.25f;
		map.RunningText = map.SuccessText = Ui("Text", null, typeof(Text)).GetComponent<Text>();
		// Content at (-295,95) is near the target (-300,100) with zoom 1.25, yet the check fails
		// before the N key. The position is set again after the step, so the key press is the only
		// difference between the two checks.
		scroll.content.anchoredPosition = new Vector2(-295, 95);
		Assert.False(Check(map));

		Input.PressKey(KeyCode.N);
		Engine.Step();
		scroll.content.anchoredPosition = new Vector2(-295, 95);
		Assert.True(Check(map));
		// Success is also expected to disable the ScrollRect.
		Assert.False(scroll.enabled);
	}

	[Fact]
	public void PowerGaugeDrainsEachSecondAndFillsOnEachSuccess()
	{
		Boot();
		GameObject go = new GameObject("Gauge", typeof(RectTransform), typeof(Slider));
		PowerGaugeGame gauge = go.AddComponent<PowerGaugeGame>();
		gauge.PowerGauge = go.GetComponent<Slider>();
		gauge.FailOnEmpty.value = true;
		// The gauge wraps an InputAny condition as its child, so a touch is what counts as a
		// success.
		BTCondition tap = go.AddComponent<BTCondition>();
		tap.condition = go.AddComponent<InputAny>();
		gauge.Connect(tap);
		go.AddComponent<BehaviourTree>().root = gauge;
		Engine.Step(60);
		// After 60 steps the gauge reads 0.4. One tapped step adds 0.05 and drains one step's
		// share of 0.1, giving 0.4 + 0.05 - 0.1/60, about 0.4483.
		Assert.Equal(0.4f, gauge.PowerGauge.value, 4);
		Input.BeginTouch(0, Vector2.zero);
		Engine.Step();
		Assert.Equal(0.4f + 0.05f - 0.1f / 60f, gauge.PowerGauge.value, 4);

		while (gauge.status == Status.Running) Engine.Step();
		Assert.Equal(Status.Failure, gauge.status);
		Assert.Equal(0f, gauge.PowerGauge.value);
		// With InitialFill raised to 0.99 and one step taken, a single tap is expected to make the
		// gauge succeed.
		gauge.InitialFill.value = 0.99f;
		Engine.Step();
		Input.BeginTouch(1, Vector2.zero);
		Engine.Step();
		Assert.Equal(Status.Success, gauge.status);
	}

	[Fact]
	public void ChargeSmackSucceedsOnlyWhenLetGoPastTheThreshold()
	{
		ChargeSmackGame smack = Task<ChargeSmackGame>();
		smack.Node = smack.transform;
		BTAction leaf = Run(smack);
		Engine.Step();
		// Holding Space for 265 steps and releasing is expected to fail. Holding a touch for 600
		// steps tilts the node to 60 degrees, and releasing then succeeds.
		Input.PressKey(KeyCode.Space);
		Engine.Step(265);
		Input.ReleaseKey(KeyCode.Space);
		Engine.Step();
		Assert.Equal(Status.Failure, leaf.status);

		Engine.Step();
		Input.BeginTouch(0, Vector2.zero);
		Engine.Step(600);
		Assert.Equal(60f, smack.transform.eulerAngles.z, 3);
		Input.EndTouch(0);
		Assert.Equal(Status.Success, Finish(leaf, 2));
	}

	[Fact]
	public void CanvasGroupAlphaIsComparedByMode()
	{
		CanvasGroup group = new GameObject("Panel", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
		CheckCanvasGroupAlpha alpha = Task<CheckCanvasGroupAlpha>();
		alpha.CanvasGroup = group;
		// A CanvasGroup starts at alpha 1, so the default mode passes against 1 and GreaterThan
		// fails. LessThan passes once alpha drops to 0.4.
		alpha.Value.value = 1f;
		Assert.True(Check(alpha));
		alpha.CheckMode = CheckCanvasGroupAlpha.Mode.GreaterThan;
		Assert.False(Check(alpha));
		alpha.CheckMode = CheckCanvasGroupAlpha.Mode.LessThan;
		group.alpha = 0.4f;
		Assert.True(Check(alpha));
	}
}
