/*
 * Fills a title text field and a body text field from the given strings.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class JennyHelperController : MonoBehaviour
    {
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text bodyText;

        public void SetText(string title, string body)
        {
            titleText.text = title;
            bodyText.text = body;
        }
    }
}
