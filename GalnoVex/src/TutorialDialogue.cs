/*
 * Defines the serializable data of one tutorial dialogue step. On Awake it fills the step's title
 * and body from TutorialHelper by Section, replaces the player-name placeholder and hides any text
 * that comes back empty.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using MeldaRa;

namespace GalnoVex
{
    [System.Serializable]
    public class TutorialObjectDisplay
    {
        public GameObject GameObject;
        public bool State;
        public float Delay;
    }
    
    [System.Serializable]
    public class TutorialDamageNumberDisplay
    {
        public BoardTextEffectController DamageEffect;
        public int DamageAmount;
    }
    
    public class TutorialDialogue : MonoBehaviour
    {
        public TutorialSection Section;
        public Text TitleText;
        public Text BodyText;

        public TutorialDamageNumberDisplay[] DamageNumbers;
        public float FillManaBarAmount;

        public float ShowTextDelay;
        public bool EnableExecButton;
        public bool PlayStaffCardToBoard;
        public bool SwitchToNewBoard;
        public bool WaitingOnEventToProceed;
        public bool AdvanceParticles;
        public bool AdvanceParticlesInstant;
        public bool ClearParticles;
        public bool RemoveEnemyHealth;
        public bool RemovePlayerHealth;
        public bool AdvanceBoard;
        public List<TutorialObjectDisplay> GameObjectDisplays;
        public int MovesLeft;

        void Awake()
        {
            // TutorialController.Instance must already be set, since a non-empty title or body
            // reads its PlayerName. A null or empty text skips the replacement and leaves its Text
            // object hidden.
            string titleText = TutorialHelper.GetTutorialTitle(Section);
            if(!string.IsNullOrEmpty(titleText))
            {
                titleText = titleText.Replace("<PLAYER NAME>", TutorialController.Instance.PlayerName);
            }
            TitleText.gameObject.SetActive(!string.IsNullOrEmpty(titleText));
            TitleText.text = titleText;

            string bodyText = TutorialHelper.GetTutorialBody(Section);
            if(!string.IsNullOrEmpty(bodyText))
            {
                bodyText = bodyText.Replace("<PLAYER NAME>", TutorialController.Instance.PlayerName);
            }
            BodyText.gameObject.SetActive(!string.IsNullOrEmpty(bodyText));
            BodyText.text = bodyText;
        }
    }
}
