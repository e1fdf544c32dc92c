/*
 * Unity UI panel that shows a staff member's skill, stamina and charisma as bars with values and
 * localised titles, plus gear bonus labels. Given a Staff, it displays the effective totals (after
 * equipment, league bonus and happiness penalty) and refreshes the bonus labels. Given a
 * StaffContainer, it only updates the bars from the container's values and leaves the bonus labels
 * as they were. Every referenced bar and label is optional and skipped when unassigned.
 */
using TMPro;
using UnityEngine;

public class StaffAttributesPanel : MonoBehaviour
{
    public LoaderBar StaffSkillBar;
    public LoaderBar StaffStaminaBar;
    public LoaderBar StaffCharismaBar;
    public TextMeshProUGUI SkillBonusLabel;
    public TextMeshProUGUI StaminaBonusLabel;
    public TextMeshProUGUI CharismaBonusLabel;
    public TextMeshProUGUI GearBonusTitleLabel;

    /// <summary>
    /// The selected flag only changes the colour of the bonus text, and a null staff leaves the
    /// panel unchanged.
    /// </summary>
    public void Refresh(Staff staff, bool selected = false)
    {
        if (staff == null)
        {
            return;
        }

        RefreshStatBars(
            staff.GetTotalSkill(),
            staff.GetTotalStamina(),
            staff.GetTotalCharisma());
        
        RefreshStatBonuses( staff, selected);
    }

    /// <summary>
    /// Uses the container's values as given, with no equipment or happiness adjustment applied
    /// here.
    /// </summary>
    public void Refresh(StaffContainer container )
    {
        if( container == null)
        {
            return;
        }

        RefreshStatBars(
            container.Skill,
            container.Stamina,
            container.Charisma);
    }

    private void RefreshStatBars(
        int totalSkill, 
        int totalStamina, 
        int totalCharisma)
    {
        RefreshSkill(totalSkill);
        RefreshStamina(totalStamina);
        RefreshCharisma(totalCharisma);
    }

    /// <summary>
    /// Only the three bonus labels are recoloured; the bars and the gear title keep their colours.
    /// </summary>
    public void SetTextColor(Color color)
    {
        if (SkillBonusLabel != null)
        {
            SkillBonusLabel.color = color;
        }
        if (StaminaBonusLabel != null)
        {
            StaminaBonusLabel.color = color;
        }
        if (CharismaBonusLabel != null)
        {
            CharismaBonusLabel.color = color;
        }
    }

    private void RefreshSkill(int skillValue )
    {
        if (StaffSkillBar != null)
        {
            var currentValue = (float)skillValue;
            // The fill is (value + MinStaffAttribute) / (MaxStaffAttribute + MinStaffAttribute).
            // For example, with min 1 and max 10, a value of 5 fills 6/11, about 0.55. Totals that
            // include equipment, league or base stamina bonuses can push this above 1. The stamina
            // and charisma bars below use the same formula.
            float skillFill = (currentValue + HossimSettings.MinStaffAttribute) / (HossimSettings.MaxStaffAttribute + HossimSettings.MinStaffAttribute);
            StaffSkillBar.ChangeText(currentValue.ToString());
            StaffSkillBar.ChangeBarFill(skillFill);
            var skillName = LocalizationManager.GetText("STAFF_STATS_SKILL_NAME");
            StaffSkillBar.ChangeTitleText(skillName);
        }
    }

    private void RefreshStamina(int staminaValue)
    {
        if (StaffStaminaBar != null)
        {
            var currentValue = (float)staminaValue;
            float staminaFill = (currentValue + HossimSettings.MinStaffAttribute) / (HossimSettings.MaxStaffAttribute + HossimSettings.MinStaffAttribute);
            StaffStaminaBar.ChangeText(currentValue.ToString());
            StaffStaminaBar.ChangeBarFill(staminaFill);
            var staminaName = LocalizationManager.GetText("STAFF_STATS_STAMINA_NAME");
            StaffStaminaBar.ChangeTitleText(staminaName);
        }
    }

    private void RefreshCharisma(int charismaValue)
    {
        if (StaffCharismaBar != null)
        {
            var currentValue = (float)charismaValue;
            float charismaFill = (currentValue + HossimSettings.MinStaffAttribute) / (HossimSettings.MaxStaffAttribute + HossimSettings.MinStaffAttribute);
            StaffCharismaBar.ChangeText(currentValue.ToString());
            StaffCharismaBar.ChangeBarFill(charismaFill);
            var charismaName = LocalizationManager.GetText("STAFF_STATS_CHARISMA_NAME");
            StaffCharismaBar.ChangeTitleText(charismaName);
        }
    }

    private void RefreshStatBonuses(Staff staff, bool selected)
    {
        if (staff == null)
        {
            return;
        }

        // Selected cards show bonuses in red, others in green.
        var selectedHex = !selected ? Constants.HexColorGreen : Constants.HexColorRed;
        // These are the equipment bonuses only, not the totals shown on the bars.
        var skillBonus = staff.GetEquipmentSkillBonus();
        var charismaBonus = staff.GetEquipmentCharismaBonus();
        var staminaBonus = staff.GetEquipmentStaminaBonus();

        if (SkillBonusLabel != null)
        {
            var skillValue = string.Empty;
            // Only a positive bonus is shown, as " +N"; a zero or negative bonus leaves the label
            // empty.
            if (skillBonus > 0)
            {
                skillValue += UIUtil.GetColoredText(selectedHex, " +" + skillBonus);
            }
            SkillBonusLabel.text = skillValue;
        }

        if (CharismaBonusLabel != null)
        {
            var charismaValue = string.Empty;
            if (charismaBonus > 0)
            {
                charismaValue += UIUtil.GetColoredText(selectedHex, " +" + charismaBonus);
            }
            CharismaBonusLabel.text = charismaValue;
        }

        if (StaminaBonusLabel != null)
        {
            var staminaValue = string.Empty;
            if (staminaBonus > 0)
            {
                staminaValue += UIUtil.GetColoredText(selectedHex, " +" + staminaBonus);
            }
            StaminaBonusLabel.text = staminaValue;
        }

        if( GearBonusTitleLabel != null)
        {
            // The gear bonus title appears only when at least one of the three bonuses is
            // positive, and is emptied otherwise.
            if( skillBonus > 0 || charismaBonus > 0 || staminaBonus> 0)
            {
                var labelText = LocalizationManager.GetText("STAFF_LIST_GEAR_BONUS_TXT");
                GearBonusTitleLabel.text = labelText;
            }
            else
            {
                GearBonusTitleLabel.text = string.Empty;
            }
        }
    }
}
