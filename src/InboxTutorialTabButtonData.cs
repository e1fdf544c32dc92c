/*
 * Pairs a tutorial type with its position in the tutorial list, set when the list is rebuilt.
 */
using UnityEngine;

public class InboxTutorialTabButtonData
{
	public DetailedTutorialType TutorialType;
	public int DataIndex = 0;

	public InboxTutorialTabButtonData(int dataIndex, DetailedTutorialType tutorialType)
    {
		this.DataIndex = dataIndex;
		this.TutorialType = tutorialType;
    }
}
