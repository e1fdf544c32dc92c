using EnhancedUI.EnhancedScroller;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DoozyUI;

public class PatientGroupListItem : EnhancedScrollerCellView
{
    [SerializeField] private LoaderBar GroupCountBar;

    [SerializeField] private Image GroupPortrait;
    [SerializeField] private TextMeshProUGUI GroupIllness;
    [SerializeField] private TextMeshProUGUI GroupDesc;

    public void Refresh(CityPatientGroup group)
    {
        if (group == null) { return; }
        IllnessType illness = group.IllnessTypes[0];

        RefreshGroupCount(group);
        RefreshGroupIllnessDisplay(illness);
        RefreshGroupDesc(group.GroupCount);
    }

    private void RefreshGroupCount(CityPatientGroup group)
    {
        if (GroupCountBar != null)
        {
            int max = 6;
            float fillAmount = group.GroupCount / (float)max;
            string text = string.Format("{0} / {1}", group.GroupCount, max);
            GroupCountBar.ChangeBarFill(fillAmount);
            GroupCountBar.ChangeText(text);
        }
    }

    private void RefreshGroupIllnessDisplay(IllnessType illness)
    {
        if (GroupPortrait == null || GroupIllness == null)
        {
            return;
        }

        Sprite illnessPortrait = ResourcesManager.Instance.GetIllnessPortrait(illness);
        string illnessName = IllnessManager.GetIllnessByType(illness).Name;

        GroupPortrait.sprite = illnessPortrait;
        GroupIllness.text = illnessName;
    }

    private void RefreshGroupDesc(int groupSize)
    {
        if (GroupDesc != null)
        {
            string template = LocalizationManager.GetText("UI_EVENTS_GROUP_PATIENTS_COMING_TEXT");
            string desc = string.Format(template, groupSize);

            GroupDesc.text = desc;
        }
    }

    public void OnCancelGroupButtonClick()
    {

    }

    public void ToggleVisibility(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
