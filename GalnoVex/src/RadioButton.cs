using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// One option of a RadioButtonSelector: a click raises onClicked, and SelectedGo is shown only
	/// while the option is selected.
	/// </summary>
	public class RadioButton : MonoBehaviour
	{
		public delegate void OnClickedEvent(RadioButton radioButton);
		public OnClickedEvent onClicked = radioButton => { };

		[SerializeField]
		private Button Button;
		[SerializeField]
		private GameObject SelectedGo;

		public void SetSelected(bool state)
		{
			SelectedGo.SetActive(state);
		}

		private void Awake()
		{
			Button.onClick.AddListener(() => onClicked(this));
		}
	}
}
