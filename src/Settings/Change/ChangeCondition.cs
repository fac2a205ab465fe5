/*
 * Describes the single change a mass change applies: a field, an operator, a value and, for
 * substring replacement, a search text and its replacement. Choosing another field resets the
 * value to a default suited to that field's type. IsValid, IsNonValueOperator and HasContent
 * together decide whether the condition is complete enough to use.
 */
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Settings;
using Sap.Plc.DataModel.Settings.Filter;
using Sap.Plc.DataModel.Metadata;
using System;

namespace Sap.Plc.DataModel.Settings.Change
{
    public class ChangeCondition : FieldValue
    {
        private ChangeOperator changeOperator;
        /// <summary>
        /// Both substring texts start empty and can never become null, because their setters throw
        /// on null.
        /// </summary>
        private string substringValue = string.Empty;

        private string substringReplaceWithValue = string.Empty;


        public ChangeOperator Operator
        {
            get => changeOperator;
            set => Set(ref changeOperator, value);
        }
        
        public string SubstringValue
        {
            get => substringValue;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The first value of ChangeConfiguration for replace substring cannot be null!");
                }
                Set(ref substringValue, value);
            }
        }

        public string SubstringReplaceWithValue
        {
            get => substringReplaceWithValue;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("The second value of ChangeConfiguration for replace substring cannot be null!");
                }
                Set(ref substringReplaceWithValue, value);
            }
        }

        /// <summary>
        /// Once a change of Field has been passed to the base handling, the value is reset so that
        /// a value fitted to the old field's type does not stay behind.
        /// </summary>
        protected override void OnPropertyChanged<T>(string propertyName, T oldValue, T newValue)
        {
            base.OnPropertyChanged(propertyName, oldValue, newValue);

            if(propertyName == nameof(Field))
            {
                ResetValue();
            }
        }

        /// <summary>
        /// Boolean and Highlighting fields get true, Text and TextArea fields get an empty string,
        /// and any other type, or no field at all, gets null. The substring texts are emptied in
        /// the last two cases but kept for Boolean and Highlighting.
        /// </summary>
        public void ResetValue()
        {
            if (Field?.PropertyType == PropertyType.Boolean || Field?.PropertyType == PropertyType.Highlighting)
            {
                Value = true;
            }
            else if (Field?.PropertyType == PropertyType.Text || Field?.PropertyType == PropertyType.TextArea)
            {
                Value = string.Empty;
                SubstringValue = string.Empty;
                SubstringReplaceWithValue = string.Empty;
            }
            else
            {
                Value = null;
                SubstringValue = string.Empty;
                SubstringReplaceWithValue = string.Empty;
            }
        }

        /// <summary>
        /// A condition without a field is invalid. ApplyDiscount, ApplySurcharge and Delete are
        /// valid without input. Every other operator is valid only when HasContent returns true,
        /// whether or not IsValueRequiredOperator lists it.
        /// </summary>
        public bool IsValid()
        {
            if (Field == null)
            {
                return false;
            }

            // some operators do not require input
            if (IsNonValueOperator())
            {
                return true;
            }

            // value-required operator requires non-empty value
            if (!HasContent())
            {
                return false;
            }

            return true;
        }

        public bool IsNonValueOperator()
        {
            return
                Operator == ChangeOperator.ApplyDiscount ||
                Operator == ChangeOperator.ApplySurcharge ||
                Operator == ChangeOperator.Delete;
        }

        public bool IsValueRequiredOperator()
        {
            return
                Operator == ChangeOperator.Absolute ||
                Operator == ChangeOperator.Relative ||
                Operator == ChangeOperator.PercentageDiscount ||
                Operator == ChangeOperator.PercentageSurcharge ||
                Operator == ChangeOperator.SubstringAfter ||
                Operator == ChangeOperator.ReplaceSubstring;
        }

        /// <summary>
        /// For ReplaceSubstring only SubstringValue counts, so an empty replacement text still
        /// passes. Otherwise a null Value or an empty string fails, and any other value, such as 0
        /// or false, counts as content.
        /// </summary>
        public bool HasContent()
        {
            if (Operator == ChangeOperator.ReplaceSubstring)
            {
                return !string.IsNullOrEmpty(SubstringValue);
            }

            if (Value == null)
            {
                return false;
            }

            if (Value is string str)
            {
                return !string.IsNullOrEmpty(str);
            }
            return true;
        }
    }
}
