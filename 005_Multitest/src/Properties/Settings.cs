namespace Multitest.Properties
{
	/// <summary>
	/// Application settings class named by MainForm's Settings alias; the program keeps its
	/// settings in the registry and in profiles, so it holds none.
	/// </summary>
	internal sealed class Settings
	{
	}
}
