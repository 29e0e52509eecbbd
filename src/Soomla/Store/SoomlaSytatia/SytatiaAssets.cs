namespace Soomla.Store.SoomlaSytatia
{
    /// <summary>
    /// The store's goods: the extra colour sets 3 to 5, one non-consumable item bought on the market.
    /// </summary>
    public class SytatiaAssets : IStoreAssets
    {
        public const string EXTRA_LEVELS_ITEM_ID = "extralevels_id";

        public static NonConsumableItem EXTRA_LEVELS = new NonConsumableItem(
            "Extra Levels",
            EXTRA_LEVELS_ITEM_ID,
            new MarketItem(EXTRA_LEVELS_ITEM_ID)
        );

        public VirtualGood[] GetGoods()
        {
            return new VirtualGood[] { EXTRA_LEVELS };
        }
    }
}
