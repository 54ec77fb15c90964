/*
 * Drives a SoftMaskScript's CutOff from a Scrollbar on the same GameObject, copying the scrollbar
 * value into CutOff whenever it changes.
 */
using UnityEngine;
using UnityEngine.UI;
using RandomchaosLtd.SAUIM;
using UnityEngine.EventSystems;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/CutOffSlider")]
public class CutOffSlider : MonoBehaviour {

    [Tooltip("The SoftMaskScript that you want to alter the CutOff value for")]
    public SoftMaskScript SoftMask;

    Scrollbar sb;
	// Use this for initialization
	void Start () {
        sb = GetComponent<Scrollbar>();
        sb.onValueChanged.AddListener(a => { SoftMask.CutOff = sb.value; });
	}
}
