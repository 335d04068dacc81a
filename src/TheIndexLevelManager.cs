/*
 * Static indices that TheLevel.Awake copies; INDEX_WORKD starts at zero.
 */
using UnityEngine;

public class TheIndexLevelManager : MonoBehaviour {
	public static int INDEX_LEVEL = 0;
	public static int INDEX_WORKD;
}
