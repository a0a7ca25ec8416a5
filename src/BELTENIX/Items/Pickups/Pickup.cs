/*
 * A trigger collectible. When something enters the trigger, CanPickup decides whether it may be
 * taken. If RequireDolly is set, the dolly must be following, or the hero's dolly-missing dialogue
 * plays instead. OnPickup then adds Inventory to the gameplay inventory chosen by InventoryType
 * and reports each entry to quests. It plays the sound, persists state and spawns effects, then
 * destroys Cleanup. Both steps are virtual.
 */
using DG.Tweening;
using BELTENIX;
using BELTENIX.Items.Pickups;
using BELTENIX.Quests;
using BELTENIX.World;
using System.Linq;
using UnityEngine;

namespace BELTENIX.Items.Pickups
{
[RequireComponent(typeof(Collider2D))]
public class Pickup : MonoBehaviour
{
	private const float SPAWN_OFFSET_Y = 0.25f;

	public InventoryType InventoryType;
	public Inventory Inventory;
	public GameObject Cleanup;
	public string AudioKey;
    public ParticleSystem HeroEffect;

	public bool RequireDolly;

	protected void Reset()
	{
		// Reset runs when the component is added or reset in the editor. It makes the collider a
		// trigger on the HeroTrigger layer.
		GetComponent<Collider2D>().isTrigger = true;
		gameObject.layer = LayerMask.NameToLayer("HeroTrigger");
	}

	protected virtual void OnPickup(Transform pickerUpper)
	{
        // Takes the first key that is a NewItemData, if any.
        NewItemData newItemData = Inventory.Items.FirstOrDefault(kvp => kvp.Key is NewItemData).Key as NewItemData;

        // This check must come before the Add below. Once added, the count would be above zero and
        // the new-item panel would never show.
        if (newItemData != null && Gameplay.Instance.MergedInventory[newItemData] <= 0)
        {
            Gameplay.Instance.Hud.NewItemPanel.Show(newItemData.GetNewItemInfo());
        }

        Gameplay.Instance.GetInventory(InventoryType).Add(Inventory);

        foreach (Inventory.Entry entry in Inventory.Entries)
        {
            Gameplay.Instance.Quests.ReportProgress(QuestEventType.ItemCollected, entry.ItemID.Value);
        }

		if (!string.IsNullOrEmpty(AudioKey))
		{
			Audio.PostEvent(AudioKey, Cleanup.gameObject);
		}

		var persistable = Cleanup.GetComponent<Persistable>();
		if (persistable != null)
		{
			persistable.PersistToInventory();
		}

        if (HeroEffect != null)
        {
            ParticleSystem heroEffect = Instantiate(HeroEffect);
            heroEffect.transform.SetParent(pickerUpper, false);
        }

		var position = transform.position;
		// The burst spawns 0.25 above the pickup with z forced to 0.
		position.y += SPAWN_OFFSET_Y;
		position.z = 0f;
		Instantiate(Resources.Load<ParticleSystem>("Prefabs/Effects/PickUpEffect"), position, Quaternion.identity);

		// Cleanup is what gets destroyed, so it can be a parent holding this pickup.
		Destroy(Cleanup);
	}

	protected virtual bool CanPickup()
	{
		if (RequireDolly)
		{
			var dolly = FindObjectOfType<FollowHeroPlatform>();
			bool canPickUp = dolly != null && dolly.CurrentState == FollowHeroPlatform.State.Following;

            if (!canPickUp)
            {
                Gameplay.Instance.Hero.TryPlayDollyMissingDialogue(false);
            }

            return canPickUp;
		}

		return true;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (CanPickup())
		{
			OnPickup(other.transform);
		}
	}
}
}
