namespace GalnoVex
{
    /// <summary>
    /// One catalog's data as JSON, under the name of its catalog type.
    /// </summary>
    public class Catalog
    {
        public string Name;
        public string Data;
    }
}
