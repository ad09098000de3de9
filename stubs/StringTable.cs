// Stand-in for the program's hidden-string table, which is missing from the sources.
// It holds no texts and decodes nothing: every key gives the placeholder "K" followed by the
// key's digits without the sign (key -1404626793 gives "K1404626793"), so names made from keys
// stay distinct and the same wherever the key is used.
internal static class StringTable
{
	internal static string GetString(int key)
	{
		return "K" + ((long)key < 0 ? -(long)key : (long)key).ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	internal static string Get(int key)
	{
		return GetString(key);
	}

	internal static string amo(int key)
	{
		return GetString(key);
	}

	internal static string get(int key)
	{
		return GetString(key);
	}
}
