/*
 * Describes an account group as a master data record keyed by an integer id, with a multi-language
 * description, a controlling area, a cost portion and an observable list of account ranges. Each
 * settable property writes through the base Set helper with its own property name. The description
 * is read and stored under the current UI culture name in upper case.
 */
using System.Globalization;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Account_Group")]
public class AccountGroup : MasterModelBase<int>
{
  private int id;
  private ControllingArea controllingArea;
  /// <summary>
  /// Starts as Total rather than null, so a new group carries a cost portion until something
  /// assigns another value or null.
  /// </summary>
  private CostPortion? costPortion = Enums.CostPortion.Total;
  private readonly ObservableCollectionExtension<AccountRange> accountRanges = new ObservableCollectionExtension<AccountRange>();

  public override int Key
  {
    get => this.Id;
    protected set => this.Id = value;
  }

  [Metadata("ACCOUNT_GROUP_ID")]
  public int Id
  {
    get => this.id;
    set => this.Set<int>(ref this.id, value, nameof (Id));
  }

  [Metadata("ACCOUNT_GROUP_DESCRIPTION", MetadataIsMultiLanguageText = true)]
  public string Description
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
  }

  [Metadata("CONTROLLING_AREA")]
  public ControllingArea ControllingArea
  {
    get => this.controllingArea;
    set => this.Set<ControllingArea>(ref this.controllingArea, value, nameof (ControllingArea));
  }

  [Metadata("COST_PORTION")]
  public CostPortion? CostPortion
  {
    get => this.costPortion;
    set => this.Set<CostPortion?>(ref this.costPortion, value, nameof (CostPortion));
  }

  /// <summary>
  /// Exposed only through the interface and backed by a readonly field with no setter, so callers
  /// can change the contents but never replace the list itself.
  /// </summary>
  public IObservableCollectionExtension<AccountRange> AccountRanges => this.accountRanges;

  public AccountGroup()
    : base((ModelService) null)
  {
  }

  public AccountGroup(int key)
    : base(key)
  {
  }

  public override string ToString() => this.Id.ToString();

  public override string GetKeyDescription()
  {
    return Resource.XFLD_SidePanel_DisplayName_AccountGroup + " " + this.Id.ToString();
  }
}
}
