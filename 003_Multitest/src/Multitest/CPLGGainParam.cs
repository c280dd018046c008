/*
 * Holds the settings of one gain sweep: a mode choosing a frequency or a power sweep, start and
 * stop values in MHz and dBm, the allowed limits, a separate point count for each mode, a change
 * flag and the last instrument address.
 */
using System.Resources;
using Core;

namespace Multitest
{
	public class CPLGGainParam
	{
		// Входные параметры
		public int modeFP; // 0-f; 1-p
		public double freqStart, freqStop, pwrStart, pwrStop;
		/// <summary>
		/// Limits used for clamping: frequency in MHz, power in dBm. SetPLGConnection replaces them
		/// with the values the instrument reports.
		/// </summary>
		public double dMinP, dMinF, dMaxP, dMaxF;

		// Служебные
		private int N_;
		private bool bChanged_;
		private int ptsFreq, ptsPwr;
		
		private string lastUsedAddress;
		private string info;

		public CPLGGainParam()
		{
			freqStart = 0.0; // МГц
			N_ = 11;
			ptsFreq = ptsPwr = 11;
			freqStop = 100.0; // МГц
			pwrStart = -10.0; // дБм
			pwrStop = 0.0; // дБм
			modeFP = 0;
			dMinP = -70.0;
			dMinF = 0.0;
			dMaxP = 30.0;
			dMaxF = 26000.0;
			LastUsedAddress = Info = "";
		}

		public bool bChanged
		{
			get { return bChanged_; }
			set { bChanged_ = value; }
		}

		public string Info
		{
			get { return info; }
			set { info = value; }
		}

		public string LastUsedAddress
		{
			get { return lastUsedAddress; }
			set { lastUsedAddress = value; }
		}

		public int PtsFreq
		{
			get { return ptsFreq; }
			set { ptsFreq = value; }
		}

		public int PtsPwr
		{
			get { return ptsPwr; }
			set { ptsPwr = value; }
		}
	}
}
