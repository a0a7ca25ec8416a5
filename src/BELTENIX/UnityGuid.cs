/*
 * Wraps a string id that is compared by value: a null Value and an empty Value count as the same
 * id, and neither is valid. Equals, the hash and both operators all keep that rule.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	using System;

	/// <summary>
	/// A serializable item or quest id. An empty value is invalid.
	/// </summary>
	[Serializable]
	public struct UnityGuid : IEquatable<UnityGuid>
	{
		public string Value;

		public bool IsValid()
		{
			return !string.IsNullOrEmpty(Value);
		}

		public bool Equals(UnityGuid other)
		{
			return (Value ?? string.Empty) == (other.Value ?? string.Empty);
		}

		public override bool Equals(object obj)
		{
			return obj is UnityGuid && Equals((UnityGuid)obj);
		}

		public override int GetHashCode()
		{
			// Hashing the same normalized string as Equals gives equal ids equal hashes.
			return (Value ?? string.Empty).GetHashCode();
		}

		public static bool operator ==(UnityGuid a, UnityGuid b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(UnityGuid a, UnityGuid b)
		{
			return !a.Equals(b);
		}
	}
}
#pragma warning restore 1591
