/*
 * Banner enum with explicit numbers; 6 and 7 are not assigned, so Momentofclarity is 8, not 6.
 */
namespace MeldaRa
{
    public enum BannerImage
    {
        Corporatewar = 0,
        EnglishRelease = 1,
        Knownissues = 2,
        Patchnotes = 3,
        Promotion = 4,
        Socialmedia = 5,
        Momentofclarity = 8,
        Redfeatureddraw = 9,
        Advancedplacement = 10,
        Event7 = 11,
    }
}
