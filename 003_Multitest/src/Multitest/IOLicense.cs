using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Multitest
{
  /// <summary>
  /// Class for save and read registry or File
  /// </summary>
  public class IOLicense
  {
    private readonly RegistryView registryView;
    private const string regPath = "Software\\Dorlabex\\Multitest\\Saving";
    private const string regDatePath = "Software\\Dorlabex\\Multitest";
    private string dirPath;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dirPath"></param>
    public IOLicense(string dirPath)
    {
      registryView = RegistryView.Registry32;
      var register = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, registryView);
      if(register == null)
      {
        registryView = RegistryView.Registry64;
        register = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, registryView);
      }
      register.Close();
      SetDirPath(dirPath);
      CheckDateReg();
    }

    /// <summary>
    /// Set directory path
    /// </summary>
    /// <param name="dirPath_">Directory path</param>
    public void SetDirPath(string dirPath_)
    {
      dirPath = dirPath_;
      if (!Directory.Exists(dirPath))
      {
        Directory.CreateDirectory(dirPath);
      }
    }

    /// <summary>
    /// Read licenses
    /// </summary>
    /// <returns>Returns licenses</returns>
    public List<License> ReadLicenses()
    {
      List<License> licensesFile = ReadLicensesFromDir();
      List<License> licensesReg = ReadLicensesFromReg();
      for (int i = 0; i < licensesReg.Count; i++)
      {
        for (int j = 0; j < licensesFile.Count; j++)
        {
          if (licensesReg[i].Key == licensesFile[j].Key)
          {
            licensesFile[j].NumRun = licensesReg[i].NumRun;
            break;
          }
        }
      }
      return licensesFile;
    }

    /// <summary>
    /// Save the license
    /// </summary>
    /// <param name="nameFile">File name for save</param>
    /// <returns>Returns true if file successfully save</returns>
    public bool SaveLicense(string nameFile)
    {
      License license = GetLicense(nameFile, out bool isOk);
      if (!isOk)
        return false;
      SaveLicenseToFile(nameFile);
      if (license.Type != EType.avaible && license.NumRun != -1)
      {
        SaveLicenseToRegistry(ref license);
      }
      return true;
    }

    /// <summary>
    /// Save licence to file.
    /// If the file exist the it overwrite.
    /// </summary>
    /// <param name="nameFile">Path to file</param>
    public void SaveLicenseToFile(string nameFile)
    {
      string[] directories = nameFile.Split('\\');
      if (directories == null || directories.Length < 1)
      {
        return;
      }
      string fileName = dirPath + "\\" + directories[directories.Length - 1];
      File.Copy(nameFile, fileName, true);
    }

    public void UpdateRegForLicense(ref License license)
    {
      int decrypted = Encription.Encrypt(license.NumRun);
      SetRegValue(license.Key, decrypted.ToString());
    }

    /// <summary>
    /// Set value to registry
    /// </summary>
    /// <param name="key">Keyname</param>
    /// <param name="value">Data</param>
    private void SetRegValue(string key, string value, string rPath = regPath)
    {
      RegistryKey register = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, registryView);
      RegistryKey rk1 = register.CreateSubKey(rPath);
      rk1.SetValue(key, value);
      rk1.Close();
    }

    /// <summary>
    /// Read value from registry
    /// </summary>
    /// <param name="key">Keyname</param>
    /// <param name="value">Data</param>
    private void GetRegValue(string key, out string value, string rPath = regPath)
    {
      value = "";
      RegistryKey register = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, registryView);
      register = register.OpenSubKey(rPath);
      if (register != null)
      {
        value = register.GetValue(key, value).ToString();
        register.Close();
      }
    }

    /// <summary>
    /// Read all regval from sublayer path of regpath
    /// </summary>
    /// <param name="key">Keynames</param>
    /// <param name="value">Data</param>
    private void ReadRegAllKeys(out string[] key, out string[] value)
    {
      key = null;
      value = null;
      RegistryKey register = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, registryView);
      register = register.OpenSubKey(regPath);
      if (register != null)
      {
        key = register.GetValueNames();
        value = new string[key.Length];
        for (int i = 0; i < key.Length; i++)
          value.SetValue(register.GetValue(key[i]), i);
        register.Close();
      }
    }

    /// <summary>
    /// Read info from file
    /// </summary>
    /// <returns>Info string</returns>
    public static string ReadLicenseParamFromFile(string fileName, string paramName)
    {
      string infoRead = null;
      string lineFromFile;
      System.IO.StreamReader file = new System.IO.StreamReader(fileName, Encoding.GetEncoding(1251));
      if (file == null)
        return null;
      while ((lineFromFile = file.ReadLine()) != null)
      {
        if (lineFromFile.StartsWith(paramName))
        {
          infoRead = lineFromFile.Substring(paramName.Length);
          break;
        }
      }
      file.Close();
      return infoRead;
    }

    /// <summary>
    /// Remove licence
    /// </summary>
    /// <param name="license">License to remove</param>
    public void RemoveLicense(ref License license)
    {
      string[] files = System.IO.Directory.GetFiles(dirPath, "*.lk", System.IO.SearchOption.AllDirectories);

      foreach (string f in files)
      {
        if (string.Equals(ReadLicenseParamFromFile(f, "Key: "), license.Key))
        {
          //Deleting the file from dir
          System.IO.File.Delete(f);
        }
      }
    }

    /// <summary>
    /// Read licenses from dir
    /// </summary>
    /// <returns>Returns list of licenses</returns>
    public List<License> ReadLicensesFromDir()
    {
      List<License> licenses = new List<License>();
      string[] files = new string[0];
      try
      {
        files = Directory.GetFiles(dirPath, "*.lk");
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
      }
      foreach (var f in files)
      {
        License license = GetLicense(f, out bool isOk);
        if (isOk)
        {
          licenses.Add(license);
        }
      }
      return licenses;
    }

    /// <summary>
    /// Read licenses from registry
    /// </summary>
    /// <returns>Returns list of licenses</returns>
    public List<License> ReadLicensesFromReg()
    {
      List<License> licenses = new List<License>();
      ReadRegAllKeys(out string[] keyNamesReg, out string[] dataReg);
      if (keyNamesReg != null)
      {
        for (int i = 0; i < keyNamesReg.Length; i++)
        {
          License license = new License()
          {
            Key = keyNamesReg[i],
            Type = EType.trial
          };
          if (CheckDateReg())
            license.NumRun = Encription.Decrypt(int.Parse(dataReg[i]));
          else
          {
            license.NumRun = 0;
          }
          licenses.Add(license);
        }
      }
      return licenses;
    }

     /// <summary>
     /// Save the license into registry
     /// </summary>
     /// <param name="license">License</param>
    public void SaveLicenseToRegistry(ref License license)
    {
      string key = license.Key;
      int index = -1;
      ReadRegAllKeys(out string[] keyNamesReg, out string[] dataReg);
      if (keyNamesReg != null)
        index = Array.IndexOf(keyNamesReg, key);
      if (index < 0)
      {
        int decrypted = Encription.Encrypt(license.NumRun);
        SetRegValue(key, decrypted.ToString());
      }
    }

    /// <summary>
    /// Check license and return it 
    /// </summary>
    /// <param name="file">License file</param>
    /// <param name="isOk">Output value is checking successful</param>
    /// <returns>Return the varif license</returns>
    public License GetLicense(string file, out bool isOk)
    {
      License license = Parse(file);
      isOk = true;
      if(license == null)
      {
        isOk = false;
      }
      else
      {
        if (!CheckLicense(file, ref license))
          isOk = false;
      }
      return license;
    }

    /// <summary>
    /// Parse the licence file
    /// </summary>
    /// <param name="nameFile">License file</param>
    /// <returns>Return bool value</returns>
    public License Parse(string nameFile)
    {
      if (!File.Exists(nameFile))
        return null;
      License license = new License
      {
        Type = EType.avaible,
        Company = ReadLicenseParamFromFile(nameFile, "Company: "),
        Supplier = ReadLicenseParamFromFile(nameFile, "Supplier: ")
      };
      string expiration = ReadLicenseParamFromFile(nameFile, "Expiration: ");
      if (!string.IsNullOrEmpty(expiration))
      {
        license.Type = EType.trial;
        if(DateTime.TryParse(expiration, out DateTime date))
        {
          license.Date = date;
        }
      }
      string numRunStr = ReadLicenseParamFromFile(nameFile, "UsageNumber: ");
      if(!string.IsNullOrEmpty(numRunStr))
      {
        if(license.Type == EType.avaible)
        {
          license.Type = EType.trial;
        }
        if(int.TryParse(numRunStr, out int numRun))
        {
          license.NumRun = numRun;
        }
      }

      string deviceId = ReadLicenseParamFromFile(nameFile, "Device: ");
      if (deviceId == null || !deviceId.Contains(Application.ProductName))
        return license;
        string[] strArr = deviceId.Split(' ');
      if (strArr.Length > 1)
      {
        license.ID = strArr[1];
      }
      string options = ReadLicenseParamFromFile(nameFile, "Options: ");
      if (string.IsNullOrEmpty(options))
        return license;
      string key = ReadLicenseParamFromFile(nameFile, "Key: ");
      if (string.IsNullOrEmpty(key))
        return license;
      license.Key = key;
      return license;
    }

    /// <summary>
    /// Check license
    /// </summary>
    /// <param name="file">Path to license</param>
    /// <param name="license">License file</param>
    /// <returns>Return true if license is true or false if not</returns>
    public bool CheckLicense(string file, ref License license)
    {
      return Encription.ValidateLicense(file, license.ID);
    }

    /// <summary>
    /// Check date in register
    /// </summary>
    /// <returns>Returns false if cheat date</returns>
    public bool CheckDateReg()
    {
      string keyDate = "date";
      CultureInfo culture = new CultureInfo("en-US");
      DateTimeStyles style = DateTimeStyles.None;
      GetRegValue(keyDate, out string dateStr, regDatePath);
      DateTime minDate = new DateTime(2021, 1, 1);
      if (!DateTime.TryParse(dateStr, culture, style, out DateTime dateReg))
        dateReg = minDate;
      if (minDate == dateReg || dateReg <= DateTime.Today)
      {
        SetRegValue(keyDate, DateTime.Today.ToString("M/d/yyyy", culture), regDatePath);
        return true;
      }
      return false;
    }
  }
}
