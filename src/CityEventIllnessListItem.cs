/*
 * Extends the illness row with a label showing the points the current event gives for curing that
 * illness, such as "+10". CityEventManager.CurrentEvent must be set whenever a label is assigned.
 */
using UnityEngine;
using TMPro;

public class CityEventIllnessListItem : IllnessListItem
{
	[SerializeField]
	private TextMeshProUGUI IllnessValueLabel;

	public override void Refresh(IllnessListData data)
	{
		base.Refresh(data);

		RefreshIllnessValue(data.IllnessType);
	}

	private void RefreshIllnessValue(IllnessType illness)
	{
		if (IllnessValueLabel != null)
		{
			int illnessValue = CityEventManager.CurrentEvent.GetIllnessValue(illness);
			IllnessValueLabel.text = "+" + illnessValue.ToString();
		}
	}
}
