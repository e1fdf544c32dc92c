/// <summary>
/// Builds a relative picture request path for a profile ID, where each optional argument that is
/// given adds an "&amp;name=value" parameter, and the query string is attached only when at least
/// one of them is present.
/// </summary>
public class GraphUtil
{
	public static string GetPictureQuery(string facebookID, int? width = null, int? height = null, string type = null, bool onlyURL = false)
	{
		string query = string.Format("/{0}/picture", facebookID);
		string param = (!width.HasValue) ? string.Empty : "&width=" + width.ToString();
		param += (!height.HasValue) ? string.Empty : "&height=" + height.ToString();
		param += (type == null) ? string.Empty : "&type=" + type;
		param += onlyURL ? "&redirect=false" : string.Empty;
		if (param != string.Empty)
		{
			char questionOrAmp = '?';
			query = query + questionOrAmp + "g" + param;
		}
		return query;
	}
}
