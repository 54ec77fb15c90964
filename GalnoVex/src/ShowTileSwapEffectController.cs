/*
 * Pooled effect that shows a player's name above particles. The colour is blue for the player's
 * own team and red otherwise. The label's z offset is ±1 when horizontal and ±2 otherwise,
 * negative in the top half.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ShowTileSwapEffectController : EffectPoolObject
    {
        [SerializeField]
        private ParticleSystem particles;
        [SerializeField]
        private TextMesh playerNameTextMesh;
       
        void Awake()
        {
            particles.Stop(true);
        }

        public void DoEffect(string playerName, bool isHorizontal, bool isTopHalf, bool isOwnTeam)
        {
            playerNameTextMesh.text = playerName;
            playerNameTextMesh.color = isOwnTeam ? Color.blue : Color.red;
            if (isHorizontal)
            {
                // isTopHalf gives -1 here and -2 in the vertical branch, so the top half always
                // gets the negative offset.
                playerNameTextMesh.transform.localPosition = new Vector3(0, 0, (isTopHalf ? -1 : 1));
            }
            else
            {
                playerNameTextMesh.transform.localPosition = new Vector3(0, 0, isTopHalf ? -2 : 2);
            }
            particles.Play(true);
        }

        /// <summary>
        /// Fixed 2-second duration, not set in the Inspector.
        /// </summary>
        public override float EffectDuration()
        {
            return 2f;
        }

        /// <summary>
        /// Clears live particles before stopping, so a reused instance starts empty.
        /// </summary>
        public override void OnReturnedToPool()
        {
            particles.Clear(true);
            particles.Stop(true);
        }
    }
}
