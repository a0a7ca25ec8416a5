using UnityEngine;

/// <summary>
/// An attribute that will render a multi-floats field as a draggable list.
/// </summary>
public class DraggableListAttribute : PropertyAttribute
{
	/// <summary>
	/// Carries no data; it only marks the field.
	/// </summary>
	public DraggableListAttribute(): base()
	{
	}
}
