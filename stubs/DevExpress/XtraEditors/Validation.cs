// Stand-in for DevExpress WinForms validation (DevExpress.XtraEditors.DXErrorProvider): only the members this product calls, on a plain ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ConditionOperator { None, Equals, NotEquals, Contains, NotContains }
    public enum ErrorType { Default, Information, Warning, Critical, User1 }
    public enum ValidationMode { Manual, Auto }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
        public abstract bool Validate(Control control, object value);
    }

    public static class ValidationHelper
    {
        public static bool Validate(object value, ConditionOperator op, object value1, object value2, object values) => Validate(value, op, value1, value2, values, true);

        /// <summary>Equals: the values are equal; Contains: value1's text is inside value's text (ignoring case unless caseSensitive).</summary>
        public static bool Validate(object value, ConditionOperator op, object value1, object value2, object values, bool caseSensitive)
        {
            switch (op)
            {
                case ConditionOperator.Equals: return Equals(value, value1);
                case ConditionOperator.NotEquals: return !Equals(value, value1);
                case ConditionOperator.Contains:
                case ConditionOperator.NotContains:
                    string s = Convert.ToString(value) ?? "", part = Convert.ToString(value1) ?? "";
                    bool found = s.IndexOf(part, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
                    return op == ConditionOperator.Contains ? found : !found;
            }
            return true;
        }
    }

    /// <summary>Runs each control's rule on the control's text and shows the rule's ErrorText beside a control that fails.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container?.Add(this); }
        /// <summary>
        /// ValidationMode is kept but never used, so controls are checked only when Validate is
        /// called, whereas DevExpress in Auto mode validates an editor by itself.
        /// </summary>
        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (rule == null) rules.Remove(control); else rules[control] = rule;
            errors.SetError(control, "");
        }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) => errors.SetIconAlignment(control, alignment);

        public bool Validate()
        {
            bool ok = true;
            foreach (Control c in new List<Control>(rules.Keys)) ok &= Validate(c);
            return ok;
        }

        public bool Validate(Control control)
        {
            if (control == null || !rules.TryGetValue(control, out ValidationRule rule)) return true;
            // The rule sees the control's Text rather than the editor's EditValue that DevExpress
            // passes, so values reach rules here only as strings.
            bool ok = rule.Validate(control, control.Text);
            errors.SetError(control, ok ? "" : rule.ErrorText ?? "");
            return ok;
        }

        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) errors.Dispose(); base.Dispose(disposing); }
    }
}
