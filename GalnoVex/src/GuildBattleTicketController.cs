/*
 * Rebuilds a row of ticket icons on each Setup call: the previous icons are destroyed, then the
 * prefab is cloned maxTickets times under the prefab's own parent. The first ticketCount icons get
 * the ticket sprite and the rest the background sprite, so Setup(2, 5) shows two filled and three
 * empty slots.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GalnoVex {
    public class GuildBattleTicketController : MonoBehaviour {
        [SerializeField]
        private GameObject BattleTicketItemPrefab;

        [SerializeField]
        private Sprite TicketBgSprite;

        [SerializeField]
        private Sprite TicketSprite;

        private List<GameObject> Tickets = new List<GameObject>();

        public void Setup(int ticketCount, int maxTickets) {
            // clear first
            foreach (var ticket in Tickets)
            {
                // Destroy takes effect at the end of the frame, so old icons stay until then.
                Destroy(ticket); 
            }

            Tickets.Clear();

            for (int i = 0; i < maxTickets; ++i)
            {
                GameObject ticket = GameObject.Instantiate(BattleTicketItemPrefab);
                ticket.transform.SetParent(BattleTicketItemPrefab.transform.parent);
                // Scale is reset after reparenting so each clone shows at its normal size.
                ticket.transform.localScale = Vector3.one;
                ticket.GetComponent<Image>().sprite = i < ticketCount ? TicketSprite : TicketBgSprite;

                Tickets.Add(ticket);
            }
        }
    }
}
