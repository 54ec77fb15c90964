/*
 * Attaches one TutorialBoardLayout to a scene object so TutorialController can read it from a
 * board's children.
 */
using UnityEngine;

namespace GalnoVex
{
    public class TutorialBoardConfig : MonoBehaviour
    {
		public TutorialBoardLayout Layout;
    }
}
