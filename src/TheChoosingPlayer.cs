/*
 * Backs one unit-purchase button. Start looks up the coin price for m_ePlayerType in TheGameConfig
 * and writes it on the button. Buy compares that price with Main_Gameplay's coins: when coins fall
 * short it opens the shop, hands it this button and the gem price, and hides the unit group;
 * otherwise it spawns the unit at the build spot and deducts the coins. OnDisable hides the
 * selection circle when the hanger flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheChoosingPlayer : MonoBehaviour {
	public int m_iPrice;
	/// <summary>
	/// Init does not set this value; its inspector value is passed to the shop screen when coins
	/// fall short.
	/// </summary>
	public int m_iGemPrice;
	public TheGameStatus.GAME_STATUS m_CurrentGameStatus;

	public enum PLAYER_TYPE {Soldier_1 = 0, Soldier_2, Soldier_3, Canon, CanonAirplane, Rocket};
	public PLAYER_TYPE m_ePlayerType;

	void Start ( ) {
		Init();
	}

	void Init ( ) {
		switch (m_ePlayerType) {
		case PLAYER_TYPE.Soldier_1:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_1;
			break;
		case PLAYER_TYPE.Soldier_2:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_2;
			break;
		case PLAYER_TYPE.Soldier_3:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_SOLIDER_3;
			break;
		case PLAYER_TYPE.Canon:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_CANON;
			break;
		case PLAYER_TYPE.CanonAirplane:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_CANONARIPLANE;
			break;
		case PLAYER_TYPE.Rocket:
			m_iPrice = TheGameConfig.PRICE_PLAYER_OF_ROCKET;
			break;
		}

		// The first child Text shows the price, so a price of 50 reads "50 $".
		GetComponentInChildren<Text>().text = m_iPrice.ToString() + " $";
	}

	public void Buy ( ) {
		// The test is strictly less than, so 100 coins against a price of 100 buys the unit, while
		// 80 coins opens the shop instead.
		if (Main_Gameplay.Instance.m_iCurrentCoin < m_iPrice) {
			TheGameStatus.Instance.m_objShop.SetActive(true);
			Screen_Shop tempScreen_Shop = TheGameStatus.Instance.m_objShop.GetComponent<Screen_Shop>();
			tempScreen_Shop.m_iGemToBuy = m_iGemPrice;
			tempScreen_Shop.m_bUpgrade = false;
			// Gives the shop a reference back to this button, with m_bUpgrade cleared.
			tempScreen_Shop.theChoosingPlayer = GetComponent<TheChoosingPlayer>();
			tempScreen_Shop.m_txtButGem.text = m_iGemPrice.ToString();
			TheBarTop.Instance.m_txtGem.text = TheCoinAndGem.Instance.GEM_USER.ToString();

			// Hides the unit choice group while the shop is open and returns without spending
			// coins.
			Main_Gameplay.Instance.m_objGroupPlayer.SetActive(false);
			return;
		}

		// Spawns the unit first, then charges by passing the negated price to
		// AddCoinAndShowOutText.
		Bu_ChooseThisPlayer();
		
		Main_Gameplay.Instance.AddCoinAndShowOutText(-m_iPrice);
	}

	public void Bu_ChooseThisPlayer() {
		switch (m_ePlayerType) {
		case PLAYER_TYPE.Soldier_1:
			// Each unit prefab is spawned at the build spot's position with identity rotation.
			Instantiate( Main_Gameplay.Instance.m_objPlayerSoldier_1, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		case PLAYER_TYPE.Soldier_2:
			Instantiate( Main_Gameplay.Instance.m_objPlayerSoldier_2, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		case PLAYER_TYPE.Soldier_3:
			Instantiate( Main_Gameplay.Instance.m_objPlayerSoldier_3, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		case PLAYER_TYPE.Canon:
			Instantiate( Main_Gameplay.Instance.m_objPlayerCanon, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		case PLAYER_TYPE.CanonAirplane:
			Instantiate( Main_Gameplay.Instance.m_PlayerCanonAirPlane, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		case PLAYER_TYPE.Rocket:
			Instantiate( Main_Gameplay.Instance.m_PlayerRockKet, Main_Gameplay.Instance.m_objPlaceToBuildPlayer.transform.position, Quaternion.identity);
			break;
		}
		
		// Removes the build spot the unit now stands on, then closes the choice group and the
		// circle.
		Destroy(Main_Gameplay.Instance.m_objPlaceToBuildPlayer);
		Main_Gameplay.Instance.m_objGroupPlayer.SetActive(false);
		Main_Gameplay.Instance.m_objCircle.SetActive(false);
		
	}

	void OnDisable() {
		// Unity's null check also catches destroyed objects, so this returns once the circle is
		// gone.
		if (!Main_Gameplay.Instance.m_objCircle) 
			return;
		if (Main_Gameplay.Instance.m_bShowHanger) {
			Main_Gameplay.Instance.m_bShowHanger = false;
			Main_Gameplay.Instance.m_objCircle.SetActive(false);
		}
	}
}
