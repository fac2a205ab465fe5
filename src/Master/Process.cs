/*
 * Models a process identified by its id and controlling area, with a multi-language description,
 * an optional account and a free-text comment. As in ActivityType, the area and account setters
 * keep each other aligned. Here, clearing the account after an area change also raises a property
 * reset notice that names the area as its cause. GetDescription returns a placeholder label for a
 * record that has neither an id nor a description.
 */
using System;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Process")]
public class Process : IdentifieableMasterModelBase<Tuple<string, ControllingArea>>
{
  private ControllingArea controllingArea;
  private Account account;
  private string comment;

  public override Tuple<string, ControllingArea> Key
  {
    get => Tuple.Create<string, ControllingArea>(this.Id, this.ControllingArea);
    protected set
    {
      // Unlike ActivityType, a null key sets Id to null, which ToString and GetDescription then
      // treat as blank.
      if (value == null)
        this.Id = null;
      else
        this.Id = value.Item1;
      this.ControllingArea = value?.Item2;
    }
  }

  private string id = string.Empty;

  [Metadata("PROCESS_ID")]
  public override string Id
  {
    get => this.id;
    set => this.Set<string>(ref this.id, value, nameof (Id));
  }

  [Metadata("PROCESS_DESCRIPTION", MetadataIsMultiLanguageText = true)]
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
      if (value == null || this.Account != null && (this.Account.ControllingArea == null || this.Account.ControllingArea != null && this.Account.ControllingArea.Id != value.Id))
      {
        this.Account = null;
        // Reports that Account was reset because of ControllingArea; this also runs when the area
        // is set to null, even if the account was already null.
        this.RaisePropertyValueReset("Account", nameof (ControllingArea));
      }
    }
  }

  [Metadata("ACCOUNT")]
  public Account Account
  {
    get => this.account;
    set
    {
      this.Set<Account>(ref this.account, value, nameof (Account));
      // Stops when the account is null, has no area, or matches the current area id; otherwise it
      // copies the account's area, and the ControllingArea setter then keeps this account because
      // the ids now agree.
      if (value?.ControllingArea == null || this.ControllingArea != null && !(value.ControllingArea.Id != this.ControllingArea.Id))
        return;
      this.ControllingArea = value.ControllingArea;
    }
  }

  [Metadata("COMMENT")]
  public string Comment
  {
    get => this.comment;
    set => this.Set<string>(ref this.comment, value, nameof (Comment));
  }

  public Process()
  {
  }

  public Process(Tuple<string, ControllingArea> key)
    : base(key)
  {
  }

  public override string ToString() => this.Id ?? string.Empty;

  public override string GetDescription()
  {
    // Only when both the id and the description are blank does it return the new-item label; an id
    // of "P1" returns "P1", and a description without an id returns the blank Id itself.
    if (string.IsNullOrWhiteSpace(this.Id) && string.IsNullOrWhiteSpace(this.Description))
      return Resource.XBUT_Breadcrumb_NewItem;
    return this.Id;
  }

  public override string GetKeyDescription()
  {
    return Resource.XFLD_SidePanel_DisplayName_Process + " " + this.Id;
  }
}
}
