/*
 * Wraps VISA instrument I/O for the measurement code. Errors.CheckResult shows a localized error
 * box for negative status codes and passes the status through, so callers can show and test it in
 * one call. CTrace selects a trace, requests its data, decodes the definite-length binary block
 * into Complex samples, and can wait on *OPC? while keeping the UI responsive. CConfig sends
 * modulator and route commands derived from a channel bit map.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonLib;
using ComplexNumbers;
using CommonVISA;
using Core.Properties;
using System.Text;

namespace CommonLib
{
	// Error codes

  /// <summary>
  /// Cloass to handle VISA errors
  /// </summary>
  public static class Errors
  {
    /// <summary>
    /// Non-negative statuses pass silently; returning the same value lets GetData nest the call
    /// inside its failure tests.
    /// </summary>
    public static int CheckResult(int viStatus)
    {
      if (viStatus < 0)
      {
        string strErrMsg;
        switch (viStatus)
        {
        case MiVisa.VI_ERROR_TMO:
          strErrMsg = Resources.VI_ERROR_TMO;
          break;
        case MiVisa.VI_ERROR_IO:
          strErrMsg = Resources.VI_ERROR_IO;
          break;
        case MiVisa.VI_ERROR_RSRC_NFOUND:
          strErrMsg = Resources.VI_ERROR_RSRC_NFOUND;
          break;
        case MiVisa.VI_ERROR_RSRC_BUSY:
          strErrMsg = Resources.VI_ERROR_RSRC_BUSY;
          break;
        case MiVisa.VI_ERROR_LIBRARY_NFOUND:
          strErrMsg = Resources.VI_ERROR_LIBRARY_NFOUND;
          break;
        default:
          strErrMsg = Resources.VI_ERROR_OTHER + viStatus.ToString();
          break;
        }
        XtraMessageBox.Show(strErrMsg, Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return viStatus;
    }
  }
	
  /// <summary>
  /// Class to handle traces
  /// </summary>
  public static class CTrace
  {
    public static bool GetData(int session, string sTrace, Complex[] data, bool bComplex)
    {
      // The parameter is selected before CALC:DATA? because the data query returns the selected
      // trace; one error-queue entry is then read into sberr and not examined.
      Errors.CheckResult(MiVisa.Printf(session, ":CALCulate:PARameter:SELect %s\n", sTrace));

      System.Text.StringBuilder sberr = new System.Text.StringBuilder(1000);
      Errors.CheckResult(MiVisa.Queryf(session, ":SYSTem:ERRor?\n", "%T", sberr));

      // SDATA gives real/imaginary pairs and FDATA one value per point, which sets the 16- or
      // 8-byte stride used when decoding.
      Errors.CheckResult(MiVisa.Printf(session, ":CALCulate:DATA? %s\n", bComplex ? "SDATA" : "FDATA")); 

      // Считывание заголовка внутреннего блока #nXXXXXXXXXXXXXXX
      byte[] buffer = new byte[2];
      int retByte;
      if (Errors.CheckResult(MiVisa.Read(session, buffer, 2, out retByte)) < 0)
      {
        return false;
      }
      // The second header byte is the digit count of the length field, e.g. "#6" means the next 6
      // bytes hold the byte count.
      int len = Convert.ToInt32(System.Text.Encoding.ASCII.GetString(buffer, 1, 1));
      if (len == 0)
      {
        if (XtraMessageBox.Show(Resources.strIncorrDataR4, Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
          return false;
      }
      // Чтение длинны блока
      buffer = new byte[len];
      if (Errors.CheckResult(MiVisa.Read(session, buffer, len, out retByte)) < 0)
      {
        return false;
      }
      int count = Convert.ToInt32(System.Text.Encoding.ASCII.GetString(buffer, 0, len));
      if (count == 0)
      {
        if (XtraMessageBox.Show(Resources.strIncorrDataR4, Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
          return false;
      }

      // Чтение внутреннего блока
      buffer = new byte[count+1];
      // With a length field of "000320", 321 bytes are read: the 320 data bytes plus one byte
      // beyond the block.
      if (Errors.CheckResult(MiVisa.Read(session, buffer, count+1, out retByte)) < 0)
      {
        return false;
      }

      Complex complex;
      // The caller sizes data, and BitConverter uses host byte order; a buffer too short for
      // data.Length makes the read throw, which the catch handles.
      for (int n=0; n<data.Length; n++)
      {
        try
        {
          if (bComplex)
          {
            complex.Re = BitConverter.ToDouble(buffer, 16*n);
            complex.Im = BitConverter.ToDouble(buffer, 16*n + 8);
          }
          else
          {
            complex.Re = BitConverter.ToDouble(buffer, 8*n);
            complex.Im = 0;
          }
          data[n] = complex;
        }
        catch
        {
          if (XtraMessageBox.Show(Resources.strIncorrDataR4, Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
            return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Each VISA timeout pumps Windows messages and retries, so a handler can clear procFlag,
    /// re-read every pass through the ref, to stop waiting. Only a received reply returns true; any
    /// other error ends the loop with false.
    /// </summary>
    public static bool WaitForData(int session, ref bool procFlag)
    {
      StringBuilder data = new StringBuilder(1000);
      bool bWait;
      bool bOK = false;
      Errors.CheckResult(MiVisa.Printf(session, "*OPC?\n"));
      do
      {
        bWait = false;
        int st;
        if ((st = MiVisa.Scanf(session, "%T", data)) >= 0)
          bOK = true;
        else if (st == MiVisa.VI_ERROR_TMO)
        {
          Application.DoEvents();
          bWait = true;
        }
      } while (bWait && procFlag);
      return bOK;
    }

  }
  /// <summary>
  /// Class to handle configurators
  /// </summary>
	public static class CConfig
	{
		/// <summary>
		/// Modulation turns on when any of the pairs 0x20/0x40, 0x80000/0x100000 or
		/// 0x2000000/0x4000000 has both bits clear; only then is a frequency sent.
		/// </summary>
		public static void ConfigureMODum(int BU, int map, double fUp_MHz)
		{
			// пара верхняя и/или пара нижняя
			bool bMod = ((map & 0x20) == 0 && (map & 0x40) == 0)
				        || ((map & 0x0080000) == 0 && (map & 0x100000) == 0)
				        || ((map & 0x2000000) == 0 && (map & 0x4000000) == 0);

			if (bMod)
			{
				Errors.CheckResult(MiVisa.Printf(BU, ":MODum:FREQuency %lfMHZ\n", fUp_MHz));
			}
			Errors.CheckResult(MiVisa.Printf(BU, ":MODum:STAT %s\n", (bMod ? "ON" : "OFF")));
		}
		/// <summary>
		/// All routes open first, then each set bit among the low 27 closes channel bit-index, e.g.
		/// map 0b1011 sends ":ROUTe:CLOSe 0,1,3".
		/// </summary>
		public static void ConfigureBSVCHK(int BU, int map)
		{
			String str = "";
      Errors.CheckResult(MiVisa.Printf(BU, ":ROUTe:OPEN:ALL\n"));
			for (int i=1, bit = 1; i<=27; ++i, bit <<=1 )
        if ((map & bit) != 0)
				{
					if (str.Length > 0)
						str += ",";
					str += (i-1).ToString();
				}
			Errors.CheckResult(MiVisa.Printf(BU, ":ROUTe:CLOSe %s\n", str));
		}
	}
}
