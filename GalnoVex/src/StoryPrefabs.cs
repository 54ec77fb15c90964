/*
 * Keeps a single scene-surviving registry of story controller prefabs; a later copy destroys
 * itself so the first instance stays in Instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public class StoryPrefabs : MonoBehaviour
    {
        public static StoryPrefabs Instance;

        public List<StoryController> Prefabs;

        private void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
