/*
 * Describes one swept parameter. Its values come from Table when IsList is set and Table is
 * non-null, and otherwise from N evenly spaced points from Start to Stop. GetStart, GetStop, N and
 * the indexer all follow that same choice, so toggling IsList changes every reading. The id
 * selects resource titles, short labels, unit strings, input limits, step and precision, and any
 * id not listed falls back to the phase values. bChanged is a plain flag that the owner reads and
 * clears.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;


using Core.Properties;
using CommonLib;
using ComplexNumbers;

namespace TestRTM
{
	public class CVariableParam
	{
		public double Start, Stop;
		public double[] Table;
		public bool bUseExt;
		public VarParamID id;
		public bool IsList;

		private ResourceManager LocRM = new ResourceManager(typeof(Core.Properties.Resources));

		private int N_;

		private bool bChanged_;

		public CVariableParam()
		{
			bUseExt = false;
			Start = Stop = 0;
			// N_ starts at 1, so a new parameter yields a single point at Start.
			N_ = 1;
			IsList = false;
		}

		public double GetStart()
		{
			if (IsList && Table != null)
				return Table.First();
			return Start;
		}

		public double GetStop()
		{
			if (IsList && Table != null)
				return Table.Last();
			return Stop;
		}

		public int N
		{
			get
			{
				// The setter writes only N_. While a list is active the Table length wins, and the
				// stored count comes back once IsList is cleared.
				if (IsList && Table != null)
					return Table.Length;
				return N_;
			}
			set
			{
				N_ = value;
			}
		}

		public double this[int ind]
		{
			get
			{
				if (ind < 0)
					ind = 0;
				if (IsList && Table != null)
				{
					if (ind > Table.Length - 1)
						ind = Table.Length - 1;
					return Table[ind];
				}
				else
				{
					// The index is clamped into 0 to N - 1. Example: Start 0, Stop 10 and N 5 give
					// a step of 2.5, so index 3 returns 7.5 and index 9 clamps to 4 and returns
					// 10. N 1 returns Start, and N 0 or less returns 0.
					int n = N - 1;
					if (n < 0)
						return 0;
					if (ind > n)
						ind = n;
					if (n > 0)
						return Start + (Stop - Start) / n * ind;
					else
						return Start;
				}
			}
		}

		public string sTitle
		{
			get
			{
				if (id == VarParamID.Ch)
					return LocRM.GetString("strNumCh");
				else
					if (id == VarParamID.P)
					return LocRM.GetString("strPwr");
				else
					if (id == VarParamID.F)
					return LocRM.GetString("strFrq");
				else
					if (id == VarParamID.Att)
					return LocRM.GetString("strAtt");
				else
					if (id == VarParamID.T)
					return LocRM.GetString("strTime");
				else
					return LocRM.GetString("strPh");
			}
		}

		public string sShortTitle
		{
			get
			{
				if (id == VarParamID.Ch)
					return "Канал";
				else
					if (id == VarParamID.P)
					return "Мощн.";
				else
					if (id == VarParamID.F)
					return "Част.";
				else
					if (id == VarParamID.Att)
					return "Атт.";
				else
					if (id == VarParamID.T)
					return "Вр.";
				else
					return "Фаза";
			}
		}

		public string sDim
		{
			get
			{
				if (id == VarParamID.Ch)
					return string.Empty;
				else
					if (id == VarParamID.P)
					return "дБм";
				else
					if (id == VarParamID.F)
					return "МГц";
				else
					if (id == VarParamID.Att)
					return "дБ";
				else
					if (id == VarParamID.T)
					return "мс";
				else
					return "гр.";
			}
		}

		public decimal dMin
		{
			get
			{
				if (id == VarParamID.Ch)
					return 1;
				else
					if (id == VarParamID.P)
					return -70;
				else
					if (id == VarParamID.F)
					return 0;
				else
					if (id == VarParamID.Att)
					return 0;
				else
					if (id == VarParamID.T)
					return 0;
				else
					return -180;
			}
		}

		public decimal dMax
		{
			get
			{
				if (id == VarParamID.Ch)
					return 100;
				else
					if (id == VarParamID.P)
					return 30;
				else
					if (id == VarParamID.F)
					return 26000;
				else
					if (id == VarParamID.Att)
					return 70;
				else
					if (id == VarParamID.T)
					return 3600;
				else
					return 180;
			}
		}

		public decimal dStep
		{
			get
			{
				if (id == VarParamID.Ch)
					return 1;
				else
					if (id == VarParamID.P)
					return 1;
				else
					if (id == VarParamID.F)
					return 100;
				else
					if (id == VarParamID.Att)
					return 10;
				else
					if (id == VarParamID.T)
					return 1;
				else
					return 30;
			}
		}

		public int dAccuracy
		{
			get
			{
				if (id == VarParamID.Ch)
					return 0;
				else
					if (id == VarParamID.P)
					return 2;
				else
					if (id == VarParamID.F)
					return 6;
				else
					if (id == VarParamID.Att)
					return 0;
				else
					if (id == VarParamID.P)
					return 2;
				else
					return 0;
			}
		}

		public bool bChanged
		{
			get
			{
				return bChanged_;
			}
			set
			{
				bChanged_ = value;
			}
		}

	}
}
