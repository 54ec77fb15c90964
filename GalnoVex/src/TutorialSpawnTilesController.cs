/*
 * Steps through the child TutorialSpawnTiles sets, showing one at a time with positions supplied
 * by the caller. The shown set is remembered so that ClearSpawnedTiles can hide it once PlayNext
 * has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class TutorialSpawnTilesController : MonoBehaviour
    {
        public static TutorialSpawnTilesController Instance;

        private GameObject CurrentSpawnTiles;
        private List<TutorialSpawnTiles> TutorialSpawnTiles = new List<TutorialSpawnTiles>();
        private int Index = -1;

        public void ClearSpawnedTiles()
        {
            CurrentSpawnTiles.gameObject.SetActive(false);
        }

        public void PlayNext(List<Vector3> positions)
        {
            if (Index > -1)
            {
                TutorialSpawnTiles[Index].gameObject.SetActive(false);
            }

            // At the last set the index stays put, so the call only hides the current set.
            if (Index < TutorialSpawnTiles.Count - 1)
            {
                Index++;
                // Positions must be assigned before activation, because activation runs OnEnable
                // and each tile coroutine reads its position before its first yield.
                TutorialSpawnTiles[Index].Positions = positions;
                TutorialSpawnTiles[Index].gameObject.SetActive(true);

                CurrentSpawnTiles = TutorialSpawnTiles[Index].gameObject;
            }
        }

        private void Awake()
        {
            Instance = this;

            for (int i = 0; i < transform.childCount; i++)
            {
                TutorialSpawnTiles.Add(transform.GetChild(i).GetComponent<TutorialSpawnTiles>());
            }
        }
    }
}
