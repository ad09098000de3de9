/// <summary>
/// What a note copies to the clipboard.
/// </summary>
internal enum CopyMode
{
	All,
	Body,
	Heading,
	Link
}
