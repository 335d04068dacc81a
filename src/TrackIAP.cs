/*
 * Drives one shop entry, chosen by m_eTyle. Init fills the entry's labels: coin packs show a
 * dollar price and a coin amount, the free-coin entry shows its reward, and skill entries show the
 * gem cost with "owned + bundle". Button_IAP passes coin packs to InAppPurchaseManager and the
 * free-coin entry to a rewarded ad. Skill entries are paid for in gems on the spot: the gems are
 * taken, the bundle is added, both are saved, and the gameplay skill labels are refreshed when a
 * TheSkillManager exists. When gems are short, the purchase screen switches away from boosts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TrackIAP : MonoBehaviour {

    /// <summary>
    /// Six real-money coin packs, four gem-priced skill bundles and one ad-rewarded coin gift.
    /// </summary>
    public enum TYLE
    {
        Coin_1,
        Coin_2,
        Coin_3,
        Coin_4,
        Coin_5,
        Coin_6,

        Freeze,
        HomeDefense,
        Skill_A,
        Exploision,

        FreeCoin
    }
    public TYLE m_eTyle; 
    /// <summary>
    /// Coin amount shown for coin and free-coin entries; it is not used when buying.
    /// </summary>
    int m_iGEM_TO_SELL;
    /// <summary>
    /// Gem cost, set only for the four skill entries; the gem check in Button_IAP is reached only
    /// by those entries.
    /// </summary>
    int m_iPRICE;
    public Text m_txtGem;
    public Text m_txtPrice;

    int m_iIdPackCoin;

	// Use this for initialization
	void Start () {
        Init();
    }
    void Init()
    {
        switch (m_eTyle)
        {
            // COIN
            
			case TYLE.Coin_1:
                // Each coin pack reads its dollar price and its coin amount from ThePriceConfig,
                // the same pattern for packs 1 to 6.
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_1.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_1.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_1;
                m_iIdPackCoin = 1;
                break;
            case TYLE.Coin_2:
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_2.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_2.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_2;
                m_iIdPackCoin = 2;
                break;
            case TYLE.Coin_3:
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_3.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_3.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_3;
                m_iIdPackCoin = 3;
                break;
            case TYLE.Coin_4:
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_4.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_4.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_4;
                m_iIdPackCoin = 4;
                break;
            case TYLE.Coin_5:
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_5.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_5.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_5;
                m_iIdPackCoin = 5;
                break;
            case TYLE.Coin_6:
                m_txtPrice.text = "BUY:    " + ThePriceConfig.PRICE_DOLLAR_COIN_6.ToString() + " $";
                m_txtGem.text = ThePriceConfig.SELL_COIN_6.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.SELL_COIN_6;
                m_iIdPackCoin = 6;
                break;
            // FREE
            case TYLE.FreeCoin:
                m_txtPrice.text = "FREE COINS";
                m_txtGem.text = ThePriceConfig.FREE_COIN_WHEN_COMPLETE_VIDEO_ADS.ToString();
                m_iGEM_TO_SELL = ThePriceConfig.FREE_COIN_WHEN_COMPLETE_VIDEO_ADS;
                // The free-coin entry shares pack id 6 with Coin_6.
                m_iIdPackCoin = 6;
                break;
            // SKILL
            case TYLE.Exploision:
                m_iPRICE = ThePriceConfig.PRICE_GEM_OF_SKILL_EXPLOSION;
                // Shows owned charges plus the bundle size; for example, 3 owned and a bundle of 2
                // reads "3 + 2".
                m_txtPrice.text = TheCoinAndGem.Instance.SKILL_EXPLOSION.ToString() + " + " + ThePriceConfig.SELL_SKILL_EXPLOSION;
                m_txtGem.text = m_iPRICE.ToString();
                break;
            case TYLE.Freeze:
                m_iPRICE = ThePriceConfig.PRICE_GEM_OF_SKILL_FEEZE;
                m_txtPrice.text = TheCoinAndGem.Instance.SKILL_FREEZE.ToString() + " + " + ThePriceConfig.SELL_SKILL_FEEZE;
                m_txtGem.text = m_iPRICE.ToString();
                break;
            case TYLE.HomeDefense:
                m_iPRICE = ThePriceConfig.PRICE_GEM_OF_SKILL_DEFENSE;
                m_txtPrice.text = TheCoinAndGem.Instance.SKILL_DEFENSE.ToString() + " + " + ThePriceConfig.SELL_SKILL_DEFENSE;
                m_txtGem.text = m_iPRICE.ToString();
                break;
            case TYLE.Skill_A:
                m_iPRICE = ThePriceConfig.PRICE_GEM_OF_SKILL_A;
                m_txtPrice.text = TheCoinAndGem.Instance.SKILL_A.ToString() + " + " + ThePriceConfig.SELL_SKILL_A;
                m_txtGem.text = m_iPRICE.ToString();
                break;

        }
        // Unity's implicit bool test skips resizing an unassigned label; with a 1080-pixel width
        // the sizes are 31 and 28 after integer division.
        if (m_txtGem)
            m_txtGem.fontSize = Screen.width / 34;
        if (m_txtPrice)
            m_txtPrice.fontSize = Screen.width / 38;
    }
    public void Button_IAP()
    {
        // Coin packs are handed to InAppPurchaseManager, and no gems or coins change here.
        if (m_eTyle == TYLE.Coin_1 || m_eTyle == TYLE.Coin_2 || m_eTyle == TYLE.Coin_3 || m_eTyle == TYLE.Coin_4 || m_eTyle == TYLE.Coin_5 || m_eTyle == TYLE.Coin_6)
        {
            switch (m_eTyle)
            {
                case TYLE.Coin_1:
                    InAppPurchaseManager.Instance.Buy_Coin_1();
                    break;
                case TYLE.Coin_2:
                    InAppPurchaseManager.Instance.Buy_Coin_2();
                    break;
                case TYLE.Coin_3:
                    InAppPurchaseManager.Instance.Buy_Coin_3();
                    break;
                case TYLE.Coin_4:
                    InAppPurchaseManager.Instance.Buy_Coin_4();
                    break;
                case TYLE.Coin_5:
                    InAppPurchaseManager.Instance.Buy_Coin_5();
                    break;
                case TYLE.Coin_6:
                        InAppPurchaseManager.Instance.Buy_Coin_6();
                    break;
            }


        }
        else
        {
            if(m_eTyle == TYLE.FreeCoin)
            {
                GoogleAnalyticsV4.instance.LogEvent("WATCH ADS", "Watch RewardVideo", "", 0);
			
                // Only requests the rewarded ad with the "giftcoin" tag; no coins are granted in
                // this method.
                TheAdsAndIAPManager.Instance.ShowAdsRewarded("giftcoin");
            }
            else if (TheCoinAndGem.Instance.GEM_USER >= m_iPRICE)
            {
                // Thay doi so Gem hien tai.
                TheCoinAndGem.Instance.GEM_USER -= m_iPRICE;
                // Gems are taken and saved before the skill is added; if a later step throws, the
                // gems stay spent.
                TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
                TheBarTop.Instance.ShowGem();
                TheBarTop.Instance.TurnOnAnimationText(m_iPRICE, false);
                // Turning the success text off and then on fires its OnDisable and OnEnable, so it
                // replays even if it was already showing.
                Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive(false);
                Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive(true);
                // Each skill case adds its ThePriceConfig bundle, saves the new count and rewrites
                // this entry's "owned + bundle" label.
                switch (m_eTyle)
                {
                    case TYLE.Exploision:
                        TheAudio.Instance_So.Sound_Coin(1);
                        // Them so Skill hien co.
                        TheCoinAndGem.Instance.SKILL_EXPLOSION += ThePriceConfig.SELL_SKILL_EXPLOSION;
                        TheCoinAndGem.Instance.Save_Skill_Explosion(TheCoinAndGem.Instance.SKILL_EXPLOSION);
                        m_txtPrice.text = TheCoinAndGem.Instance.SKILL_EXPLOSION.ToString() + " + " + ThePriceConfig.SELL_SKILL_EXPLOSION;
                        GoogleAnalyticsV4.instance.LogEvent("IN SHOP", "Buy Skill: Level_Up", "", 0);
                        break;
                    case TYLE.Freeze:
                        TheAudio.Instance_So.Sound_Coin(1);
                        TheCoinAndGem.Instance.SKILL_FREEZE += ThePriceConfig.SELL_SKILL_FEEZE;
                        TheCoinAndGem.Instance.Save_Skill_Freeze(TheCoinAndGem.Instance.SKILL_FREEZE);
                        m_txtPrice.text = TheCoinAndGem.Instance.SKILL_FREEZE.ToString() + " + " + ThePriceConfig.SELL_SKILL_FEEZE;
                        GoogleAnalyticsV4.instance.LogEvent("IN SHOP", "Buy Skill: Freeze", "", 0);
                        break;
                    case TYLE.HomeDefense:
                        TheAudio.Instance_So.Sound_Coin(1);
                        TheCoinAndGem.Instance.SKILL_DEFENSE += ThePriceConfig.SELL_SKILL_DEFENSE;
                        TheCoinAndGem.Instance.Save_Skill_Defense(TheCoinAndGem.Instance.SKILL_DEFENSE);
                        m_txtPrice.text = TheCoinAndGem.Instance.SKILL_DEFENSE.ToString() + " + " + ThePriceConfig.SELL_SKILL_DEFENSE;
                        GoogleAnalyticsV4.instance.LogEvent("IN SHOP", "Buy Skill: HomeDefence", "", 0);
                        break;
                    case TYLE.Skill_A:
                        TheAudio.Instance_So.Sound_Coin(1);
                        TheCoinAndGem.Instance.SKILL_A += ThePriceConfig.SELL_SKILL_A;
                        TheCoinAndGem.Instance.Save_Skill_A(TheCoinAndGem.Instance.SKILL_A);
                        m_txtPrice.text = TheCoinAndGem.Instance.SKILL_A.ToString() + " + " + ThePriceConfig.SELL_SKILL_A;
                        GoogleAnalyticsV4.instance.LogEvent("IN SHOP", "Buy Skill: Coin_x5", "", 0);
                        break;
                }
                // Set Text tren cac nut skill trong gameplay.
                if (TheSkillManager.Instance != null)
                { TheSkillManager.Instance.SetTextOfSkill(); }

                // Reached after every gem purchase, whichever skill was bought.
                Debug.Log("BUY SKILL DONE!");
            }
            else
            {
				// Not enough gems: reopens the purchase screen with m_bShowBoosts set to false.
				Screen_IAP.Instance.m_bShowBoosts = false;
                Screen_IAP.Instance.SetShow();
            }
        }
    }
}
