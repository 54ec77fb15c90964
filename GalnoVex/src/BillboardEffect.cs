/*
 * Base for billboard effects; onEffectEnded passes the effect's own GameObject so the listener can
 * destroy it.
 */
using UnityEngine;

namespace GalnoVex
{
	public class BillboardEffect : MonoBehaviour
	{
		public delegate void OnEffectEndedEvent(GameObject go);

		public OnEffectEndedEvent onEffectEnded;
	}
}
