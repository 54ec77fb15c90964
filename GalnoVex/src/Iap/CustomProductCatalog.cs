using System.Collections.Generic;

namespace GalnoVex.Iap
{
    /// <summary>
    /// The store's products, as the static-data bundle holds them.
    /// </summary>
    public class CustomProductCatalog : ScriptableJson
    {
        public List<CustomProductItem> AllProducts = new List<CustomProductItem>();
    }
}
