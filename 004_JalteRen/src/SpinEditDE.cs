/*
 * Wraps a spin editor so a decimal value is kept in the unit named by Unit and shown in a display
 * unit whose prefix may change with the value's size. Setting Value converts the value to the
 * display unit and picks a better prefix in optimizeShowValue. It then stores the base-unit result
 * in baseValue and raises ValueChanged. Spins, typed text and values entered on the popup keyboard
 * all re-enter through the Value setter. The bLockUpdate flag keeps programmatic changes to the
 * inner editor from being treated as user input.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using System.Windows.Forms;
using ScreenKeyboard;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Text.RegularExpressions;
using System.Threading;

namespace JalteRen {
    public partial class SpinEditDE : DevExpress.XtraEditors.XtraUserControl{
        public delegate void ValueChangeHandler(object sender, EventArgs eventArgs);
         /// <summary>
         /// Raised from SendValueChange only when the base-unit value differs from the last value
         /// raised.
         /// </summary>
         public event ValueChangeHandler ValueChanged;
        private Keyboard keyboard = null;
        /// <summary>
        /// Value in the unit named by Unit, whatever prefix the editor currently shows.
        /// </summary>
        private decimal baseValue;
        private string baseValueUnit = "";
        private int baseDecimalPlaces;
        private decimal baseValueStep = 1;
        private decimal baseMinValue;
        private decimal baseMaxValue;
        /// <summary>
        /// -1 means no keyboard button for this offset; see ShowKeyboard_ButtonClick.
        /// </summary>
        private int baseStepTop = -1;
        private int baseStepMiddle = -1;
        private int baseStepBottom = -1;
        /// <summary>
        /// Set by Spin and TextChanged so the next editor ValueChanged is treated as user input.
        /// </summary>
        private bool isStandartValueInput = false;
        /// <summary>
        /// Working decimal count for the mask; optimizeShowValue can raise it, and
        /// CalculateUnitMask resets it to DecimalPlaces after one use.
        /// </summary>
        private int decimalPlaces = 0;
        /// <summary>
        /// Unit string currently shown, prefix included; getMultplyer compares its coefficient with
        /// Unit's.
        /// </summary>
        private string recalcValueUnit = "";
        private decimal lastSendValue;
        private bool isRussian = true;
        private bool showUnits = true;
        /// <summary>
        /// When false, the next Value assignment is already in display units and is not multiplied;
        /// the setter sets it back to true.
        /// </summary>
        private bool isConvertValueInput = true;
        /// <summary>
        /// While true, editor change events are ignored and SendValueChange raises nothing.
        /// </summary>
        private bool bLockUpdate = false;
        public SpinEditDE() {
            InitializeComponent();
            LookAndFeel.StyleChanged += new System.EventHandler(this.LookAndFeel_StyleChanged);
            // Baseline so the first assignment of the current value raises no event.
            lastSendValue = Value;
            isRussian = CheckRusLanguage();
        }
        /// <summary>
        /// Keeps an already created keyboard on the same skin as this control.
        /// </summary>
        private void LookAndFeel_StyleChanged(object sender, System.EventArgs e) {
            if (keyboard != null) {
                keyboard.LookAndFeel.SkinName = LookAndFeel.ActiveSkinName;
            }
        }
        [System.ComponentModel.DefaultValue(-1)]
        public int PowTop {
            get {
                return baseStepTop;
            }
            set {
                baseStepTop = value;
            }
        }
        [System.ComponentModel.DefaultValue(-1)]
        public int PowMiddle {
            get {
                return baseStepMiddle;
            }
            set {
                baseStepMiddle = value;
            }
        }
        [System.ComponentModel.DefaultValue(-1)]
        public int PowBottom {
            get {
                return baseStepBottom;
            }
            set {
                baseStepBottom = value;
            }
        }
        /// <summary>
        /// Reading returns base units; writing expects base units unless isConvertValueInput was
        /// cleared.
        /// </summary>
        public decimal Value {
            get {
                return baseValue;
            }
            set {
                decimal showValue = value;
                if (isConvertValueInput) {
                    showValue = (decimal)(Convert.ToDouble(showValue) * getMultplyer(true));
                }
                optimizeShowValue((double)showValue);
                // Derived back from the editor, so the stored value matches what is actually shown
                // after any rescaling.
                baseValue = spinEdit.Value * (decimal)getMultplyer(false);
                isConvertValueInput = true;
                SendValueChange();
            }
        }
        /// <summary>
        /// Kept in base units; the editor increment is later multiplied into display units by
        /// keyboard_Deactivate and optimizeShowValue.
        /// </summary>
        [System.ComponentModel.DefaultValue(1d)]
        public decimal Step {
            get {
                return baseValueStep;
            }
            set {
                baseValueStep = value;
                spinEdit.Properties.Increment = baseValueStep;
            }
        }
        [System.ComponentModel.DefaultValue(0)]
        public decimal MinValue {
            get {
                return baseMinValue;
            }
            set {
                baseMinValue = value;
                // Lock so any ValueChanged the editor raises while its bounds change is ignored by
                // spinEdit_ValueChanged.
                bLockUpdate = true;
                spinEdit.Properties.MinValue = baseMinValue;
                bLockUpdate = false;
            }
        }
        [System.ComponentModel.DefaultValue(0)]
        public decimal MaxValue {
            get {
                return baseMaxValue;
            }
            set {
                baseMaxValue = value;
                bLockUpdate = true;
                spinEdit.Properties.MaxValue = baseMaxValue;
                bLockUpdate = false;
            }
        }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowUnit {
            get {
                return showUnits;
            }
            set {
                showUnits = value;
            }
        }
        /// <summary>
        /// Only takes effect at the next mask rebuild, so it must be set before Unit to affect the
        /// initial mask; ShowUnit behaves the same way.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int DecimalPlaces {
            get {
                return baseDecimalPlaces;
            }
            set {
                baseDecimalPlaces = value;
                decimalPlaces = baseDecimalPlaces;
            }
        }
        [System.ComponentModel.DefaultValue("")]
        public string Unit {
            get {
                return baseValueUnit;
            }
            // recalcValueUnit keeps the leading 'u'; only the stored base unit gets the µ sign.
            set {
                recalcValueUnit = baseValueUnit = value;
                isRussian = CheckRusLanguage();
                if (!string.IsNullOrEmpty(Unit) && baseValueUnit[0] == 'u') {
                    baseValueUnit = baseValueUnit.Remove(0, 1);
                    baseValueUnit = baseValueUnit.Insert(0, 'µ'.ToString());
                }            
                CalculateUnitMask(baseValueUnit);
            }
        }

        /// <summary>
        /// True if the unit contains Cyrillic letters; with no unit, falls back to whether the
        /// current culture is Russian.
        /// </summary>
        private bool CheckRusLanguage() {
            bool isRus = Regex.IsMatch(Unit ?? "", @"[а-яА-ЯеЁ]");
            if (Unit == null || Unit == "") {
                isRus = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.Equals("ru");
            }

            return isRus;
        }

        /// <summary>
        /// For decimalPlaces 3 the mask is ",########0.0## unit", which always shows one decimal
        /// and at most three.
        /// </summary>
        private void CalculateUnitMask(string strUnit) {
            string mask = ",########0";
            if (decimalPlaces > 0) {
                mask += ".0";
                for (int i = 0; i < decimalPlaces-1 ; i++) {
                    mask += "#";
                }
                // Drops any extra decimals set by optimizeShowValue, so they only affect this
                // mask.
                decimalPlaces = baseDecimalPlaces;
            }
            if (showUnits) {
                mask = mask + " " + strUnit;
            }
            // Writes the mask only when it has changed, under the lock.
            if (!mask.Equals(spinEdit.Properties.EditMask)) {
                bLockUpdate = true;
                spinEdit.Properties.EditMask = mask;
                bLockUpdate = false;
            }
        }

        private void keyboard_Deactivate(object sender, EventArgs e) {
            // The form can deactivate while still shown; only a closed keyboard commits its value.
            if (keyboard.Visible) {
                return;
            }
            try {
               
                Step = keyboard.getStep();
                // The keyboard value is multiplied below, so the setter must not convert it again.
                isConvertValueInput = false;
                decimal standardInputValue = (decimal)Convert.ToDouble(keyboard.getValue());
                // Both limits at zero means no range, so clamping is skipped.
                if ((baseMinValue != 0 || baseMaxValue != 0) && standardInputValue > baseMaxValue) {
                    standardInputValue = baseMaxValue;
                }
                if ((baseMinValue != 0 || baseMaxValue != 0) && standardInputValue < baseMinValue) {
                    standardInputValue = baseMinValue;
                }
                Value = standardInputValue * (decimal)getMultplyer(true);
            }
            catch {}
            bLockUpdate = true;
            // The increment follows the new step, scaled into whatever display unit Value chose.
            spinEdit.Properties.Increment = Step * (decimal)getMultplyer(true);
            bLockUpdate = false;
        }
        
        /// <summary>
        /// Created once and reused; its Deactivate handler is attached only at creation.
        /// </summary>
        private void ShowKeyboard_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if (keyboard == null) {
                keyboard = new Keyboard(this);
                keyboard.LookAndFeel.SkinName = LookAndFeel.ActiveSkinName;
                keyboard.IsRussianLanguage = isRussian;
                keyboard.Deactivate += new System.EventHandler(this.keyboard_Deactivate);                
            }
            keyboard.clearButtons();
            // Each Pow is an offset added to the index of Unit's own prefix. A button is labelled
            // with the resulting prefix plus the bare unit name and carries that prefix's
            // conversion factor against Unit.
            if (PowBottom != -1 || PowMiddle !=-1 || PowTop != -1) {
                string addInKeyboard = getBaseUnit();
                Coefficient baseCoefficient = UnitsConvertion.StringToCoefficient(Unit);
                int baseCoefficientIndex = UnitsConvertion.CoefficientToInt(UnitsConvertion.StringToCoefficient(Unit));
                if (PowBottom != -1) {
                    keyboard.addButton(UnitsConvertion.CoefficientToString(UnitsConvertion.IntToCoefficient(PowBottom + baseCoefficientIndex), isRussian) + addInKeyboard, UnitsConvertion.ConvertUnit(UnitsConvertion.IntToCoefficient(PowBottom + baseCoefficientIndex), baseCoefficient));
                }
                if(PowMiddle!= -1) {
                    keyboard.addButton(UnitsConvertion.CoefficientToString(UnitsConvertion.IntToCoefficient(PowMiddle + baseCoefficientIndex), isRussian) + addInKeyboard, UnitsConvertion.ConvertUnit(UnitsConvertion.IntToCoefficient(PowMiddle + baseCoefficientIndex), baseCoefficient));                   
                }
                if(PowTop != -1) {
                    keyboard.addButton(UnitsConvertion.CoefficientToString(UnitsConvertion.IntToCoefficient(PowTop + baseCoefficientIndex), isRussian) + addInKeyboard, UnitsConvertion.ConvertUnit(UnitsConvertion.IntToCoefficient(PowTop + baseCoefficientIndex), baseCoefficient));                  
                }
            }
            keyboard.setStep(Step, Unit);
            // The keyboard gets the value converted back to base units. It also gets flags for
            // whether decimals are configured and whether the minimum is negative.
            keyboard.show(Convert.ToString(getMultplyer(false) * (double)spinEdit.Value), baseDecimalPlaces != 0, MinValue < 0);
        }

        /// <summary>
        /// lastSendValue advances only when someone is subscribed, so a change made with no handler
        /// attached is still reported once one is.
        /// </summary>
        private void SendValueChange() {          
            if (lastSendValue.Equals(baseValue) || bLockUpdate) {
                return;
            }
                if (ValueChanged != null) {
                    lastSendValue = baseValue;
                    ValueChanged?.Invoke(this, new EventArgs());
                }
        }

        /// <summary>
        /// true gives the factor from Unit's prefix to the display prefix; false gives the reverse.
        /// </summary>
        private double getMultplyer(bool baseToCurrent) {
            Coefficient baseCoefficient = UnitsConvertion.StringToCoefficient(Unit);
            Coefficient showCoefficient = UnitsConvertion.StringToCoefficient(recalcValueUnit);            
            if (!baseToCurrent) {
                return UnitsConvertion.ConvertUnit(showCoefficient, baseCoefficient);
            }
            return UnitsConvertion.ConvertUnit(baseCoefficient, showCoefficient);        
        }

        /// <summary>
        /// Strips the prefix from Unit by skipping its leading characters that match the prefix
        /// text. For example, "kHz" with prefix "k" gives "Hz".
        /// </summary>
        private string getBaseUnit() {
            Coefficient baseCoefficient = UnitsConvertion.StringToCoefficient(Unit);
            if (baseCoefficient == Coefficient.baseUnit) {
                return Unit;
            }
            string coefficientString = UnitsConvertion.CoefficientToString(baseCoefficient, isRussian);
            int delete;
            for( delete = 0; (delete< coefficientString.Length) && (Unit[delete] == coefficientString[delete]); delete++) {
            }
            return Unit.Remove(0, delete);
        }

        /// <summary>
        /// Takes a value in the current display unit and may switch the display prefix. Zero resets
        /// it to Unit's own prefix; any other value lets DefineOptimizeCoefficient choose.
        /// </summary>
        private void optimizeShowValue(double value) {
            Coefficient showCoefficient = UnitsConvertion.StringToCoefficient(recalcValueUnit);
            Coefficient baseCoefficient = showCoefficient;
            Coefficient buttonsCoefficient = UnitsConvertion.StringToCoefficient(baseValueUnit);
            if (!string.IsNullOrEmpty(Unit)) {
                baseCoefficient = value.Equals(0) ? UnitsConvertion.StringToCoefficient(Unit) : UnitsConvertion.DefineOptimizeCoefficient(showCoefficient, value);
            }
            if (baseCoefficient != showCoefficient) {
                // Decimals shift with the prefix change: DecimalPlaces 2 and an index difference
                // of 3 give 5; a difference of -3 gives -1, clamped to 0.
                int calcDecimal = DecimalPlaces + UnitsConvertion.CoefficientToInt(baseCoefficient) - UnitsConvertion.CoefficientToInt(showCoefficient);
                decimalPlaces = calcDecimal > 0 ? calcDecimal : 0;
                recalcValueUnit = UnitsConvertion.CoefficientToString(baseCoefficient, isRussian) + getBaseUnit();
                CalculateUnitMask(recalcValueUnit);
                decimal shownMaxValue = spinEdit.Properties.MaxValue;
                bLockUpdate = true;
                // Bounds are rescaled by the same factor as the value, so limits stay equal in
                // base units.
                spinEdit.Properties.MinValue *= (decimal)UnitsConvertion.ConvertUnit(showCoefficient, baseCoefficient);
                spinEdit.Properties.MaxValue = (decimal)UnitsConvertion.ConvertUnit(showCoefficient, baseCoefficient) * shownMaxValue;
                spinEdit.Properties.Increment = Step * (decimal)getMultplyer(true);
                bLockUpdate = false;
            }
            // Rescaled into the new prefix, or unchanged when the prefix stays the same.
            decimal tempValue = (decimal)(value * UnitsConvertion.ConvertUnit(showCoefficient, baseCoefficient));
            bLockUpdate = true;
            if (!tempValue.Equals(spinEdit.Value)) {
                spinEdit.Value = tempValue;
            }
            bLockUpdate = false;            
        }

        /// <summary>
        /// The lock taken here is cleared again inside optimizeShowValue, so the Value setter's
        /// SendValueChange still runs for user edits.
        /// </summary>
        private void spinEdit_ValueChanged(object sender, EventArgs e) {
            if (bLockUpdate) {
                return;
            }

            bLockUpdate = true;
            // Both input handlers also clear isConvertValueInput, so the editor value is used as
            // display units.
            if (isStandartValueInput) {
                isStandartValueInput = false;
                Value = spinEdit.Value;
            }
            bLockUpdate = false;
        }

        /// <summary>
        /// Marks the coming editor value change as user input already in display units.
        /// </summary>
        private void spinEdit_Properties_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e){
            isStandartValueInput = true;
            isConvertValueInput = false;
        }

        private void spinEdit_TextChanged(object sender, EventArgs e){
           isStandartValueInput = true;
           isConvertValueInput = false;
        }
            }
             
}
