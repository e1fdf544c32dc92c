/*
 * Patient row for the blocked-patients list. It adds the blocker's reason text and, when clicked,
 * selects that patient, moves the camera to it and updates the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BlockedPatientListItem : PatientListItem
{
	public TextMeshProUGUI StatusText;

	public void Start()
	{
		var button = GetComponent<Button>();
		if (button != null)
		{
			button.onClick.AddListener(ListItemClicked);
		}
	}

	public override void Refresh()
	{
		base.Refresh();

		if (Patient == null) return;
		// With no blocker, StatusText keeps its earlier content.
		if (Patient.CurrentBlocker != null)
		{
			string statusText = Patient.CurrentBlocker.GetRichReason(Patient);
			if (StatusText != null)
			{
				StatusText.text = statusText;
			}
		}
	}

	public void ListItemClicked()
	{
		if (Patient == null) return;
		GameController.Instance.DetailsTapped (Patient);
		CameraManager.Instance.AnimateCameraOverTarget (Patient.Position, false);
		UIController.Instance.UpdateUIState ();
	}
}
