/*
 * Configures one tutorial board tile from integer codes: Setup turns them into behaviour flags,
 * picks the sprite and size, and asks TutorialBoard for a particle on two particular config
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    [System.Serializable]
    public class TutorialIntSprite 
    {
        public int Index;
        public Sprite Sprite;
    }

    public class TutorialTile : MonoBehaviour
    {
        public bool InPool;
        public List<TutorialIntSprite> ConfigSprites;
        public Image Image;

        public bool CanMove;
        public bool IsSuccessfulMove;
        public bool ShouldTileFall;
        public bool DestroyTile;
        public bool ShouldSpawnNewTile;

        public int Config;

        public void Setup(int config, int moveConfig, int tileFallConfig, int destoryConfig, int tileSpawnConfig, Vector2 tileSize)
        {
            Config = config;
            // A moveConfig of 0 blocks movement, 2 allows it and marks a successful move, and any
            // other value allows it without success; the remaining codes count only when equal to
            // 1.
            CanMove = moveConfig != 0;
            IsSuccessfulMove = moveConfig == 2;
            ShouldTileFall = tileFallConfig == 1;
            DestroyTile = destoryConfig == 1;
            ShouldSpawnNewTile = tileSpawnConfig == 1;
            // The sprite is taken by list position; the entries' Index field is not read here.
            Image.sprite = ConfigSprites[config].Sprite;
            var rt = Image.GetComponent<RectTransform>();
            rt.sizeDelta = tileSize;

            if (config == 6 || config == 7)
            {
                TutorialBoard.Instance.SpawnSpecialTileParticle(transform.position);
            }
        }

        public bool CanMoveInDirection(Vector2 direction)
        {
            // The direction is not consulted; the answer is CanMove alone.
            return CanMove;
        }
    }
}
