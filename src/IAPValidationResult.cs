/// <summary>
/// Validation outcomes whose values equal HTTP status codes 200, 400 and 500.
/// </summary>
public enum IAPValidationResult {
	Validated = 200,
	NotValidated = 400,
	ServerError = 500
}
