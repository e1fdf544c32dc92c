/*
 * Shows a patient's thoughts in a fixed array of serialized item slots. The first slots are filled
 * in order from patient.PatientThoughts and made visible, and leftover slots are hidden. Thoughts
 * beyond the number of slots are not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PatientThoughtsPanel : MonoBehaviour
{
    [SerializeField]
    private PatientThoughtItem[] PatientThoughtItems;
    public void Refresh(Patient patient)
    {
        if (patient == null)
        {
            return;
        }
        if (PatientThoughtItems == null || PatientThoughtItems.IsEmpty())
        {
            return;
        }

        int i = 0;

        for (; i < patient.PatientThoughts.Count && i < PatientThoughtItems.Length; i++)
        {
            var thought = patient.PatientThoughts[i];

            if(PatientThoughtItems[i] == null)
            {
                continue;
            }

            PatientThoughtItems[i].Refresh(thought);
            PatientThoughtItems[i].ToggleVisibility(true);
        }

        // i carries on from where the first loop stopped, so only the unused slots are hidden.
        for (; i < PatientThoughtItems.Length; i++)
        {
            if (PatientThoughtItems[i] == null)
            {
                continue;
            }

            PatientThoughtItems[i].ToggleVisibility(false);
        }
    }
}
