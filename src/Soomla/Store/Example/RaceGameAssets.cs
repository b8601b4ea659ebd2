using Soomla;
using Soomla.Store;

namespace Soomla.Store.Example
{
    /// <summary>
    /// This class holds the item ids of our game's economy: the virtual currency, 
    /// currency packs, the non-consumable game good and the category.
    /// </summary>
    public class RaceGameAssets
    {

        /** Static Final Members **/

        // NOTE: The values below are custom values you define, they can be whatever you like
        // as long the values are unique

        /// A constant string ID used to store the virtual currency "Racer".
        public const string RACER_CURRENCY_ITEM_ID = "racer_currency";

		 // Some strings defining the items for which the user can purchase currency packs
		public const string HUNDRED_COIN_PACK_ID = "100_coins";
		public const string TWO_HUNDRED_FIFTY_COIN_PACK_ID = "android.test.purchased";
		public const string FIVE_HUNDRED_COIN_PACK_ID = "android.test.purchased";
		public const string THOUSAND_COIN_PACK_ID = "android.test.purchased";
		public const string FIVE_THOUSAND_COIN_PACK_ID = "android.test.purchased";
		public const string TEN_THOUSAND_COIN_PACK_ID = "android.test.purchased";

        /// A constant string ID used to store the non-consumable in-game "Racer Game" Good.
        public const string RACER_GAME_GOOD_ID = "android.test.purchased";

        /// A constant string ID used to store the in-game category "General".
        public const string GENERAL_CATEGORY_ID = "android.test.purchased";

    }
}
