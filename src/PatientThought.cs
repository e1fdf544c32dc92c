/*
 * Records one thought about a grid cell, optionally tied to a grid item, together with a counter.
 * Display strings and positivity are looked up from the shared definition for its type. Equality
 * checks cell, type and linked item. The hash uses only cell and type, so equal thoughts always
 * share a hash.
 */
using UnityEngine;

public class PatientThought
{
    public ThoughtType ThoughtType;
    public GridCell Cell;
    public GridItem LinkedItem;
    public int ThoughtCounter;

    public PatientThought(GridCell cell, ThoughtType thoughtType, GridItem linkedItem = null)
    {
        ThoughtType = thoughtType;
        Cell = cell;
        LinkedItem = linkedItem;
        ThoughtCounter = 1;
    }

    public bool IsPositive { get { return PatientThoughtManager.GetPatientThought(ThoughtType).IsPositive; } }

    public string PatientDescription
    {
        get
        {
            return PatientThoughtManager.GetPatientThought(ThoughtType).PatientString;
        }
    }

    public string  AdvisorDescription
    {
        get
        {
            return PatientThoughtManager.GetPatientThought(ThoughtType).AdvisorString;
        }
    }
    
    public Vector3 Position
    {
        get
        {
            // The linked item's centre cell takes precedence over the thought's own cell.
            return LinkedItem != null ? LinkedItem.CenterCell.Position : Cell.Position;
        }
    }

    public bool ShouldShowAlert()
    {
        // Filthy-floor thoughts alert only while their counter is positive; every other type
        // always alerts.
        return ThoughtType != ThoughtType.FilthyFloor || ThoughtCounter > 0;
    }

    public override bool Equals(object obj)
    {
        if (obj is PatientThought)
        {
            PatientThought other = obj as PatientThought;
            if (Cell.Equals(other.Cell) && ThoughtType == other.ThoughtType)
            {
                // With no linked item on this side, any other thought with the same cell and type
                // matches, whatever item it holds.
                return LinkedItem == null || LinkedItem.Equals(other.LinkedItem);
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        unchecked // Overflow is fine, just wrap
        {
            int hash = 17;
            hash = hash * 31 + Cell.GetHashCode();
            hash = hash * 31 + ThoughtType.GetHashCode();
            return hash;
        }
    }
}
