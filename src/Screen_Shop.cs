/*
 * Confirms a gem purchase for one of two uses chosen by m_bUpgrade: buying a player through
 * theChoosingPlayer, or raising the chosen player's level one step up to Level_7. Either way the
 * price in m_iGemToBuy is subtracted, saved and animated on the top bar; with too few gems, the
 * IAP screen opens instead. While shown, the panel stores the game status, switches to
 * WaittingUser and restores the stored status when it closes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen_Shop : MonoBehaviour 
{
	public int m_iGemToBuy;

	public Screen_IAP m_objScreenIAP;
	public TheChoosingPlayer theChoosingPlayer;
	
	public Text m_txtContent_1;
	public Text m_txtContent_2;
	public Text m_txtButGem;
	public Text m_txtBack;

	public TheGameStatus.GAME_STATUS m_CurrentGameStatus;

	public bool m_bUpgrade;

	void Start ()
	{
		ResizeFont ();
	}
	public void HidePopup (GameObject pPopup)
	{
		pPopup.SetActive (false);
	}
	public void Buy ()
	{
		// An equal balance is enough: 100 gems buys a 100-gem item and leaves 0.
		if(m_iGemToBuy <= TheCoinAndGem.Instance.GEM_USER)
		{
			if (m_bUpgrade == false) {
				TheAudio.Instance_So.Click(1f);
				TheCoinAndGem.Instance.GEM_USER = TheCoinAndGem.Instance.GEM_USER - m_iGemToBuy;
				TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
				TheBarTop.Instance.TurnOnAnimationText(m_iGemToBuy, false);
				TheBarTop.Instance.ShowGem();
				theChoosingPlayer.Bu_ChooseThisPlayer();
				gameObject.SetActive(false);  
			} else if (Main_Gameplay.Instance.m_thePlayerChoosingProperties.m_eLevel < ThePlayer.LEVEL.Level_7)
			{
				TheAudio.Instance_So.Sound_Propertier_LevelUp(1f);
				TheCoinAndGem.Instance.GEM_USER = TheCoinAndGem.Instance.GEM_USER - m_iGemToBuy;
				TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
				TheBarTop.Instance.TurnOnAnimationText(m_iGemToBuy, false);
				TheBarTop.Instance.ShowGem();

				// Raises the enum one step. A player already at Level_7 is neither charged nor raised.
				Main_Gameplay.Instance.m_thePlayerChoosingProperties.m_eLevel = Main_Gameplay.Instance.m_thePlayerChoosingProperties.m_eLevel + 1;
				Main_Gameplay.Instance.m_thePlayerChoosingProperties.SetLevelForPlayer();
				if (Main_Gameplay.Instance.m_thePlayerChoosingProperties.GetComponent<ThePlayer>().m_eLevel == ThePlayer.LEVEL.Level_7) {
					Main_Gameplay.Instance.m_objPopupProperties.transform.FindChild("Button_LevelUp").GetComponent<Image>().color = Color.gray;
				}

				if (Main_Gameplay.Instance.m_thePlayerChoosingProperties) {
					// Damage bar fill is damage over 500, so 250 damage fills half.
					// Image.fillAmount clamps to 0..1, so anything above 500 shows full.
					Main_Gameplay.Instance.m_imaPropertieBarDam.fillAmount = Main_Gameplay.Instance.m_thePlayerChoosingProperties.m_iDamBullet * 1f / 500f;
				}
				gameObject.SetActive(false); 
			}
		}else
		{
			m_objScreenIAP.gameObject.SetActive(true); 
		}
	}
	void ResizeFont ()
	{
		m_txtContent_1.fontSize = Screen.width / 28;
		m_txtContent_2.fontSize = Screen.width / 28;

		m_txtButGem.fontSize = Screen.width / 35;
		m_txtBack.fontSize = Screen.width / 35;
	}
	public void ButtonIAP ()
	{
		TheAudio.Instance_So.Click (1f);
		// In upgrade mode this button only plays the click and opens nothing.
		if (m_bUpgrade == false)
		TheGameStatus.Instance.m_objIAP.SetActive (true);

	}
		
	void OnEnable ()
	{
		Main_Gameplay.m_bShowPopUp = true;
		// Captured on each enable so OnDisable can restore the status that was running before the
		// shop opened.
		m_CurrentGameStatus = TheGameStatus.Instance.m_eGamestatus;
		TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.WaittingUser;
		TheGameStatus.Instance.SetGameStatus ();
	}
	void OnDisable ()
	{
		Main_Gameplay.m_bShowPopUp = false;
		TheGameStatus.Instance.m_eGamestatus = m_CurrentGameStatus;
		TheGameStatus.Instance.SetGameStatus ();
	}
}
