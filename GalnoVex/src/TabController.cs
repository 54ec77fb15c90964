using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Base of one tab of a screen. A TabSelectorController calls Activate on the chosen tab and
	/// Deactivate on the others; each tab shows or hides itself in OnActivated and OnDeactivated.
	/// OnAwake runs from Awake, so a tab whose object starts inactive wakes on its first
	/// activation.
	/// </summary>
	public abstract class TabController : MonoBehaviour
	{
		public void Activate()
		{
			OnActivated();
		}

		public void Deactivate()
		{
			OnDeactivated();
		}

		protected abstract void OnActivated();

		protected virtual void OnDeactivated()
		{
		}

		protected virtual void OnAwake()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		private void Awake()
		{
			OnAwake();
		}
	}
}
