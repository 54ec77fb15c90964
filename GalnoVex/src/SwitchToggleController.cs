/*
 * Two-button on/off switch where the visible button shows the state; clicking it swaps which
 * button is shown and reports the new state through onToggledEvent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class SwitchToggleController : MonoBehaviour
	{
		#region delegates
		public delegate void OnToggledEvent(bool state);
		/// <summary>
		/// Starts as a no-op lambda so Toggle can invoke it without a null check.
		/// </summary>
		public OnToggledEvent onToggledEvent = (state) => { };
		#endregion
		
		#region Inspector
		[SerializeField] private Button OnButton;
		[SerializeField] private Button OffButton;
		#endregion
		
		#region Members
		private bool State;
		#endregion
		
		/// <summary>
		/// Sets only button visibility, not State, and raises no event.
		/// </summary>
		public void Init(bool state)
		{
			OnButton.gameObject.SetActive(state);
			OffButton.gameObject.SetActive(!state);
		}
		
		#region Monobehaviour
		private void Awake()
		{
			OnButton.onClick.AddListener(() => { Toggle(); });
			OffButton.onClick.AddListener(() => { Toggle(); });
		}
		#endregion
		
		private void Toggle()
		{
			OnButton.gameObject.SetActive(!OnButton.gameObject.activeSelf);
			OffButton.gameObject.SetActive(!OffButton.gameObject.activeSelf);
			// State is read back from the on button, so it is true when that button is now shown.
			State = OnButton.gameObject.activeSelf;
			
			onToggledEvent(State);
		}
	}
}
