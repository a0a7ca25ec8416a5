/*
 * Runs HUD tasks through the base class's Task, Run and Finish helpers and checks what the HUD
 * shows.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using BELTENIX.UI.Hud;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class HudTests : ComicTest
{
	[Fact]
	public void TitleBarPlaysThenTheGoArrowPointsAndMovablesSlide()
	{
		Boot();
		HudController hud = Gameplay.Instance.Hud;
		PlayTitleBar title = Task<PlayTitleBar>();
		title.Arrow = GoArrow.Direction.Left;
		BTAction leaf = Run(title);
		Engine.Step(2);
		Assert.True(hud.TitleBar.gameObject.activeSelf);
		Assert.Equal("Quest Started", hud.TitleBar.Label.text);
		// While the title bar plays, the go arrow stays hidden.
		Assert.False(hud.GoArrow.gameObject.activeSelf);
		Assert.Equal(Status.Success, Finish(leaf));
		Assert.False(hud.TitleBar.gameObject.activeSelf);
		Assert.True(hud.GoArrow.gameObject.activeSelf);
		// Once the task ends, the title bar hides and the arrow shows, turned 180 degrees to point
		// left.
		Assert.Equal(180f, hud.GoArrow.transform.eulerAngles.z, 3);
		hud.PlayTitleBar(TitleBarType.QuestFailed);
		Assert.Equal("Quest Failed", hud.TitleBar.Label.text);

		UpdateComicMovable hide = Task<UpdateComicMovable>();
		hide.Movable = new GameObject("Movable").AddComponent<ComicMovable>();
		hide.EffectMode = UpdateComicMovable.Mode.Hide;
		Finish(Run(hide));
		Engine.Step(30);
		// 30 frames after the hide task, the movable sits at y -1000.
		Assert.Equal(new Vector3(0, -1000, 0), hide.Movable.transform.localPosition);
		UpdateComicMovable show = Task<UpdateComicMovable>();
		show.Movable = hide.Movable;
		Finish(Run(show));
		Engine.Step(30);
		// A second task with the default mode brings the movable back to zero.
		Assert.Equal(Vector3.zero, hide.Movable.transform.localPosition);
	}
}
