using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Keeps exactly one of RadioButtons selected. Clicking a button selects it, deselects the
	/// others and raises OnRadioButtonSelected; Start selects the button at the serialized
	/// selectedIndex the same way.
	/// </summary>
	public class RadioButtonSelector : MonoBehaviour
	{
		public delegate void OnRadioButtonSelectedEvent(RadioButton radioButton);
		public OnRadioButtonSelectedEvent OnRadioButtonSelected = radioButton => { };

		[SerializeField]
		private List<RadioButton> RadioButtons;

		/// <summary>
		/// Index in RadioButtons of the selected button.
		/// </summary>
		[SerializeField]
		protected int selectedIndex;

		private void Select(RadioButton radioButton)
		{
			selectedIndex = RadioButtons.IndexOf(radioButton);
			foreach (var button in RadioButtons)
			{
				button.SetSelected(button == radioButton);
			}

			OnRadioButtonSelected(radioButton);
		}

		private void Awake()
		{
			foreach (var button in RadioButtons)
			{
				button.onClicked += Select;
			}
		}

		private void Start()
		{
			Select(RadioButtons[selectedIndex]);
		}
	}
}
