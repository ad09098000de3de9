/// <summary>
/// The kind of a drop in the game, which chooses its image.
/// </summary>
internal enum ItemKind
{
	Heart,
	Bronze,
	Diamond,
	Nature,
	Rose,
	Amethyst,
	Silver
}
