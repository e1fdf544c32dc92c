/// <summary>
/// Holds one illness type for a list row; visible once discovered.
/// </summary>
public class IllnessListData 
{
  public IllnessType IllnessType;

  public IllnessListData(IllnessType illnessType)
  {
    IllnessType = illnessType;
  }

  public bool IsVisible()
  {
    return IllnessManager.IsIllnessDiscovered(IllnessType);
  }
}
