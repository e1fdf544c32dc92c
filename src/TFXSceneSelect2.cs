/*
 * Draws an IMGUI row of three buttons at the bottom left and loads one of three 3D scenes when a
 * button is clicked.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class TFXSceneSelect2 : MonoBehaviour
{

	public int CPselGridInt = -1;
	public string[] CPselStrings = new string[] {"1","2","3"};

	public virtual void OnGUI()
	{
		// With a width of 1920 the grid starts at x 24 and is 144 wide, sharing the other picker's
		// vertical position.
		CPselGridInt = GUI.SelectionGrid(new Rect((float)(Screen.width/2*0.025), (float)(Screen.height*0.92), (float)(Screen.width/2*0.15), (float)(Screen.height/16)), CPselGridInt, CPselStrings, 3);

		// Button index n loads "3DScene" followed by n+1.
		if (CPselGridInt == 0)
		{
			SceneManager.LoadScene("3DScene1");
		}

		if (CPselGridInt == 1)
		{
			SceneManager.LoadScene("3DScene2");
		}

		if (CPselGridInt == 2)
		{
			SceneManager.LoadScene("3DScene3");
		}
	}

	public virtual void Main()
	{
	}
}
