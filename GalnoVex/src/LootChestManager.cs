/*
 * Controls the loot chest's Animator through bool parameters and passes the end of a chest fade on
 * to LootHelper. Instance is set in Awake, so the last instance to wake is the one reached
 * statically.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GalnoVex
{
    public class LootChestManager : MonoBehaviour
    {
        public static LootChestManager Instance { get; private set; }
        public GameObject ChestHandle;
        Animator animator;

        Vector3 originalChestHandlePosition;

        private int z;

        void Awake()
        {
            Instance = this;
            animator = ChestHandle.GetComponent<Animator>();
        }

        void Start()
        {

            
        }
        
        public void ToggleChestVisibility(bool b)
        {
        }

        /// <summary>
        /// LootHelper clears its current container here and then shows the next chest or ends the
        /// sequence.
        /// </summary>
        public void OnChestFaded()
        {
            ToggleChestVisibility(false);
            LootHelper.Instance.OnChestFaded();
        }

        public void OnChestClicked()
        {
            animator.SetBool("TriggerNextAnimation", true);
            animator.SetBool("ShowChest", true);
            ToggleChestVisibility(true);
        }

        public void ShowChest()
        {
            ToggleChestVisibility(true);
            animator.SetBool("ShowChest", true);
        }
    }
}
