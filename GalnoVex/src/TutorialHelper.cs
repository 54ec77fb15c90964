/*
 * Looks up the catalog entry whose TutorialSection matches and returns its title or its display
 * message; when several entries share a section, the first match wins.
 */
using MeldaRa;
using System.Linq;
using UnityEngine;

public class TutorialHelper : MonoBehaviour {

    public static string GetTutorialTitle(MeldaRa.TutorialSection section)
    {
        return GalnoVex.Catalogs.GetTutorialCatalog().TutorialItems.FirstOrDefault(x => x.TutorialSection == section).TitleMessage;
    }

    public static string GetTutorialBody(MeldaRa.TutorialSection section)
    {
        return GalnoVex.Catalogs.GetTutorialCatalog().TutorialItems.FirstOrDefault(x => x.TutorialSection == section).DisplayMessage;
    }
}
