using System;
using BELTENIX.Quests;
using UnityEngine;

namespace BELTENIX.World
{
/// <summary>
/// An NPC the hero talks to by walking into its trigger, which is reported to the quests under
/// the NPC's name. The symbols are shown by QuestController.UpdateOverheadSymbols.
/// </summary>
public class WorldNpc : MonoBehaviour
{
	public GameObject EventSymbol;
	public GameObject TurnInSymbol;

	public event Action<Hero> HeroInteracted;

	private void OnTriggerEnter2D(Collider2D other)
	{
		Hero hero = other.GetComponentInParent<Hero>();
		if (hero == null)
		{
			return;
		}
		Gameplay.Instance.Quests.ReportProgress(QuestEventType.NpcInteracted, name);
		if (HeroInteracted != null)
		{
			HeroInteracted(hero);
		}
	}
}
}
