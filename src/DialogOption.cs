/*
 * Pairs a localized option label and result text with two patient callbacks: a condition that
 * decides whether the option may be offered and an action that carries it out. ChooseOption runs
 * the action only after the same check CanChooseOption makes, so a caller can show the filtered
 * options and then call ChooseOption on the one picked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DialogOption
{
    public PatientDialogBlocker TargetDialog;
    private string optionTextKey;
    private string resultTextKey;
    public bool IsPositive;
    public Func<Patient, bool> OptionAction;
    public Func<Patient, bool> OptionCondition;

    /// <summary>
    /// The second parameter is stored as a localization key like the first, not as display text.
    /// </summary>
    public DialogOption(string optionTextKey, string resultText, bool isPositive, Func<Patient, bool> optionCondition, Func<Patient, bool> optionAction)
    {
        this.optionTextKey = optionTextKey;
        resultTextKey = resultText;
        IsPositive = isPositive;
        OptionCondition = optionCondition;
        OptionAction = optionAction;
    }

    /// <summary>
    /// The text is looked up again on every read, so a change of language shows the next time the
    /// option is drawn.
    /// </summary>
    public string OptionText
    {
        get
        {
            return LocalizationManager.GetText(optionTextKey);
        }
    }

    public string ResultText
    {
        get
        {
            return LocalizationManager.GetText(resultTextKey);
        }
    }

    public bool CanChooseOption(Patient patient)
    {
        // A missing condition counts as "not allowed", so an option built without one is never
        // offered.
        return patient != null && OptionCondition != null && OptionCondition(patient);
    }

    /// <summary>
    /// Returns true on the end of a dialog sequence
    /// </summary>
    /// <returns><c>true</c>, if option called, <c>false</c> otherwise.</returns>
    /// <param name="patient">Patient.</param>
    public bool ChooseOption(Patient patient)
    {
        // The action runs only when the condition passes and an action exists; otherwise false is
        // returned and nothing happens.
        return patient != null && CanChooseOption(patient) && OptionAction != null && OptionAction(patient);
    }
}
