/*
 * Edits a CPLGGainParam sweep through four spin editors and connects to a signal generator over
 * VISA. A change in any editor runs JalteRen_ValueChanged: UpdateParams copies the editor values
 * into LocData, UpdateControls clamps LocData to the limits and reloads the editors, and
 * updateInfoStep shows and validates the step. These methods share the bInit flag, so editor
 * changes made by the code itself do not re-enter the handler. SetPLGConnection reads the
 * instrument's frequency and power limits into LocData, and the editors only take them on the next
 * UpdateControls call.
 */
using System;
using System.Drawing;
using System.Text;

using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;
using System.Resources;
using System.Globalization;

using JalteRen;

namespace Multitest
{
	public class FramePLGGain : DevExpress.XtraEditors.XtraUserControl
	{
		// Состояния контролов при загрузке параметров
		bool bInit;
		bool bConnected;

		int VisaManager;
		/// <summary>
		/// Zero means no open session.
		/// </summary>
		int PLGSession;
		string sFirmware;
		string sSN;
		string sType;
		/// <summary>
		/// Filled from the *IDN? and calibration replies in SetPLGConnection.
		/// </summary>
		string sCalibDate;

		// Правило для валидации
		private CustomValidationRule customValidationRule;

		ResourceManager LocRM = new ResourceManager(typeof(Core.Properties.Resources));

		// Родительский класс
		BaseTest ParentTest;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// КОнструктор
		/// </summary>
		public FramePLGGain(BaseTest parentTest)
		{
			InitializeComponent();
			bInit = bConnected = false;
			ParentTest = parentTest;

			PLGSession = 0;
			// One resource manager, taken once here, serves every later Open call.
			MiVisa.GetDefaultRM(out VisaManager);
			sFirmware = sSN = sType = sCalibDate = "";

			LocData = new CPLGGainParam();

			customValidationRule = new CustomValidationRule();
			customValidationRule.ErrorText = LocRM.GetString("toolTipStepToolTipTitle") + ".\n" + LocRM.GetString("strCorrectStep");
			customValidationRule.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
			dxValidationProvider1.SetValidationRule(labelInfoStep, customValidationRule);
			dxValidationProvider1.SetIconAlignment(labelInfoStep, ErrorIconAlignment.MiddleRight);
		}

		public delegate void ValidateEventHandler(object sender);

		private event ValidateEventHandler pValidateEvent;
		/// <summary>
		/// Set-only; assigning replaces any earlier handler rather than adding one.
		/// </summary>
		public ValidateEventHandler ValidateEvent
		{
			set { this.pValidateEvent = value; }
		}

		// Правило для валидации. Если дельта = целое число, то все хорошо
		public class CustomValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
		{
			/// <summary>
			/// Judges the step label text. Text with none of the units passes. Otherwise the unit
			/// is cut from the end and the rest is parsed both as en-US and as ru-RU, because the
			/// label is formatted with "N3" in the current culture. A parse that succeeds but gives
			/// a non-integer fails the rule. Example: "2.500 dB" becomes "2.500 ", which en-US
			/// reads as 2.5, so the rule returns false.
			/// </summary>
			public override bool Validate(Control control, object value)
			{
				string text = (string)value;
				string[] Units = { "dB", "дБ" };
				bool ret = true;

				foreach (string Unit in Units)
				{
					if (DevExpress.XtraEditors.DXErrorProvider.ValidationHelper.Validate(text, DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Contains, Unit, null, null, false))
					{
						string val = text.Substring(0, text.Length - Unit.Length);
						double d;
						if (double.TryParse(val, NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out d) & !(Math.Round(d) == d))
						{
							ret = false;
						}
						else if (double.TryParse(val, NumberStyles.Float, CultureInfo.GetCultureInfo("ru-RU"), out d) & !(Math.Round(d) == d))
						{
							ret = false;
						}
					}
				}
				return ret;
			}
		}

		public bool Connected
		{
			get { return bConnected; }
		}

		// Данные теста
		public CPLGGainParam LocData { get; set; }

		public int GetPLGSession()
		{
			return PLGSession;
		}

		// Контролы по параметрам
		// 
		public void UpdateControls()
		{
			// Spin edit values are reloaded from LocData here, so LocData must already hold what
			// the user typed; JalteRen_ValueChanged calls UpdateParams first for that reason.
			CPLGGainParam pData = LocData;
			if (pData == null) return;
			if (bInit) return;

			bool bFreq = (pData.modeFP == 0);
			decimal newvalue = (decimal)0.0;
			bInit = true;

			// Clamp each LocData value to its limits before it reaches an editor; a value below
			// the minimum becomes the minimum and one above the maximum becomes the maximum.
			if (pData.freqStart < pData.dMinF || pData.freqStart > pData.dMaxF)
				pData.freqStart = (pData.freqStart < pData.dMinF) ? pData.dMinF : pData.dMaxF;

			if (pData.freqStop < pData.dMinF || pData.freqStop > pData.dMaxF)
				pData.freqStop = (pData.freqStop < pData.dMinF) ? pData.dMinF : pData.dMaxF;

			if (pData.pwrStart < pData.dMinP || pData.pwrStart > pData.dMaxP)
				pData.pwrStart = (pData.pwrStart < pData.dMinP) ? pData.dMinP : pData.dMaxP;

			if (pData.pwrStop < pData.dMinP || pData.pwrStop > pData.dMaxP)
				pData.pwrStop = (pData.pwrStop < pData.dMinP) ? pData.dMinP : pData.dMaxP;

			// Start and Stop show the swept quantity: MHz with 3 decimals and step 100 in
			// frequency mode, whole dBm with step 1 in power mode.
			spinEditStart.Invoke(new Action(() =>
			{
				newvalue = bFreq ? (decimal)pData.freqStart : (decimal)pData.pwrStart;
				spinEditStart.DecimalPlaces = bFreq ? 3 : 0;
				spinEditStart.Unit = (bFreq) ? LocRM.GetString("unitMHZ") : LocRM.GetString("unitDBM");
				spinEditStart.MinValue = bFreq ? (decimal)pData.dMinF : (decimal)pData.dMinP;
				spinEditStart.MaxValue = bFreq ? (decimal)pData.dMaxF : (decimal)pData.dMaxP;
				spinEditStart.Step = bFreq ? (decimal)100 : (decimal)1;
				spinEditStart.PowTop = bFreq ? 3 : -1;
				spinEditStart.Value = newvalue;
			}));

			spinEditStop.Invoke(new Action(() =>
			{
				newvalue = bFreq ? (decimal)pData.freqStop : (decimal)pData.pwrStop;
				spinEditStop.DecimalPlaces = bFreq ? 3 : 0;
				spinEditStop.Unit = (bFreq) ? LocRM.GetString("unitMHZ") : LocRM.GetString("unitDBM");
				spinEditStop.MinValue = bFreq ? (decimal)pData.dMinF : (decimal)pData.dMinP;
				spinEditStop.MaxValue = bFreq ? (decimal)pData.dMaxF : (decimal)pData.dMaxP;
				spinEditStop.Step = bFreq ? (decimal)100 : (decimal)1;
				spinEditStop.PowTop = bFreq ? 3 : -1;
				spinEditStop.Value = newvalue;
			}));

			spinEditNum.Invoke(new Action(() =>
			{
				spinEditNum.Unit = LocRM.GetString("unitPts");
				spinEditNum.Step = bFreq ? (decimal)10 : (decimal)1;
				// In power mode the point count is capped so the step stays at least 1 dB.
				// Example: -10 to 0 dBm gives |0 - -10| + 1 = 11 points. A range of 0 still allows
				// 2 points.
				decimal num = Math.Abs((decimal)pData.pwrStop - (decimal)pData.pwrStart) + (decimal)1;
				num = (num < 2) ? (decimal)2 : num;
				spinEditNum.MaxValue = bFreq ? (decimal)5001 : num;
				spinEditNum.Value = bFreq ? pData.PtsFreq : pData.PtsPwr;
			}));

			// This editor holds the fixed quantity: the power level during a frequency sweep, or
			// freqStart as the fixed frequency during a power sweep.
			spinEditPower.Invoke(new Action(() =>
			{
				newvalue = !bFreq ? (decimal)pData.freqStart : (decimal)pData.pwrStart;
				spinEditPower.DecimalPlaces = !bFreq ? 3 : 0;
				spinEditPower.Unit = (!bFreq) ? LocRM.GetString("unitMHZ") : LocRM.GetString("unitDBM");
				spinEditPower.MinValue = !bFreq ? (decimal)pData.dMinF : (decimal)pData.dMinP;
				spinEditPower.MaxValue = !bFreq ? (decimal)pData.dMaxF : (decimal)pData.dMaxP;
				spinEditPower.Step = !bFreq ? (decimal)100 : (decimal)1;
				spinEditPower.PowTop = !bFreq ? 3 : -1;
				spinEditPower.Value = newvalue;
			}));

			labelPower.Invoke(new Action(() =>
			{
				labelPower.Text = bFreq ? LocRM.GetString("strPower") : LocRM.GetString("strFreq");
			}));

			updateInfoStep();

			bInit = false;
		}

		// Данные формы
		private void JalteRen_ValueChanged(object sender, EventArgs eventArgs)
		{
			// UpdateParams must run first, because UpdateControls reloads every editor from
			// LocData and would otherwise undo the user's edit.
			CPLGGainParam Data = LocData;
			if (Data == null) return;
			if (bInit) return;
			UpdateParams(ref Data);

			UpdateControls();

			// bInit stays set while listeners run, so their changes to the editors do not loop
			// back here.
			bInit = true;
			pValidateEvent?.Invoke(this);
			bInit = false;
		}

		// Если шаг должен быть целым, то ... 
		private void CorrectIntStep(object sender)
		{
			// Only acts in power mode. If the step is already a whole number of dB it returns.
			if (LocData.modeFP == 0 || bInit) return;
			int start = (int)spinEditStart.Value;
			int stop = (int)spinEditStop.Value;
			int points = (int)spinEditNum.Value;
			double step = (double)(stop - start) / (double)(points - 1);

			if (Math.Round(step) == step && points > 1) return;

			bInit = true;
			if (sender.Equals(spinEditStop))
			{
				// After a Start or Stop change, add points until the step is an integer or no more
				// than 1 dB. Example: -10 to 0 with 4 points gives step 3.33, then 2.5 with 5
				// points, then 2 with 6 points, so the loop stops there.
				while (Math.Round(step) != step && Math.Abs(step) > 1)
				{
					points = points + 1;
					step = (double)(stop - start) / (double)(points - 1);
				}
				// Fallback is one point per dB, i.e. a step of 1.
				if (Math.Abs(step) <= 1 || Double.IsInfinity(step) || points == 0)
					points = stop - start + 1;

				spinEditNum.Invoke(new Action(() =>
				{
					spinEditNum.Value = points;
				}));
			}
			else if (sender.Equals(spinEditStart))
			{
				while (Math.Round(step) != step && Math.Abs(step) > 1)
				{
					points = points + 1;
					step = (double)(stop - start) / (double)(points - 1);
				}
				if (Math.Abs(step) <= 1 || Double.IsInfinity(step) || points == 0)
					points = stop - start + 1;
				spinEditNum.Invoke(new Action(() =>
				{
					spinEditNum.Value = points;
				}));
			}
			else if (sender.Equals(spinEditNum))
			{
				// After a point-count change, Stop is moved up instead, no further than its editor
				// maximum. Example: 0 to 10 with 4 points gives 3.33, then 3.67 at stop 11, then 4
				// at stop 12.
				while (Math.Round(step) != step && Math.Abs(step) > 1 && stop < spinEditStop.MaxValue)
				{
					stop = stop + 1;
					step = (double)(stop - start) / (double)(points - 1);
				}
				if (Math.Abs(step) <= 1 || stop >= spinEditStop.MaxValue)
					stop = points + start - 1;

				spinEditStop.Invoke(new Action(() =>
				{
					spinEditStop.Value = stop;
				}));
			}
			bInit = false;
		}

		// Обновление параметров теста
		public void UpdateParams(ref CPLGGainParam Params)
		{
			// Only the current mode's fields are written. In frequency mode pwrStop and PtsPwr
			// keep their old values, and in power mode freqStop and PtsFreq keep theirs.
			if (Params.modeFP == 0)
			{
				Params.freqStart = (double)spinEditStart.Value;
				Params.freqStop = (double)spinEditStop.Value;
				Params.pwrStart = (double)spinEditPower.Value;
				Params.PtsFreq = (int)spinEditNum.Value;
			}
			else
			{
				Params.pwrStart = (double)spinEditStart.Value;
				Params.pwrStop = (double)spinEditStop.Value;
				Params.freqStart = (double)spinEditPower.Value;
				// Caps the power point count at |stop - start| + 1. Example: -10 to 0 dBm with 20
				// points requested stores 11.
				Params.PtsPwr = ((int)spinEditNum.Value >= (int)Math.Abs(Params.pwrStop - Params.pwrStart) + 1) ?
								(int)Math.Abs(Params.pwrStop - Params.pwrStart) + 1 :
								(int)spinEditNum.Value;
			}
			Params.bChanged = true;
		}

		// Установление/сброс соединения
		// 
		public void SetPLGConnection(bool bConnection)
		{
			// Connects only when no session is held. A failed open is retried once, with the
			// address token swapped for its listed partner.
			if (bConnection && PLGSession == 0)
			{
				bInit = true;
				StringBuilder ReadString = new StringBuilder(1000);
				string sAddr;
				sAddr = LocData.LastUsedAddress;
				Application.DoEvents();
				int st = MiVisa.Open(VisaManager, sAddr, 1, 5000, out PLGSession);
				if (st != MiVisa.VI_SUCCESS)
				{
					if (sAddr.Contains("0x0041") || sAddr.Contains("0x0043") || sAddr.Contains("0x0045"))
					{
						if (sAddr.Contains("0x0041"))
							sAddr = sAddr.Replace("0x0041", "0x0040");
						else if (sAddr.Contains("0x0043"))
							sAddr = sAddr.Replace("0x0043", "0x0042");
						else if (sAddr.Contains("0x0045"))
							sAddr = sAddr.Replace("0x0045", "0x0044");

						st = MiVisa.Open(VisaManager, sAddr, 1, 5000, out PLGSession);
					}
				}
				if (st != MiVisa.VI_SUCCESS)
				{
					bConnected = bInit = false;
					MiVisa.Close(PLGSession);
					return;
				}
				// VISA I/O timeout in milliseconds, for the instrument replies read below.
				MiVisa.SetAttribute(PLGSession, MiVisa.VI_ATTR_TMO_VALUE, 10000);
				LocData.LastUsedAddress = sAddr;

				CPLGGainParam pParam = LocData;
				MiVisa.Printf(PLGSession, "*RST\n");
				MiVisa.Printf(PLGSession, "*IDN?\n");
				// An IEEE 488.2 *IDN? reply is four comma-separated fields; the last three give
				// model, serial number and firmware. A reply with any other field count leaves
				// them unchanged.
				if (MiVisa.Scanf(PLGSession, "%T", ReadString) == MiVisa.VI_SUCCESS)
				{
					string[] parts = ReadString.ToString().Split(',');
					if (parts.Length == 4)
					{
						sType = parts[1];
						sSN = parts[2];
						sFirmware = parts[3];
					}

					// The frame only counts as connected if this query also succeeds; otherwise
					// execution falls through to the end and the frame is marked disconnected.
					MiVisa.Printf(PLGSession, "SERV:SOUR:CDUE?\n");
					if (MiVisa.Scanf(PLGSession, "%T", ReadString) == MiVisa.VI_SUCCESS)
					{
						sCalibDate = ReadString.ToString();
						MiVisa.Printf(PLGSession, "SOURce:ROSCillator:SOURce?\n");
						if (MiVisa.Scanf(PLGSession, "%T", ReadString) == MiVisa.VI_SUCCESS)
						{
							// Each SYSTem:ERRor? is followed by a read that takes one entry from
							// the instrument's error queue before the next commands.
							MiVisa.Printf(PLGSession, "SYSTem:ERRor?\n");
							MiVisa.Scanf(PLGSession, "%T", ReadString);
							MiVisa.Printf(PLGSession, "ROSCillator:SOURce INTernal\n");
							MiVisa.Printf(PLGSession, "SYSTem:ERRor?\n");
							MiVisa.Scanf(PLGSession, "%T", ReadString);
						}

						MiVisa.Printf(PLGSession, "POW:MODE FIX\n");
						MiVisa.Printf(PLGSession, "FREQ:MODE FIX\n");
						MiVisa.Printf(PLGSession, "SYSTem:ERRor?\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						MiVisa.Printf(PLGSession, "FREQ? MAX\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						double val;
						if (double.TryParse(ReadString.ToString(), NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out val))
							pParam.dMaxF = val * 1e-6;

						MiVisa.Printf(PLGSession, "FREQ? MIN\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						if (double.TryParse(ReadString.ToString(), NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out val))
							pParam.dMinF = val * 1e-6;

						MiVisa.Printf(PLGSession, "POW? MAX\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						if (double.TryParse(ReadString.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out val))
							pParam.dMaxP = val;

						MiVisa.Printf(PLGSession, "POW? MIN\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						if (double.TryParse(ReadString.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out val))
							pParam.dMinP = val;

						MiVisa.Printf(PLGSession, "SYSTem:ERRor?\n");
						MiVisa.Scanf(PLGSession, "%T", ReadString);
						// Leaves the RF output off after setup.
						MiVisa.Printf(PLGSession, "OUTPut:STATe OFF\n");

						bInit = false;
						bConnected = true;
						return;
					}
				}
				bInit = false;
			}

			// Every path that reaches here leaves PLGSession zero and the frame disconnected. Only
			// a disconnect request calls Close.
			if (!bConnection)
				MiVisa.Close(PLGSession);
			Application.DoEvents();
			if (PLGSession != 0) PLGSession = 0;
			bConnected = false;
		}

		// Вадидация
		private void updateInfoStep()
		{
			bool dBm = LocData.modeFP == 1;
			// Power mode shows the step in dB, not dBm, because it is a difference of two levels.
			string sUnit = dBm ? LocRM.GetString("unitDB") : spinEditStart.Unit;
			// Step = (stop - start) / (points - 1), or zero for a single point. Example: 0 to 100
			// MHz with 11 points gives 10.000.
			decimal dVal = spinEditNum.Value == (decimal)1.0 ? (decimal)0.0 : (spinEditStop.Value - spinEditStart.Value) / (spinEditNum.Value - (decimal)1.0);

            // Лейбл для информации о шаге
            labelInfoStep.Invoke(new Action(() =>
            {
                labelInfoStep.Text = dVal.ToString("N3") + " " + sUnit;
            }));
			
			// Валидация
			dxValidationProvider1.Validate();
		}

		// Обновление контролов по изменению режима частота/мощность
		public void SetMode(int index)
		{
			CPLGGainParam Data = LocData;
			if (Data == null) return;
			// Returns when the mode is unchanged. Otherwise the editors are re-laid out and
			// refilled from LocData, so each mode shows its own stored values and not what the
			// other mode's editors held.
			if (bInit || Data.modeFP == index)
				return;

			Data.modeFP = index;
			UpdateControls();
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramePLGGain));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoStep = new DevExpress.XtraEditors.TextEdit();
            this.labelPower = new DevExpress.XtraEditors.LabelControl();
            this.labelStep = new DevExpress.XtraEditors.LabelControl();
            this.spinEditNum = new JalteRen.SpinEditDE();
            this.labelNum = new DevExpress.XtraEditors.LabelControl();
            this.labelStop = new DevExpress.XtraEditors.LabelControl();
            this.spinEditStop = new JalteRen.SpinEditDE();
            this.spinEditStart = new JalteRen.SpinEditDE();
            this.labelStart = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPower = new JalteRen.SpinEditDE();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelInfoStep, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelPower, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelStep, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.spinEditNum, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelNum, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStop, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.spinEditStop, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.spinEditStart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.spinEditPower, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelInfoStep
            // 
            resources.ApplyResources(this.labelInfoStep, "labelInfoStep");
            this.labelInfoStep.Name = "labelInfoStep";
            this.labelInfoStep.Properties.ReadOnly = true;
            // 
            // labelPower
            // 
            resources.ApplyResources(this.labelPower, "labelPower");
            this.labelPower.Name = "labelPower";
            // 
            // labelStep
            // 
            resources.ApplyResources(this.labelStep, "labelStep");
            this.labelStep.Name = "labelStep";
            // 
            // spinEditNum
            // 
            resources.ApplyResources(this.spinEditNum, "spinEditNum");
            this.spinEditNum.MaxValue = new decimal(new int[] {
            5001,
            0,
            0,
            0});
            this.spinEditNum.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinEditNum.Name = "spinEditNum";
            this.spinEditNum.ShowUnit = false;
            this.spinEditNum.Step = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditNum.Unit = "count";
            this.spinEditNum.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.spinEditNum.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.JalteRen_ValueChanged);
            // 
            // labelNum
            // 
            resources.ApplyResources(this.labelNum, "labelNum");
            this.labelNum.Name = "labelNum";
            // 
            // labelStop
            // 
            resources.ApplyResources(this.labelStop, "labelStop");
            this.labelStop.Name = "labelStop";
            // 
            // spinEditStop
            // 
            this.spinEditStop.DecimalPlaces = 3;
            resources.ApplyResources(this.spinEditStop, "spinEditStop");
            this.spinEditStop.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinEditStop.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStop.Name = "spinEditStop";
            this.spinEditStop.PowMiddle = 0;
            this.spinEditStop.PowTop = 3;
            this.spinEditStop.Step = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditStop.Unit = "МГц";
            this.spinEditStop.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditStop.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.JalteRen_ValueChanged);
            // 
            // spinEditStart
            // 
            this.spinEditStart.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("spinEditStart.Appearance.ForeColor")));
            this.spinEditStart.Appearance.Options.UseForeColor = true;
            this.spinEditStart.DecimalPlaces = 3;
            resources.ApplyResources(this.spinEditStart, "spinEditStart");
            this.spinEditStart.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinEditStart.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStart.Name = "spinEditStart";
            this.spinEditStart.PowMiddle = 0;
            this.spinEditStart.PowTop = 3;
            this.spinEditStart.Step = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditStart.Unit = "МГц";
            this.spinEditStart.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStart.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.JalteRen_ValueChanged);
            // 
            // labelStart
            // 
            resources.ApplyResources(this.labelStart, "labelStart");
            this.labelStart.Name = "labelStart";
            // 
            // spinEditPower
            // 
            resources.ApplyResources(this.spinEditPower, "spinEditPower");
            this.spinEditPower.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spinEditPower.MinValue = new decimal(new int[] {
            70,
            0,
            0,
            -2147483648});
            this.spinEditPower.Name = "spinEditPower";
            this.spinEditPower.PowMiddle = 0;
            this.spinEditPower.Step = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditPower.Unit = "дБм";
            this.spinEditPower.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinEditPower.ValueChanged += new JalteRen.SpinEditDE.ValueChangeHandler(this.JalteRen_ValueChanged);
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // FramePLGGain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FramePLGGain";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelInfoStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		// Данные
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl labelPower;
		private DevExpress.XtraEditors.LabelControl labelStep;
		private DevExpress.XtraEditors.LabelControl labelNum;
		private DevExpress.XtraEditors.LabelControl labelStop;
		private DevExpress.XtraEditors.LabelControl labelStart;
		/// <summary>
		/// Start and Stop hold the swept range, Power holds the fixed quantity, and Num holds the
		/// point count. Their meaning swaps with LocData.modeFP.
		/// </summary>
		private SpinEditDE spinEditStart;
		private SpinEditDE spinEditStop;
		private SpinEditDE spinEditPower;
		private SpinEditDE spinEditNum;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
		private DevExpress.XtraEditors.TextEdit labelInfoStep;
	}
}
