/*
 * Two-value enum; CoreData is 0, so it is the default value.
 */
namespace MeldaRa
{
    public enum AssetBundleGroup
    {
        CoreData,
        CoreImages
    }
}
