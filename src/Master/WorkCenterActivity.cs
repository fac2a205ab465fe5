/*
 * Links a work center, a process and an activity type into one record keyed by that triple. It
 * adds a quantity with its unit, a quantity dependency mode and a lot size. The lot size only
 * applies when the dependency mode is DepOnLotSize. Otherwise the getter hides the stored value
 * and CheckAttributeIsReadOnly locks the lot-size column.
 */
using System;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Work_Center_Activity")]
public class WorkCenterActivity : MasterModelBase<Tuple<WorkCenter, Process, ActivityType>>
{
  private WorkCenter workCenter;
  private ActivityType activity;
  private Process process;
  private decimal? quantity;
  private UnitOfMeasure quantityUoM;
  private QuantityDependencyMode? totalQuantityDependsOn;
  private decimal? lotSize;

  public override Tuple<WorkCenter, Process, ActivityType> Key
  {
    // Built from the current fields, so each read creates a new tuple instead of returning a
    // stored one.
    get => Tuple.Create<WorkCenter, Process, ActivityType>(this.workCenter, this.process, this.activity);
    protected set
    {
      // Writes the fields directly, bypassing the Set helper that the public setters use; a null
      // key clears all three parts.
      this.workCenter = value?.Item1;
      this.process = value?.Item2;
      this.activity = value?.Item3;
    }
  }

  [Metadata("WORK_CENTER")]
  public WorkCenter WorkCenter
  {
    get => this.workCenter;
    set => this.Set<WorkCenter>(ref this.workCenter, value, nameof (WorkCenter));
  }

  [Metadata("ACTIVITY_TYPE")]
  public ActivityType Activity
  {
    get => this.activity;
    set => this.Set<ActivityType>(ref this.activity, value, nameof (Activity));
  }

  [Metadata("PROCESS")]
  public Process Process
  {
    get => this.process;
    set => this.Set<Process>(ref this.process, value, nameof (Process));
  }

  [Metadata("QUANTITY")]
  public decimal? Quantity
  {
    get => this.quantity;
    set => this.Set<decimal?>(ref this.quantity, value, nameof (Quantity));
  }

  [Metadata("QUANTITY_UOM_ID")]
  public UnitOfMeasure UnitOfMeasure
  {
    get => this.quantityUoM;
    set => this.Set<UnitOfMeasure>(ref this.quantityUoM, value, nameof (UnitOfMeasure));
  }

  [Metadata("TOTAL_QUANTITY_DEPENDS_ON")]
  public QuantityDependencyMode? TotalQuantityDependsOn
  {
    get => this.totalQuantityDependsOn;
    set => this.Set<QuantityDependencyMode?>(ref this.totalQuantityDependsOn, value, nameof (TotalQuantityDependsOn));
  }

  [Metadata("LOT_SIZE")]
  public decimal? LotSize
  {
    // Returns the stored lot size only when the mode is DepOnLotSize; for a null or any other mode
    // it returns null. The setter still stores the value, so it reappears if the mode later
    // becomes DepOnLotSize.
    get => this.TotalQuantityDependsOn.GetValueOrDefault() != QuantityDependencyMode.DepOnLotSize || !this.TotalQuantityDependsOn.HasValue ? null : this.lotSize;
    set => this.Set<decimal?>(ref this.lotSize, value, nameof (LotSize));
  }

  public WorkCenterActivity()
    : base((ModelService) null)
  {
  }

  public WorkCenterActivity(Tuple<WorkCenter, Process, ActivityType> key)
    : base(key)
  {
  }

  public override string ToString()
  {
    // For work center W1 in plant PL and area CA, activity A1 and process P1, this gives "W1, PL,
    // CA, A1, P1". A missing work center, activity or process leaves an empty part between the
    // commas.
    return (this.WorkCenter == null ? string.Empty : string.Format("{0}, {1}, {2}", this.WorkCenter.Id, this.WorkCenter.Plant.Id, this.WorkCenter.ControllingArea.Id)) + ", " + (this.Activity == null ? string.Empty : this.Activity.Id) + ", " + (this.Process == null ? string.Empty : this.Process.Id);
  }

  public override bool CheckAttributeIsReadOnly(string columnId)
  {
    // Only the column "WORK_CENTER_ACTIVITY.LOT_SIZE" can be read-only here; every other column
    // returns false.
    if (!(columnId == "WORK_CENTER_ACTIVITY.LOT_SIZE"))
      return false;
    // The lot-size column is read-only in exactly the cases where the LotSize getter returns null
    // because of the mode.
    return this.TotalQuantityDependsOn.GetValueOrDefault() != QuantityDependencyMode.DepOnLotSize || !this.TotalQuantityDependsOn.HasValue;
  }

  public override string GetKeyDescription()
  {
    return Resource.XFLD_SidePanel_DisplayName_WorkCenter + " " + this.WorkCenter?.Id + ", " + Resource.XFLD_SidePanel_DisplayName_Process + " " + this.Process?.Id + ", " + Resource.XFLD_SidePanel_DisplayName_ActivityType + " " + this.Activity?.Id;
  }
}
}
