namespace TestPLDMonitoring.Properties
{
    /// <summary>
    /// Strings of the PLD monitoring plug-in (Resources.resx). The test reads them through
    /// new ResourceManager(typeof(Resources)).
    /// </summary>
    internal class Resources
    {
    }
}
