/*
 * Zone images numbered 0 to 14 with None at zero; names shared with StoryBackgroundImage have
 * equal values from Messyoffice (9) on, but Cafestreetday does not (6 here, 2 there).
 */
using MeldaRa;
using UnityEngine;

namespace MeldaRa {
	public enum ZoneImage {
		None,
		Academy2,
		Academy3,
		Academyex,
		Academyin1,
		Academyrec,
		Cafestreetday,
		Cafestreetnight,
		Common,
		Messyoffice,
		Officeblackout,
		Officeday,
		Officenight,
		Oolalatte,
		Trolley
	}
}
