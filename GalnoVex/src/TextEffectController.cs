/*
 * Pooled text popup that sets the content and colour and reports a fixed two-second duration.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class TextEffectController : EffectPoolObject
	{
		[SerializeField]
		private Text text;

		public void DoEffect(string content, Color color, int fontSize)
		{
			text.text = content;
			text.color = color;
		}

		public override float EffectDuration()
		{
			return 2f;
		}
	}
}
