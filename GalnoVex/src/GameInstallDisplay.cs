using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Row showing one player (nickname, level, online state). Clicking the row raises onSelected
	/// with the opposite of its current selection; the list decides and calls Select.
	/// </summary>
	public class GameInstallDisplay : MonoBehaviour
	{
		public delegate void OnSelectedEvent(GameInstallDisplay item, bool state);
		public OnSelectedEvent onSelected = (item, state) => { };

		[SerializeField]
		private Text nicknameText;
		[SerializeField]
		private Text levelText;
		[SerializeField]
		private GameObject onlineGo;
		[SerializeField]
		private Button selectButton;
		[SerializeField]
		private GameObject selectedGo;

		public GameInstall GameInstall { get; private set; }

		public bool isSelected { get; private set; }

		public void Setup(GameInstall gameInstall)
		{
			GameInstall = gameInstall;
			nicknameText.text = gameInstall.Nickname;
			levelText.text = string.Format("Lv {0}", gameInstall.Level);
			onlineGo.SetActive(gameInstall.OnlineStatus == OnlineStatus.Online);
		}

		public virtual void Select(bool state)
		{
			isSelected = state;
			selectedGo.SetActive(state);
		}

		protected virtual void Awake()
		{
			selectButton.onClick.AddListener(() => onSelected(this, !isSelected));
		}
	}
}
