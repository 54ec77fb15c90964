/*
 * Fills one enemy entry with a monster's name, its wave and encounter level labels and its large
 * card image.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class BattlePreparationEnemyItem : MonoBehaviour
	{
		[SerializeField] private Image AvatarImage;
		[SerializeField] private Text NameText;
		[SerializeField] private Text LevelText;
		[SerializeField] private Text WaveText;

		public void Setup(int encounterLevel, int waveNumber, MonsterData monsterData)
		{
			NameText.text = monsterData.name;
			// e.g. wave 2 and level 15 show "WAVE 2" and "LEVEL 15".
			WaveText.text = $"WAVE {waveNumber.ToString()}";
			LevelText.text = $"LEVEL {encounterLevel}";
			AvatarImage.sprite = CatalogImages.GetCardImage(monsterData.CardImage, ImageVariant.Large);
		}
	}
}
