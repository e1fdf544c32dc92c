/*
 * Shows one patient's illness name, plus health and happiness bars with percentage text. The bars
 * are redrawn on Refresh and again on every FixedUpdate, so they follow the live values. The go-to
 * button centers the camera on the patient and opens its details.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class PatientDetailedListItem : PatientListItem
{
	[SerializeField] private TextMeshProUGUI illnessName;
	[SerializeField] private LoaderBarWithIcon happinessBar;
	[SerializeField] private LoaderBarWithIcon healthBar;
	[SerializeField] private DOTweenAnimation boosterGainAnim;
	public override void Refresh()
	{
		base.Refresh();
		RefreshIllnessName();
		RefreshStatusBars();
	}

	private void FixedUpdate()
	{
		RefreshStatusBars();
	}

	private void RefreshIllnessName()
	{
		if (illnessName != null && Patient != null)
		{
			var name = Patient.Illness.Name;
			illnessName.text = name;
		}
	}

	private void RefreshStatusBars()
	{
		if (Patient == null) { return; }
		if (healthBar != null)
		{
			var currentValue = (float)Patient.Health;
			var maxValue = (float)Patient.MaxHealth;
			// The health bar is given the current and maximum values, while the happiness bar gets
			// the normalized fraction. "P0" prints a whole percentage, for example 0.756 shows as
			// about 76 percent.
			var normValue = currentValue / maxValue;
			healthBar.ChangeBarFill(min: currentValue, max: maxValue);
			var percentText = normValue.ToString("P0");
			healthBar.ChangeText(percentText);
		}
		if (happinessBar != null)
		{
			var currentValue = (float)Patient.Happiness;
			var maxValue = (float)Patient.MaxHappiness;
			var normValue = currentValue / maxValue;
			happinessBar.ChangeBarFill(normValue);
			var percentText = normValue.ToString("P0");
			happinessBar.ChangeText(percentText);
		}
	}

	public void GoToButtonClicked()
	{
		if (Patient == null) { return; }

		CameraManager.Instance.AnimateCameraOverTarget(Patient.Position);
		GameController.Instance.DetailsTapped(person: Patient);
		UIController.Instance.UpdateUIState();
	}

	public void PlayHealthGainAnim()
	{
		if (healthBar != null) { healthBar.StartIconAnimation(); }
		// Both gain animations share boosterGainAnim.
		UIUtil.StartStopDoTweenAnim(anim: boosterGainAnim, start: true);
	}

	public void PlayHappinessGainAnim()
	{
		if (happinessBar != null) { happinessBar.StartIconAnimation(); }
		UIUtil.StartStopDoTweenAnim(anim: boosterGainAnim, start: true);
	}
}
