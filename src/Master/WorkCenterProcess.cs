/*
 * Links a work center to a process as one master data record keyed by that pair, with no further
 * attributes.
 */
using System;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Work_Center_Process")]
public class WorkCenterProcess : MasterModelBase<Tuple<WorkCenter, Process>>
{
  private WorkCenter workCenter;
  private Process process;

  public override Tuple<WorkCenter, Process> Key
  {
    get => Tuple.Create<WorkCenter, Process>(this.workCenter, this.process);
    // Assigns the fields directly rather than through the public setters; a null key clears both
    // parts.
    protected set
    {
      this.workCenter = value?.Item1;
      this.process = value?.Item2;
    }
  }

  public WorkCenter WorkCenter
  {
    get => this.workCenter;
    set => this.Set<WorkCenter>(ref this.workCenter, value, nameof (WorkCenter));
  }

  public Process Process
  {
    get => this.process;
    set => this.Set<Process>(ref this.process, value, nameof (Process));
  }

  public WorkCenterProcess()
    : base((ModelService) null)
  {
  }

  public WorkCenterProcess(Tuple<WorkCenter, Process> key)
    : base(key)
  {
  }

  public override string ToString()
  {
    // Joins the work center id, plant id, controlling area id and process id with commas, for
    // example "W1, PL, CA, P1". A missing work center or process leaves that part empty.
    return (this.WorkCenter == null ? string.Empty : this.WorkCenter.Id.ToString() + ", " + this.WorkCenter.Plant.Id.ToString() + ", " + this.WorkCenter.ControllingArea.Id.ToString()) + ", " + (this.Process == null ? string.Empty : this.Process.Id.ToString());
  }

  public override string GetKeyDescription()
  {
    // Uses null-conditional access, so a missing work center or process shows its label followed
    // by an empty id.
    return Resource.XFLD_SidePanel_DisplayName_WorkCenter + " " + this.WorkCenter?.Id + ", " + Resource.XFLD_SidePanel_DisplayName_Process + " " + this.Process?.Id;
  }
}
}
