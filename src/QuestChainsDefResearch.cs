/*
 * Builds the list of research quests: fifty QuestDefinition objects, each with exactly one
 * ResearchItemGoalDefinition and one RewardItem. Every goal pairs a first argument of 0, 2 or 4
 * with a ResearchCraftType, and the definitions are created grouped by type, item through item50.
 * They are then appended in a separate, interleaved sequence, and that sequence alone sets each
 * quest's position in the returned list. Nothing is cached or shared: each call constructs new
 * objects.
 */
using System.Collections.Generic;

public class QuestChainsDefResearch
{
    /// <summary>
    /// Returns a freshly built list of 50 definitions. Seventeen craft types appear: one has two
    /// quests and sixteen have three (1 × 2 + 16 × 3 = 50). A caller may reorder or edit the result
    /// without affecting later calls, because each call rebuilds every object.
    /// </summary>
    public static List<QuestDefinition> GetResearchQuests()
    {
        // Nothing is added here. The list is filled only at the end, after all fifty locals exist,
        // so the order of construction below has no effect on the returned order.
        List<QuestDefinition> list = new List<QuestDefinition>();
        // BoosterTea is the only type with two quests, using goal arguments 2 and 4. There is no 0
        // entry for it, unlike every other type.
        QuestDefinition item = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_BoosterTea) }, string.Empty, string.Empty)
        {
            // The RewardItem arguments follow a pattern across the file. The third, sixth and
            // eighth are 0 and both enum arguments are NONE in every entry. The first, second and
            // fourth vary. For BoosterTea, the first value 300 and, in item2, 500 fit the rule
            // used by the other types with a base of 100: three times the base at goal argument 2
            // and five times at 4.
            QuestRewards = new RewardItem(300, 450, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item2 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_BoosterTea) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(500, 650, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // From here on each type has three quests at goal arguments 0, 2 and 4. The first reward
        // value is a per-type base, then three times it, then five times it. Corticosteroids uses
        // base 200, giving 200, 600 and 1000 in item3, item4 and item5. The base rises by 100 for
        // each later type, up to 1700 for CaffeineExtract.
        QuestDefinition item3 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Corticosteroids) }, string.Empty, string.Empty)
        {
            // At goal argument 0 the fourth reward value is 2 for every type in this file. It does
            // not scale with the base.
            QuestRewards = new RewardItem(200, 350, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item4 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Corticosteroids) }, string.Empty, string.Empty)
        {
            // The fourth reward value for Corticosteroids runs 2, 6, 10 across the three quests.
            // The types up to Immunobooster use the same 2, 6, 10 steps.
            QuestRewards = new RewardItem(600, 690, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item5 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Corticosteroids) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1000, 1030, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // RehydrationElixir follows the first-value rule with base 300: 300, 900, 1500. Its second
        // values (2500, 3800, 5100) rise by 1300 each step. That is set per entry rather than
        // derived from the base.
        QuestDefinition item6 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_RehydrationElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(300, 2500, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item7 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_RehydrationElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(900, 3800, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item8 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_RehydrationElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1500, 5100, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // VitaminComplex uses base 400: 400, 1200, 2000. Its second values are 300, 820 and 1340,
        // so each step adds 520.
        QuestDefinition item9 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_VitaminComplex) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(400, 300, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item10 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_VitaminComplex) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1200, 820, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item11 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_VitaminComplex) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(2000, 1340, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // ReinvigoratingElixir uses base 500: 500, 1500, 2500. The second values are 2000, 3300,
        // 4600, each step adding 1300.
        QuestDefinition item12 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_ReinvigoratingElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(500, 2000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item13 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_ReinvigoratingElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1500, 3300, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item14 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_ReinvigoratingElixir) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(2500, 4600, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Omega3 uses base 600: 600, 1800, 3000. The second values are 3000, 4800, 6600, each step
        // adding 1800.
        QuestDefinition item15 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Omega3) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(600, 3000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item16 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Omega3) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1800, 4800, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item17 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Omega3) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3000, 6600, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Anaesthetic uses base 700: 700, 2100, 3500. It is paired with second values 400, 1260
        // and 2120.
        QuestDefinition item18 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Anaesthetic) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(700, 400, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item19 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Anaesthetic) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(2100, 1260, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item20 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Anaesthetic) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3500, 2120, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Immunobooster uses base 800: 800, 2400, 4000. Its second values step from 600 by 1040
        // each time.
        QuestDefinition item21 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Immunobooster) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(800, 600, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item22 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Immunobooster) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(2400, 1640, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item23 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Immunobooster) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(4000, 2680, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Neurostimulant uses base 900. From this type on, the fourth value at goal argument 4 is
        // no longer 10. Here it runs 2, 6, 12 (item24 to item26), and AdvancedAntibiotics and
        // REMBoost use the same steps.
        QuestDefinition item24 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Neurostimulant) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(900, 1200, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item25 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Neurostimulant) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(2700, 2580, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item26 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Neurostimulant) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(4500, 3940, 0, 12, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // AdvancedAntibiotics uses base 1000: 1000, 3000, 5000. Its second values are 500, 1700,
        // 2900, each step adding 1200.
        QuestDefinition item27 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_AdvancedAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1000, 500, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item28 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_AdvancedAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3000, 1700, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item29 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_AdvancedAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(5000, 2900, 0, 12, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // REMBoost uses base 1100: 1100, 3300, 5500. Its second values are 1000, 2500, 4000.
        QuestDefinition item30 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_REMBoost) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1100, 1000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item31 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_REMBoost) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3300, 2500, 0, 6, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item32 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_REMBoost) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(5500, 4000, 0, 12, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Aminoacids uses base 1200. The fourth value steps widen again to 2, 8, 16, shared with
        // BetaBlocker and Diazepam. Its second values are 4000, 6800, 9600.
        QuestDefinition item33 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Aminoacids) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1200, 4000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item34 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Aminoacids) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3600, 6800, 0, 8, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item35 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Aminoacids) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(6000, 9600, 0, 16, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // BetaBlocker uses base 1300: 1300, 3900, 6500. It is paired with second values 700, 2280
        // and 3860.
        QuestDefinition item36 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_BetaBlocker) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1300, 700, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item37 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_BetaBlocker) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(3900, 2280, 0, 8, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item38 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_BetaBlocker) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(6500, 3860, 0, 16, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // Diazepam uses base 1400: 1400, 4200, 7000. Its second values are 1500, 3500, 5500, each
        // step adding 2000.
        QuestDefinition item39 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_Diazepam) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1400, 1500, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item40 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_Diazepam) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(4200, 3500, 0, 8, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item41 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_Diazepam) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(7000, 5500, 0, 16, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // SuperAntibiotics uses base 1500. The fourth value steps become 2, 10, 20, which
        // CalciumBlockers and CaffeineExtract also use. Its second values are 5000, 8500, 12000.
        QuestDefinition item42 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_SuperAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1500, 5000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item43 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_SuperAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(4500, 8500, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item44 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_SuperAntibiotics) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(7500, 12000, 0, 20, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // CalciumBlockers uses base 1600: 1600, 4800, 8000. Its second values are 6000, 10000,
        // 14000, each step adding 4000.
        QuestDefinition item45 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_CalciumBlockers) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1600, 6000, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item46 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_CalciumBlockers) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(4800, 10000, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item47 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_CalciumBlockers) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(8000, 14000, 0, 20, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // CaffeineExtract uses base 1700: 1700, 5100, 8500. It is the last group created, but its
        // quests are spread across the list below rather than placed at the end.
        QuestDefinition item48 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(0, ResearchCraftType.Research_CaffeineExtract) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(1700, 800, 0, 2, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item49 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(2, ResearchCraftType.Research_CaffeineExtract) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(5100, 2820, 0, 10, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        QuestDefinition item50 = new QuestDefinition(new List<QuestGoalDefinition> { new ResearchItemGoalDefinition(4, ResearchCraftType.Research_CaffeineExtract) }, string.Empty, string.Empty)
        {
            QuestRewards = new RewardItem(8500, 4840, 0, 20, GiftBoxType.NONE, 0, WarehouseItemType.NONE, 0)
        };
        // The add sequence mixes types but keeps each type's own quests ascending by goal
        // argument. For example, Corticosteroids enters as item3, item4, item5 at positions 1, 3
        // and 8 counting from zero. Each of the fifty locals is added exactly once. When inserting
        // or moving a quest, keep its type's 0, 2, 4 order and avoid adding a local twice.
        list.Add(item);
        list.Add(item3);
        list.Add(item9);
        list.Add(item4);
        list.Add(item10);
        list.Add(item18);
        // This is BoosterTea's first quest, item, already at position 0; item2 is its second
        // quest, added here at position 6, so the two-quest type is also ascending.
        list.Add(item2);
        list.Add(item21);
        list.Add(item5);
        list.Add(item11);
        list.Add(item27);
        list.Add(item19);
        list.Add(item22);
        // CaffeineExtract's first quest appears here at position 13, well before lower-based types
        // such as RehydrationElixir and Omega3. The returned order therefore does not follow the
        // first reward value.
        list.Add(item48);
        list.Add(item28);
        list.Add(item30);
        list.Add(item20);
        list.Add(item23);
        list.Add(item29);
        list.Add(item36);
        list.Add(item49);
        list.Add(item31);
        list.Add(item37);
        list.Add(item24);
        list.Add(item39);
        list.Add(item25);
        list.Add(item40);
        list.Add(item50);
        list.Add(item32);
        list.Add(item38);
        // RehydrationElixir's first quest, with base 300, is only added at position 30. Its three
        // entries land at positions 30, 35 and 40, after most higher-based types have started.
        list.Add(item6);
        list.Add(item12);
        list.Add(item15);
        list.Add(item26);
        list.Add(item41);
        list.Add(item7);
        list.Add(item13);
        list.Add(item16);
        // The remaining adds are the later quests of the high-second-value types: Aminoacids,
        // SuperAntibiotics and CalciumBlockers. CalciumBlockers' quest at goal argument 4 (item47)
        // is added last, at position 49.
        list.Add(item33);
        list.Add(item42);
        list.Add(item8);
        list.Add(item14);
        list.Add(item17);
        list.Add(item34);
        list.Add(item45);
        list.Add(item43);
        list.Add(item46);
        list.Add(item44);
        list.Add(item35);
        list.Add(item47);
        // The list holds 50 entries in the add order above. The item numbers used in construction
        // do not appear in it.
        return list;
    }

    /// <summary>
    /// The class has no fields and this constructor does nothing. The quest list is reached through
    /// the static method, so no instance is needed.
    /// </summary>
    public QuestChainsDefResearch()
    {
    }
}
