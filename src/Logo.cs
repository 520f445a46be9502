using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour
{
	string nextLevel;	
	
	// Use this for initialization
	void Awake ()
	{
	}
	
	void Start ()
	{
		StartCoroutine("LoadNextLevel");
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// WaitForSeconds takes seconds, so this waits 5000 seconds before loading "TestScene".
	/// </summary>
	IEnumerator LoadNextLevel()
	{	
		yield return new WaitForSeconds(5000);
		Application.LoadLevel("TestScene");
	}
}
