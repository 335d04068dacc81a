/*
 * Marks the base: it places a pooled light on it at start. When an airplane enemy leaves its
 * trigger, it takes that enemy's damage from Main_Gameplay's hearts, shows the explosion and
 * damage text, counts a miss, and switches to Losing once the hearts reach zero.
 */
using UnityEngine;

public class TheHomeOfLevel : MonoBehaviour {

	void Start () {
        Instantiate(ObjectPolling.Instance.m_objLight,
                            this.transform.position,
                            Quaternion.Euler(this.transform.eulerAngles));
    }

    /// <summary>
    /// Only airplane-tagged colliders count. The float damage is truncated, so 7.9 costs 7 hearts.
    /// </summary>
    void OnTriggerExit2D(Collider2D other) {
        if (other.tag == "isEnemy_Airplane") {
            int _iDam = (int)other.GetComponent<TheEnemy>().m_fDam;

            ObjectPolling.Instance.ShowExploisionAtHomeByAirplane(this.transform.position);
            Main_Gameplay.Instance.m_iCurrentHeart -= _iDam;
            ObjectPolling.Instance.ShowTextBlood(_iDam);
            // Clamped to zero so the heart label never shows a negative value.
            if (Main_Gameplay.Instance.m_iCurrentHeart <= 0) {
                Main_Gameplay.Instance.m_iCurrentHeart = 0;
                TheGameStatus.Instance.m_eGamestatus = TheGameStatus.GAME_STATUS.Losing;
                TheGameStatus.Instance.SetGameStatus();
            }
          TheAudio.Instance_So.HomeLostBlood(0.8f);
            Main_Gameplay.Instance.m_txtCurrentHeart.text = Main_Gameplay.Instance.m_iCurrentHeart.ToString();
            Main_Gameplay.Instance.m_iMiss++;

        }
    }

}
