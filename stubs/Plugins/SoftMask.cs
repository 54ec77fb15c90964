// Stand-in for the Soft Alpha UI Mask plug-in (RandomchaosLtd.SAUIM): nothing is drawn, so the mask only holds its cut-off value.
using UnityEngine;

namespace RandomchaosLtd.SAUIM
{
    public class SoftMaskScript : MonoBehaviour
    {
        /// <summary>Alpha cut-off, 0 to 1.</summary>
        public float CutOff;
    }
}
