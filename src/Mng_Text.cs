using System.Text;

/// <summary>
/// Text helpers.
/// </summary>
public static class Mng_Text
{
	static StringBuilder builder = new StringBuilder();

	/// <summary>
	/// Joins the pieces in order into one string.
	/// </summary>
	public static string CombineString(params string[] pieces)
	{
		builder.Length = 0;
		for (int i = 0; i < pieces.Length; i++)
			builder.Append(pieces[i]);
		return builder.ToString();
	}
}
