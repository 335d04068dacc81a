/*
 * Selects per-build store settings at startup. Awake records the static Instance and, based on the
 * m_ePlatform value set on the component, writes a bundle id, two store links and six in-app
 * product ids into static fields of TheConstDefine and ThePriceConfig. Start then marks the object
 * to survive scene loads. Code that reads those static fields must run after this Awake; if it
 * runs first, it sees whatever values those classes held before.
 */
using UnityEngine;

public class PlatformManager : MonoBehaviour {
    /// <summary>
    /// One value per build target, each with its own case in Awake. Adding a value without a
    /// matching case leaves the static settings untouched.
    /// </summary>
    public enum PLATFORM_MANAGER
    {
        ANDROID_RealCombat, ANDROID_RealCombat2, ANDROID_ToyWar, IOS_RealCombat
    };
    public PLATFORM_MANAGER m_ePlatform;

    public static PlatformManager Instance { get; set; }

    void Awake()
    {
        Instance = this;

        // The switch has no default, so a value outside the four cases writes nothing and logs no
        // banner.
        switch (m_ePlatform)
        {
            case PLATFORM_MANAGER.ANDROID_RealCombat:
                // ANDROID_RealCombat and IOS_RealCombat write the same bundle id. The two Android
                // RealCombat cases differ only in bundle id, store link and log text.
                TheConstDefine.GAME_BUNDLE_ID = "com.soldatia.defensezonebattle2017";
                TheConstDefine.LINK_MORE_GAME = "https://play.google.com/store/apps/developer?id=Soldatia+Studio";
                TheConstDefine.LINK_GOOGLE_PLAY = "https://play.google.com/store/apps/details?id=com.soldatia.defensezonebattle2017";

                // Product ids for the six coin packs. ANDROID_RealCombat2 writes the same six ids
                // as this case, while the other two targets each use their own set.
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1 = "td.coin1";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2 = "td.coin2";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3 = "td.coin3";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4 = "td.coin4";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5 = "td.coin5";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6 = "td.coin6";

                // The banner makes the chosen build easy to spot in the log.
                Debug.Log("========================");
                Debug.Log("GAME: ANDROID REAL COMBAT");
                Debug.Log("========================");
                break;

            case PLATFORM_MANAGER.ANDROID_RealCombat2:
                TheConstDefine.GAME_BUNDLE_ID = "com.soldatia.towerdefenseorigin";
                TheConstDefine.LINK_MORE_GAME = "https://play.google.com/store/apps/developer?id=Soldatia+Studio";
                TheConstDefine.LINK_GOOGLE_PLAY = "https://play.google.com/store/apps/details?id=com.soldatia.towerdefenseorigin";

                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1 = "td.coin1";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2 = "td.coin2";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3 = "td.coin3";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4 = "td.coin4";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5 = "td.coin5";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6 = "td.coin6";

                Debug.Log("========================");
                Debug.Log("GAME: ANDROID REAL COMBAT 2");
                Debug.Log("========================");
                break;

            case PLATFORM_MANAGER.ANDROID_ToyWar:
                TheConstDefine.GAME_BUNDLE_ID = "com.towerdefense.toywar";
                TheConstDefine.LINK_MORE_GAME = "https://play.google.com/store/apps/developer?id=SyraTra+Studio";
                TheConstDefine.LINK_GOOGLE_PLAY = "https://play.google.com/store/apps/details?id=com.towerdefense.toywar";

                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1 = "Towerdefense.packcoin.1";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2 = "Towerdefense.packcoin.2";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3 = "Towerdefense.packcoin.3";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4 = "Towerdefense.packcoin.4";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5 = "Towerdefense.packcoin.5";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6 = "Towerdefense.packcoin.6";

                Debug.Log("========================");
                Debug.Log("GAME: ANDROID TOY WAR");
                Debug.Log("========================");
                break;

            case PLATFORM_MANAGER.IOS_RealCombat:
                TheConstDefine.GAME_BUNDLE_ID = "com.soldatia.defensezonebattle2017";
                TheConstDefine.LINK_MORE_GAME = "https://itunes.apple.com/us/developer/sample-developer/idYOUR_DEVELOPER_ID";
                // On iOS the store link still goes into LINK_GOOGLE_PLAY, so readers of that field
                // get the App Store page for this target.
                TheConstDefine.LINK_GOOGLE_PLAY = "https://itunes.apple.com/us/app/tower-defense-real-combat/idYOUR_APP_ID?l=vi&ls=1&mt=8";

                // PRODUCT ID
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_1 = "defense2016.packcoin.1";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_2 = "defense2016.packcoin.2";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_3 = "defense2016.packcoin.3";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_4 = "defense2016.packcoin.4";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_5 = "defense2016.packcoin.5";
                ThePriceConfig.ID_IN_APP_PRODUCT_PACK_6 = "defense2016.packcoin.6";

                Debug.Log("========================");
                Debug.Log("GAME: IOS REAL COMBAT");
                Debug.Log("========================");
                break;
        }
    }

    void Start()
    {
        // Keeps this object across scene loads. The static fields persist anyway, but without this
        // Instance would point to a destroyed object after the scene changes.
        DontDestroyOnLoad(gameObject);
    }
}
