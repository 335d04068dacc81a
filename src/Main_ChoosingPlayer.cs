using UnityEngine;
using UnityEngine.UI;

public class Main_ChoosingPlayer : MonoBehaviour
{
    public static Main_ChoosingPlayer Instance;

    public GameObject m_objPlayer, m_objPlayerPos;

	void Start ()
    {
        Instance = this;
	}

    public void Bu_Back()
    {
        gameObject.SetActive(false);
    }

    public void Bu_LevelUp(int pPrice = 20)
    {
        // Upgrades stop at Level_7, so at the cap the button does nothing.
        if (m_objPlayer.GetComponent<ThePlayer>().m_eLevel < ThePlayer.LEVEL.Level_7)
        {
            if (pPrice <= Main_Gameplay.Instance.m_iCurrentCoin)//if have enough money to buy
            {
                m_objPlayer.GetComponent<ThePlayer>().m_eLevel++;
                m_objPlayer.GetComponent<ThePlayer>().SetLevelForPlayer();

                // A negative amount deducts the price after the level has been raised.
                Main_Gameplay.Instance.AddCoinAndShowOutText(-pPrice);
            }
            else
            {
                // Short of coins: open the shop in upgrade mode, preset to the upgrade's gem price.
                Screen_Shop objShopTemp = TheGameStatus.Instance.m_objShop.GetComponent<Screen_Shop>();
                objShopTemp.m_bUpgrade = true;
                TheGameStatus.Instance.m_objShop.SetActive(true);

                objShopTemp.m_iGemToBuy = ThePriceConfig.PRICE_GEM_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS;
                objShopTemp.m_txtButGem.text = ThePriceConfig.PRICE_GEM_TO_UP_EACH_LEVEL_EACH_OF_PLAYERS.ToString();
                TheBarTop.Instance.m_txtGem.text = TheCoinAndGem.Instance.GEM_USER.ToString();
            }
        }        
    }

    public void Bu_Sell()
    {
        //add coin
        Main_Gameplay.Instance.AddCoinAndShowOutText(m_objPlayer.GetComponent<ThePlayer>().m_iPriceToSellMe);
        // Leaves a placement marker where the sold unit stood. The unit is deactivated, not
        // destroyed.
        Instantiate(m_objPlayerPos, m_objPlayer.transform.position, Quaternion.identity);
        m_objPlayer.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
