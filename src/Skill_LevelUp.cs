using UnityEngine;

public class Skill_LevelUp : MonoBehaviour {
    private ThePlayer pThePlayer;

    void OnTriggerEnter2D(Collider2D other) {
        // Only objects tagged "isPlayer" and carrying ThePlayer are levelled.
        if (other.gameObject.tag == "isPlayer") {
            pThePlayer = other.gameObject.GetComponent<ThePlayer>();
            // Players above Level_6 are left unchanged; otherwise the level goes up one step per
            // pickup.
            if (pThePlayer.m_eLevel > ThePlayer.LEVEL.Level_6) {
                return;
            }
            pThePlayer.m_eLevel += 1;
            pThePlayer.SetLevelForPlayer();
        }
    }
}
