/// <summary>
/// The game's levels; Grid is the value outside the four levels.
/// </summary>
internal enum Difficulty
{
	Easy,
	Normal,
	Difficult,
	Super,
	Grid
}
