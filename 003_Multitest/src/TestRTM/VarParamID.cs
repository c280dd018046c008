using System.Windows.Forms;

namespace TestRTM
{
	// Изменение параметров источников излучения во время измерений
	public enum VarParamID{ Ch, P, F, Att, Ph, T, NUM };
}
