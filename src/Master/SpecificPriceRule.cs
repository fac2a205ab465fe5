/*
 * Represents one specific pricing rule of a strategy, keyed by source type, rule code and strategy
 * Id, with a settable position. Instances come only from CreateSpecificPriceRule, which accepts a
 * fixed set of rule codes per source type and throws for any other combination.
 */
using System;
using System.ComponentModel;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
    public class SpecificPriceRule : MasterModelBase<Tuple<SourceType, SpecificRuleCode, string>>
    {
        public SpecificRuleCode RuleCode { get; private set; }
        public SourceType SourceType { get; private set; }
        /// <summary>
        /// Position and strategy Id stay settable after creation, while rule code and source type
        /// change only through the key setter.
        /// </summary>
        public int Position { get; set; }
        public string PriceDeterminationStrategyId { get; set; }

        public override Tuple<SourceType, SpecificRuleCode, string> Key
        {
            get
            {
                // The key includes the strategy Id, which is settable, so renaming a strategy
                // changes the key of each of its rules.
                return new Tuple<SourceType, SpecificRuleCode, string>(this.SourceType, this.RuleCode, this.PriceDeterminationStrategyId);
            }

            protected set
            {
                // A null key is ignored and leaves the current values in place.
                if (value != null)
                {
                    this.SourceType = value.Item1;
                    this.RuleCode = value.Item2;
                    this.PriceDeterminationStrategyId = value.Item3;
                }
            }
        }

        public static SpecificPriceRule CreateSpecificPriceRule(SpecificRuleCode ruleCode, SourceType sourceType, int position, string priceDeterminationStrategyId)
        {
            // Only Material and Activity are handled; any other source type throws before a rule
            // code is checked.
            switch (sourceType)
            {
                case SourceType.Material:
                    return CreateSpecificPriceRuleMaterial(ruleCode, position, priceDeterminationStrategyId);
                case SourceType.Activity:
                    return CreateSpecificPriceRuleActivity(ruleCode, position, priceDeterminationStrategyId);
                default:
                    throw new InvalidEnumArgumentException("Cannot create specific price rules for source types other than Material and Activity.");
            }
        }

        private static SpecificPriceRule CreateSpecificPriceRuleMaterial(SpecificRuleCode ruleCode, int position, string priceDeterminationStrategyId)
        {
            // Material accepts NEW, ZERO, SUBC, STO and QUOT; START on Material, for example,
            // throws.
            if (ruleCode == SpecificRuleCode.NEW
                || ruleCode == SpecificRuleCode.ZERO
                || ruleCode == SpecificRuleCode.SUBC
                || ruleCode == SpecificRuleCode.STO
                || ruleCode == SpecificRuleCode.QUOT)
            {
                return new SpecificPriceRule(ruleCode, SourceType.Material, position, priceDeterminationStrategyId);
            }

            throw new InvalidEnumArgumentException("Cannot create specific price rules for source type " + SourceType.Material.ToString() + " and rule code " + ruleCode.ToString() + ".");
        }

        private static SpecificPriceRule CreateSpecificPriceRuleActivity(SpecificRuleCode ruleCode, int position, string priceDeterminationStrategyId)
        {
            // Activity accepts START, MANUAL, INTERNAL, QUOT, SUBC and PERCENTUAL_EQUIV; QUOT and
            // SUBC are valid for both source types, and NEW only for Material.
            if (ruleCode == SpecificRuleCode.START 
                    || ruleCode == SpecificRuleCode.MANUAL
                    || ruleCode == SpecificRuleCode.INTERNAL
                    || ruleCode == SpecificRuleCode.QUOT
                    || ruleCode == SpecificRuleCode.SUBC
                    || ruleCode == SpecificRuleCode.PERCENTUAL_EQUIV)
            {
                return new SpecificPriceRule(ruleCode, SourceType.Activity, position, priceDeterminationStrategyId);
            }

            throw new InvalidEnumArgumentException("Cannot create specific price rules for source type " + SourceType.Activity.ToString() + " and rule code " + ruleCode.ToString() + ".");
        }

        /// <summary>
        /// Private, so the factory's rule-code checks cannot be bypassed from outside; the base
        /// receives a null model service.
        /// </summary>
        private SpecificPriceRule(SpecificRuleCode ruleCode, SourceType sourceType, int position, string priceDeterminationStrategyId)
            :base((ModelService)null)
        {
            this.RuleCode = ruleCode;
            this.SourceType = sourceType;
            this.Position = position;
            this.PriceDeterminationStrategyId = priceDeterminationStrategyId;
        }        
    }
}
