/*
 * Randomly orients the object once, then moves it along its local axis at speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour 
{
	public bool gravity = false;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public float speed = 30;
	
	private Vector3 dir;
	
	void Start()
	{
		dir = new Vector3(Random.Range(0.0f,360.0f), Random.Range(0.0f,360.0f), Random.Range(0.0f,360.0f));
		// The default rotation (0,0,1) leaves only a random z angle.
		dir.Scale(rotation);
		
		transform.localEulerAngles = dir;
	}

	void Update()
	{		
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);						
	}
}
