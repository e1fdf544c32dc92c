/// <summary>
/// Cast to int as need quality, where Toilet (1) ranks above None (0).
/// </summary>
public enum ToiletNeedQuality {
	None = 0,
	Toilet = 1
}
