/// <summary>
/// Kinds of dialog content; only a simple text with a button.
/// </summary>
public enum DialogContentType {
	SIMPLE_TEXT_AND_BUTTON
}
