/*
 * User control that edits a bound CPLSGainParam and drives an instrument session through MiVisa.
 * SetPLSConnection opens the session at LocData.LastUsedAddress, resets the device, reads its
 * frequency limits and identity, and pushes the current averaging choice; a failure at any step
 * closes the session again. The combo-box handlers copy selections into the bound parameters and,
 * while a session is open, send the averaging count to the device. SetRange and updateInfoRange
 * compare the requested span with the device limits and store the outcome in a control Tag that
 * the custom validation rules read. User changes and the button click end by calling the
 * ValidateEvent callback set by the owner.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Globalization;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;


namespace Multitest
{
    public partial class FramePLSGain : DevExpress.XtraEditors.XtraUserControl
    {
        private BaseTest ParentTest;
        private bool bConnected;
        private int VisaManager;
        private int PLSSession;
        private string sType;
        private string sSN;
        private string sFirmware;
        private string sCalibDate;
        /// <summary>
        /// Requested span from SetRange plus device limits read in SetPLSConnection; the limits
        /// stay 0 until a connection reads them, and updateInfoRange treats dMin == 0 as no limits
        /// known.
        /// </summary>
        private double dStart, dStop;
        // frequencies in MHz
        private double dMin, dMax;
        private CPLSGainParam pLocData;

        /// <summary>
        /// Indexed by comboBoxAverVal.SelectedIndex, so its nine entries must stay aligned with the
        /// nine items of that combo box; index 0 is sent as automatic averaging instead of a count.
        /// </summary>
        string[] avgModeValues = { "AUTO", "1", "16", "32", "64", "128", "256", "512", "1024" };
        public delegate void ValidateEventHandler(object sender);
        private ValidateEventHandler pValidateEvent;
        System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager(typeof(Core.Properties.Resources));
        CustomValidationRuleSource customValidationRuleSource;
        CustomValidationRuleRange customValidationRuleRange;
        CustomValidationRuleRange customValidationRuleRange1;
       

        public FramePLSGain(BaseTest parentTest)
        {
            InitializeComponent();
            ParentTest = parentTest;
            // These selections fire the SelectedIndexChanged handlers while LocData is still null,
            // so both return early and the CPLSGainParam created below keeps its defaults.
            comboBoxAverVal.SelectedIndex = 0;
            PLSSession = 0;
            MiVisa.GetDefaultRM(out VisaManager);
            bConnected = false;
            comboBoxSource.SelectedIndex = 0;
            dStart = dStop = dMin = dMax = 0.0;
            sType = sSN = sFirmware = sCalibDate = "";

            LocData = new CPLSGainParam();

            labelInfoRange.ToolTipTitle = LocRM.GetString("toolTipDevInfoToolTipTitle");
            labelControl4.Visible = labelControl5.Visible = false;

            // Critical error on the source combo box when its text equals one of the entries
            // rejected by CustomValidationRuleSource.
            customValidationRuleSource = new CustomValidationRuleSource();
            customValidationRuleSource.ErrorText = LocRM.GetString("msgGenError");
            customValidationRuleSource.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            dxValidationProvider1.SetValidationRule(comboBoxSource, customValidationRuleSource);
            dxValidationProvider1.SetIconAlignment(comboBoxSource, ErrorIconAlignment.MiddleRight);

            // Warning-level rules on both read-only range boxes, each with its own text; they fail
            // only when the box's Tag holds false.
            customValidationRuleRange = new CustomValidationRuleRange();
            customValidationRuleRange.ErrorText = LocRM.GetString("toolTipRangeToolTipTitle") + ".\n" + LocRM.GetString("strRangeToolTip");
            customValidationRuleRange.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
            dxValidationProvider1.SetValidationRule(labelInfoRange, customValidationRuleRange);
            dxValidationProvider1.SetIconAlignment(labelInfoRange, ErrorIconAlignment.MiddleRight);

            customValidationRuleRange1 = new CustomValidationRuleRange();
            customValidationRuleRange1.ErrorText = LocRM.GetString("msgCalibRange");
            customValidationRuleRange1.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
            dxValidationProvider1.SetValidationRule(labelInfoCalibrationRange, customValidationRuleRange1);
            dxValidationProvider1.SetIconAlignment(labelInfoCalibrationRange, ErrorIconAlignment.MiddleRight);
        }

        public bool Connected
        {
            get { return bConnected; }
        }

        public bool CalibrationOn
        {
            get { return checkBoxCalibration.IsOn; }
        }

        public CPLSGainParam LocData
        {
            get
            {
                return pLocData;

            }
            set
            {
                pLocData = value;
            }
        }


        /// <summary>
        /// Write-only; assigning replaces any earlier callback, and the handlers below invoke it
        /// when it is set.
        /// </summary>
        public ValidateEventHandler ValidateEvent
        {
            set
            {
                pValidateEvent = value;
            }
        }
          #region CustomValidationRule

        public class CustomValidationRuleSource : ValidationRule
         {
            public override bool Validate(Control control, object value)
             {
               
                // Rejects the combo box when its shown text equals either listed entry; any other
                // text, including an empty one, passes.
                string CurrentText = (control as ComboBoxEdit).Text;
                string[] forbiddenValues = { "PLG #1", "PLG #2"
                                               };
                bool valid = true;

                foreach (string forbiddenValue in forbiddenValues)
                {
                    if (ValidationHelper.Validate(CurrentText, ConditionOperator.Equals, forbiddenValue, null, null))
                    {
                        valid = false;
                    }
                }
                return valid;
             }
          }

       public class CustomValidationRuleRange : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                bool valid = true;
                // A null Tag passes, so a box whose range was never evaluated shows no warning;
                // only a stored false fails, and any non-null Tag is cast to bool.
                if ((control as TextEdit).Tag != null && ValidationHelper.Validate((bool)(control as TextEdit).Tag, ConditionOperator.Equals, false, null, null)) 
                {
                    valid = false;
                }
                return valid;
            }
         }
        #endregion

        public CPLSGainParam GetData()
        {
            return LocData;
        }

        /// <summary>
        /// Returns the open session handle, or 0 when no session is open.
        /// </summary>
        public int GetPLSSession()
        {
            return PLSSession;
        }

        public void BindData(CPLSGainParam locData)
        {
            LocData = locData;
        }

        /// <summary>
        /// Stores the span and recomputes the displayed range and its validity immediately.
        /// </summary>
        public void SetRange(double Start, double Stop)
        {
            dStart = Start;
            dStop = Stop;
            updateInfoRange();
        }

        /// <summary>
        /// When a stored index differs from the current one, the SelectedIndexChanged handlers run,
        /// writing the same value back, sending the averaging count to an open session and calling
        /// ValidateEvent.
        /// </summary>
        public void UpdateControls()
        {
            CPLSGainParam locData = LocData;
            if (locData == null)
                return;

            comboBoxAverVal.SelectedIndex = locData.AvgMode;
            comboBoxSource.SelectedIndex = locData.GenNum;

            dxValidationProvider1.Validate(comboBoxSource);
        }

        /// <summary>
        /// Does nothing until SetPLSConnection has succeeded; afterwards resends the selected
        /// averaging mode.
        /// </summary>
        public void ReloadDeviceParameters()
        {
            if (bConnected == false)
                return;

            // update the average value
            UpdateAverVal();
        }

        public void updateInfoRange()
        {
            // Equal start and stop show a single frequency; otherwise the span is shown.
            if (dStart != dStop)
                labelInfoRange.Text = String.Format(LocRM.GetString("strRangeMHz"), dStart, dStop);
            else
                labelInfoRange.Text = String.Format(LocRM.GetString("strValMHz"), dStart);

            // True when disconnected, when no lower limit was read, or when the whole span lies
            // inside [dMin, dMax]. Example: limits 10 to 6000 with span 100 to 7000 give false and
            // a warning; span 100 to 5000 gives true.
            bool bRange = bConnected == false || dMin == 0 || (dStart >= dMin && dStop <= dMax);
            labelInfoRange.Tag = bRange;
            // The limits tooltip is shown only while connected.
            labelInfoRange.ToolTip = bConnected ? String.Format(LocRM.GetString("strRangeInfo"), dMin, dMax) : "";

            // Revalidates both boxes so their warning icons follow the current Tags.
            dxValidationProvider1.Validate(labelInfoRange);
            dxValidationProvider1.Validate(labelInfoCalibrationRange);
        }

        public void SetPLSConnection(bool bConnection)
        {
            // Opens only when asked to connect and no session exists; every other call, including
            // any connect attempt that fails at a step, falls through to the close path at the
            // end.
            if (bConnection && PLSSession == 0)
            {
                StringBuilder sb = new StringBuilder(1000);
                Application.DoEvents();
                // A return of 0 from Open and from each Scanf is treated as success; the address
                // comes from the bound parameters, so LocData must be set before connecting.
                if (MiVisa.Open(VisaManager, LocData.LastUsedAddress, 1, 5000, out PLSSession) == 0)
                {
                    MiVisa.SetAttribute(PLSSession, MiVisa.VI_ATTR_TMO_VALUE, 10000);
                    // *RST and *CLS reset the device and clear its status; an answer to
                    // SYSTem:ERRor? is required before the limits are queried.
                    MiVisa.Printf(PLSSession, "*RST\n");
                    MiVisa.Printf(PLSSession, "*CLS\n");
                    MiVisa.Printf(PLSSession, "SYSTem:ERRor?\n");
                    if (MiVisa.Scanf(PLSSession, "%T", sb) == 0)
                    {
                        MiVisa.Printf(PLSSession, "SENS:FREQ? MIN\n");
                        if (MiVisa.Scanf(PLSSession, "%T", sb) == 0)
                        {
                            double dValue;
                            // Parsed with en-US formatting so a decimal point is accepted whatever
                            // the PC culture, then scaled by 1e-6, e.g. a reply of 6E9 becomes
                            // 6000; a reply that does not parse leaves the previous limit in
                            // place.
                            if (Double.TryParse(sb.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out dValue))
                                dMin = dValue * 1.0E-6;

                            MiVisa.Printf(PLSSession, "SENS:FREQ? MAX\n");
                            if (MiVisa.Scanf(PLSSession, "%T", sb) == 0)
                            {
                                if (Double.TryParse(sb.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out dValue))
                                    dMax = dValue * 1.0E-6;

                                // for correct SA module operation
                                MiVisa.Printf(PLSSession, "INITiate:CONTinuous OFF\n");

                                // select IMMIDIATE trigger
                                MiVisa.Printf(PLSSession, "TRIG:SOUR IMM\n");

                                MiVisa.Printf(PLSSession, "*IDN?\n");
                                if (MiVisa.Scanf(PLSSession, "%T", sb) == 0)
                                {
                                    // Only an exact four-field identity reply updates type, serial
                                    // and firmware, and the first field is not kept; any other
                                    // reply leaves the old strings.
                                    string[] values = sb.ToString().Split(',');
                                    if (values.Length == 4)
                                    {
                                        sType = values[1];
                                        sSN = values[2];
                                        sFirmware = values[3];
                                    }
                                    // The session is marked connected only after this last query
                                    // answers; UpdateAverVal runs first with the session open, so
                                    // the device receives the selected averaging mode.
                                    MiVisa.Printf(PLSSession, "SERV:SENS:CDUE?\n");
                                    if (MiVisa.Scanf(PLSSession, "%T", sb) == 0)
                                    {
                                        sCalibDate = sb.ToString();

                                        UpdateAverVal();

                                        bConnected = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached on disconnect and on any failed step: closes a partly opened session and
            // resets the handle so the next connect request opens a new one.
            if (PLSSession != 0)
                MiVisa.Close(PLSSession);
            Application.DoEvents();
            PLSSession = 0;
            bConnected = false;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends the new mode to the device first, then lets the owner revalidate.
            UpdateAverVal();

            pValidateEvent?.Invoke(sender);
        }

        private void UpdateAverVal()
        {
            CPLSGainParam locData = LocData;
            if (locData == null)
                return;

            if (PLSSession != 0)
            {
                StringBuilder sb = new StringBuilder(1000);
                // Index 0 turns automatic averaging on; other indexes send the matching count from
                // avgModeValues, e.g. index 3 sends 32.
                if (comboBoxAverVal.SelectedIndex == 0)
                    MiVisa.Printf(PLSSession, "SENSE:AVER:COUN:AUTO ON\n");

                else
                    MiVisa.Printf(PLSSession, "SENSE:AVER:COUN %s\n", avgModeValues[comboBoxAverVal.SelectedIndex]);

                // The error-queue reply is read and discarded, so it is not left pending for a
                // later query.
                MiVisa.Printf(PLSSession, "SYSTem:ERRor?\n");
                MiVisa.Scanf(PLSSession, "%T", sb);
            }

            // The index is saved even while disconnected, so a later connect sends it.
            if (locData.AvgMode == comboBoxAverVal.SelectedIndex)
                return;

            locData.AvgMode = comboBoxAverVal.SelectedIndex;
        }

        private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            CPLSGainParam locData = LocData;

            if (locData == null)
                return;

            // save the generator number
            locData.GenNum = comboBoxSource.SelectedIndex;

            // Without an argument the provider checks every registered control, so the source rule
            // and both range rules run.
            dxValidationProvider1.Validate();

            pValidateEvent?.Invoke(sender);
        }

        /// <summary>
        /// Does nothing itself; the owner's callback receives the button as sender.
        /// </summary>
        private void buttonDoNormClick(object sender, EventArgs e)
        {
            
            pValidateEvent?.Invoke(sender);

        }


       
    }
}
