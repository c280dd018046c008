/*
 * Plain parameter holders for pulse, synchronization and analyzer measurement setups, whose
 * constructors fill defaults and whose public fields are read and written directly by other code,
 * plus a fixed-size table of on/off measurement flags with bounded accessors.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using ComplexNumbers;

namespace CommonLib
{
	public class CPulseParam
	{
		public CPulseParam()
		{
			// The four nulling delays start at 0, and MeasDelay and bPulseMode keep their type
			// defaults.
			NullingDelay = new int[4];
			NullingDuration = 250;
			PulseHigh = 1000;
			PulsePeriod = 100000;
			nChannel = 1;
			bDisableNulling = false;
			bCollapsed = true;
		}
		public bool bPulseMode;
		public bool PulseGenInv;
		public bool bUseExt;
		public int[] NullingDelay;
		public int NullingDuration;
		public int PulseHigh;
		public int MeasDelay;
		public int PulsePeriod;
		public int nChannel;
		public bool bDisableNulling;
		public bool bCollapsed;
	}

	public class CSyncParam
	{
		public CSyncParam()
		{
			// ChOutCount is static, so every construction resets it to 3 for all instances before
			// sizing the arrays; output channels default to 2, 3 and 4, each with duration 10 and
			// mode Off.
			ChOutCount = 3;
			bInvSyncOut = new bool[ChOutCount];
			chOut = new int[ChOutCount];
			Duration = new int[ChOutCount];
			ModeOut = new MeldeVex.ModeSyncOut[ChOutCount];
			chIn = 1;
			ModeIn = MeldeVex.ModeSyncIn.Off;
			for (int i=0; i<ChOutCount; i++)
				chOut[i] = i+2;
			for (int i=0; i<ChOutCount; i++)
				Duration[i] = 10;
			for (int i=0; i<ChOutCount; i++)
				ModeOut[i] = MeldeVex.ModeSyncOut.Off;
			bCollapsed = true;
		}
		public static int ChOutCount;
		public bool bInvSyncIn;
		public bool[] bInvSyncOut;
		public int chIn;
		public int[] chOut;
		public int[] Duration;
		public MeldeVex.ModeSyncIn ModeIn;
		public MeldeVex.ModeSyncOut[] ModeOut;
		public bool bCollapsed;
	}

	// Параметры измерений/поиска КГ (R4M)
	public class CR4MParams
	{
		public CR4MParams()
		{
			RBW = 10000;
			// By default correction uses the current state, no calibration file is set and sweeps
			// run forward.
			Correction = CorrectionMode.Current;
			CalFile = "";
			ExtRef = false;
			SweepDir = SweepDirection.Forward;
		}
		public enum CorrectionMode
		{
			Current,
			FromFile,
			Off
		}
		public enum SweepDirection
		{
			Forward, // сверху - вниз
			Reverse, // снизу - вверх
			Undefined,
			HoldForward
		}

		// Максимальная частота для измерения КГ в МГц.
		// Выше данной частоты измеряются ВАХ
		public static double MaxFreq = 20000 /* MHz */;

		public double AttIn1;
		public double AttIn2;
		public double AttOut1;
		public double AttOut2;
		public double RBW;
		public string CalFile;
		public CorrectionMode Correction;
		public double Power;
		public SweepDirection SweepDir;
		public bool ExtRef;
	}

	// Параметры настроек анализатора для измерений R2M (SK4M)
	public class CSK4MParams
	{
		public CSK4MParams()
		{
			RBW = 3e6;
			CalFile = NGFile = "";
			Averaging = 13;
			NGSwitchTime = 200;
		}
		public double AttRF;
		public double AttRef;
		public double RBW;
		public string CalFile;
		public bool Correction;
		public string NGFile;
		public int Averaging;
		public double NGSwitchTime;
	}

	/// <summary>
	/// Flags for up to MeasureMaxCount measurements; an index at or above the limit reads as
	/// inactive and a write to it is ignored, while a negative index throws
	/// IndexOutOfRangeException.
	/// </summary>
	public class CMeasList
	{
		public const int MeasureMaxCount = 10;
		public bool[] MeasState;

		public CMeasList()
		{
			MeasState = new bool[MeasureMaxCount];
			for (int n=0; n<MeasureMaxCount; n++)
			{
				MeasState[n] = false;
			}
		}

		public bool IsMeasurementActive(int index)
		{
			return (index<MeasureMaxCount)? MeasState[index] : false;
		}

		public void SetMeasurementActive(int index, bool value)
		{
			if (index < MeasureMaxCount)
				MeasState[index] = value;
			}

		/// <summary>
		/// Scans all ten slots, e.g. slots 0 and 4 set gives 2.
		/// </summary>
		public int GetSelectedMeasurementCount()
		{
			int selectedCount = 0;
			for (int n=0; n<MeasureMaxCount; n++)
				if (MeasState[n])
					selectedCount++;
			return selectedCount;
		}
	}
} /* namespace CommonLib */
