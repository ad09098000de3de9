/// <summary>
/// How a note opens on a double-click; stored as an int in the data file.
/// </summary>
internal enum NoteLayer
{
	Normal = 0,
	Link
}
