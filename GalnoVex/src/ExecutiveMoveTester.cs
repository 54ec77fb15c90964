/*
 * Admin tool that adds a button for every deck slot that has an executive card and sends that card
 * to the server when the button is pressed. ShowExecutiveMoves rebuilds the list and stores the
 * slot id as each button's name. PlayExecutiveCard parses the name back, so it must stay a plain
 * integer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class ExecutiveMoveTester : MonoBehaviour
	{
		public Transform ExecutiveMoveContainer;
		public GameObject ExecutiveButtonTemplate;

		public void ShowExecutiveMoves()
		{
			foreach (Transform child in ExecutiveMoveContainer.transform)
			{
				// Removes buttons from an earlier call so repeated calls do not add duplicates.
				Destroy(child.gameObject);
			}

			foreach (MeldaRa.DeckData dec in ClientContext.Default().CardManager.DeckDatas)
			{
				foreach (MeldaRa.DeckSlot slot in dec.Slots)
				{

					MeldaRa.ClientCard card = ClientContext.Default().CardManager.GetExecutiveForSlot(slot.Id);
					if (card != null)
					{
						MeldaRa.Ability ability = card.GetAbility();
						GameObject exObject = Instantiate(ExecutiveButtonTemplate);
						exObject.SetActive(true);
						exObject.transform.SetParent(ExecutiveMoveContainer);
						exObject.name = slot.Id.ToString();

                        Text buttonText = exObject.transform.Find("Text").GetComponent<Text>();
						buttonText.text = "Play Exec " + ability.name;
					}
				}
			}
		}

		public void PlayExecutiveCard(Button button)
		{

			var slotId = int.Parse(button.name);

			MeldaRa.ClientCard exec = ClientContext.Default().CardManager.GetExecutiveForSlot(slotId);

			ClientContext.Default().ServerGameApi.PlayExecutiveCard(exec);
			// Hides the admin UI once the card has been sent.
			AdminUI.Instance.Disable();
		}
	}
}
