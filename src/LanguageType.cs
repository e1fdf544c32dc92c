/// <summary>
/// Languages take values in declaration order, so French is 0 and English is 6.
/// </summary>
public enum LanguageType {
	French,
	German,
	Italian,
	Spanish,
	Russian,
	ChineseSimplified,
	English,
	Portuguese,
	Indonesian,
	Japanese,
	Korean
}
