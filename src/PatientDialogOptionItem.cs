/*
 * Drives one dialog-option button. Init stores the option and patient and shows the option's text.
 * A click acts only while the patient's blocker is a PatientDialogBlocker.
 */
using UnityEngine;
using TMPro;

public class PatientDialogOptionItem : MonoBehaviour
{
	private DialogOption dialogOption;
	private Patient patient;
	public TextMeshProUGUI choiceText;

	public void Init(DialogOption dialogOption, Patient patient)
	{
		this.dialogOption = dialogOption;
		this.patient = patient;
		RefreshOptionAvailability();
	}

	private void RefreshOptionAvailability()
	{
		if (dialogOption == null || choiceText == null || patient == null) {return;}

		// show what the button text will be
		choiceText.text = dialogOption.OptionText;
	}

	public void OnClick()
	{
		if (patient == null) { return; }
		if (!(patient.CurrentBlocker is PatientDialogBlocker)) { return; }
		// Only a successful choice is reported to a dialog panel: the VIP panel for VIP patients
		// and the regular panel otherwise.
		var isSuccessful = dialogOption.ChooseOption(patient : patient);

		// close the dialog window since the player has chosen one option
		if (isSuccessful)
		{
			if (patient.PatientClass == PatientClass.Vip)
			{
				UIController.Instance.VipPatientDialogPanel.DialogOptionSelected(selectedOption: dialogOption);
			}
			else
			{
				UIController.Instance.PatientDialogPanel.DialogOptionSelected(selectedOption: dialogOption);
			}
		}
	}
}
