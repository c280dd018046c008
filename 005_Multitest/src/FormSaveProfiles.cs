/*
 * Asks for a profile name, either typed or picked from the existing profiles, for saving. The
 * combo box is filled from the .mpr files in the profiles folder, leaving out "last" and showing
 * "default" under its localized caption. When ProfileName is empty, the first unused numbered name
 * is proposed. Save confirms any overwrite and then closes with OK, leaving the chosen file name
 * in ProfileName for the caller. Save As writes to an arbitrary path through SaveAsProfileEvent
 * without closing the dialog.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Core;
using Microsoft.Win32;

namespace Multitest
{
public partial class FormSaveProfiles : XtraForm
{
  /// <summary>
  /// Gets the path chosen in the save-file dialog and returns true if the profile was written,
  /// which triggers the confirmation message.
  /// </summary>
  public delegate bool SaveAsProfileEventHandler(string fileName);
  public event SaveAsProfileEventHandler SaveAsProfileEvent;

  private string sProfileName;

  /// <summary>
  /// Set this before showing the dialog to prefill the name. After OK it holds the name to save
  /// under, with the localized default caption mapped back to "default".
  /// </summary>
  public string ProfileName
  {
    get { return sProfileName; }
    set { sProfileName = value; }
  }

  readonly ResourceManager RM = new ResourceManager(typeof(Properties.Resources));

  public FormSaveProfiles()
  {
    InitializeComponent();
    SaveAsProfileEvent = null;
    sProfileName = "";
  }

  /// <summary>
  /// Unlike the version in FormProfiles, this always builds a path inside the profiles folder, even
  /// if the name already has an extension.
  /// </summary>
  public static string GetProfileFullFileName(string name)
  {
    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Micran\Multitest\profiles\" + name + ".mpr";
  }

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

  private void FormSaveProfiles_Load(object sender, EventArgs e)
  {
    try
    {
      string strAppFolder = CheckAndCreateProfilesFolder();
      if (!string.IsNullOrEmpty(strAppFolder))
      {
        foreach (string fileName in Directory.GetFiles(strAppFolder, "*.mpr", SearchOption.TopDirectoryOnly))
        {
          string name = Path.GetFileNameWithoutExtension(fileName);
          if (name == "last") continue;
          else if (name == "default") name = RM.GetString("strProfileDefault");
          comboBoxName.Properties.Items.Add(name);
        }
        if (sProfileName == "")
        {
          // Counts upward from 1 until the formatted name has no file. If the names for 1 and 2
          // already exist, the name for 3 is proposed.
          int i = 1;
          while (File.Exists(GetProfileFullFileName(string.Format(RM.GetString("strProfile_i"), i)))) i++;
          this.comboBoxName.Text = string.Format(RM.GetString("strProfile_i"), i);
        }
        else
          this.comboBoxName.Text = sProfileName;
      }
    }
    catch (UnauthorizedAccessException UAEx)
    {
      Console.WriteLine(UAEx.Message);
    }
    catch (PathTooLongException PathEx)
    {
      Console.WriteLine(PathEx.Message);
    }

  }

  private void ButtonSave_Click(object sender, EventArgs e)
  {
    // The typed name becomes the file name; the localized "default" caption maps back to the
    // default profile file.
    sProfileName = this.comboBoxName.Text;
    if (sProfileName == RM.GetString("strProfileDefault")) sProfileName = "default";
    // An existing file needs confirmation. Answering No returns without setting DialogResult, so
    // the dialog stays open for another name.
    if (File.Exists(GetProfileFullFileName(sProfileName)) && XtraMessageBox.Show(
        this, string.Format(RM.GetString("strProfileAttention"), sProfileName), RM.GetString("strProfileSave"), 
        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
      return;
    sProfileName = this.comboBoxName.Text;
    if (sProfileName == RM.GetString("strProfileDefault")) sProfileName = "default";
    // Setting DialogResult closes the modal dialog, and the caller then reads ProfileName.
    this.DialogResult = DialogResult.OK;
  }

  private void ButtonSaveAs_Click(object sender, EventArgs e)
  {
    // The current name is the starting point. The dialog's DefaultExt of "mpr" supplies the
    // extension if the user types none.
    saveFileDialog1.FileName = this.comboBoxName.Text;
    saveFileDialog1.ShowDialog();
  }

  private void SaveFileDialog1_FileOk(object sender, CancelEventArgs e)
  {
    // The profile is written only here, by the subscriber. FileOk never sets e.Cancel, so the
    // dialog closes even if the handler fails or no handler is attached.
    if (SaveAsProfileEvent != null && SaveAsProfileEvent(saveFileDialog1.FileName))
    {
      XtraMessageBox.Show(this, string.Format(RM.GetString("strProfileSavedAs"), saveFileDialog1.FileName), RM.GetString("strProfileSave"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }
  }

  /// <summary>
  /// F1 opens the same help topic as the open-profile dialog.
  /// </summary>
  private void FormSaveProfiles_HelpRequested(object sender, HelpEventArgs hlpevent)
  {
    Help.ShowHelp(this, @"Help\Multitest.chm", HelpNavigator.TopicId, "6");
  }
}
}
