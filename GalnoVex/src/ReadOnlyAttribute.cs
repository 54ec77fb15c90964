using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Marks a field the inspector shows but does not let be edited; it changes nothing at run time.
	/// </summary>
	public class ReadOnlyAttribute : PropertyAttribute
	{
	}
}
