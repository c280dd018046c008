/*
 * Groups the five swept parameters, power, frequency, attenuation, phase and time, in slots 1 to 5
 * of vars with slot 0 left null, plus a StateBSVCHK starting at map 0. bArgsChanged reports true
 * if its own flag or any slot's flag is set.
 */
using System.Windows.Forms;
using System.Resources;


using Core.Properties;
using CommonLib;
using ComplexNumbers;

namespace TestRTM
{
	public class CBaseParam
	{
		public CVariableParam[] vars;
		public StateBSVCHK stBSVCHK;

		private bool bChanged;
	
		public CBaseParam()
		{ 
			vars = new CVariableParam[6];
			vars[0] = null;
			for (int i = 1; i < 6; i++)
				vars[i] = new CVariableParam();
			vars[1].id = VarParamID.P;
			vars[2].id = VarParamID.F;
			vars[3].id = VarParamID.Att;
			vars[4].id = VarParamID.Ph;
			vars[5].id = VarParamID.T;

			stBSVCHK = new StateBSVCHK();
			stBSVCHK.map = 0;
		}

		public bool bArgsChanged
		{
			get
			{
				bool res = bChanged;
				for (int i = 1; i < 6; i++)
					res = res || vars[i].bChanged;
				return res;
			}
			set
			{
				// True sets only this flag; false also clears all five slots.
				if (value)
					bChanged = true;
				else
				{
					bChanged = false;
					for (int i = 1; i < 6; i++)
						vars[i].bChanged = false;
				}
			}
		}
	}
}
