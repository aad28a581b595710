/*
 * Keeps the first instance alive across scene loads and destroys any later copy as soon as it
 * wakes.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.Serialization.Formatters.Binary;

public class EditorManager: MonoBehaviour
{
	private static EditorManager cs_Manager;

	void Awake()
	{
        if(cs_Manager == null) 
		{
	        DontDestroyOnLoad(gameObject);
	        cs_Manager = this;
        }
        else if(cs_Manager != this) 
            Destroy(gameObject);
	}
}
