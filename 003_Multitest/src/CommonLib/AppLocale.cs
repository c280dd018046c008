/*
 * Reads the UI locale name from the current user's registry, defaulting to the Russian culture
 * name, and applies it either to the current thread together with the Windows Forms application
 * culture, or to a given thread's UI culture only.
 */
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;

namespace CommonLib
{
  public static class AppLocale
  {
    public static string Russian = "ru-RU";
  public static string English = "en-US";

    public static void SetLocale()
    {
      string locale = GetLocale();
      System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(locale);
      // Эта строка добавлена для того, чтобы заработало выполнение сохранения распечатки, формула в котором зашита
      // на точку.
      Application.CurrentCulture = new CultureInfo(locale);
    }

    public static void SetProcessLocale(ref Thread process)
    {
      process.CurrentUICulture = new CultureInfo(GetLocale());
    }

    /// <summary>
    /// Returns the "Locale" value under the program's current-user key, or Russian when the key or
    /// value is absent; the key is opened writable but only read.
    /// </summary>
    public static string GetLocale()
    {
      string locale = Russian;
      RegistryKey rKey = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
      if (rKey != null)
      {
        if (rKey.GetValue("Locale") != null)
        {
          locale = rKey.GetValue("Locale").ToString();
        }
        rKey.Close();
      }
      return locale;
    }
  }

}
