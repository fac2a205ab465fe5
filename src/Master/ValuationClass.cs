/*
 * Represents a valuation class as master data keyed directly by its string id, with a description
 * held under the upper-cased current UI culture name.
 */
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Valuation_Class")]
public class ValuationClass : IdentifieableMasterModelBase<string>
{
  public override string Key
  {
    get => this.Id;
    protected set => this.Id = value;
  }

  private string id = string.Empty;

  [Metadata("VALUATION_CLASS_ID")]
  public override string Id
  {
    get => this.id;
    set => this.Set<string>(ref this.id, value, nameof (Id));
  }

  [Metadata("VALUATION_CLASS_DESCRIPTION", MetadataIsMultiLanguageText = true)]
  public string Description
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
  }

  public ValuationClass()
  {
  }

  public ValuationClass(string key)
    : base(key)
  {
  }

  /// <summary>
  /// Returns an empty string instead of null once Id has been set to null, for instance through a
  /// null key.
  /// </summary>
  public override string ToString() => this.Id ?? string.Empty;

  public override string GetKeyDescription()
  {
    return Resource.XFLD_SidePanel_DisplayName_ValuationClass + " " + this.Id;
  }
}
}
