/*
 * Bit flags in which each member is a distinct power of two, so one version can combine several
 * types. For example, LifecycleVersion | ManualLifecycleVersion is 18. No member has the value 0,
 * so an unset field or an empty combination has no name. Each member carries a resource key for
 * its label and reuses the same key for its tooltip.
 */
using Sap.Plc.Utilities.Attributes;
using System;

namespace Sap.Plc.DataModel.Enums
{
    /// <summary>
    /// Integer enum describing the type of a calculation version, Multiple types can be ORed.
    /// </summary>
    [Flags]
    public enum CalculationVersionType
    {
        [ResourceKeyAttribute("XTOL_XFLD_SidePanelVersionTypeFieldLabel_NormalVersion", ResourceToolTipKey = "XTOL_XFLD_SidePanelVersionTypeFieldLabel_NormalVersion")]
        Normal = 1,

        [ResourceKeyAttribute("XTOL_XFLD_SidePanelVersionTypeFieldLabel_LifecycleVersion", ResourceToolTipKey = "XTOL_XFLD_SidePanelVersionTypeFieldLabel_LifecycleVersion")]
        LifecycleVersion = 2,

        [ResourceKeyAttribute("XTOL_XFLD_SidePanelVersionTypeFieldLabel_VariantBaseVersion", ResourceToolTipKey = "XTOL_XFLD_SidePanelVersionTypeFieldLabel_VariantBaseVersion")]
        VariantBase = 4,

        [ResourceKeyAttribute("XTOL_XFLD_SidePanelVersionTypeFieldLabel_GeneratedFromVariant", ResourceToolTipKey = "XTOL_XFLD_SidePanelVersionTypeFieldLabel_GeneratedFromVariant")]
        GeneratedFromVariant = 8,

        [ResourceKeyAttribute("XTOL_XFLD_SidePanelVersionTypeFieldLabel_ManualLifecycleVersion", ResourceToolTipKey = "XTOL_XFLD_SidePanelVersionTypeFieldLabel_ManualLifecycleVersion")]
        ManualLifecycleVersion = 16
    }
}
