/*
 * Fills a staff info widget with a portrait, a name and three formatted stat texts, taken from
 * either a Staff or a StaffContainer. The first Refresh call with a non-null source runs Init
 * once. Init looks up by child name any UI reference left unassigned. After that, each refresh
 * writes a value only into references that were found, so a widget lacking some child elements
 * still works and just shows less.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class StaffInfoItem : MonoBehaviour
{
  public Image StaffPortrait;
  public TextMeshProUGUI StaffName;
  public TextMeshProUGUI StaffSkill;
  public TextMeshProUGUI StaffCharisma;
  public TextMeshProUGUI StaffStamina;
  /// <summary>
  /// Only CheckInitialization sets this, so calling Init directly leaves it false and the next
  /// Refresh runs Init again; that repeat only searches for references that are still null.
  /// </summary>
  private bool initialized = false;

  private void CheckInitialization()
  {
    if (initialized == true) return;
    Init();
    initialized = true;
  }

  public virtual void Init()
  {
    // References assigned in the inspector are kept. If no child of that name is found, the field
    // stays null and the matching Refresh method skips it.
    if (StaffPortrait == null)
    {
      Transform portraitUIElement = transform.FindDeepChild("portrait_image");
      if (portraitUIElement != null)
      {
        StaffPortrait = portraitUIElement.GetComponent<Image>();
      }
    }
    if (StaffName == null)
    {
      Transform nameUIElement = transform.FindDeepChild("name_text");
      if (nameUIElement != null)
      {
        StaffName = nameUIElement.GetComponent<TextMeshProUGUI>();
      }
    }
    if (StaffSkill == null)
    {
      Transform skillUIElement = transform.FindDeepChild("skill_text");
      if (skillUIElement != null)
      {
        StaffSkill = skillUIElement.GetComponent<TextMeshProUGUI>();
      }
    }
    if (StaffCharisma == null)
    {
      Transform charismaUIElement = transform.FindDeepChild("charisma_text");
      if (charismaUIElement != null)
      {
        StaffCharisma = charismaUIElement.GetComponent<TextMeshProUGUI>();
      }
    }
    if (StaffStamina == null)
    {
      Transform staminaUIElement = transform.FindDeepChild("stamina_text");
      if (staminaUIElement != null)
      {
        StaffStamina = staminaUIElement.GetComponent<TextMeshProUGUI>();
      }
    }
  }

  public virtual void Refresh(Staff staff)
  {
    // A null source returns before initialization, so nothing is looked up and the widget keeps
    // its previous contents.
    if (staff == null) return;

    CheckInitialization();

    RefreshPortrait(staff.GetPortrait());
    RefreshName(staff.GetName());
    RefreshSkill(staff.Skill);
    RefreshStamina(staff.Stamina);
    RefreshCharisma(staff.Charisma);
  }

  public virtual void Refresh(StaffContainer container)
  {
    if (container == null) return;

    CheckInitialization();

    RefreshPortrait(container.GetPortrait());
    RefreshName(container.GetName());
    RefreshSkill(container.Skill);
    RefreshStamina(container.Stamina);
    RefreshCharisma(container.Charisma);
  }

  private void RefreshPortrait(Sprite portrait)
  {
    if (StaffPortrait != null)
    {
      StaffPortrait.sprite = portrait;
    }
  }

  private void RefreshName(string name)
  {
    if (StaffName != null)
    {
      StaffName.text = name;
    }
  }

  private void RefreshSkill(int skill)
  {
    if (StaffSkill != null)
    {
      // The localized text is a format pattern that receives the value as argument 0, so a skill
      // of 7 appears wherever the pattern places {0}.
      StaffSkill.text = string.Format(LocalizationManager.GetText("STAFF_STATS_SKILL_VALUE_TEXT"), skill);
    }
  }

  private void RefreshCharisma(int charisma)
  {
    if (StaffCharisma != null)
    {
      StaffCharisma.text = string.Format(LocalizationManager.GetText("STAFF_STATS_CHARISMA_VALUE_TEXT"), charisma);
    }
  }

  private void RefreshStamina(int stamina)
  {
    if (StaffStamina != null)
    {
      StaffStamina.text = string.Format(LocalizationManager.GetText("STAFF_STATS_STAMINA_VALUE_TEXT"), stamina);
    }
  }
}
