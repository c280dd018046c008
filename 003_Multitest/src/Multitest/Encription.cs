using System;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Multitest
{
  /// <summary>
  /// Class for encription and obtaining of keys
  /// </summary>
  public static class Encription
  {
    /// <summary>
    /// Values for getting id
    /// </summary>
    private const string PATHRC1 = "S¶Z¤Y²J¥S´w¾f£z¿s\u00AD[²j¹c½xµm¦|¾mÇ";
    private const string KEYRC1 = "";
    private const string PATHRC2 = "S¶Z¤Y²J¥S´w¾f£z¿s\u00AD[¦e¡oªw®$À>È!þ&þ1õ+×\u0018À\u0019Ú\u001FÛq";
    private const string KEYRC2 = "";
    /// <summary>
    /// Public key
    /// </summary>
    private const string PUBLICKEY = "-----BEGIN PUBLIC KEY-----\nMIHxMIGoBgcqhkjOOAQBMIGcAkEAp7kKByxD2Cx6r5UDhE+m4i/wGYc0HoSNXy2F\nxR29EuV0TqPIwt/5UVclGMGfXCtrDVgseXVF+8Lb3Eo3TNnlVwIVAJQ/1FQT/H1m\nrFSRnnfkFilhNH/HAkBBolbIz7KeMgD2Y5VTftLroRoXHjLWxm8z+Zv05IykOzGb\nYQcCkzG97TN4jf9JtvrLNZga0Uc9/oQ2W/L2gEjIA0QAAkEAiG8nebgszadJ/Pso\nwhZSUhbHSKh1qUbMw0kIPbG3Jp/E/hnQbmF16JCuxz8rG4KqZd3QudnqWiGDuFB+\nm/aysw==\n-----END PUBLIC KEY-----\n";

    /// <summary>
    /// Obtaining the id of computer
    /// </summary>
    /// <returns>Returning id</returns>
    public static string GetComputerID()
    {
      RegistryView registryView = RegistryView.Registry32;
      string sum = GetKey(PATHRC1, KEYRC1, registryView);
      if (string.IsNullOrEmpty(sum))
      {
        registryView = RegistryView.Registry64;
        sum = GetKey(PATHRC1, KEYRC1, registryView);
      }
      byte[] asciiBytes = Encoding.ASCII.GetBytes(sum);
      byte[] hashBytes = new MD5CryptoServiceProvider().ComputeHash(asciiBytes);
      string reserve = GetKey(PATHRC2, KEYRC2, registryView);
      byte[] asciiReserve = Encoding.ASCII.GetBytes(reserve);
      byte[] hashReserve = new MD5CryptoServiceProvider().ComputeHash(asciiReserve);
      for (int i = 0; i < hashBytes.Length && i < hashReserve.Length; i++)
      {
        hashBytes[i] = (byte)(hashBytes[i] ^ hashReserve[i]);
      }
      sum = ConvToAlphanumeric(hashBytes);
      return sum;
    }

    /// <summary>
    /// Method for decription
    /// </summary>
    /// <param name="szEncodedString">Encoded string</param>
    /// <returns>Return decoded string</returns>
    private static string GetStringEx(string szEncodedString)
    {
      char[] code = szEncodedString.ToArray();
      for (int i = code.Length - 1; i > 0; --i)
      {
        code[i] = (char)(code[i] ^ (code[i - 1] ^ 0xAA));
      }
      return new string(code);
    }

    /// <summary>
    /// Convertation of regcode
    /// </summary>
    /// <param name="value">Input value</param>
    /// <returns>Return regcode</returns>
    public static int Encrypt(int value)
    {
      switch (value)
      {
        case 0:
          return -15;
        case 1:
          return 8;
        case 2:
          return 16;
        case 3:
          return 11;
        default:
          return -10 * (value - 1);
      }
    }

    /// <summary>
    /// Concertation of regcode
    /// </summary>
    public static int Decrypt(int value)
    {
      switch (value)
      {
        case -15:
          return 0;
        case 8:
          return 1;
        case 16:
          return 2;
        case 11:
          return 3;
        default:
          if (value % -10 == 0)
            return 1 + value / -10;
          else
            return 0;
      }
    }

    /// <summary>
    /// Get key from register
    /// </summary>
    /// <param name="sPathrc">Register path</param>
    /// <param name="sKeyrs">Keyname</param>
    /// <returns>Return value</returns>
    private static string GetKey(string sPathrc, string sKeyrs, RegistryView registryView)
    {
      string value = string.Empty;
      RegistryKey register = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);
      try { register = register.OpenSubKey(GetStringEx(sPathrc)); }
      catch (ArgumentException) { register = null; } // Mono's file registry refuses some key names: no key
      if (register != null)
      {
        value = register.GetValue(GetStringEx(sKeyrs))?.ToString();
      }
      register?.Close();
      return value;
    }

    /// <summary>
    /// Converting byte array in ASCII string
    /// </summary>
    /// <param name="input">Input byte array</param>
    /// <returns>Return ascii string</returns>
    private static string ConvToAlphanumeric(byte[] input)
    {
      byte[] convByte = new byte[input.Length];
      for (int i = 0; i < input.Length; i++)
      {
        if (i % 2 == 0)
        {
          convByte[i] = (byte)((input[i] % 26) + 97);//a=97
        }
        else
        {
          convByte[i] = (byte)((input[i] % 10) + 48);//0=48
        }
      }
      return Encoding.ASCII.GetString(convByte);
    }

    /// <summary>
    /// DLL function
    /// </summary>
    /// <param name="FileName">filename</param>
    /// <param name="PubKey">Public key</param>
    [DllImport("CheckOptionLOK.dll", CallingConvention = CallingConvention.Cdecl)]
    static extern int LOK_CheckValidKey(string FileName, string PubKey);
    
      /// <summary>
      /// Validating the license
      /// </summary>
      /// <param name="filePath">Path to file</param>
      /// <param name="id">Id</param>
      /// <returns>Return bool value</returns>
    public static bool ValidateLicense(string filePath, string id)
    {
          string compKey = GetComputerID();
          bool ret = false;
          // Открытие ключа и сравнения для этого компьютера
          if (string.Equals(compKey, id))
          {
            try
            {
              ret = (LOK_CheckValidKey(filePath, PUBLICKEY) == 0);
            }
            catch (Exception ex)
            {
              Console.WriteLine(ex.Message);
            }
          }
          return ret;
    }
  }
}
