/// <summary>
/// Vertical position of a note's text; stored as an int in the data file.
/// </summary>
internal enum NoteFrame
{
	Top = 0,
	Middle,
	Bottom
}
