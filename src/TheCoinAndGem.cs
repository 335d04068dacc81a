/*
 * Keeps the player's gems, the four skill counts, the music and sound switches and a stored year,
 * month and day in PlayerPrefs. Awake publishes Instance and loads the values, so other objects
 * can read them in their Start. On first launch it seeds default values before loading. The public
 * fields are snapshots taken at load, while every Get and Save method goes straight to
 * PlayerPrefs.
 */
using UnityEngine;

public class TheCoinAndGem : MonoBehaviour {
	public static TheCoinAndGem Instance;
	public int GEM_USER;
	public int SKILL_FREEZE;
	public int SKILL_A;
	public int SKILL_EXPLOSION;
	public int SKILL_DEFENSE;

	public int m_iFirstTime;
	public int m_iOnOffMusic;
	public int m_iOnOffSound;

	void Awake() {
		Instance = GetComponent <TheCoinAndGem>();
		Init ();
	}

	//------------------------------------Init Data--//
	void Init () {

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install takes the seeding
		// branch; storing 1 keeps later launches out of it.
		m_iFirstTime = PlayerPrefs.GetInt ("FirstTime");
		if (m_iFirstTime == 0) {
			Save_Skill_A (2);
			Save_Skill_Defense (2);
			Save_Skill_Explosion  (2);
			Save_Skill_Freeze (2);
			// On first launch each skill gets 2 and the player gets 10 gems.
			SaveGemUser(10);
			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.Save ();

			m_iOnOffMusic = 1;
			m_iOnOffSound = 1;

			SaveStatusMusic(1);
			SaveStatusSound (1);
		}

		// These fields are not refreshed by the Save methods, so after a save they hold the old
		// value until the code that saved updates them.
		GEM_USER = GetGemUser ();

		SKILL_FREEZE        = Get_Skill_Freeze ();
		SKILL_A           = Get_Skill_A ();
		SKILL_EXPLOSION     = Get_Skill_Explosion();
		SKILL_DEFENSE 		= Get_Skill_Defense();

		m_iOnOffMusic = GetStatusMusic ();
		m_iOnOffSound = GetStatusSound();
	}

	//------------------------------------Setting//
	public void SaveStatusMusic (int pNum) {
		// Each setter calls PlayerPrefs.Save, so the value is written to storage at once instead
		// of at quit.
		PlayerPrefs.SetInt("Music", pNum);
		PlayerPrefs.Save();
	}

	public int GetStatusMusic () {
		return PlayerPrefs.GetInt("Music");
	}

	public void SaveStatusSound (int pNum) {
		PlayerPrefs.SetInt("Sound", pNum);
		PlayerPrefs.Save();
	}

	public int GetStatusSound () {
		return PlayerPrefs.GetInt("Sound");
	}

	//------------------------------------Setting//

	//-------------------------------------------GEM user//
	public void SaveGemUser (int pGem) {
		PlayerPrefs.SetInt("GemUser", pGem);
		PlayerPrefs.Save();
	}

	public int GetGemUser () {
		return PlayerPrefs.GetInt ("GemUser");
	}

	//-------------------------------------------Skills//
	public void Save_Skill_Freeze (int pTime) {
		PlayerPrefs.SetInt("SkillFreeze", pTime);
		PlayerPrefs.Save();
	}

	public int Get_Skill_Freeze () {
		return PlayerPrefs.GetInt ("SkillFreeze");
	}

	public void Save_Skill_A (int pTime) {
		PlayerPrefs.SetInt("SkillA", pTime);
		PlayerPrefs.Save();
	}

	public int Get_Skill_A () {
		return PlayerPrefs.GetInt ("SkillA");
	}

	public void Save_Skill_Defense (int pTime) {
		PlayerPrefs.SetInt("SkillDefense", pTime);
		PlayerPrefs.Save();
	}

	public int Get_Skill_Defense () {
		return PlayerPrefs.GetInt ("SkillDefense");
	}

	public void Save_Skill_Explosion (int pTime) {
		PlayerPrefs.SetInt("SkillExplosion", pTime);
		PlayerPrefs.Save();
	}

	public int Get_Skill_Explosion () {
		return PlayerPrefs.GetInt ("SkillExplosion");
	}

	//-------------------------------------------timer//
	public int Time_GetYear () {
		return PlayerPrefs.GetInt ("year");
	}

	public void Time_SaveYear (int pYear) {
		PlayerPrefs.SetInt("year", pYear);
		PlayerPrefs.Save();
	}

	public int Time_GetMonth () {
		return PlayerPrefs.GetInt ("month");
	}

	public void Time_SaveMonth (int pMonth) {
		PlayerPrefs.SetInt("month", pMonth);
		PlayerPrefs.Save();
	}

	public int Time_GetDay () {
		return PlayerPrefs.GetInt ("day");
	}

	public void Time_SaveDay (int pDay) {
		PlayerPrefs.SetInt("day", pDay);
		PlayerPrefs.Save();
	}
}
