/*
 * Represents a business area as a master data record keyed directly by its string id, with a
 * description stored under the upper-cased current UI culture name.
 */
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Business_Area")]
public class BusinessArea : IdentifieableMasterModelBase<string>
{
  public override string Key
  {
    get => this.Id;
    protected set => this.Id = value;
  }

  private string id = string.Empty;

  [Metadata("BUSINESS_AREA_ID")]
  public override string Id
  {
    get => this.id;
    set => this.Set<string>(ref this.id, value, nameof (Id));
  }

  [Metadata("BUSINESS_AREA_DESCRIPTION", MetadataIsMultiLanguageText = true)]
  public string Description
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
  }

  public BusinessArea()
  {
  }

  public BusinessArea(string key)
    : base(key)
  {
  }

  /// <summary>
  /// Falls back to an empty string when Id has been set to null, for example by assigning a null
  /// key.
  /// </summary>
  public override string ToString() => this.Id ?? string.Empty;

  public override string GetKeyDescription()
  {
    return Resource.XFLD_SidePanel_DisplayName_BusinessArea + " " + this.Id;
  }
}
}
