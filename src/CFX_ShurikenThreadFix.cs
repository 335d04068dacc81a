/*
 * Turns off emission on every particle system in the object and its children when enabled, then
 * one frame later turns it back on and restarts them.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;
	
	void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem system in systems)
		{
			system.enableEmission = false;
		}
		
		StartCoroutine("WaitFrame");
	}
	
	
	IEnumerator WaitFrame()
	{
		yield return null;
		
		foreach(ParticleSystem system in systems)
		{
			system.enableEmission = true;
			// Passing true also restarts the system's children.
			system.Play(true);
		}
	}
}
