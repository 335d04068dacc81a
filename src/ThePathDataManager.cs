/*
 * Holds the level-data and user-progress paths for worlds 1–6, which TheLoadXmlManager picks by
 * world index 0–5. The GameData paths are Resources-relative names without an extension, for
 * Resources.Load. The UserData paths are full file paths under Application.persistentDataPath,
 * built when the static fields initialize.
 */
using UnityEngine;

public class ThePathDataManager : MonoBehaviour {

	public static string m_strPathWorld_1 = "Data/GameData/World_1";
	public static string m_strPathWorld_2 = "Data/GameData/World_2";
	public static string m_strPathWorld_3 = "Data/GameData/World_3";
	public static string m_strPathWorld_4 = "Data/GameData/World_4";
	public static string m_strPathWorld_5 = "Data/GameData/World_5";
	public static string m_strPathWorld_6 = "Data/GameData/World_6";
	
	public static string m_UserData_World_1 = Application.persistentDataPath + "/UserData_1.xml";
	public static string m_UserData_World_2 = Application.persistentDataPath + "/UserData_2.xml";
	public static string m_UserData_World_3 = Application.persistentDataPath + "/UserData_3.xml";
	public static string m_UserData_World_4 = Application.persistentDataPath + "/UserData_4.xml";
	public static string m_UserData_World_5 = Application.persistentDataPath + "/UserData_5.xml";
	public static string m_UserData_World_6 = Application.persistentDataPath + "/UserData_6.xml";
}
