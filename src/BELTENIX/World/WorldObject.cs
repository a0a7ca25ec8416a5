using UnityEngine;

namespace BELTENIX.World
{
/// <summary>
/// The id of an object that is loaded with a room; see WorldCustomizer.WorldObjectIndex.
/// </summary>
public class WorldObject : ScriptableObject
{
}
}
