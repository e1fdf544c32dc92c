/*
 * A one-line text prompt (header and input field). Nothing in the game opens it any more;
 * UIController still closes it together with the other dialogs.
 */
using DoozyUI;
using TMPro;

public class GenericInputDialog : UISingleton<GenericInputDialog>
{
    public UIElement DialogElement;
    public TextMeshProUGUI HeaderText;
    public TMP_InputField InputField;

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(DialogElement, flag, false);
    }
}
