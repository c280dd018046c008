/*
 * Enables visual styles, selects the newer text rendering, turns on skinned form frames, then runs
 * MainForm until it closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;

namespace Multitest
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DevExpress.Skins.SkinManager.EnableFormSkins();

            Application.Run(new MainForm());
        }
    }
}
