/*
 * Registers road points with Main_Gameplay at startup: depending on its tag, an object adds each
 * of its direct children to one of five road lists (four numbered roads and an air route).
 * Children are added in sibling order, so each list follows the hierarchy order.
 * Main_Gameplay.Instance must already exist when this Start runs. Two objects with the same tag
 * append to the same list.
 */
using UnityEngine;

public class isRoad : MonoBehaviour {

    private Transform m_tranThis;

	// Use this for initialization
	void Start () {
        m_tranThis = transform;
        // Any other tag matches no case, and nothing is registered.
        switch (tag)
        {
            case "isRoad_1":
                for (int i = 0; i < m_tranThis.childCount; i++)
                {
                    Main_Gameplay.Instance.m_listRoad_1.Add(m_tranThis.GetChild(i));
                }
                break;

            case "isRoad_2":
                for (int i = 0; i < m_tranThis.childCount; i++)
                {
                    Main_Gameplay.Instance.m_listRoad_2.Add(m_tranThis.GetChild(i));
                }
                break;

            case "isRoad_3":
                for (int i = 0; i < m_tranThis.childCount; i++)
                {
                    Main_Gameplay.Instance.m_listRoad_3.Add(m_tranThis.GetChild(i));
                }
                break;

            case "isRoad_4":
                for (int i = 0; i < m_tranThis.childCount; i++)
                {
                    Main_Gameplay.Instance.m_listRoad_4.Add(m_tranThis.GetChild(i));
                }
                break;

			case "isRoad_Air":
				for (int i = 0; i< m_tranThis.childCount;i++)
				{
					Main_Gameplay.Instance.m_listRoad_AirPlane.Add(m_tranThis.GetChild(i));
				}
				break;
        }
	}
}
