/*
 * Fills the scrolling quest list for one category. Refresh clears the data, adds active quests
 * whose chain belongs to the category, adds completed quests only for the Daily category, sorts
 * everything and reloads the scroller. Cells are filled by RefreshCellViewData, which hands each
 * Quest to its QuestListItem.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

public class QuestListController : EnhancedListController
{
	public QuestListController()
	{
	}

	public void Refresh(QuestChainCategoryType category)
	{
		Data.Clear();
		AddQuestsToList(category);
		// Sorting has to come before ReloadData, or the scroller would show the order in which
		// quests were added.
		SortDataList();
		ScrollView.ReloadData();
	}

	private void AddQuestsToList(QuestChainCategoryType category)
	{
		HashSet<QuestChainType> questChains = QuestChainCategory.GetQuestChains(category);
		for (int i = 0; i < QuestManager.ActiveQuests.Count; i++)
		{
			if (questChains.Contains(QuestManager.ActiveQuests[i].ChainType))
			{
				Data.Add(QuestManager.ActiveQuests[i]);
			}
		}
		// Only Daily shows completed quests, so other categories stop after the active ones.
		if (!ShouldShowCompletedQuests(category))
		{
			return;
		}
		HashSet<QuestChainType> questChains2 = QuestChainCategory.GetQuestChains(category);
		foreach (QuestChainType item in questChains2)
		{
			List<Quest> completedQuests = QuestManager.GetCompletedQuests(item);
			if (completedQuests != null)
			{
				for (int j = 0; j < completedQuests.Count; j++)
				{
					Data.Add(completedQuests[j]);
				}
			}
		}
	}

	private void SortDataList()
	{
		if (Data == null || Data.IsEmpty())
		{
			return;
		}
		// Incomplete quests come first, then quests are ordered by chain type enum value, then by
		// chain index. For example, an incomplete quest of a later chain comes before a completed
		// quest of an earlier chain. Every entry is assumed to be a Quest.
		Data.Sort(delegate(object o1, object o2)
		{
			Quest quest2 = o1 as Quest;
			Quest quest = o2 as Quest;
			return (quest2.IsCompleted == quest.IsCompleted) ? ((!quest2.ChainType.Equals(quest.ChainType)) ? quest2.ChainType.CompareTo(quest.ChainType) : quest2.ChainIndex.CompareTo(quest.ChainIndex)) : (quest2.IsCompleted ? 1 : (-1));
		});
	}

	private bool ShouldShowCompletedQuests(QuestChainCategoryType category)
	{
		return category == QuestChainCategoryType.Daily;
	}

	/// <summary>
	/// cellView must be a QuestListItem and the entry a Quest, because neither cast is checked
	/// before use.
	/// </summary>
	public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
	{
		QuestListItem questListItem = cellView as QuestListItem;
		object obj = Data[dataIndex];
		Quest q = obj as Quest;
		questListItem.Refresh(q);
	}
}
