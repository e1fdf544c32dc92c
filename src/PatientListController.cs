/*
 * Feeds a list of patients into an enhanced scroller, one PatientDetailedListItem cell per
 * patient, and shows NotAffectedText when there is nobody to list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using UnityEngine;


public class PatientListController : EnhancedListController
{
    public GameObject NotAffectedText;

    public void RefreshList(List<Patient> patients)
    {
        // The data list is rebuilt from scratch each call, so a null list leaves it empty.
        Data.Clear();

        if (patients != null)
        {
            for (int i = 0; i < patients.Count; i++)
            {
                Data.Add(patients[i]);
            }
        }

        if (this.NotAffectedText != null)
        {
            NotAffectedText.SetActive(patients == null || patients.Count <= 0);
        }

        // Reloading at the current normalized scroll position keeps a refresh from jumping back to
        // the top.
        ScrollView.ReloadData(ScrollView.NormalizedScrollPosition);
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        PatientDetailedListItem patientItem = cellView as PatientDetailedListItem;
        Patient patient = this.Data[dataIndex] as Patient;
        patientItem.Init(patient);
    }
}
