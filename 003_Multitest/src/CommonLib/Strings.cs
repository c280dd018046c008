/*
 * Text helpers for UI and profile input. TextLib checks numeric text-box entry and commits it on
 * Enter, splits whitespace-separated text into double, Complex, int or byte arrays with optional
 * 0x hex, and maps option names to localized labels. CXMLex reads bool, decimal and double values
 * from XML nodes, returning the caller's default when the node is null or its text fails to
 * convert, after showing the error.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ComplexNumbers;
using System.Globalization;
using System.Resources;
using System.Xml;

namespace CommonLib
{
	using Core.Properties;

	public static class TextLib
	{
		/// <summary>
		/// Comma or point is accepted as the decimal mark. Parsable text turns yellow until Enter
		/// stores it in param, turns the box white and returns true; unparsable text turns pink and
		/// param is left unchanged.
		/// </summary>
		public static bool EditTextBox(ref double param, TextBox tbox, KeyPressEventArgs e)
		{
			try
			{
				double val = Convert.ToDouble(tbox.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
				if (e.KeyChar == '\r')
				{
					param = val;
					tbox.BackColor = System.Drawing.Color.White;
					return true;
				}
				else
					tbox.BackColor = System.Drawing.Color.Yellow;
			}
			catch
			{
				tbox.BackColor = System.Drawing.Color.Pink;
			}
			return false;
		}

		/// <summary>
		/// Names without a mapping are returned unchanged.
		/// </summary>
		public static string GetOptionDescription(string option)
		{
			switch (option)
			{
			case "Swept IMD":
				return Resources.strIMD;
			case "Gain Compression":
				return Resources.strIKP;
			default:
				return option;
			}
		}

		public static int TextVector2N(string str)
		{
			char[] sep = {' ', '\t', '\n' };
			string[] strSplitted;
			strSplitted = str.Split(sep, StringSplitOptions.RemoveEmptyEntries);
			return strSplitted.Length;
		}

		public static double[] TextVector2double(string str)
		{
			char[] sep = {' ', '\t', '\n' };
			string[] strSplitted;
			int n;
		  // Both marks are converted to the current culture's decimal separator before parsing, so
		  // "1,5 2.5" yields {1.5, 2.5} under either culture.
		  if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]=='.')
		  {
        str = str.Replace(',', '.');
      }
      else
      {
        str = str.Replace('.', ',');
      }
			strSplitted = str.Split(sep, StringSplitOptions.RemoveEmptyEntries);
			n = strSplitted.Length;
			double[] double_array = new double[n];
			for (int i=0; i<n; i++)
				double_array[i] = Double.Parse(strSplitted[i], CultureInfo.CurrentCulture);
			return double_array;
		}

		public static Complex[] TextVector2Complex(string sRe, string sIm)
		{
			double[] Re = TextVector2double(sRe);
			double[] Im = TextVector2double(sIm);
			// Pairs are cut to the shorter vector, e.g. three real and two imaginary values give
			// two points.
			int n, nn = Math.Min(Re.Length, Im.Length);
			Complex[] data = new Complex[nn];

			for (n=0; n<nn; n++)
			{
				data[n].Re = Re[n];
				data[n].Im = Im[n];
			}
			return data;
		}

		public static int[] TextVector2int(string str)
		{
			char[] sep = {' ', '\t', '\n' };
			string[] strSplitted;
			strSplitted = str.Split(sep, StringSplitOptions.RemoveEmptyEntries);
			int n = strSplitted.Length;
			int[] int_array = new int[n];
			for (int i=0; i<n; i++)
				int_array[i] = Text2int(strSplitted[i]);
			return int_array;
		}

		public static byte[] TextVector2byte(string str)
		{
			char[] sep = {' ', '\t', '\n' };
			string[] strSplitted;
			strSplitted = str.Split(sep, StringSplitOptions.RemoveEmptyEntries);
			int n = strSplitted.Length;
			byte[] byte_array = new byte[n];
			for (int i=0; i<n; i++)
				byte_array[i] = (byte)Text2int(strSplitted[i]);
			return byte_array;
		}

		public static int Text2int(string str)
		{
			// Hex is recognized only by an x in the second position when the text is longer than
			// two characters, so "0x1A" gives 26, while "0x" goes to Convert.ToInt32.
			if (str.Length > 2)
			{
				if (str[1] == 'x' || str[1] == 'X')
					return int.Parse(str.Substring(2), System.Globalization.NumberStyles.HexNumber);
			}
			return Convert.ToInt32(str);
		}

		public static uint hex2int(string str)
		{
			if (str.Length > 2)
			{
				if (str[1] == 'x' || str[1] == 'X')
					return uint.Parse(str.Substring(2), System.Globalization.NumberStyles.HexNumber);
			}
			return Convert.ToUInt32(str);
		}
	}

	public static class CXMLex
	{
		public static bool GetNodeBoolValue(XmlNode pNode, bool defaultValue)
		{
			if (pNode == null)
				return defaultValue;
			bool val;
			try
			{
				val = Convert.ToBoolean(pNode.InnerText);
			}
			catch (Exception exc)
			{
				XtraMessageBox.Show(exc.Message, Resources.strReadProfError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return defaultValue;
			}
			return val;
		}

		public static decimal GetNodeDecimalValue(XmlNode pNode, decimal defaultValue)
		{
			if (pNode == null)
				return defaultValue;
			decimal val;
			try
			{
				// Commas become points and the invariant culture is used, so "2,5" and "2.5" both
				// give 2.5.
				val = Convert.ToDecimal(pNode.InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
			}
			catch (Exception exc)
			{
				XtraMessageBox.Show(exc.Message, Resources.strReadProfError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return defaultValue;
			}
			return val;
		}

		public static double GetNodeDoubleValue(XmlNode pNode, double defaultValue)
		{
			if (pNode == null)
				return defaultValue;
			double val;
			try
			{
				val = Convert.ToDouble(pNode.InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
			}
			catch (Exception exc)
			{
				XtraMessageBox.Show(exc.Message, Resources.strReadProfError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return defaultValue;
			}
			return val;
		}
	} /* class CXMLex */

} /* namespace CommonLib */
