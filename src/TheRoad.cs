using UnityEngine;

public class TheRoad : MonoBehaviour {
	public string m_NameEnemy;
	public int m_iIdOfRoad;
	public int m_iNumberEnemy; //monster can achieve in this read

	/// <summary>
	/// Clears to no enemy name, road id 0 and zero enemies.
	/// </summary>
	public void Init()
	{
		m_NameEnemy = string.Empty;
		m_iIdOfRoad = 0;
		m_iNumberEnemy = 0;
	}
}
