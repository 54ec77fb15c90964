/*
 * Setup rebuilds a list of helper entries. Entries from the previous call are destroyed, and then
 * each helper gets a clone of the prefab, placed under the prefab's parent, showing its portrait
 * and nickname.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class GuildRepresentativesController : MonoBehaviour
    {
        [SerializeField] GameObject RepresentativeItemPrefab;
        List<GameObject> Representatives = new List<GameObject>();

        public void Setup(IEnumerable<GameInstall> helpers)
        {
            foreach (GameObject go in Representatives)
            {
                Destroy(go);
            }
            Representatives.Clear();

            foreach (var helper in helpers)
            {
                GameObject entry = Instantiate(RepresentativeItemPrefab);
                entry.gameObject.SetActive(true);
                entry.transform.SetParent(RepresentativeItemPrefab.transform.parent);
                // SetParent keeps the world transform by default, which can rescale the clone, so
                // its local scale is reset to one.
                entry.transform.localScale = Vector3.one;
                entry.transform.FindChild("AvatarMask/AvatarImage").GetComponent<Image>().sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(helper.PortraitId, ImageVariant.Medium);
                entry.transform.FindChild("NicknameText").GetComponent<Text>().text = helper.Nickname;

                Representatives.Add(entry);
            }
        }
    }
}
