/// <summary>
/// A note's colour; stored as an int in the data file (1, Blue, is a new note's colour).
/// </summary>
internal enum ColorTheme
{
	White = 0,
	Blue = 1,
	Red,
	Yellow,
	Green,
	Pink,
	Purple,
	Gray
}
