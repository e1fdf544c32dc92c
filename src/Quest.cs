/*
 * Holds one quest in a chain together with its goals and rewards. A quest is built either from a
 * QuestDefinition, where each goal definition becomes a live goal, or with an empty goal list.
 * Game events such as a placed prop or a cured patient are passed only to the goals of the
 * matching type. CanComplete needs every goal satisfied and the quest not yet completed.
 * CompleteQuest marks the quest completed, grants its rewards, notifies each goal and then
 * QuestManager. Two quests are equal when their chain type and chain index match.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quest
{
    public string NameKey;
    public string DescKey;
    public int ChainIndex;
    public QuestChainType ChainType;
    public bool IsCompleted;
    public RewardItem Rewards;

    public List<QuestGoal> QuestGoals;

    public Quest()
    {
        this.QuestGoals = new List<QuestGoal>();
        this.IsCompleted = false;
    }

    public Quest(QuestDefinition questDefinition)
    {
        // A null definition returns early and leaves every field at its default, QuestGoals
        // included, which stays null.
        if (questDefinition == null)
        {
            return;
        }

        QuestGoals = new List<QuestGoal>();
        for (int i = 0; i < questDefinition.QuestGoals.Count; i++)
        {
            var goalContainer = QuestGoal.CreateNewGoal(questDefinition.QuestGoals[i]);
            QuestGoals.Add(goalContainer);
        }

        NameKey = questDefinition.NameKey;
        DescKey = questDefinition.DescKey;
        // QuestIndex is stored as ChainIndex; together with ChainType it is the identity that
        // Equals compares.
        ChainIndex = questDefinition.QuestIndex;
        ChainType = questDefinition.ChainType;
        Rewards = questDefinition.QuestRewards;
        IsCompleted = false;
    }

    public string Name { get { return LocalizationManager.GetText(NameKey); } }

    public string Description { get { return LocalizationManager.GetText(DescKey); } }

    public bool IsDeltaQuest
    {
        get
        {
            // A null or empty goal list is never treated as a delta quest; otherwise a single
            // delta goal is enough.
            if (QuestGoals == null || QuestGoals.IsEmpty())
            {
                return false;
            }

            for (int i = 0; i < QuestGoals.Count; i++)
            {
                if (QuestGoals[i].IsDeltaGoal)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public void Init()
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            QuestGoals[i].Init();
        }
    }

    public void InitForDaily()
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            QuestGoals[i].InitForDaily();
        }
    }

    public virtual bool CanComplete()
    {
        if (IsCompleted)
        {
            return false;
        }

        // A null goal list counts as completable, and an empty list passes the loop too, so a
        // quest without goals can complete whenever it is not yet completed.
        if (QuestGoals == null)
        {
            return true;
        }

        for (int i = 0; i < QuestGoals.Count; i++)
        {
            if (!QuestGoals[i].CanComplete())
            {
                return false;
            }
        }

        return true;
    }

    public virtual void CompleteQuest()
    {
        // IsCompleted is set before anything else, so CanComplete returns false from here on.
        // Rewards are granted before the goals and QuestManager are notified.
        IsCompleted = true;
        GrantRewards();

        for (int i = 0; i < QuestGoals.Count; i++)
        {
            QuestGoals[i].QuestCompleted();
        }
        QuestManager.QuestCompleted(this);
    }

    public virtual void PropPlaced(Prop prop)
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            // The as-cast picks out placement goals, and goals of any other type ignore the event;
            // the other event methods filter the same way.
            PlacePropQuestGoal goal = QuestGoals[i] as PlacePropQuestGoal;
            if (goal != null)
            {
                goal.PropPlaced(prop);
            }
        }
    }

    public virtual void PatientCured(Patient patient)
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            CurePatientQuestGoal goal = QuestGoals[i] as CurePatientQuestGoal;
            if (goal != null)
            {
                goal.PatientCured(patient);
            }
        }
    }

    public virtual void PatientGivenCures()
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            CurePatientQuestGoal goal = QuestGoals[i] as CurePatientQuestGoal;
            if (goal != null)
            {
                goal.PatientGivenCures();
            }
        }
    }

    public virtual void PatientDiagnosed()
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            DiagnosePatientQuestGoal goal = QuestGoals[i] as DiagnosePatientQuestGoal;
            if (goal != null)
            {
                goal.PatientDiagnosed();
            }
        }
    }

    public virtual void ItemEquipped(EquipmentSlotType slotType)
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            EquipItemQuestGoal goal = QuestGoals[i] as EquipItemQuestGoal;
            if (goal != null)
            {
                goal.ItemEquipped(slotType);
            }
        }
    }

    public void GrantRewards()
    {
        if (Rewards != null)
        {
            Rewards.GrantRewards();
            Rewards.CreateRewardParticles();
        }
    }

    public void GenerateRandomRewards(int playerLevel, int randSeed)
    {
        // The same level and seed go to all four sums; for example, two goals giving 10 and 15
        // experience produce 25.
        int exp = GetRandomExpReward(playerLevel, randSeed);
        int money = GetRandomMoneyReward(playerLevel, randSeed);
        int rep = GetRandomReputationReward(playerLevel, randSeed);
        int premiumMoney = GetRandomPremiumMoneyReward(playerLevel, randSeed);

        // The RewardItem constructor takes premium money before reputation, which differs from the
        // order of the calculations above.
        this.Rewards = new RewardItem(exp, money, premiumMoney, rep);
    }

    public int GetRandomExpReward(int playerLevel, int randSeed)
    {
        int exp = 0;
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            exp += QuestGoals[i].GetExpReward(playerLevel, randSeed);
        }
        return exp;
    }

    public int GetRandomMoneyReward(int playerLevel, int randSeed)
    {
        int reward = 0;
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            reward += QuestGoals[i].GetMoneyReward(playerLevel, randSeed);
        }
        return reward;
    }

    public int GetRandomReputationReward(int playerLevel, int randSeed)
    {
        int reward = 0;
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            reward += QuestGoals[i].GetRepReward(playerLevel, randSeed);
        }
        return reward;
    }

    public int GetRandomPremiumMoneyReward(int playerLevel, int randSeed)
    {
        int reward = 0;
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            reward += QuestGoals[i].GetPremiumMoneyReward(playerLevel, randSeed);
        }
        return reward;
    }

    public override string ToString()
    {
        // Produces text such as the chain type followed by " # 3~" and the localized name, closed
        // with "~".
        return ChainType + " # " + ChainIndex + "~" + Name + "~";
    }

    public override bool Equals(object obj)
    {
        if (obj != null && obj is Quest)
        {
            Quest other = obj as Quest;
            // Only the chain type and index are compared, so quests with different goals or
            // rewards but the same chain position are equal.
            return this.ChainType == other.ChainType && this.ChainIndex == other.ChainIndex;
        }
        // A non-Quest argument or null falls back to object.Equals, which is false for anything
        // but this same instance.
        return base.Equals(obj);
    }
}
