/*
 * An empty MonoBehaviour component that runs no code when attached to a GameObject.
 */
using UnityEngine;

public class GuildFurnitureImageSelector : MonoBehaviour {
}
