/*
 * Carries the thought type for one row of the thoughts list.
 */
using UnityEngine;

public class PatientThoughtListData
{
    public ThoughtType ThoughtType;

    public PatientThoughtListData(ThoughtType thoughtType)
    {
        ThoughtType = thoughtType;
    }
}
