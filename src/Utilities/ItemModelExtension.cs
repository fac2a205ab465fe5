/*
 * Derives the display description for a calculation item from its item category template. For most
 * templates the item's own description is kept when set, and a missing one is filled from linked
 * master data such as the material, document, activity type, process or work center. Each template
 * has a helper that returns the description. All helpers except the process one also report,
 * through a ref flag, whether linked data was used, and in that case ResetDescription is called on
 * the item. Unmatched or missing templates return the stored description unchanged.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Utilities;

public static class ItemModelExtension
{
    public static string GetItemDescriptionBasedOnItemCategory(this ItemBaseModel? item)
    {
        // A null item yields an empty string rather than null.
        if (item == null)
        {
            return string.Empty;
        }

        var description = item.Description;
        var resetDescription = false;
        // A null ItemCategory or Template matches no case, so the description stays as stored on
        // the item.
        switch (item.ItemCategory?.Template)
        {
            case ItemCategoryTemplate.CalculationVersion:
                description = DescriptionForItemCategoryCalculationVersion(item, description, ref resetDescription);
                break;
                       
            case ItemCategoryTemplate.Document:
                description = DescriptionForItemCategoryDocument(item, description, ref resetDescription);
                break;
                       
            case ItemCategoryTemplate.InternalActivity:
                description = DescriptionForItemCategoryInternalActivity(item, description, ref resetDescription);
                break;
                       
            case ItemCategoryTemplate.Material:
            case ItemCategoryTemplate.ExternalActivity:
            case ItemCategoryTemplate.Subcontracting:
                description = DescriptionForItemCategoryMaterial(item, description, ref resetDescription);
                break;
                       
            case ItemCategoryTemplate.Process:
                description = DescriptionForItemCategoryProcess(item, description);
                break;
        }

        // Kept until after the switch, so ResetDescription runs at most once and only when a
        // helper set the flag.
        if (resetDescription)
        {
            item.ResetDescription();
        }

        return description;
    }

    private static string? DescriptionForItemCategoryInternalActivity(ItemBaseModel item, string? description, ref bool resetDescription)
    {
        // Only an object whose ObjectType is Normal supplies a description, and only when the item
        // has none of its own.
        if (item.ActivityType?.ObjectType == ObjectType.Normal && description == null)
        {
            description = item.ActivityType.Description;
            resetDescription = true;
        }

        return description;
    }

    private static string? DescriptionForItemCategoryCalculationVersion(ItemBaseModel item, string? description, ref bool resetDescription)
    {
        // Unlike the other helpers, this one overwrites an existing description; for example,
        // calculation Pump and version V2 give "Pump - V2".
        var versionModel = item.GetCalculationVersionModel();
        if (versionModel != null && item.Calculation != null)
        {
            description = item.Calculation.Name + " - " + versionModel.Name;
            resetDescription = true;
        }

        return description;
    }

    private static string? DescriptionForItemCategoryDocument(ItemBaseModel item, string? description, ref bool resetDescription)
    {
        if (item.Document?.ObjectType == ObjectType.Normal && description == null)
        {
            description = item.Document.Description;
            resetDescription = true;
        }

        return description;
    }

    private static string? DescriptionForItemCategoryMaterial(ItemBaseModel item, string? description, ref bool resetDescription)
    {
        if (item.Material?.ObjectType == ObjectType.Normal && description == null)
        {
            description = item.Material.Description;
            resetDescription = true;
        }

        return description;
    }

    /// <summary>
    /// Never sets the reset flag, so process items do not trigger ResetDescription.
    /// </summary>
    private static string? DescriptionForItemCategoryProcess(ItemBaseModel item, string? description)
    {
        // A description that is already set is kept as it is.
        if (description != null)
        {
            description = item.Description;
        }
        else if ((item.Process?.ObjectType == ObjectType.Normal) && (item.WorkCenter?.ObjectType == ObjectType.Normal))
        {
            // Process Milling and work center WC1, both Normal, give "Milling - WC1"; if only one
            // is Normal its description alone is used; if neither is, the description stays null.
            description = item.Process?.Description + " - " + item.WorkCenter?.Description;
        }
        else if ((item.Process?.ObjectType == ObjectType.Normal) && (item.WorkCenter?.ObjectType != ObjectType.Normal))
        {
            description = item.Process.Description;
        }
        else if ((item.Process?.ObjectType != ObjectType.Normal) && (item.WorkCenter?.ObjectType == ObjectType.Normal))
        {
            description = item.WorkCenter.Description;
        }

        return description;
    }
}
