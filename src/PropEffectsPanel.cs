/*
 * Shows small bonus buttons for a prop's walking modifiers and, when one is clicked, a localized
 * popup bubble that moves sideways to sit over that button and hides itself after 2.25 seconds.
 * Refresh decides which buttons are visible from PropDefinition and closes any open bubble. The
 * click handlers set the text, show the bubble and then reposition it. A single stored coroutine
 * handle is shared, so only one hide timer is pending at a time, and disabling the panel closes
 * the bubble and drops that timer.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class PropEffectsPanel : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI effectsBubbleText = null;
    [SerializeField]
    private GameObject effectsPopupBubble = null;
    [SerializeField]
    private GameObject healthLossBonusButton = null;
    [SerializeField]
    private GameObject happinessLossBonusButton = null;

    /// <summary>
    /// Handle of the pending auto-hide timer; it is null whenever no hide is scheduled.
    /// </summary>
    private Coroutine bubbleHideCoroutine = null;

    public void Refresh(PropType propType, int modelVariation)
    {
        int healthModifier = PropDefinition.GetPropHealthLossWalkModifier(propType, modelVariation);
        int happinessModifier = PropDefinition.GetPropHappinessWalkModifier(propType, modelVariation);

        // A button appears only for a strictly positive modifier, so zero or negative values hide
        // it.
        ToggleHealthLossBonus(healthModifier > 0);
        ToggleHappinessLossBonus(happinessModifier > 0);
        // Refresh also closes a bubble that was left open for the previously shown prop.
        ToggleEffectBubble(false);
    }

    private void ToggleHealthLossBonus(bool showButton)
    {
        if (healthLossBonusButton != null)
        {
            healthLossBonusButton.SetActive(showButton);
        }
    }

    private void ToggleHappinessLossBonus(bool showButton)
    {
        if (happinessLossBonusButton != null)
        {
            happinessLossBonusButton.SetActive(showButton);
        }
    }

    public void HealthLossButtonClicked()
    {
        UpdateEffectBubbleText(LocalizationManager.GetText("PROP_EFFECT_REDUCESHEALTHLOSS_TEXT"));
        ToggleEffectBubble(true);
        MoveEffectsBubble(healthLossBonusButton);
    }

    public void HappinessLossButtonClicked()
    {
        UpdateEffectBubbleText(LocalizationManager.GetText("PROP_EFFECT_REDUCESHAPPINESSLOSS_TEXT"));
        ToggleEffectBubble(true);
        MoveEffectsBubble(happinessLossBonusButton);
    }

    private void UpdateEffectBubbleText(string text)
    {
        if (effectsBubbleText != null)
        {
            effectsBubbleText.text = text;
        }
    }

    private void ToggleEffectBubble(bool show)
    {
        if (effectsPopupBubble != null)
        {
            effectsPopupBubble.SetActive(show);
        }

        if (show)
        {
            // The old timer is stopped before a new one starts, so a second click within 2.25
            // seconds keeps the new text up for the full delay instead of letting the earlier
            // timer cut it short.
            if (bubbleHideCoroutine != null)
            {
                StopCoroutine(bubbleHideCoroutine);
            }

            bubbleHideCoroutine = StartCoroutine(HideEffectBubble(2.25f));
        }
        else
        {
            if (bubbleHideCoroutine != null)
            {
                StopCoroutine(bubbleHideCoroutine);
            }

            bubbleHideCoroutine = null;
        }
    }

    private IEnumerator HideEffectBubble(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Hiding goes through ToggleEffectBubble(false), which also sets the handle back to null.
        ToggleEffectBubble(false);
    }

    private void MoveEffectsBubble(GameObject target)
    {
        if (target == null || effectsPopupBubble == null)
        {
            return;
        }

        var targetRect = target.GetComponent<RectTransform>();
        var panelRect = effectsPopupBubble.GetComponent<RectTransform>();
        if (targetRect == null || panelRect == null)
        {
            return;
        }

        // Only the button's anchored x is copied and the bubble keeps its own y, so it slides
        // along its row to line up with the clicked button.
        Vector2 newPos = new Vector2(targetRect.anchoredPosition.x, panelRect.anchoredPosition.y);
        panelRect.anchoredPosition = newPos;
    }

    private void OnDisable()
    {
        // Closing the bubble here means a re-enabled panel starts with the bubble hidden and no
        // stale timer handle.
        ToggleEffectBubble(false);
    }
}
