/// <summary>
/// Where the printed text comes from.
/// </summary>
internal enum PrintSource
{
	Video,
	File
}
