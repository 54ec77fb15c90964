/*
 * Serialized references to a buff row's colour image, name text and time-left text, with no
 * behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class GuildBuffItemDisplay : MonoBehaviour
    {
        [SerializeField] Image colorImage;
        [SerializeField] Text buffNameText;
        [SerializeField] Text timeLeftText;
    }
}
