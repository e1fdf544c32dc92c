/*
 * Scroller cell that shows an illness's name and portrait. Refresh stores the data and then fills
 * each element, skipping the work when there is no data or the element is unassigned.
 */
using UnityEngine;
using TMPro;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class IllnessListItem : EnhancedScrollerCellView 
{
  public TextMeshProUGUI IllnessNameText;
  public Image IllnessImage;

  protected IllnessListData data;

  public virtual void Refresh(IllnessListData data)
  {
    this.data = data;
    RefreshIllnessName();
    RefreshIllnessImage();
  }

  private void RefreshIllnessName()
  {
    if (data == null)
      return;

    if (IllnessNameText != null)
    {
      IllnessNameText.text = IllnessManager.GetIllnessByType(data.IllnessType).Name;
    }
  }

  private void RefreshIllnessImage()
  {
    if (data == null)
      return;

    if(IllnessImage != null)
    {
      Sprite portrait = ResourcesManager.Instance.GetIllnessPortrait(data.IllnessType);
      IllnessImage.sprite = portrait;
    }
  }

  /// <summary>
  /// Shows or hides the whole cell object, not just its contents.
  /// </summary>
  public void ToggleVisibility(bool flag)
  {
    {
      gameObject.SetActive(flag);
    }
  }
}
