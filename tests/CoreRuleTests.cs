/*
 * Checks two core rules. The first is which overlay scenes the UI stack keeps active, hides or
 * destroys as overlays are pushed and popped. The second is how flagged pauses nest and resume.
 */
using System.Linq;
using BELTENIX;
using BELTENIX.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the core jobs rest on: the overlay stack's scene cleaning and the pause flags.
/// </summary>
public class CoreRuleTests : CoreTest
{
	private class Probe : IPausable
	{
		public string Log = string.Empty;

		public PauseFlags PauseFlags { get; set; }

		/// <summary>
		/// Appends "p" on each pause and "r" on each resume, so the log shows the exact sequence of
		/// calls.
		/// </summary>
		public void OnPause() { Log += "p"; }

		public void OnResume() { Log += "r"; }
	}

	[Fact]
	public void StackKeepsStackedScenesAndPreloadsAndDestroysTheRestOnceHidden()
	{
		Boot();
		// A preloads P, B preloads C, and C turns KeepAncestorPreloads off.
		Overlay("A", o => o.PreloadScenes.Add("P"));
		Overlay("P");
		Overlay("B", o => o.PreloadScenes.Add("C"));
		Overlay("C", o => o.KeepAncestorPreloads = false);
		UIStack stack = BeltenixGame.Instance.UIStack;
		string States(int frames)
		{
			Engine.Step(frames);
			// One character per overlay in the order A, P, B, C: x if never built or destroyed, +
			// if active, - if built but hidden.
			return string.Concat("APBC".Select(n => !Built.TryGetValue(n.ToString(), out UIOverlay o) || o == null ? 'x' : o.gameObject.activeSelf ? '+' : '-'));
		}
		object popped = null;
		stack.Push("A", result => popped = result);
		Assert.Equal("+-xx", States(2));
		stack.Push("B");
		Assert.Equal("--+-", States(3));
		stack.Push("C");
		// Pushing C, which drops ancestor preloads, destroys A, P and B. Popping rebuilds them one
		// level at a time.
		Assert.Equal("xxx+", States(1));
		stack.Pop();
		Assert.Equal("xx+-", States(2));
		stack.Pop();
		Assert.Equal("+-xx", States(3));
		stack.Pop("yes");
		Assert.Equal(("xxxx", "yes"), (States(1), popped));
	}

	[Fact]
	public void PausesNestByFlagsAndResumeOnlyWhatTheyPaused()
	{
		Probe world = new Probe { PauseFlags = PauseFlags.World };
		Probe comic = new Probe { PauseFlags = PauseFlags.Comic };
		Probe late = new Probe { PauseFlags = PauseFlags.World };
		PauseStack.Instance.AddPausable(world);
		PauseStack.Instance.AddPausable(comic);
		PauseStack.Instance.Pause(PauseFlags.World);
		// Each Resume undoes the latest pause: first the All pause, which resumes only comic, then
		// the World pause. Late was added after both and receives no call.
		PauseStack.Instance.Pause(PauseFlags.All);
		PauseStack.Instance.AddPausable(late);
		PauseStack.Instance.Resume();
		Assert.Equal(("p", "pr"), (world.Log, comic.Log));
		PauseStack.Instance.Resume();
		PauseStack.Instance.Resume();
		Assert.Equal(("pr", "pr", string.Empty), (world.Log, comic.Log, late.Log));
	}
}
