/*
 * Base scroller cell for one patient, showing the patient's name and the portrait for its subclass
 * and illness. Init stores the patient and redraws, and a scroller-driven refresh redraws from the
 * stored patient.
 */
using UnityEngine;
using UnityEngine.UI;

using EnhancedUI.EnhancedScroller;
using TMPro;

public class PatientListItem : EnhancedScrollerCellView
{
    public TextMeshProUGUI Name;
    public Image PatientPortrait;
    protected Patient Patient;

    public virtual void Init(Patient patient)
    {
        this.Patient = patient;

        Refresh();
    }

    public override void RefreshCellView()
    {
        base.RefreshCellView();
        Refresh();
    }

    public virtual void Refresh()
    {
        // Until Init supplies a patient, nothing is drawn.
        if (this.Patient == null)
            return;

        if (this.Name != null)
        {
            this.Name.text = this.Patient.GetName();
        }

        if (this.PatientPortrait != null)
        {
            // The portrait is looked up from both the subclass and the illness, so it changes if
            // either one changes.
            Sprite portrait = PersonManager.GetPatientPortrait(Patient.PatientSubClass, Patient.Illness.IllnessType);
            this.PatientPortrait.sprite = portrait;
        }
    }
}
