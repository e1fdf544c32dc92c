/*
 * Draws an IMGUI row of eight buttons near the bottom of the screen and loads the scene that goes
 * with the clicked button.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class TFXSceneSelect : MonoBehaviour
{

	public int CPselGridInt = -1;
	public string[] CPselStrings = new string[] {"1","2","3","4","5","6","7","8"};

	public virtual void OnGUI()
	{
		// The rectangle scales with the screen, using integer division: a width of 1920 gives x
		// 240 and width 1440, y is at 92% of the height, and the height is Screen.height/16.
		CPselGridInt = GUI.SelectionGrid(new Rect((float)(Screen.width/2*0.25), (float)(Screen.height*0.92), (float)(Screen.width/2*1.5), (float)(Screen.height/16)), CPselGridInt, CPselStrings, 8);

		// Button index n loads "Scene" followed by n+1.
		if (CPselGridInt == 0)
		{
			SceneManager.LoadScene("Scene1");
		}

		if (CPselGridInt == 1)
		{
			SceneManager.LoadScene("Scene2");
		}

		if (CPselGridInt == 2)
		{
			SceneManager.LoadScene("Scene3");
		}

		if (CPselGridInt == 3)
		{
			SceneManager.LoadScene("Scene4");
		}

		if (CPselGridInt == 4)
		{
			SceneManager.LoadScene("Scene5");
		}

		if (CPselGridInt == 5)
		{
			SceneManager.LoadScene("Scene6");
		}

		if (CPselGridInt == 6)
		{
			SceneManager.LoadScene("Scene7");
		}

		if (CPselGridInt == 7)
		{
			SceneManager.LoadScene("Scene8");
		}

		if (CPselGridInt == 8)
		{
			SceneManager.LoadScene("Scene9");
		}
	}

	public virtual void Main()
	{
	}
}
