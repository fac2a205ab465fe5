/*
 * Represents a status record held in the shared object pool, keyed by its id, with default, active
 * and copyable flags, a display order, audit fields and two multi-language texts. A static
 * constructor seeds a separate observable status list with an active "no status" entry. It also
 * subscribes to the pool's change events, so statuses added to or removed from the pool are
 * mirrored into that list. Pool updates copy the flags and the display order, and refreshing the
 * concrete instance refreshes the mirrored list.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Status")]
public class Status : PooledMasterModel<string, Status>
{
  static Status()
  {
    // The seed entry keeps the empty default id and has display order 0; it is added directly to
    // the list rather than through a pool event.
    Status.ObservableObjectPoolStatuses.Add(new Status()
    {
      IsActive = true,
      Description = Resource.XFLD_No_Status,
      ToolTipDescription = Resource.XTOL_No_Status,
      DisplayOrder = 0
    });
    // A static constructor runs once per application domain, so the pool handler is attached a
    // single time before any Status member is used.
    PooledMasterModel<string, Status>.ObjectPool.CollectionChanged += new NotifyCollectionChangedEventHandler(Status.ObjectPool_CollectionChanged);
  }

  private static void ObjectPool_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
  {
    // Only Add and Remove actions are mirrored, so Reset, Replace and Move change nothing here; a
    // status already in the list is not added a second time.
    if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
    {
      foreach (Status newItem in e.NewItems)
      {
        if (!Status.ObservableObjectPoolStatuses.Contains(newItem))
          Status.ObservableObjectPoolStatuses.Add(newItem);
      }
    }
    // Returns early unless the action is Remove with old items, so an Add event ends here after
    // the loop above.
    if (e.Action != NotifyCollectionChangedAction.Remove || e.OldItems == null)
      return;
    foreach (Status oldItem in e.OldItems)
    {
      if (Status.ObservableObjectPoolStatuses.Contains(oldItem))
        Status.ObservableObjectPoolStatuses.Remove(oldItem);
    }
  }

  private bool isDefault;
  private bool isActive;
  private bool isStatusCopyable;
  private int displayOrder;
  private DateTime? createdOn;
  private string createdByUser;
  private DateTime? lastModifiedOn;
  private string lastModifiedBy;

  public override string Key
  {
    get => this.Id;
    protected set => this.Id = value;
  }

  [Metadata("STATUS_ID", FilterAlias = "statusId")]
  public string Id
  {
    get => this.id;
    set => this.Set<string>(ref this.id, value, nameof (Id));
  }

  [Metadata("IS_DEFAULT", FilterAlias = "isDefault")]
  public bool IsDefault
  {
    get => this.isDefault;
    set => this.Set<bool>(ref this.isDefault, value, nameof (IsDefault));
  }

  [Metadata("IS_ACTIVE", FilterAlias = "isActive")]
  public bool IsActive
  {
    get => this.isActive;
    set => this.Set<bool>(ref this.isActive, value, nameof (IsActive));
  }

  [Metadata("IS_STATUS_COPYABLE", FilterAlias = "isStatusCopyable")]
  public bool IsStatusCopyable
  {
    get => this.isStatusCopyable;
    set => this.Set<bool>(ref this.isStatusCopyable, value, nameof (IsStatusCopyable));
  }

  [Metadata("DISPLAY_ORDER", FilterAlias = "displayOrder")]
  public int DisplayOrder
  {
    get => this.displayOrder;
    set => this.Set<int>(ref this.displayOrder, value, nameof (DisplayOrder));
  }

  [Metadata("CREATED_ON", FilterAlias = "createdOn")]
  public DateTime? CreatedOn
  {
    get => this.createdOn;
    set => this.Set<DateTime?>(ref this.createdOn, value, nameof (CreatedOn));
  }

  [Metadata("CREATED_BY", FilterAlias = "createdBy")]
  public string CreatedByUser
  {
    get => this.createdByUser;
    set => this.Set<string>(ref this.createdByUser, value, nameof (CreatedByUser));
  }

  [Metadata("LAST_MODIFIED_ON", FilterAlias = "lastModifiedOn")]
  public DateTime? LastModifiedOn
  {
    get => this.lastModifiedOn;
    set => this.Set<DateTime?>(ref this.lastModifiedOn, value, nameof (LastModifiedOn));
  }

  [Metadata("LAST_MODIFIED_BY", FilterAlias = "lastModifiedBy")]
  public string LastModifiedBy
  {
    get => this.lastModifiedBy;
    set => this.Set<string>(ref this.lastModifiedBy, value, nameof (LastModifiedBy));
  }

  private string id = string.Empty;

  [Metadata("STATUS_NAME", FilterAlias = "statusName", MetadataIsMultiLanguageText = true)]
  public string Description
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (Description));
  }

  [Metadata("STATUS_DESCRIPTION", FilterAlias = "description", MetadataIsMultiLanguageText = true)]
  public string ToolTipDescription
  {
    get => this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (ToolTipDescription));
    set => this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper(), nameof (ToolTipDescription));
  }

  /// <summary>
  /// Static field initializers run before the static constructor body, so this list already exists
  /// when the seed entry is added.
  /// </summary>
  public static ObservableCollectionExtension<Status> ObservableObjectPoolStatuses { get; private set; } = new ObservableCollectionExtension<Status>();

  public Status()
  {
  }

  public Status(string key)
    : base(key)
  {
  }

  public override string GetKeyDescription()
  {
    return Resource.XFLD_Administration_Status_StatusId + " " + this.Id;
  }

  public override string GetDescription()
  {
    // Returns the new-item label only when both the id and the status name are blank; otherwise it
    // returns the id, even if that id is blank.
    if (string.IsNullOrWhiteSpace(this.Id) && string.IsNullOrWhiteSpace(this.Description))
      return Resource.XBUT_Breadcrumb_NewItem;
    return this.Id;
  }

  /// <summary>
  /// Copies the active, default and copyable flags and the display order on top of the base update;
  /// the audit fields are not copied here.
  /// </summary>
  protected override void UpdateFromInstance(Status instance)
  {
    base.UpdateFromInstance(instance);
    this.IsActive = instance.IsActive;
    this.IsDefault = instance.IsDefault;
    this.IsStatusCopyable = instance.IsStatusCopyable;
    this.DisplayOrder = instance.DisplayOrder;
  }

  protected override void RefreshConcreteInstance() => Status.ObservableObjectPoolStatuses.Refresh(false);

  /// <summary>
  /// Always true, so a MasterDataUpdateContainer whose first added object is a status takes true as
  /// its ServerOperationCustomExecution flag.
  /// </summary>
  public override bool ServerOperationCustomExecution => true;
}
}
