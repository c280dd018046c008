/*
 * Stores complex results for each measurement over up to five swept argument axes, and writes them
 * to XML or reads them back. Allocate must run first: it sizes the per-measurement name, type,
 * flag and attOut arrays, one xs axis for each leading nonzero size from Num1 on, and a
 * five-dimensional Raw block for each measurement. SetValue and GetValue turn named indices into
 * Raw positions through the ids in listVar, which this class never assigns. Serialize emits one
 * Item per measurement and per combination of the higher axes, each carrying axis 0 as real and
 * imaginary vectors built by WriteColumn, and Deserialize reads that layout back into an object
 * already allocated with the same sizes.
 */
using System;
using System.Windows.Forms;
using System.Resources;


using Core.Properties;
using CommonLib;
using ComplexNumbers;

namespace TestRTM
{
	public class CTestData
	{
		/// <summary>
		/// Indexed as Raw[measurement][axis4, axis3, axis2, axis1, axis0], so xs[0] runs along the
		/// last dimension.
		/// </summary>
		public Complex[][,,,,] Raw;
		public double[][] xs;
		public double[] attOut;
		public string[] NamesMeasure;
		public string[] NamesArg;
		public string[] TypesMeasure;
		public bool[] ActiveMeasure;
		public CVariableParam[] listVar;

		/// <summary>
		/// Выполняет инициализацию структур данных
		/// </summary>
		public void Allocate(int Num0, int Num1, int Num2, int Num3, int Num4, int Num5)
		{
			int i = 0;
			int r = 0;

			// Raw is cleared before the zero check, so a call with Num0 or Num1 zero returns with
			// Raw null while the other arrays keep their previous contents.
			Raw = null;

			r = 0;
			if (Num0 == 0 || Num1 == 0)
				return;

			// Массивы параметров измерений
			NamesMeasure = new String[Num0];
			TypesMeasure = new String[Num0];
			ActiveMeasure = new bool[Num0];
			attOut = new double[Num0];
			for (i = 0; i < Num0; i++)
			{
				NamesMeasure[i] = "";
				TypesMeasure[i] = "";
				ActiveMeasure[i] = false;
				attOut[i] = 0;
			}

			// Массивы входных аргументов
			if (Num2 == 0)
			{
				// The nested checks stop at the first zero among Num2 to Num5, and xs ignores
				// every size after it. Example: Allocate(2, 10, 5, 0, 7, 3) gives r = 2 with xs
				// lengths 10 and 5, while Raw[i] is still sized [3, 7, 1, 5, 10].
				r = 1;
				xs = new double[r][];   // Выбираем только 1 - n массивы				
				xs[0] = new double[Num1];
			}
			else
			{
				if (Num3 == 0)
				{
					r = 2;
					xs = new double[r][];   // Выделяем только 2 - n массивы		
					xs[0] = new double[Num1];
					xs[1] = new double[Num2];
				}
				else
				{
					if (Num4 == 0)
					{
						r = 3;
						xs = new double[r][];   // Выделяем только 3-n массивы		
						xs[0] = new double[Num1];
						xs[1] = new double[Num2];
						xs[2] = new double[Num3];
					}
					else
					{
						if (Num5 == 0)
						{
							r = 4;
							xs = new double[r][];   // Выделяем только 4-n массивы		
							xs[0] = new double[Num1];
							xs[1] = new double[Num2];
							xs[2] = new double[Num3];
							xs[3] = new double[Num4];
						}
						else
						{
							r = 5;
							xs = new double[r][];  // Выделяем все массивы
							xs[0] = new double[Num1];
							xs[1] = new double[Num2];
							xs[2] = new double[Num3];
							xs[3] = new double[Num4];
							xs[4] = new double[Num5];
						}
					}
				}
			}

			// Выделяем массив для имен управляющих переменных
			NamesArg = new String[r];

			// Коррекция размеров массивов
			if (Num2 < 1)
				Num2 = 1;
			// Sizes below 1, Num2 included, become 1, so each unused Raw dimension keeps a single
			// index 0. SetValue, GetValue and the XML loops use that index for axes past NumArg.
			if (Num3 < 1)
				Num3 = 1;
			if (Num4 < 1)
				Num4 = 1;
			if (Num5 < 1)
				Num5 = 1;

			// Выделение основной памяти под данные
			Raw = new Complex[Num0][,,,,];
			for (i = 0; i < Num0; i++)
				Raw[i] = new Complex[Num5, Num4, Num3, Num2, Num1];

			// Коррекция текущей позиции
			argX = argY = 0;
		}

		/// <summary>
		/// Возвращает индекс заданного имени параметра(используется при выделении столбцов на диаграмме)
		/// </summary>
		public int GetMeasure(string name)
		{
			for (int i = 0; i < NamesMeasure.Length; i++)
				if (NamesMeasure[i] == name)
					return i;
			return -1;
		}

		/// <summary>
		/// Both accessors clamp against the length of xs[argY - 1], which treats argY as a 1-based
		/// axis number, so argY must be at least 1 first. Example: with that axis 10 long, setting
		/// 15 stores 9; values below 0 are kept as given.
		/// </summary>
		public int SelectedStr
		{
			get
			{
				if (SelectedY >= xs[argY - 1].Length)
					SelectedY = xs[argY - 1].Length - 1;
				return SelectedY;
			}
			set
			{
				if (value >= xs[argY - 1].Length)
					SelectedY = xs[argY - 1].Length - 1;
				else
					SelectedY = value;
			}
		}
		private int SelectedY;

		public int argX, argY;			// Значения столбца для последних отображаемых данных

		/// <summary>
		/// Количество аргументов
		/// </summary>
		public int NumArg
		{
			get
			{
				if (xs == null)
					return 0;
				else
					return xs.Length;
			}
		}

		/// <summary>
		/// argX counts axes from the end: with NumArg 3, argX 0 selects xs[2] and argX 2 selects
		/// xs[0]. CurrentX and CurrentType use the same index, so all three stay on one axis.
		/// </summary>
		public int CurrentLength
		{
			get
			{
				return xs[NumArg - argX - 1].Length;
			}
		}

		public double CurrentX(int index)
		{
			return xs[NumArg - argX - 1][index];
		}

		public VarParamID CurrentType()
		{
			return listVar[NumArg - argX - 1].id;
		}

		/// <summary>
		/// Задает данные
		/// </summary>
		public void SetValue(Complex value, int nMsr, int nFreq, int nPhase, int nAtt, int nP, int nT)
		{
			// Axis i below NumArg takes the named index whose parameter matches listVar[i].id;
			// other axes, and ids outside the five handled, stay 0. Example: listVar ids F then P
			// with NumArg 2 give ind = {nFreq, nP, 0, 0, 0}, which writes Raw[nMsr][0, 0, 0, nP,
			// nFreq]. GetValue uses the same mapping.
			int[] ind = new int[5];
			for (int i = 0; i < 5; i++)
				if (i < NumArg)
				{
					if (listVar[i].id == VarParamID.F)
						ind[i] = nFreq;
					else
						if (listVar[i].id == VarParamID.Ph)
						ind[i] = nPhase;
					else
						if (listVar[i].id == VarParamID.Att)
						ind[i] = nAtt;
					else
						if (listVar[i].id == VarParamID.P)
						ind[i] = nP;
					else
						if (listVar[i].id == VarParamID.T)
						ind[i] = nT;
				}
				else
					ind[i] = 0;
			Raw[nMsr][ind[4], ind[3], ind[2], ind[1], ind[0]] = value;
		}

		/// <summary>
		/// Вернуть данные по измерению
		/// </summary>
		public Complex GetValue(int nMsr, int nFreq, int nPhase, int nAtt, int nP, int nT)
		{
			int[] ind = new int[5];
			for (int i = 0; i < 5; i++)
				if (i < NumArg)
				{
					if (listVar[i].id == VarParamID.F)
						ind[i] = nFreq;
					else
						if (listVar[i].id == VarParamID.Ph)
						ind[i] = nPhase;
					else
						if (listVar[i].id == VarParamID.Att)
						ind[i] = nAtt;
					else
						if (listVar[i].id == VarParamID.P)
						ind[i] = nP;
					else
						if (listVar[i].id == VarParamID.T)
						ind[i] = nT;
				}
				else
					ind[i] = 0;
			return Raw[nMsr][ind[4], ind[3], ind[2], ind[1], ind[0]];
		}

		/* Работа с коннектом */
		/*
			<Measures>
				<Measure ind="0" name="P" />
				...
			</Measures>

			<Arguments>
				<Argument ind="0" name="Output Power">
					<Item>
						<Vector>1 2 3</Vector>
					</Item>
				</Argument>
				...
			</Arguments>

			<data>
				<Item nMeas="0" ind3="0" ind2="0" ind1="0">
					<Vector part="re">1 2 3</Vector>
					<Vector part="im">4 5 6</Vector>
				</Item>
				...
			</data>
		 */

		public void Serialize(System.Xml.XmlWriter wr)
		{
			// Результаты
			wr.WriteStartElement("Measures");
			for (int i = 0; i < NamesMeasure.Length; i++)
			{
				wr.WriteStartElement("Measure");
				wr.WriteAttributeString("ind", i.ToString());
				wr.WriteAttributeString("name", NamesMeasure[i]);
				wr.WriteEndElement();
			}
			wr.WriteEndElement();

			// Аргументы
			wr.WriteStartElement("Arguments");
			for (int i = 0; i < NumArg; i++)
			{
				wr.WriteStartElement("Argument");
				wr.WriteAttributeString("ind", i.ToString());
				wr.WriteAttributeString("name", NamesArg[i]);

				wr.WriteStartElement("Item");
				wr.WriteStartElement("Vector");

				string s = "";
				// Argument values come from listVar[i] through its indexer, N of them, not from
				// xs. Replacing commas with dots keeps a decimal comma out of the file, so 1,5
				// becomes 1.5.
				for (int j = 0; j < listVar[i].N; j++)
					s += (j != 0 ? " " : "") + listVar[i][j].ToString();
				s = s.Replace(",", ".");
				wr.WriteString(s);

				wr.WriteEndElement();
				wr.WriteEndElement();

				wr.WriteEndElement();
			}
			wr.WriteEndElement();

			// Собственно данные.
			wr.WriteStartElement("data");

			// Axis 0 is not looped, because WriteColumn writes it as one vector. Each higher axis
			// that is present runs over its length, and an absent one runs once with index 0.
			for (int i = 0; i < NamesMeasure.Length; i++)
				for (int i5 = 0; (xs.Length >= 5 && i5 < xs[4].Length) || (xs.Length < 5 && i5 < 1); i5++)
					for (int i4 = 0; (xs.Length >= 4 && i4 < xs[3].Length) || (xs.Length < 4 && i4 < 1); i4++)
						for (int i3 = 0; (xs.Length >= 3 && i3 < xs[2].Length) || (xs.Length < 3 && i3 < 1); i3++)
							for (int i2 = 0; (xs.Length >= 2 && i2 < xs[1].Length) || (xs.Length < 2 && i2 < 1); i2++)
								WriteColumn(wr, i, i2, i3, i4, i5, this);

			wr.WriteEndElement();
		}

		public bool Deserialize(System.Xml.XmlNode dataNode)
		{
			if (NamesMeasure == null)
				return false;
			for (int i = 0; i < NamesMeasure.Length; i++)
			{
				var s1 = dataNode.SelectSingleNode("Measures/Measure[@ind = '" + i.ToString() + "']");
				if (s1 != null)
					s1 = s1.Attributes["name"];
				if (s1 != null)
					NamesMeasure[i] = s1.InnerText;
				else
					NamesMeasure[i] = null;
				// The attribute names sit one below the loop indices, matching WriteColumn: ind3
				// holds i4, ind2 i3, ind1 i2 and ind4 i5. The not(@ind4) branch accepts Items
				// written with fewer than five axes, where ind4 is left out. The first missing re
				// or im vector returns false and keeps the values already copied.
				string s0 = "data/Item[@nMeas='" + i.ToString() + "' and @ind3='";
				string s_re;
				for (int i5 = 0; (xs.Length >= 5 && i5 < xs[4].Length) || (xs.Length < 5 && i5 < 1); i5++)
					for (int i4 = 0; (xs.Length >= 4 && i4 < xs[3].Length) || (xs.Length < 4 && i4 < 1); i4++)
						for (int i3 = 0; (xs.Length >= 3 && i3 < xs[2].Length) || (xs.Length < 3 && i3 < 1); i3++)
							for (int i2 = 0; (xs.Length >= 2 && i2 < xs[1].Length) || (xs.Length < 2 && i2 < 1); i2++)
							{
								var s = i4.ToString() + "' and @ind2='" + i3.ToString() + "' and @ind1='" + i2.ToString() + "' and (@ind4='" + i5.ToString() + "' or not(@ind4))]/Vector[@part='";
								var vn = dataNode.SelectSingleNode(s0 + s + "re']");
								Complex[] v_re;
								if (vn != null)
								{
									s_re = vn.InnerText;
									vn = dataNode.SelectSingleNode(s0 + s + "im']");
									if (vn != null)
										v_re = TextLib.TextVector2Complex(s_re, vn.InnerText);
									else
										return false;
								}
								else
									return false;
								// Copies xs[0].Length values, so each parsed vector must hold at
								// least that many.
								for (int i1 = 0; i1 < xs[0].Length; i1++)
									Raw[i][i5, i4, i3, i2, i1] = v_re[i1];
							}
			}
			return true;
		}

		/// <summary>
		/// Записывает коннект по одному результату
		/// </summary>
		public static void WriteColumn(System.Xml.XmlWriter wr, int nMeas, int n2, int n3, int n4, int n5, CTestData td)
		{
			string s;
			// G6 keeps six significant digits, so 1.23456789 is written as 1.23457.
			string f = "G6";

			wr.WriteStartElement("Item");
			wr.WriteAttributeString("nMeas", nMeas.ToString());
			// These attributes mirror the query built in Deserialize; ind4 is written only when
			// five axes exist.
			wr.WriteAttributeString("ind3", n4.ToString());
			wr.WriteAttributeString("ind2", n3.ToString());
			wr.WriteAttributeString("ind1", n2.ToString());
			if (td.xs.Length >= 5)
				wr.WriteAttributeString("ind4", n5.ToString());

			for (int k = 0; k < 2; k++)
			{
				int j;
				int nLen0 = td.xs[0].Length;
				wr.WriteStartElement("Vector");
				wr.WriteAttributeString("part", (k == 0) ? "re" : "im");

				s = "";
				for (j = 0; j < nLen0; j++)
				{
					if (k == 0)
						s += (j != 0 ? " " : "") + td.Raw[nMeas][n5, n4, n3, n2, j].Re.ToString(f);
					else
						s += (j != 0 ? " " : "") + td.Raw[nMeas][n5, n4, n3, n2, j].Im.ToString(f);
				}
				s = s.Replace(",", ".");
				wr.WriteString(s);
				wr.WriteEndElement();
			}

			wr.WriteEndElement();

		}
	}
}
