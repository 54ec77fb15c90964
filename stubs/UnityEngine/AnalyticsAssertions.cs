// Stand-in for Unity's UnityEngine.Analytics and UnityEngine.Assertions: the code imports these namespaces but calls nothing in them.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
