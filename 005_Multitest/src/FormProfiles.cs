/*
 * Lists the saved profile files and lets the user open or delete one. The profile folder is found,
 * and created if missing, under the user's application-data directory. On load, each .mpr file in
 * that folder except "last" becomes an HTML-formatted list item, and its full path goes into a
 * parallel list at the same index. Opening a profile is handed to the caller through
 * OpenProfileEvent, whose boolean result decides whether the dialog closes with OK. Deleting a
 * profile removes the file first, then its entry from both lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Core;

namespace Multitest
{
public partial class FormProfiles : XtraForm
{
  /// <summary>
  /// Gets the full path of the chosen profile and returns true if the profile was loaded, which is
  /// what sets the dialog result to OK.
  /// </summary>
  public delegate bool OpenProfileEventHandler(string fileName);
  public event OpenProfileEventHandler OpenProfileEvent;
  /// <summary>
  /// Full paths of the listed profiles, kept index-aligned with listBoxProfiles.Items so that
  /// SelectedIndex can address both.
  /// </summary>
  List<string> lsPath;

  readonly ResourceManager RM = new ResourceManager(typeof(Multitest.Properties.Resources));

  public FormProfiles()
  {
    InitializeComponent();
    OpenProfileEvent = null;
    lsPath = new List<string>();
  }

  /// <summary>
  /// Open and Delete act on a single profile, so they are enabled only when exactly one item is
  /// selected.
  /// </summary>
  private void ListBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
  {
    buttonOpen.Enabled = buttonDelete.Enabled = listBoxProfiles.SelectedItems.Count == 1 ? true : false;
  }

  /// <summary>
  /// A bare name with no directory part and no extension is mapped into the profiles folder with
  /// .mpr added, so "work" becomes "...\profiles\work.mpr". Anything else is returned unchanged,
  /// including "a.b", because its name without extension is "a".
  /// </summary>
  public static string GetProfileFullFileName(string name)
  {
    if (Path.GetFileNameWithoutExtension(name) == name) return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Micran\Multitest\profiles\" + name + ".mpr";
    else return name;
  }

  /// <summary>
  /// Returns the profiles folder path. If creating it throws, it shows the error and returns an
  /// empty string, which callers treat as "no folder".
  /// </summary>
  public static string CheckAndCreateProfilesFolder()
  {
    try
    {
      string strAppFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Micran\Multitest";
      if (!Directory.Exists(strAppFolder + @"\profiles")) Directory.CreateDirectory(strAppFolder + @"\profiles");
      return strAppFolder + @"\profiles";
    }
    catch (Exception ex)
    {
      ResourceManager RM = new ResourceManager(typeof(Multitest.Properties.Resources));
      XtraMessageBox.Show(ex.Message, RM.GetString("strMessageSaveProfile"));
      return "";
    }
  }

  private void ButtonOpen_Click(object sender, EventArgs e)
  {
    if (OpenProfileEvent != null && listBoxProfiles.SelectedItems.Count > 0)
    {
      // Answering No cancels before the form is hidden or the handler runs.
      if (XtraMessageBox.Show(this, RM.GetString("StrProfileOpenText"), RM.GetString("StrProfileOpen"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
      this.Visible = false;
      // The splash screen stays up while the handler loads the profile, and the using block
      // disposes it whatever the handler returns.
      using (SplashScreen1 SplashScreen1Form = new SplashScreen1())
      {
        SplashScreen1Form.Visible = true;
        if (OpenProfileEvent(lsPath[listBoxProfiles.SelectedIndex]))
          this.DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }
  }

  /// <summary>
  /// The file is deleted before either list changes, so a failing File.Delete leaves the file,
  /// lsPath and the list box all still matching.
  /// </summary>
  private void ButtonDelete_Click(object sender, EventArgs e)
  {
    if (listBoxProfiles.SelectedItems.Count > 0 && XtraMessageBox.Show(this, RM.GetString("StrProfileDeleteText"), RM.GetString("StrProfileDelete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
    {
      try
      {
        int n = listBoxProfiles.SelectedIndex;
        File.Delete(lsPath[n]);
        lsPath.RemoveAt(n);
        listBoxProfiles.Items.RemoveAt(n);
        // Selecting the first remaining item raises SelectedIndexChanged, which enables the
        // buttons again.
        if (listBoxProfiles.Items.Count > 0) listBoxProfiles.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message, RM.GetString("StrProfileDelete"));
      }
    }
  }

  private void ListBoxProfiles_DoubleClick(object sender, EventArgs e)
  {
    // Only a left-button double-click on an actual item opens it.
    if ((e as MouseEventArgs).Button != MouseButtons.Left || listBoxProfiles.SelectedItem == null) return;
    ButtonOpen_Click(sender, e);
  }

  private void FormProfiles_Load(object sender, EventArgs e)
  {
    lsPath.Clear();
    try
    {
      string lm;
      string strAppFolder = CheckAndCreateProfilesFolder();
      if (!string.IsNullOrEmpty(strAppFolder))
      {
        foreach (string fileName in Directory.GetFiles(strAppFolder, "*.mpr", SearchOption.TopDirectoryOnly))
        {
          // "-" stands in for a timestamp. Only the default profile keeps it, and it is shown
          // under its localized caption.
          lm = "-";
          string name = Path.GetFileNameWithoutExtension(fileName);
          // The "last" profile is skipped, so it is never listed and has no entry in lsPath.
          if (name == "last") continue;
          else if (name != "default") 
            lm = File.GetLastWriteTime(fileName).ToString(System.Globalization.CultureInfo.CurrentUICulture);
          else name = RM.GetString("strProfileDefault");
          lsPath.Add(Path.GetFullPath(fileName));
          // The markup is drawn as HTML: the icon is looked up by key in imageCollection1,
          // followed by the name in bold and two points larger, and the timestamp on a second
          // line.
          listBoxProfiles.Items.Add(@"<image=iconsetsigns3_16x16.png;align=center>  <size=+2><b>" + name + @"</b></size><br>" + lm);
        }
      }
      // An empty folder leaves nothing to select, so both buttons are disabled here directly.
      if (listBoxProfiles.Items.Count > 0) listBoxProfiles.SelectedIndex = 0;
      else
      {
        buttonOpen.Enabled = false;
        buttonDelete.Enabled = false;
      }
    }
    catch (UnauthorizedAccessException UAEx)
    {
      // These access and path-length errors are only written to the console and the dialog opens
      // with whatever was listed before the error.
      Console.WriteLine(UAEx.Message);
    }
    catch (PathTooLongException PathEx)
    {
      Console.WriteLine(PathEx.Message);
    }
  }

  private void FormProfiles_HelpRequested(object sender, HelpEventArgs hlpevent)
  {
    Help.ShowHelp(this, @"Help\Multitest.chm", HelpNavigator.TopicId, "6");
  }
}

}
