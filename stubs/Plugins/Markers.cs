// Stand-in for DOTween (DG.Tweening) and Unity UI Extensions (UnityEngine.UI.Extensions): the code imports these namespaces but calls nothing in them.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.UI.Extensions
{
    internal static class NamespaceMarker
    {
    }
}
