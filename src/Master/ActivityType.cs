/*
 * Models an activity type identified by the pair of its id string and controlling area, with a
 * multi-language description and an optional account. The ControllingArea and Account setters keep
 * each other consistent. Assigning an area clears an account that belongs to a different area.
 * Assigning an account that has an area pulls that area onto the activity type.
 */
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Activity_Type")]
public class ActivityType : IdentifieableMasterModelBase<Tuple<string, ControllingArea>>
{
  private ControllingArea controllingArea;
  private Account account;

  public override Tuple<string, ControllingArea> Key
  {
    get => Tuple.Create<string, ControllingArea>(this.Id, this.ControllingArea);
    protected set
    {
      // A null key resets Id to the empty string rather than null, and the next line also clears
      // the controlling area, which in turn clears any account.
      if (value == null)
        this.Id = string.Empty;
      else
        this.Id = value.Item1;
      this.ControllingArea = value?.Item2;
    }
  }

  private string id = string.Empty;

  [Metadata("ACTIVITY_TYPE_ID", FilterAlias = "activityTypeId")]
  public override string Id
  {
    get => this.id;
    set => this.Set<string>(ref this.id, value, nameof (Id));
  }

  [Metadata("ACTIVITY_TYPE_DESCRIPTION", MetadataIsMultiLanguageText = true)]
  public string Description
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
  }

  [Metadata("CONTROLLING_AREA")]
  public ControllingArea ControllingArea
  {
    get => this.controllingArea;
    set
    {
      this.Set<ControllingArea>(ref this.controllingArea, value, nameof (ControllingArea));
      // The account is dropped when the new area is null, when the current account has no area, or
      // when the area ids differ; switching from area 1000 to 2000 while the account lies in 1000
      // clears the account.
      if (value == null || this.Account != null && (this.Account.ControllingArea == null || this.Account.ControllingArea != null && this.Account.ControllingArea.Id != value.Id))
        this.Account = null;
    }
  }

  [Metadata("ACCOUNT")]
  public Account Account
  {
    get => this.account;
    set
    {
      this.Set<Account>(ref this.account, value, nameof (Account));
      // Returns without touching the area when the account is null, has no area, or shares the
      // current area id; otherwise the account's area replaces the current one, and the
      // ControllingArea setter then finds matching ids and keeps this account.
      if (value?.ControllingArea == null || this.ControllingArea != null && !(value.ControllingArea.Id != this.ControllingArea.Id))
        return;
      this.ControllingArea = value.ControllingArea;
    }
  }

  public ActivityType()
  {
  }

  public ActivityType(Tuple<string, ControllingArea> key)
    : base(key)
  {
  }

  public override string ToString() => this.Id ?? string.Empty;

  public override string GetKeyDescription()
  {
    // A missing controlling area is shown as an empty id instead of being dereferenced.
    return Resource.XFLD_SidePanel_DisplayName_ActivityType + " " + this.Id + ", " + Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + (this.ControllingArea != null ? this.ControllingArea.Id : string.Empty);
  }
}
}
