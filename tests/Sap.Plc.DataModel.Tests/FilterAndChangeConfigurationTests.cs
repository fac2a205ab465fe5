/*
 * Tests for filter and mass-change configurations. They check that deep clones copy their
 * conditions and bind them to the copy's own list, and that clones get an undefined id unless
 * asked to keep it. They also check how changing a condition's operator or field resets its
 * values, and which content makes a change condition valid.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Settings;
using Sap.Plc.DataModel.Settings.Change;
using Sap.Plc.DataModel.Settings.Filter;
using Xunit;

namespace Sap.Plc.DataModel.Tests
{
    /// <summary>
    /// J34: filter and mass-change configurations.
    /// </summary>
    public class FilterAndChangeConfigurationTests
    {
        /// <summary>
        /// Shared metadata for a text field and a boolean field, identified by binding path and
        /// property type.
        /// </summary>
        private static readonly PlcPropertyMetadata TextField = new PlcPropertyMetadata { BindingPath = "Comment", PropertyType = PropertyType.Text };
        private static readonly PlcPropertyMetadata BooleanField = new PlcPropertyMetadata { BindingPath = "IsActive", PropertyType = PropertyType.Boolean };

        [Fact]
        public void DeepCloneOfFilterCopiesConditionsBoundToTheCopy()
        {
            var original = new AdvancedFilterConfiguration { Id = 7, Name = "Mine", IsCorporate = true };
            // A condition is built with the list that will own it.
            var condition = new FilterCondition(original.FilterConditions) { Field = TextField, Operator = QueryOperator.NotEqual, Value = "x" };
            original.FilterConditions.Add(condition);

            // A plain deep clone gets the undefined id; passing true keeps the id 7.
            var clone = original.DeepClone();
            var cloneOfCopyId = original.DeepClone(true);

            Assert.Equal(SettingModel.UndefinedId, clone.Id);
            Assert.Equal(7, cloneOfCopyId.Id);
            // The copy compares equal to the original.
            Assert.True(clone.Equals(original));
            var copied = Assert.Single(clone.FilterConditions);
            Assert.NotSame(condition, copied);
            // The condition object is new, but the field metadata instance is shared with the
            // original.
            Assert.Same(TextField, copied.Field);
            Assert.Equal(QueryOperator.NotEqual, copied.Operator);
            Assert.Equal("x", copied.Value);

            var originalEvents = new List<NotifyCollectionChangedAction>();
            var cloneEvents = new List<NotifyCollectionChangedAction>();
            original.FilterConditions.CollectionChanged += (sender, args) => originalEvents.Add(args.Action);
            clone.FilterConditions.CollectionChanged += (sender, args) => cloneEvents.Add(args.Action);
            // Changing the copied condition raises a Replace only on the copy's list and leaves
            // the original's value "x" as it was.
            copied.Value = "y";

            Assert.Equal("x", condition.Value);
            Assert.Empty(originalEvents);
            Assert.Equal(new[] { NotifyCollectionChangedAction.Replace }, cloneEvents);
        }

        [Fact]
        public void DeepCloneOfChangeConfigurationCopiesTheChangeConditionDespiteTheFieldReset()
        {
            var original = new ChangeConfiguration { Id = 3, Name = "Rename" };
            original.ChangeCondition.Field = TextField;
            original.ChangeCondition.Operator = ChangeOperator.ReplaceSubstring;
            original.ChangeCondition.SubstringValue = "old";
            original.ChangeCondition.SubstringReplaceWithValue = "new";
            original.FilterConditions.Add(new FilterCondition(original.FilterConditions) { Field = TextField, Operator = QueryOperator.IsSet });

            // Setting a change condition's field resets its values, so the clone must still carry
            // the operator and both substrings.
            var clone = original.DeepClone();

            Assert.Equal(SettingModel.UndefinedId, clone.Id);
            Assert.NotSame(original.ChangeCondition, clone.ChangeCondition);
            Assert.Equal(ChangeOperator.ReplaceSubstring, clone.ChangeCondition.Operator);
            Assert.Equal("old", clone.ChangeCondition.SubstringValue);
            Assert.Equal("new", clone.ChangeCondition.SubstringReplaceWithValue);
            Assert.Equal(QueryOperator.IsSet, Assert.Single(clone.FilterConditions).Operator);

            clone.ChangeCondition.SubstringValue = "other";
            // The copied change condition is independent of the original.
            Assert.Equal("old", original.ChangeCondition.SubstringValue);
        }

        [Fact]
        public void FilterOperatorWithoutValueClearsTheValueAndBooleanEqualityDefaultsToFalse()
        {
            var conditions = new AdvancedFilterConfiguration().FilterConditions;
            var text = new FilterCondition(conditions) { Field = TextField, Value = "abc" };
            // Empty needs no value, so the value is cleared; switching back to NotEqual does not
            // restore "abc".
            text.Operator = QueryOperator.Empty;
            Assert.True(text.IsValueNotRequiredCondition());
            Assert.Null(text.Value);
            text.Operator = QueryOperator.NotEqual;
            Assert.Null(text.Value);

            // The initializer sets the operator before the value, so true is kept.
            var flag = new FilterCondition(conditions) { Field = BooleanField, Operator = QueryOperator.IsNotSet, Value = true };
            Assert.Equal(true, flag.Value);
            // IsSet clears the value of the boolean condition; NotEqual then sets it to false.
            flag.Operator = QueryOperator.IsSet;
            Assert.Null(flag.Value);
            flag.Operator = QueryOperator.NotEqual;
            Assert.Equal(false, flag.Value);
        }

        [Fact]
        public void ChangingTheFieldResetsTheValueToTheFieldTypeDefault()
        {
            // Without a field, a Delete condition is not valid.
            var condition = new ChangeCondition { Operator = ChangeOperator.Delete, Value = 5m };
            Assert.False(condition.IsValid());
            // A boolean field resets the value to true, and the condition becomes valid.
            condition.Field = BooleanField;
            Assert.Equal(true, condition.Value);
            Assert.True(condition.IsValid());
            condition.SubstringValue = "a";
            // A text field resets both the value and the substring to an empty string; a null
            // substring is rejected.
            condition.Field = TextField;
            Assert.Equal(string.Empty, condition.Value);
            Assert.Equal(string.Empty, condition.SubstringValue);
            Assert.Throws<System.ArgumentNullException>(() => condition.SubstringValue = null);
        }

        [Theory]
        [InlineData(ChangeOperator.ReplaceSubstring, "", null, false)]
        [InlineData(ChangeOperator.ReplaceSubstring, "a", null, true)]
        [InlineData(ChangeOperator.Absolute, "", null, false)]
        [InlineData(ChangeOperator.Relative, "", 0, true)]
        [InlineData(ChangeOperator.ApplyDiscount, "", null, true)]
        public void ChangeConditionIsValidOnlyWithTheContentItsOperatorNeeds(ChangeOperator changeOperator, string substring, object value, bool valid)
        {
            var condition = new ChangeCondition { Field = TextField, Operator = changeOperator, SubstringValue = substring, Value = value };

            Assert.Equal(valid, condition.IsValid());
        }
    }
}
