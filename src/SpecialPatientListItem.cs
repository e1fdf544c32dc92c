/*
 * Extends a patient list entry with a status line and a VIP banner, both refreshed on every
 * FixedUpdate. Clicking the entry opens the patient's details through GameController, moves the
 * camera over the patient and updates the UI state.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class SpecialPatientListItem : PatientListItem
{
	public TextMeshProUGUI TimeLeft;
	public GameObject VipBanner;

	public override void Refresh()
	{
		base.Refresh();

		if (this.Patient == null)
			return;

		if (this.TimeLeft != null)
		{
			string statusText = this.Patient.GetRichDescription();
			this.TimeLeft.text = statusText;
		}

		if (this.VipBanner != null)
		{
			VipBanner.SetActive(this.Patient.PatientClass == PatientClass.Vip);
		}
	}

	void FixedUpdate()
	{
		Refresh();
	}

	public void ListItemClicked()
	{
		if (this.Patient == null)
			return;
		
		if (this.Patient.CurrentPatientState == global::Patient.PatientState.AwaitingAdmission)
			GameController.Instance.DetailsTapped(Patient);

		GameController.Instance.DetailsTapped(Patient);

		CameraManager.Instance.AnimateCameraOverTarget(this.Patient.Position, false);

		UIController.Instance.UpdateUIState();
	}
}
