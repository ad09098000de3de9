/// <summary>
/// The phase a sliding circle panel takes when clicked.
/// </summary>
internal enum AnimationPhase
{
	First,
	Second,
	Third
}
