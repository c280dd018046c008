/*
 * Edits a CVariableParam either as a sweep (start, stop, point count) or as a list of values typed
 * in or loaded from a text file. BindData stores the parameters and calls UpdateControls, which
 * copies the local parameter into the editors and the radio buttons. After that, user edits flow
 * back into the same local object returned by GetData. Each accepted change sets bChanged, and
 * changes to start, stop or the table also call the optional ValidateEvent callback. Switching
 * mode toggles which controls are visible, sets IsList and may fill an empty list from the sweep.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CommonLib;
using System.IO;
using System.Drawing;

using System.Resources;
using Core.Properties;
namespace TestRTM
{
    public partial class FormVariableParametr : UserControl
    {
        public delegate void ValidateEventHandler(object sender);
        private ValidateEventHandler pValidateEvent;
        /// <summary>
        /// Write-only property. The callback gets the control that changed, and nothing is called
        /// while it is null.
        /// </summary>
        public ValidateEventHandler ValidateEvent
        {
            set { pValidateEvent = value; }
        }

        /// <summary>
        /// Supplies the localized unit names compared against the parameter's unit and the file
        /// dialog filter.
        /// </summary>
        ResourceManager LocRM = new ResourceManager(typeof(global::Core.Properties.Resources));

        CVariableParam pExtData;
        CVariableParam pLocData;
        public bool SingleValue { get; set;}

        /// <summary>
        /// Set after a file load or a clear, and checked when the mode switches.
        /// </summary>
        bool isDataFromFile;
        
        //---------------------------------------------------------
        public FormVariableParametr()
        {
            InitializeComponent();
            SingleValue = false;
            isDataFromFile = false;
        }

        //---------------------------------------------------------
        public void BindData(CVariableParam extData, CVariableParam locData)
        {
            pExtData = extData;
            pLocData = locData;
            UpdateControls();
        }

        //------------------------------------------------------------
        public void UpdateControls()
        {
            // Returns without touching the controls until BindData has supplied local data.
            CVariableParam ppData = GetData();
            if (ppData == null)
            {
                return;
            }
            groupBox1.Text = ppData.sTitle;
            spinEditStart.Unit = ppData.sDim;
            spinEditStart.MinValue = (decimal)ppData.dMin;
            spinEditStart.MaxValue = (decimal)ppData.dMax;
            spinEditStart.DecimalPlaces = ppData.dAccuracy;
            spinEditStart.Step = (decimal)ppData.dStep;
            spinEditStart.Value = (decimal)ppData.Start;
            //Регулируем приставки
            spinEditStart.PowMiddle = spinEditStop.PowMiddle = 0;
            // Only the localized MHz unit widens the prefix range to three powers either side; for
            // other units PowBottom and PowTop keep their current values.
            if (ppData.sDim.Equals(LocRM.GetString("unitMHZ")))
            {
                spinEditStart.PowBottom = spinEditStop.PowBottom = -3;
                spinEditStart.PowTop = spinEditStop.PowTop = 3;
            }

            spinEditStop.Unit = ppData.sDim;
            spinEditStop.MinValue = (decimal)ppData.dMin;
            spinEditStop.MaxValue = (decimal)ppData.dMax;
            spinEditStop.DecimalPlaces = ppData.dAccuracy;
            spinEditStop.Step = (decimal)ppData.dStep;
            spinEditStop.Value = (decimal)ppData.Stop;
            // If this raises ValueChanged, the handler's count check sees the same N and returns
            // before setting bChanged.
            spinEditNum.Value = (decimal)ppData.N;
            updateInfoStep();

            // Setting Checked in code does not raise Click, so the mode handler is called
            // directly, and only when the mode actually differs.
            if (radioButtonTable.Checked != ppData.IsList)
            {
                radioButtonTable.Checked = ppData.IsList;
                radioButtonSweep.Checked = !ppData.IsList;
                radioButton_stateChanged(null, new EventArgs());
            }

            if (pLocData != null)
            {
                // Cleared after every load from the bound data.
                pLocData.bUseExt = false;
            }
        }


        //-------------------------------------------------------------
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CVariableParam ppData = GetData();
            // Each branch returns when the value is unchanged, so bChanged and the step text
            // update only on a real edit. Changing the count does not call ValidateEvent.
            if (sender.Equals(spinEditNum))                                 //изменение кол-ва шагов
            {
                if (spinEditNum.Value == (decimal)ppData.N) return;	      //если значения не поменялись то выходим
                ppData.N = (int)spinEditNum.Value;
            }
            else if (sender.Equals(spinEditStart))                          //изменение начала диапазона
            {
                if ((double)spinEditStart.Value == ppData.GetStart()) return;	      //если значения не поменялись то выходим
                ppData.Start = (double)spinEditStart.Value;
                if (pValidateEvent != null)
                    pValidateEvent(sender);
            }
            else if (sender.Equals(spinEditStop))                           //изменение конца диапазона
            {
                if ((double)spinEditStop.Value == ppData.GetStop()) return;           //если значения не поменялись то выходим
                ppData.Stop = (double)spinEditStop.Value;
                if (pValidateEvent != null)
                    pValidateEvent(sender);
            }
            pLocData.bChanged = true;
            updateInfoStep();
        }

        //---------------------------------------------------
        public CVariableParam GetData()
        {
            return pLocData;
        }

        private void textBoxTable_TextChanged(object sender, EventArgs e)
        {
            CVariableParam ppData = GetData();
            // Text typed in sweep mode is ignored.
            if (radioButtonSweep.Checked) return;
            try
            {
                ppData.Table = CommonLib.TextLib.TextVector2double(textBoxTable.Text);
                textBoxTable.BackColor = Color.White;
                if (pValidateEvent != null)
                    pValidateEvent(sender);
            }
            catch
            {
                // On a parse failure Table keeps its previous value and the box turns salmon, yet
                // bChanged is still set below.
                textBoxTable.BackColor = Color.FromArgb(250, 128, 114);
            }
            pLocData.bChanged = true;
        }

        //-----------------------------------------------------------
        private void updateInfoStep()
        {
            string strUnit = spinEditStart.Unit;
            // Any unit containing the dB string is shown as plain dB next to the step.
            if (strUnit.IndexOf(LocRM.GetString("unitDB")) >= 0)
                strUnit = LocRM.GetString("unitDB");
            // Step is (stop - start) / (num - 1) rounded to 3 places; for example start 1, stop 2
            // and num 5 give 0.25. When num is 1 the old text stays, which avoids dividing by
            // zero.
            if (spinEditNum.Value != 1) labelInfoStep.Text = (Math.Round((spinEditStop.Value - spinEditStart.Value) / (spinEditNum.Value - 1), 3)).ToString() + " " + strUnit;
        }

        //------------------------------------------------------------
        private void generateListFromSweep()
        {            
            CVariableParam ppData = GetData();
            // An existing list is never overwritten; values are written only into an empty box.
            if (textBoxTable.Text.Length > 0)
                return;
            textBoxTable.Text = "";
            // In list mode a stored Table is written one value per line instead of the sweep.
            if (radioButtonTable.Checked)
                if (ppData.Table != null)
                {
                    foreach (double f in ppData.Table)
                    {
                        textBoxTable.Text += f.ToString() + "\r\n";
                    }
                    return;
                }
            // For example start 0, stop 10 and num 3 give 0, 5, 10. A count of 1 gives only the
            // start value. Each append raises TextChanged, which in list mode reparses the partial
            // list.
            double deltaStep = spinEditNum.Value != 1 ? ((double)spinEditStop.Value - (double)spinEditStart.Value) / ((double)spinEditNum.Value - 1) : 0;
            for (int i = 0; i < (int)spinEditNum.Value; i++)
                textBoxTable.Text += Math.Round((double)spinEditStart.Value + i * deltaStep, 3).ToString() + "\r\n";
        }

        private void OpenSaveListDate(object sender, MouseEventArgs e)
        {
            // Both buttons share this handler, and the sender decides the direction. Saving an
            // empty list does nothing.
            bool isSave = sender.Equals(buttonSaveList);
            if (isSave && textBoxTable.Text.Length == 0) return;
            //диалоговое окно выбора файла 
            Stream myStream = null;
            FileDialog fDialog;
            if (isSave)
                fDialog = new SaveFileDialog();
            else
                fDialog = new OpenFileDialog();
            fDialog.Filter = LocRM.GetString("strFilter");
            // FilterIndex is 1-based, so this preselects the third entry of the localized filter.
            fDialog.FilterIndex = 3;
            fDialog.RestoreDirectory = true;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                ASCIIEncoding ascii = new ASCIIEncoding();
                if (isSave)
                {
                    if ((myStream = ((SaveFileDialog)fDialog).OpenFile()) != null)
                        myStream.Write(ascii.GetBytes(textBoxTable.Text), 0, textBoxTable.Text.Length);
                }
                else 
                {
                    if ((myStream = ((OpenFileDialog)fDialog).OpenFile()) != null)
                    {
                        StreamReader reader = new StreamReader(myStream, ascii);
                        string buffStr = reader.ReadToEnd();
                        // Spaces and semicolons become line breaks, so space- or
                        // semicolon-separated files load as one value per line.
                        buffStr = buffStr.Replace(' ', '\n').Replace(';', '\n');
                        textBoxTable.Text = buffStr;
                        isDataFromFile = true;
                        // Setting Text already raised TextChanged; this call parses the loaded
                        // text again.
                        textBoxTable_TextChanged(sender, e);
                    }
                }
                // Closes the stream opened by either branch.
                myStream.Close(); //сохраняем и закрываем поток
            }
        }
        private void buttonClearDateTable_Click(object sender, EventArgs e)
        {
            // Setting Text to empty raises TextChanged, and Table is then nulled explicitly
            // whatever the parse did.
            textBoxTable.Text = "";
            isDataFromFile = true;
            pLocData.Table = null;
            pLocData.bChanged = true;
        }

        private void CallInput(object sender, EventArgs e)
        {

        }
        private void radioButton_stateChanged(object sender, EventArgs e)
        {
            // Sweep mode shows the start, stop and count editors and hides the list controls; list
            // mode does the reverse. IsList mirrors the mode.
            bool isSweep = radioButtonSweep.Checked;
            textBoxTable.Visible = !isSweep;
            buttonSaveList.Visible = !isSweep;
            buttonOpenList.Visible = !isSweep;
            buttonClearDateTable.Visible = !isSweep;

            labelStart.Visible = isSweep;
            labelStop.Visible = isSweep;
            labelNum.Visible = isSweep;
            labelStep.Visible = isSweep;
            labelInfoStep.Visible = isSweep;
            spinEditStart.Visible = isSweep;
            spinEditStop.Visible = isSweep;
            spinEditNum.Visible = isSweep;
            GetData().IsList = !isSweep;
            // Because generateListFromSweep returns early on a non-empty box, a list is produced
            // here only when the box is empty.
            if (textBoxTable.Text.Length == 0 || (!isDataFromFile))
                generateListFromSweep();
        }
    }
}
