/*
 * Story background identifiers are None (0) followed by fourteen entries at 1 to 14; Cafestreetday
 * is 2 here but 6 in ZoneImage, so converting between these enums by number gives mismatches.
 */
using MeldaRa;
using UnityEngine;

namespace MeldaRa {
	public enum StoryBackgroundImage {
		None,
		Academyexterior,
		Cafestreetday,
		Cafestreetnight,
		Campus,
		Commongrounds,
		Guildhq1,
		Guildhq2,
		Guildhq3,
		Messyoffice,
		Officeblackout,
		Officeday,
		Officenight,
		Oolalatteinterior,
		Trolley
	}
}
