using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// What the billboard's attack effect shows: both sides' avatars and names, and how hard the
	/// hit was.
	/// </summary>
	public class DamageResultInfo
	{
		public Sprite AttackerAvatar;
		public string AttackerNickname;
		public Sprite DefenderAvatar;
		public string DefenderNickname;
		public DamageStrength DamageStrength;
	}
}
