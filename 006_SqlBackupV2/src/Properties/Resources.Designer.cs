namespace SqlBackupV2.Properties
{
    /// <summary>
    /// Typed access to Resources.resx: the connect and disconnect images of btnDBListConnect.
    /// </summary>
    internal class Resources
    {
        static readonly System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("SqlBackupV2.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap network_connect_3 => (System.Drawing.Bitmap)resourceMan.GetObject("network_connect_3");

        internal static System.Drawing.Bitmap network_disconnect_31 => (System.Drawing.Bitmap)resourceMan.GetObject("network_disconnect_31");
    }
}
