/// <summary>
/// How the printed text is aligned.
/// </summary>
internal enum PrintFlag
{
	Default,
	Center,
	Full
}
