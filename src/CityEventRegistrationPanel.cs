/*
 * Shown on the event page before the player takes part: what taking part means and costs (the
 * entry fee in coins), and the participate button while registration is open. The fee is charged
 * when the registration is accepted (CityEventManager.EventRegistrationResponseArrived).
 */
using TMPro;
using UnityEngine;

public class CityEventRegistrationPanel : MonoBehaviour
{
    public TextMeshProUGUI InfoText;
    public TextMeshProUGUI EntryFeeText;
    public GameObject ParticipateButton;
    public TextMeshProUGUI ParticipateButtonText;

    private CityEvent currentEvent;

    public void Refresh(CityEvent cityEvent)
    {
        currentEvent = cityEvent;
        bool canRegister = CityEventManager.CanRegisterForEvent && cityEvent != null && cityEvent.IsActive;

        if (InfoText != null)
        {
            InfoText.text = LocalizationManager.GetText(canRegister ? "UI_EVENTS_PARTICIPATION_INFO_TEXT" : "UI_EVENTS_REGISTRATION_CLOSED_TEXT");
        }
        if (EntryFeeText != null)
        {
            EntryFeeText.text = UIUtil.GetMoneyBasedColoredText(CityEventManager.EntryFee, Currency.Regular) + " " + UIUtil.GetInlineIcon(UIUtil.IconType.Coin);
            EntryFeeText.gameObject.SetActive(canRegister);
        }
        if (ParticipateButtonText != null)
        {
            ParticipateButtonText.text = LocalizationManager.GetText("UI_EVENTS_PARTICIPATE_BUTTON_TEXT");
        }
        if (ParticipateButton != null)
        {
            ParticipateButton.SetActive(canRegister);
        }
    }

    public void ParticipateButtonClicked()
    {
        if (!CityEventManager.CanRegisterForEvent || CityEventManager.IsParticipatingInEvent || currentEvent == null || !currentEvent.IsActive)
        {
            return;
        }
        if (!PlayerProfile.CurrentPlayer.CanPay(CityEventManager.EntryFee, Currency.Regular))
        {
            GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog(Currency.Regular);
            return;
        }
        CityEventManager.RequestRegisterAsParticipant();
    }

    public void ToggleVisibility(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
