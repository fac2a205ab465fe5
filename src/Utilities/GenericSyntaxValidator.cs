using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Metadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// This class encapsulates "syntax" checks on the ValidatedValue of the input argument of the constructor.
    /// This class contains only basic checks operating on the validated object (ValidationInput.ValidatedValue).
    /// </summary>
    public static class GenericSyntaxValidator
    {
        /// <summary>
        /// Dispatches on the declared semantic type and returns every finding as a list; an empty
        /// list means the value passed. A type without a case here throws instead of silently
        /// passing.
        /// </summary>
        public static IList<ValidationInfo> Validate(ValidationInput input)
        {
            switch (input.DataType)
            {
                case SemanticDataType.Decimal:
                    return ValidateDecimal(input);
                case SemanticDataType.String:
                    return ValidateString(input);
                case SemanticDataType.Boolean:
                case SemanticDataType.BooleanInt:
                    return ValidateBoolean(input);
                case SemanticDataType.Integer:
                    return ValidateInteger(input);
                case SemanticDataType.PositiveInteger:
                    return ValidatePositiveInteger(input);
                case SemanticDataType.NegativeInteger:
                    return ValidateNegativeInteger(input);
                case SemanticDataType.LocalDate:
                    return ValidateLocalDate(input);
                case SemanticDataType.UTCTimestamp:
                    return ValidateUtcTimestamp(input);
                case SemanticDataType.CustomControl:
                    return ValidateCustomControl(input);
                case SemanticDataType.Link:
                    return ValidateLink(input);
                default:
                    throw new InvalidOperationException($"Unknown semantic data type {input.DataType}. Cannot validate.");
            }
        }

        /// <summary>
        /// Validates that the value is well formed. Meta data of examples:
        ///   Value=0.234, Precision = 10, Scale: 7
        ///   Value=0.234, Precision = 3 , Scale: not set
        ///   Value=0.234, Precision = 0 , Scale: 7
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static IList<ValidationInfo> ValidateDecimal(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();

            // Each stage runs only if the one before left the list empty, because both helpers
            // throw when handed a list that already holds errors.
            bool everythingIsFine = DoSyntacticCheck<decimal>(input, validationErrors);
            //Completeness checks
            everythingIsFine = everythingIsFine && DoCompletnessChecks(input, validationErrors);

            //decimal
            if (everythingIsFine
                && input.ValidatedValue != null
                && validationErrors.Count == 0
                && input.ValidatedValue is decimal)
            {
                if (GetIntegerAndFractionalPartDigitNumbers(input.ValidatedValue, out int fractionalPartDigitNumber, out int integerPartDigitNumber))
                {
                    // With Precision 10 and Scale 7 this allows 3 integer digits; when only one of
                    // the two is set, the unset one counts with whatever value the attributes
                    // hold.
                    int integerMaxDigits = input.DataTypeAttributes.Precision - input.DataTypeAttributes.Scale;

                    // a) if the precision was defined then the integer part must not contain
                    //    more digits than the precision minus the scale
                    // b) if the scale was defined then the fractional part must not contain
                    //    more digits than the scale
                    if (input.DataTypeAttributes.IsPrecisionSet && integerPartDigitNumber > integerMaxDigits ||
                        input.DataTypeAttributes.IsScaleSet && fractionalPartDigitNumber > input.DataTypeAttributes.Scale)
                    {
                        validationErrors.Add(new ValidationInfo
                        {
                            ValidationInfoCode = ValidationInfoCode.RangeError,
                            Input = input
                        });
                    }
                }
                else
                {
                    // Reached when the value, although typed as decimal, could not be converted
                    // back for digit counting.
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.InvalidCharactersError,
                        Input = input
                    });
                }
            }
            return validationErrors;
        }

        /// <summary>
        /// Determine the digit numbers of integer and fractional part of a value.
        /// </summary>
        /// <param name="fractionalPartDigitNumber">Digit number of fractional part.</param>
        /// <param name="integerPartDigitNumber">Digit number of integer part.</param>
        /// <returns>Returns true if the conversion of "value" into a decimal value was successful, otherwise <code>false</code>.</returns>
        public static bool GetIntegerAndFractionalPartDigitNumbers(object value, out int fractionalPartDigitNumber, out int integerPartDigitNumber)
        {
            // Any conversion failure is reported through the return value, with both counts set to
            // -1, rather than by throwing.
            decimal valueDecimal;
            try
            {
                valueDecimal = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                fractionalPartDigitNumber = -1;
                integerPartDigitNumber = -1;
                return false;
            }

            // The format keeps at most 12 fractional digits and drops trailing zeros, so 0.2340
            // gives "0.234": integer part "0" counts 1, fractional part counts 3. A minus sign is
            // not counted as an integer digit.
            string[] decimalParts = valueDecimal.ToString("0.############", CultureInfo.InvariantCulture).Split('.');
            fractionalPartDigitNumber = decimalParts.Length > 1 ? decimalParts[1].Length : 0;
            integerPartDigitNumber = decimalParts[0].TrimStart('-').Length;

            return true;
        }

        /// <summary>
        /// Strings bypass the shared syntactic and completeness helpers because a blank or
        /// whitespace-only string must also count as a missing mandatory entry.
        /// </summary>
        private static IList<ValidationInfo> ValidateString(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();

            // a) if the value is null then  there is no need to check for spaces. The case of mandatory entry check is 
            //    handlded within a dediacte method DoCompletnessChecks.
            // b) the value must be a string (it might be null)
            if (input.ValidatedValue != null && !(input.ValidatedValue is string))
            {
                validationErrors.Add(new ValidationInfo
                {
                    ValidationInfoCode = ValidationInfoCode.SyntacticError,
                    Input = input
                });
            }
            else
            {                
                // check for mandatory entry
                if (string.IsNullOrWhiteSpace((string)input.ValidatedValue) && input.IsMandatory)
                {
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.MissingMandatoryEntry,
                        Input = input
                    });
                }

                // Length and pattern checks run only when the type and mandatory checks found
                // nothing, so at most the first kind of error is reported.
                if (validationErrors.Count == 0)
                {
                    // If a string is validated is the validated value could be null. null is a valide value but the
                    // following made no sense on a null object.
                    string s = ((string)input.ValidatedValue) ?? string.Empty;

                    if (input.DataTypeAttributes.IsLengthSet && s.Length > input.DataTypeAttributes.Length)
                    {
                        validationErrors.Add(new ValidationInfo
                        {
                            ValidationInfoCode = ValidationInfoCode.RangeError,
                            Input = input
                        });
                    }

                    // An empty or null string is never matched against the pattern, so optional
                    // fields may stay empty.
                    if (s.Length > 0)
                    {
                        if (input.ValidationRegEx != null && !input.ValidationRegEx.IsMatch(s))
                        {
                            validationErrors.Add(new ValidationInfo
                            {
                                ValidationInfoCode = ValidationInfoCode.SyntacticError,
                                Input = input
                            });
                        }
                    }                
                }
            }
            return validationErrors;
        }

        private static IList<ValidationInfo> ValidateBoolean(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();

            bool everythingIsFine = DoSyntacticCheck<bool>(input, validationErrors);
            if (everythingIsFine)
            {
                DoCompletnessChecks(input, validationErrors);
            }
            return validationErrors;
        }

        /// <summary>
        /// The syntactic check accepts long or int, and the min and max checks apply to that value.
        /// </summary>
        private static IList<ValidationInfo> ValidateInteger(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();
            //Syntactic checks

            bool everythingIsFine = input.ValidatedValue is int || DoSyntacticCheck<long>(input, validationErrors);
            //Completeness checks
            everythingIsFine = everythingIsFine && DoCompletnessChecks(input, validationErrors);

            //Integer
            if (everythingIsFine && input.ValidatedValue != null && validationErrors.Count == 0 && (input.ValidatedValue is long || input.ValidatedValue is int))
            {
                long value = Convert.ToInt64(input.ValidatedValue);
                if ((input.DataTypeAttributes.IsMinSet && value < input.DataTypeAttributes.Min)
                    || (input.DataTypeAttributes.IsMaxSet && value > input.DataTypeAttributes.Max))
                {
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.RangeError,
                        Input = input
                    });
                }
            }
            return validationErrors;
        }

        private static IList<ValidationInfo> ValidatePositiveInteger(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();
            //Syntactic checks
            bool everythingIsFine = DoSyntacticCheck<int>(input, validationErrors);
            //Completeness checks
            everythingIsFine = everythingIsFine && DoCompletnessChecks(input, validationErrors);

            //PostitiveInteger
            if (everythingIsFine && input.ValidatedValue != null && validationErrors.Count == 0 && input.ValidatedValue is int)
            {
                int value = (int)input.ValidatedValue;

                // Zero is accepted as positive; declared min and max still narrow the range
                // further.
                if (value < 0 ||
                    ((input.DataTypeAttributes.IsMinSet && value < input.DataTypeAttributes.Min)
                    || (input.DataTypeAttributes.IsMaxSet && value > input.DataTypeAttributes.Max)))
                {
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.RangeError,
                        Input = input
                    });
                }
            }
            return validationErrors;
        }

        private static IList<ValidationInfo> ValidateNegativeInteger(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();
            //Syntactic checks
            bool everythingIsFine = DoSyntacticCheck<int>(input, validationErrors);
            //Completeness checks
            everythingIsFine = everythingIsFine && DoCompletnessChecks(input, validationErrors);

            //NegativeInteger
            if (everythingIsFine && input.ValidatedValue != null && validationErrors.Count == 0 && input.ValidatedValue is int)
            {
                int value = (int)input.ValidatedValue;
                // Zero is accepted as negative; declared min and max still narrow the range
                // further.
                if (value > 0 ||
                    ((input.DataTypeAttributes.IsMinSet && value < input.DataTypeAttributes.Min)
                    || (input.DataTypeAttributes.IsMaxSet && value > input.DataTypeAttributes.Max)))
                {
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.RangeError,
                        Input = input
                    });
                }
            }
            return validationErrors;
        }

        private static IList<ValidationInfo> ValidateUtcTimestamp(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();

            bool everythingIsFine = DoSyntacticCheck<DateTime>(input, validationErrors);
            //Completeness checks
            if (everythingIsFine)
            {
                DoCompletnessChecks(input, validationErrors);
            }
            //no more specific checks for UTCTimestamp
            return validationErrors;
        }

        /// <summary>
        /// Custom controls are never rejected here.
        /// </summary>
        private static IList<ValidationInfo> ValidateCustomControl(ValidationInput input)
        {
            return new List<ValidationInfo>();
        }

        private static IList<ValidationInfo> ValidateLink(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();
            // Null, empty or non-string values and a missing pattern all pass; only a non-empty
            // string that fails the pattern is rejected.
            if (input.ValidatedValue is string s && !string.IsNullOrEmpty(s) && input.ValidationRegEx?.IsMatch(s) == false)
            {
                validationErrors.Add(new ValidationInfo
                {
                    ValidationInfoCode = ValidationInfoCode.InvalidCharactersError,
                    Input = input
                });
            }

            return validationErrors;
        }

        private static IList<ValidationInfo> ValidateLocalDate(ValidationInput input)
        {
            IList<ValidationInfo> validationErrors = new List<ValidationInfo>();

            bool everythingIsFine = DoSyntacticCheck<DateTime>(input, validationErrors);
            //Completeness checks
            everythingIsFine = everythingIsFine && DoCompletnessChecks(input, validationErrors);

            //LocalDate
            //How do we validate a localdate? By checking that the value has no time component. This is what the ui does.
            if (everythingIsFine && input.ValidatedValue != null)
            {
                DateTime dateTimeValue = (DateTime)input.ValidatedValue;
                // A local date must carry no time of day; 2020-01-01 00:00 passes, while any later
                // time on the same day fails.
                if (!dateTimeValue.Date.Equals(dateTimeValue))
                {
                    validationErrors.Add(new ValidationInfo
                    {
                        ValidationInfoCode = ValidationInfoCode.SemanticError,
                        Input = input
                    });
                }
            }

            return validationErrors;
        }

        /// <summary>
        /// Does syntax checking on the value. Tries to cast the validatedValue to the specified type.
        /// </summary>
        /// <returns>Returns false value if the value could not be cast to the specified type.</returns>
        private static bool DoSyntacticCheck<T>(ValidationInput input, IList<ValidationInfo> validationErrors)
        {
            // Callers must pass a fresh list; the boolean result reflects only this check because
            // the list started empty.
            if (validationErrors.Count > 0)
            {
                throw new InvalidOperationException("validationErrors must be an empty list");
            }

            // 1. if the validate value is null (Value+Invalid flags) then the validator done nothing
            //    since the null value is common case for Value+Valid combinations and should not
            //    raise any errors/validation messages.
            // 2. if the value is not null but it is not of type T then the syntactic error
            //    is raised
            if (!(input.ValidatedValue is T) && input.ValidatedValue != null)
            {
                validationErrors.Add(new ValidationInfo
                {
                    ValidationInfoCode = ValidationInfoCode.SyntacticError,
                    Input = input
                });
            }

            return validationErrors.Count == 0;
        }

        /// <summary>
        /// Does completeness checks.
        /// Notice that the completeness checks is the check that the value is present.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="validationErrors">The error messages.</param>
        /// <returns></returns>
        private static bool DoCompletnessChecks(ValidationInput input, IList<ValidationInfo> validationErrors)
        {
            if (validationErrors.Count > 0)
            {
                throw new InvalidOperationException("validationErrors must be an empty list");
            }

            // Check if the value must have an associated value. The mandatory entry error must not be thrown on empty strings.
            if (input.ValidatedValue == null && input.IsMandatory)
            {
                validationErrors.Add(new ValidationInfo
                {
                    ValidationInfoCode = ValidationInfoCode.MissingMandatoryEntry,
                    Input = input
                });
            }

            return validationErrors.Count == 0;
        }
    }
}
