/*
 * Keeps an admin overlay driver alive across scene loads. In debug builds it calls AdminUI.Check
 * every frame; in other builds it destroys both the AdminUI object and itself.
 */
using UnityEngine;

namespace GalnoVex
{
    public class AdminUiController : MonoBehaviour
    {
        // Use this for initialization
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            if (Debug.isDebugBuild == false)
            {
                Destroy(AdminUI.Instance.gameObject);
                Destroy(gameObject);
            }
        }

        // Update is called once per frame
        private void Update()
        {
            AdminUI.Instance.Check();
        }
    }
}
