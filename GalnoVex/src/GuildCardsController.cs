/*
 * Wires a back button in Awake, and each click asks SceneLoader to unload the current scene rather
 * than load a replacement.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace GalnoVex
{
    public class GuildCardsController : MonoBehaviour
    {
        [SerializeField] Button backButton;

        void Awake ()
        {
            backButton.onClick.AddListener (OnBackButtonClicked);
        }

        void OnBackButtonClicked ()
        {
            SceneLoader.Instance.UnloadCurrentScene ();
        }
    }
}
