/*
 * Static price and product tables; InAppPurchaseManager registers the six product IDs as
 * consumables and, on a purchase, adds the matching SELL_COIN amount to the gem balance.
 */
using UnityEngine;

public class ThePriceConfig : MonoBehaviour {
    /// <summary>
    /// These have no initializer, so they stay null until assigned; they must be set before
    /// InAppPurchaseManager.InitializePurchasing builds its product list.
    /// </summary>
    public static string ID_IN_APP_PRODUCT_PACK_1;
    public static string ID_IN_APP_PRODUCT_PACK_2;
    public static string ID_IN_APP_PRODUCT_PACK_3;
    public static string ID_IN_APP_PRODUCT_PACK_4;
    public static string ID_IN_APP_PRODUCT_PACK_5;
    public static string ID_IN_APP_PRODUCT_PACK_6;

	public static int PRICE_GEM_OF_SKILL_FEEZE =6;
	public static int PRICE_GEM_OF_SKILL_DEFENSE =6;
	public static int PRICE_GEM_OF_SKILL_EXPLOSION =6;
	public static int PRICE_GEM_OF_SKILL_A = 6;

	public static int SELL_SKILL_FEEZE = 2;
	public static int SELL_SKILL_DEFENSE = 2;
	public static int SELL_SKILL_EXPLOSION = 2;
	public static int SELL_SKILL_A = 2;

    public static float PRICE_DOLLAR_COIN_1 = .99f;
    public static float PRICE_DOLLAR_COIN_2 = .99f;
    public static float PRICE_DOLLAR_COIN_3 = 3.99f;
    public static float PRICE_DOLLAR_COIN_4 = 6.99f;
    public static float PRICE_DOLLAR_COIN_5 = 12.99f;
    public static float PRICE_DOLLAR_COIN_6 = 19.99f;

	/// <summary>
	/// ProcessPurchase matches these to packs by number; for example, buying pack 4 adds 770 to
	/// GEM_USER.
	/// </summary>
	public static int SELL_COIN_1 = 100;
	public static int SELL_COIN_2 = 100;
	public static int SELL_COIN_3 = 400;
	public static int SELL_COIN_4 = 770;
	public static int SELL_COIN_5 = 1560;
	public static int SELL_COIN_6 = 2600;

	public static int PRICE_COIN_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS = 5;
	public static int PRICE_GEM_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS = 1;
	public static int PRICE_GEM_TO_SPIN_THE_WHEEL = 5;

	public static int FREE_COIN_WHEN_COMPLETE_VIDEO_ADS = 10;

}
