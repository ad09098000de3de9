/// <summary>
/// The way a banner moves.
/// </summary>
internal enum SlideDirection
{
	Up
}
