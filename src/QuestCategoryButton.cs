/*
 * Tab button for a quest category that shows an alert icon in two cases: when a new quest has been
 * added to the category outside a guided tutorial, or when any active quest of the category's
 * chain types can be completed. Clicking opens the category in the quest UI and hides the icon
 * until the next Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestCategoryButton : TabButtonToggle
{
    [SerializeField] private QuestChainCategoryType category = default(QuestChainCategoryType);
    [SerializeField] private GameObject AlertIcon = null;

    private QuestCategoryButton selectedButton;

    protected override void Awake()
    {
        base.Awake();
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnClick);
        }

        if (AlertIcon == null)
        {
            // When no icon is assigned in the inspector, a child named alert_icon is looked up
            // through FindDeepChild.
            Transform alertTransform = this.transform.FindDeepChild("alert_icon");
            if (alertTransform != null)
            {
                this.AlertIcon = alertTransform.gameObject;
            }
        }
    }

    public override void Refresh()
    {
        RefreshAlertIcon();
    }

    private void RefreshAlertIcon()
    {
        if (AlertIcon == null)
        {
            return;
        }

        // The new-quest alert is suppressed while a guided tutorial is active, and then only the
        // completable-quest check can turn the icon on.
        if (QuestManager.IsNewQuestAdded(category) && !TutorialManager.Instance.IsGuidedTutorialActive)
        {
            ToggleAlertIcon(true);
            return;
        }

        var quests = QuestChainCategory.GetQuestChains(category);
        for (int i = 0; i < QuestManager.ActiveQuests.Count; i++)
        {
            // Only active quests whose chain type belongs to this category count; the first
            // completable one turns the icon on.
            if (quests.Contains(QuestManager.ActiveQuests[i].ChainType) && QuestManager.ActiveQuests[i].CanComplete())
            {
                ToggleAlertIcon(true);
                return;
            }
        }
        ToggleAlertIcon(false);
    }

    private void ToggleAlertIcon(bool flag)
    {
        if (AlertIcon != null)
        {
            AlertIcon.gameObject.SetActive(flag);
        }
    }

    public void OnClick()
    {
        UIController.Instance.QuestUIController.OnCategoryButtonClick(category);
        // The icon is hidden on click even if a quest can still be completed; the next Refresh
        // recomputes it.
        ToggleAlertIcon(false);
    }
}
