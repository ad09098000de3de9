public sealed partial class NoteTrayForm
{
	/// <summary>
	/// The operations that ShowHelpPage plays a sound for.
	/// </summary>
	internal enum HelpTopic
	{
		Main,
		Save,
		Update,
		Close
	}
}
