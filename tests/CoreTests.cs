/*
 * Each test builds the objects or tasks for one core component and drives them frame by frame with
 * Engine.Step. Tests that need the game running call Boot first. Tasks go under the one-leaf tree
 * from CoreTest: Leaf<T> makes the tree, Decorate puts a decorator above the task, and Result
 * reads the status the tree kept once the task ended. Overlay registers a scene builder by name,
 * and Built then lets a test check whether that overlay was left showing. Logged captures console
 * output so tests can check log lines.
 */
using BELTENIX;
using BELTENIX.GameCenter;
using BELTENIX.Saves;
using BELTENIX.UI;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a core job, started as the game starts it.
/// </summary>
public class CoreTests : CoreTest
{
	[Fact]
	public void BootSceneStartsTheGame()
	{
		Boot();
		Assert.NotNull(BeltenixGame.Instance.Transitions);
		// After boot, the hero is also the enemies' target.
		Assert.Same(Gameplay.Instance.Hero, Gameplay.Instance.EnemyTarget);
		Assert.Equal("Gameplay", Gameplay.Instance.gameObject.scene.name);
	}

	[Fact]
	public void PopupTasksEndWhenTheirOverlayPops()
	{
		Boot();
		// All three scenes are registered before any task asks for them, so a push can build them;
		// each builder stores its overlay in Built.
		Overlay("ConfirmationPopup");
		Overlay("MessagePopup");
		Overlay("Shop");
		UIStack stack = BeltenixGame.Instance.UIStack;
		ConfirmationPopup yes = Leaf<ConfirmationPopup>();
		Engine.Step(2);
		Assert.True(Built["ConfirmationPopup"].gameObject.activeSelf);
		// Popping with a ConfirmationInfo is what ends the first popup as Success, as the last
		// assert checks.
		stack.Pop(new ConfirmationInfo());
		// These three leaves start together; the stack top after three frames is Shop, the scene
		// the PushUIOverlay task asked for.
		ConfirmationPopup no = Leaf<ConfirmationPopup>();
		MessagePopup message = Leaf<MessagePopup>();
		PushUIOverlay push = Leaf<PushUIOverlay>();
		push.SceneName = "Shop";
		Engine.Step(3);
		Assert.Equal("Shop", stack.Peek());
		// The push task stays Running as long as its overlay is still on the stack.
		Assert.Equal(Status.Running, Result(push));
		stack.Pop();
		stack.Pop();
		stack.Pop();
		Engine.Step(1);
		// The second confirmation was closed by a plain Pop with no ConfirmationInfo, so it ends
		// as Failure; the message and push tasks end as Success once their overlays are popped.
		Assert.Equal(new[] { Status.Success, Status.Failure, Status.Success, Status.Success }, new[] { Result(yes), Result(no), Result(message), Result(push) });
	}

	[Fact]
	public void DeferredPreloadsAndComicsLoadHidden()
	{
		Boot();
		// The setup callback runs before the overlay is stored, so Map already lists Extras as a
		// deferred preload when the stack pushes it.
		Overlay("Map", o => o.DeferredPreloadScenes.Add("Extras"));
		Overlay("Extras");
		Overlay("Comic01");
		BeltenixGame.Instance.UIStack.Push("Map");
		Engine.Step(1);
		Leaf<LoadDeferredPreloads>();
		Leaf<PreloadComic>().ComicKey = "Comic01";
		// The preloads and the comic are built but left inactive, so nothing shows on top of Map.
		Engine.Step(2);
		Assert.False(Built["Extras"].gameObject.activeSelf);
		Assert.False(Built["Comic01"].gameObject.activeSelf);
	}

	[Fact]
	public void PositionsConvertBetweenWorldAndOverlay()
	{
		Boot();
		// The transitions object's transform serves as the overlay canvas for the conversion.
		Transform canvas = BeltenixGame.Instance.Transitions.transform;
		GameObject thing = new GameObject("Thing");
		thing.transform.position = new Vector3(1, 2, 0);
		Vector3 onScreen = thing.transform.PositionInSpace(canvas);
		Assert.Equal(new Vector3(712, 504, 10), onScreen);
		// Converting the screen point back with the static overload gives the world point the test
		// started from.
		Assert.Equal(new Vector3(1, 2, 0), SceneUtil.PositionInSpace(onScreen, true, null));
		// A bare object with no canvas above it does not count as being in overlay space.
		Assert.False(SceneUtil.IsInOverlaySpace(thing.transform));
	}

	[Fact]
	public void RenderingGivesTexturesOfTheAskedSize()
	{
		Camera camera = new GameObject("Camera", typeof(Camera)).GetComponent<Camera>();
		// Only the height is asked for; the width is derived from it, so 360 gives 640.
		Texture2D shot = SceneUtil.RenderCameraToTexture(camera, 360);
		bool drawn = false;
		// The draw callback records whether a render texture was active while it ran.
		Texture2D gui = SceneUtil.RenderGUIToTexture(() => drawn = RenderTexture.active != null, 64, 32);
		Assert.Equal((640, 360, 64, 32), (shot.width, shot.height, gui.width, gui.height));
		Assert.True(drawn);
		// The camera's target texture is null again after the render.
		Assert.Null(camera.targetTexture);
	}

	[Fact]
	public void BlinkOutBlinksFasterThenGoesUnlessPaused()
	{
		BlinkOut blink = new GameObject("Coin", typeof(SpriteRenderer)).AddComponent<BlinkOut>();
		SpriteRenderer sprite = blink.GetComponent<SpriteRenderer>();
		// Counts how many times the sprite switches between shown and hidden over the next 30
		// frames.
		int Changes()
		{
			int changes = 0;
			for (int i = 0; i < 30; i++)
			{
				bool was = sprite.enabled;
				Engine.Step(1);
				changes += sprite.enabled != was ? 1 : 0;
			}
			return changes;
		}
		// After 210 frames the sprite is still shown; the 4 or 5 switches over frames 240 to 270
		// show that blinking has begun by then.
		Engine.Step(210);
		Assert.True(sprite.enabled);
		Engine.Step(30);
		Assert.InRange(Changes(), 4, 5);
		// The 600 paused frames must not advance the timer, or the coin would be gone before the
		// later checks.
		PauseStack.Instance.Pause(PauseFlags.World);
		Engine.Step(600);
		PauseStack.Instance.Resume();
		Engine.Step(60);
		// More switches per 30 frames than before, 6 or 7 against 4 or 5, is what shows the blink
		// speeding up.
		Assert.InRange(Changes(), 6, 7);
		Engine.Step(60);
		// Unity's overloaded equality makes a destroyed component compare equal to null; 420
		// unpaused frames have passed by this point.
		Assert.True(blink == null);
	}

	[Fact]
	public void FadeOutFadesAfterItsSafeTimeAndHoldsWhilePaused()
	{
		FadeOut fade = new GameObject("Gib", typeof(SpriteRenderer)).AddComponent<FadeOut>();
		SpriteRenderer sprite = fade.GetComponent<SpriteRenderer>();
		Engine.Step(420);
		float alpha = sprite.color.a;
		// After 420 frames the alpha is partway between opaque and clear.
		Assert.InRange(alpha, 0.1f, 0.9f);
		PauseStack.Instance.Pause(PauseFlags.World);
		Engine.Step(600);
		// The alpha must not change while the world is paused.
		Assert.Equal(alpha, sprite.color.a);
		PauseStack.Instance.Resume();
		Engine.Step(62);
		// 62 more unpaused frames, 482 in all, are enough for the object to be destroyed.
		Assert.True(fade == null);
	}

	[Fact]
	public void MapZoomsWithKeysAndPinch()
	{
		ScrollRect scroll = new GameObject("Scroll", typeof(ScrollRect)).GetComponent<ScrollRect>();
		scroll.GetComponent<RectTransform>().rect = new Rect(0, 0, 1280, 720);
		GameObject map = new GameObject("Map", typeof(RectTransform));
		map.transform.SetParent(scroll.transform, false);
		Zoomable zoom = map.AddComponent<Zoomable>();
		// Each press and each release gets its own frame; one N press and five M presses leave the
		// zoom at 0.5.
		for (int i = 0; i < 6; i++)
		{
			Input.PressKey(i == 0 ? KeyCode.N : KeyCode.M);
			Engine.Step(1);
			Input.ReleaseKey(i == 0 ? KeyCode.N : KeyCode.M);
			Engine.Step(1);
		}
		Assert.Equal(0.5f, zoom.CurrentZoom);
		Input.BeginTouch(0, new Vector2(500, 300));
		Input.BeginTouch(1, new Vector2(700, 300));
		Engine.Step(1);
		// The two touches start 200 apart and end 250 apart, a factor of 1.25, so the scale goes
		// from 0.5 to 0.625.
		Input.MoveTouch(0, new Vector2(475, 300));
		Input.MoveTouch(1, new Vector2(725, 300));
		Engine.Step(1);
		Assert.Equal(0.625f, map.transform.localScale.y, 4);
		// Scrolling stays off while two fingers are down.
		Assert.False(scroll.horizontal);
		Input.EndTouch(0);
		Engine.Step(1);
		// With one touch ended, scrolling is back on.
		Assert.True(scroll.vertical);
	}

	[Fact]
	public void ForwarderRaisesCollisionAndTriggerEvents()
	{
		Collider2DEventForwarder wall = new GameObject("Wall", typeof(Collider2D)).AddComponent<Collider2DEventForwarder>();
		GameObject zone = new GameObject("Zone", typeof(Collider2D));
		zone.GetComponent<Collider2D>().isTrigger = true;
		Collider2DEventForwarder sensor = zone.AddComponent<Collider2DEventForwarder>();
		// The trigger zone sits between the ball's start at y 10 and the wall at y 0, so the
		// falling ball passes through the zone before hitting the wall.
		zone.transform.position = new Vector3(0, 5, 0);
		string seen = string.Empty;
		wall.CollisionEntered += c => seen += "hit " + c.gameObject.name + ";";
		sensor.TriggerEntered += c => seen += "in " + c.name + ";";
		sensor.TriggerExited += c => seen += "out;";
		GameObject ball = new GameObject("Ball", typeof(Collider2D), typeof(Rigidbody2D));
		ball.transform.position = new Vector3(0, 10, 0);
		ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -60);
		Engine.Step(12);
		// Trigger handlers get the other collider and read its name; the collision handler reads
		// it from the collision's game object.
		Assert.Equal("in Ball;out;hit Ball;", seen);
	}

	[Fact]
	public void LabelFollowsLanguageChangesAndKeys()
	{
		Resources.Register("Localization/Language.tr", new TextAsset("{\"Hero\": \"Yiğit\", \"Hero_DollyMissing\": \"Dolly nerede?\"}"));
		GameObject go = new GameObject("Label", typeof(Text), typeof(Outline));
		// The object stays inactive until the key is set, so the first localization on activation
		// uses "Hero".
		go.SetActive(false);
		Text text = go.GetComponent<Text>();
		text.font = new Font { name = "BulletproofBB" };
		LocalizeText label = go.AddComponent<LocalizeText>();
		label.Key = "Hero";
		go.SetActive(true);
		// The text is shown in upper case.
		Assert.Equal("HERO", text.text);
		LanguageManager.Instance.ChangeLanguage("tr");
		// Turkish casing turns "i" into dotted capital "İ". For this language the font changes to
		// Arial bold and the outline distance halves.
		Assert.Equal(("YİĞİT", "Arial", FontStyle.Bold, new Vector2(0.5f, -0.5f)), (text.text, text.font.name, text.fontStyle, go.GetComponent<Outline>().effectDistance));
		SetText set = Leaf<SetText>();
		set.TargetText = label;
		set.NewKey = "Hero_DollyMissing";
		Engine.Step(1);
		Assert.Equal("DOLLY NEREDE?", text.text);
		LanguageManager.Instance.ChangeLanguage("en");
		// Back in English, the original font, normal style and full outline distance return.
		Assert.Equal(("BulletproofBB", FontStyle.Normal, new Vector2(1f, -1f)), (text.font.name, text.fontStyle, go.GetComponent<Outline>().effectDistance));
		SetText missing = Leaf<SetText>();
		missing.TargetText = label;
		missing.NewKey = "Nowhere";
		Engine.Step(2);
		// An unknown key empties the label, yet the task still succeeds.
		Assert.Equal((string.Empty, Status.Success), (text.text, Result(missing)));
	}

	[Fact]
	public void AdMessagesAreRaisedAsEvents()
	{
		Boot();
		string seen = string.Empty;
		FreeWheelAdCallback.AdRequestFailed += () => seen += "failed;";
		FreeWheelAdCallback.AdSlotLoaded += () => seen += "loaded;";
		FreeWheelAdCallback.AdRequestEnded += () => seen += "ended;";
		FreeWheelAdCallback.AdShowEnded += () => seen += "shown;";
		// This first request comes before any server info is set, so it gives the "failed" event.
		FreeWheel.RequestAds();
		Engine.Step(1);
		// Once server info is set, the next request loads and ends, and the show ends after the
		// 120 frames.
		FreeWheelAdCallback.SetServerInfo(true);
		FreeWheel.RequestAds();
		Engine.Step(1);
		FreeWheel.ShowAds();
		Engine.Step(120);
		Assert.Equal("failed;loaded;ended;shown;", seen);
		// The fourth server info entry ends with "_loading".
		Assert.EndsWith("_loading", FreeWheel.ServerInfo[3]);
	}

	[Fact]
	public void AdIsRequestedShownAndCounted()
	{
		Boot();
		RequestAd request = Leaf<RequestAd>();
		// With WaitUntilDone set, the request stays Running for two frames and succeeds on the
		// third.
		request.WaitUntilDone = true;
		Engine.Step(2);
		Assert.Equal(Status.Running, Result(request));
		Engine.Step(1);
		IsAdReady ready = Leaf<IsAdReady>();
		BlinkOut blink = new GameObject("Coin").AddComponent<BlinkOut>();
		ShowAd show = Leaf<ShowAd>();
		Engine.Step(1);
		Assert.Equal((Status.Success, Status.Success), (Result(request), Result(ready)));
		// While the ad shows, pause on resume is blocked and the world is paused, so the blinking
		// coin is disabled.
		Assert.True(Gameplay.Instance.BlockPauseOnResume);
		Assert.False(blink.enabled);
		// Real time has to pass, not just frames, for the show to count; the later show without
		// this sleep fails.
		System.Threading.Thread.Sleep(1100);
		string log = Logged(() => Engine.Step(121));
		Assert.Equal(Status.Success, Result(show));
		// The successful show counts one ad view and logs the music unmute.
		Assert.Equal(1, Gameplay.Instance.Hero.HeroProfile.Statistics[Statistic.AdViewCount]);
		Assert.True(blink.enabled);
		Assert.Contains("Unmute_Music", log);
		// The world is paused here by the test itself, so the coin stays disabled after this
		// failed show too.
		PauseStack.Instance.Pause(PauseFlags.World);
		FreeWheel.RequestAds();
		Engine.Step(1);
		ShowAd tooShort = Leaf<ShowAd>();
		Engine.Step(122);
		Assert.Equal(Status.Failure, Result(tooShort));
		// The failed show leaves the ad view count at 1.
		Assert.Equal(1, Gameplay.Instance.Hero.HeroProfile.Statistics[Statistic.AdViewCount]);
		Assert.False(blink.enabled);
	}

	[Fact]
	public void AchievementIsReportedOnceAtFullProgress()
	{
		Achievement achievement = ScriptableObject.CreateInstance<Achievement>();
		achievement.GameCenterId = "beat_darrell";
		GameCenterUtil.CompleteAchievement(achievement);
		// The second call for the same achievement sends no second report, and the one without an
		// id sends none.
		GameCenterUtil.CompleteAchievement(achievement);
		GameCenterUtil.CompleteAchievement(ScriptableObject.CreateInstance<Achievement>());
		// The single report carries the id at 100 percent progress.
		Assert.Equal(("beat_darrell", 100f, true), Assert.Single(GKAchievementReporter.Reports));
	}

	[Fact]
	public void InverterSwapsSuccessAndFailure()
	{
		CheckNull unset = Leaf<CheckNull>();
		CheckNull set = Leaf<CheckNull>();
		set.value.value = set.gameObject;
		// Each inverter goes between the keeping root and its check. The check on the unset value
		// then reports Failure, and the one pointed at its own object reports Success.
		Decorate<BTInverter>(unset);
		Decorate<BTInverter>(set);
		Engine.Step(1);
		Assert.Equal((Status.Failure, Status.Success), (Result(unset), Result(set)));
	}

	[Fact]
	public void TimeOutFailsOrSucceedsWhenTheChildIsTooSlow()
	{
		WaitForButtonPressed wait = Leaf<WaitForButtonPressed>();
		BTTimeOut timeOut = Decorate<BTTimeOut>(wait);
		timeOut.TimerLength = 0.5f;
		timeOut.TimeRemainingOutput.dataName = "left";
		WaitForButtonPressed other = Leaf<WaitForButtonPressed>();
		Decorate<BTTimeOut>(other).TimeOutStatus = BTTimeOut.TimeOutReturnStatus.ReturnSuccess;
		Engine.Step(15);
		// 15 frames take 0.25 off a 0.5 timer, so 30 frames use up all of it.
		Assert.Equal(0.25f, wait.GetComponent<Blackboard>().GetValue<float>("left"), 3);
		Engine.Step(15);
		// After 30 frames the timeout has run out, so the task fails as set.
		Assert.Equal(Status.Failure, Result(wait));
		// The timed-out child leaf has been reset to Resting.
		Assert.Equal(Status.Resting, wait.GetComponent<BTAction>().status);
		Engine.Step(270);
		// After 300 frames in all, the second timeout, set to report success, has ended as
		// Success.
		Assert.Equal(Status.Success, Result(other));
	}

	[Fact]
	public void SetPausedPausesTheFlaggedAndResumes()
	{
		BlinkOut blink = new GameObject("Coin").AddComponent<BlinkOut>();
		SetPaused comic = Leaf<SetPaused>();
		// A comic pause leaves the world running, so the coin stays enabled.
		comic.PauseFlags = PauseFlags.Comic;
		Engine.Step(1);
		Assert.True(blink.enabled);
		// A SetPaused with its defaults pauses the world, which disables the coin.
		Leaf<SetPaused>();
		Engine.Step(1);
		Assert.False(blink.enabled);
		Leaf<SetPaused>().PauseMode = SetPaused.Mode.Resume;
		Engine.Step(1);
		Assert.True(blink.enabled);
	}

	[Fact]
	public void AudioTasksPostEventsAndEmptyKeysOnlyWarn()
	{
		Leaf<PlayMusic>().EventKey = "Music_Plaza";
		Leaf<PlayMusic>().EventKey = "Music_Plaza";
		Leaf<PlaySound>().EventKey = "Coin";
		PlaySound empty = Leaf<PlaySound>();
		string log = Logged(() => Engine.Step(1));
		// Splitting on the key gives two parts, so the music event is logged exactly once although
		// two tasks posted it.
		Assert.Equal(2, log.Split("Music_Plaza").Length);
		Assert.Contains("Audio event Coin on Agent", log);
		// An empty sound key only logs a warning; the task still ends as Success.
		Assert.Contains("Warning: Invalid sound event key.", log);
		Assert.Equal(Status.Success, Result(empty));
	}
}
