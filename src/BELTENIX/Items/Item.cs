/*
 * Component tying a prefab to its ItemData; ItemDatabase lists these.
 */
using UnityEngine;

namespace BELTENIX.Items
{
public class Item : MonoBehaviour
{
	public ItemData Data;
}
}
