/*
 * Starts the Windows Forms application: it turns on visual styles and text rendering defaults,
 * registers the DevExpress bonus skins, enables form skinning, picks a skin, then runs frmMain as
 * the main form.
 */
using System;
using DevExpress.UserSkins;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using System.Windows.Forms;

namespace SqlBackupV2
{
    static class Program
    {
        /// <summary>
        /// Ana uygulamanın giriş noktası.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("Metropolis");
            Application.Run(new frmMain());
        }
    }
}
