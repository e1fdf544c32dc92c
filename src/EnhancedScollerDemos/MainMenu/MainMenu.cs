/*
 * Demo menu whose buttons pass a scene name to SceneManager.LoadScene, which replaces the current
 * scene with that one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace EnhancedScollerDemos.MainMenu
{
	public class MainMenu : MonoBehaviour
	{
		/// <summary>
		/// This function is called when a button is clicked that requires a scene change.
		/// </summary>
		/// <param name="sceneName">The name of the scene to load</param>
		public void SceneButton_OnClick(string sceneName)
		{
			SceneManager.LoadScene(sceneName);
		}
	}
}
