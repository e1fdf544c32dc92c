/*
 * Shows the detailed tutorial page picked in the inbox list. Each page is created from its prefab
 * the first time it is asked for and kept for reuse. Only one page is active at a time, and the
 * list selection is moved to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class InboxTutorialPanel : MonoBehaviour
{
	[SerializeField]
	private Dictionary<DetailedTutorialType, GameObject> TutorialPanels = default;

	[SerializeField]
	private GameObject TutorialPanelsParent = null;

	[SerializeField]
	private InboxTutorialButtonListController TutorialsListController = null;

    private void Awake()
    {
		// The map starts empty on wake, so pages exist only after ShowTutorialPanel creates them.
		TutorialPanels = new Dictionary<DetailedTutorialType, GameObject>();
    }


    public void Refresh()
	{
		TutorialsListController.RefreshList();
		// Refresh always opens PatientBasics and marks list entry 0, whatever was shown before.
		ShowTutorialPanel(DetailedTutorialType.PatientBasics, 0);
	}

	public void ShowTutorialPanel(DetailedTutorialType tutType, int dataIndex)
    {
		if (!TutorialPanels.ContainsKey(tutType))
		{
			CreateTutorialPanel(tutType);
		}
		ToggleTutorialPanel(tutType);
		TutorialsListController.SetSelectedIndex(dataIndex);
    }

    private void CreateTutorialPanel(DetailedTutorialType tutType)
    {
		GameObject prefab = ResourcesManager.Instance.GetDetailedTutorialPanel(tutType);
		if(prefab == null)
        {
			Debug.LogError("Could not find tutorial panel prefab of type : " + tutType);
			// When the prefab is missing nothing is stored. The next request tries to create it
			// again, and ToggleTutorialPanel just hides the stored pages.
			return;
        }

		// Passing false keeps the prefab's local layout under the parent instead of its world
		// position.
		GameObject tutPanel = Instantiate(prefab, TutorialPanelsParent.transform, false);
		TutorialPanels[tutType] = tutPanel;
    }

    private void ToggleTutorialPanel(DetailedTutorialType tutType)
    {
		foreach (KeyValuePair<DetailedTutorialType, GameObject> entry in TutorialPanels)
		{
			GameObject tutPanel = entry.Value;
			if(tutPanel != null)
            {
				tutPanel.SetActive(entry.Key == tutType);
			}

		}
    }
}
