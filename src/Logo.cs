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
	/// Shows the logo for 5 seconds, then loads "TestScene".
	/// </summary>
	IEnumerator LoadNextLevel()
	{	
		yield return new WaitForSeconds(5);
		Application.LoadLevel("TestScene");
	}
}
