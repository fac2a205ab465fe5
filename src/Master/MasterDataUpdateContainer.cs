/*
 * Collects the master data objects and their language texts to be created, updated or deleted for
 * one business object, keeping a separate pair of lists per operation. AddObject and AddText route
 * each entry by ServerOperation to its bucket, and GetObjects and GetTexts return those same
 * lists. The first object whose flag is not null fixes the container's
 * ServerOperationCustomExecution value.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Master
{
public class MasterDataUpdateContainer
{
  private readonly MasterDataUpdateContainer.ChangedEntities created;
  private readonly MasterDataUpdateContainer.ChangedEntities updated;
  private readonly MasterDataUpdateContainer.ChangedEntities deleted;
  /// <summary>
  /// Null until an accepted object supplies a non-null ServerOperationCustomExecution value; after
  /// that, later objects never change it.
  /// </summary>
  private bool? serverOperationCustomExecution;

  public string BusinessObject { get; }

  public bool? ServerOperationCustomExecution => this.serverOperationCustomExecution;

  public MasterDataUpdateContainer(string businessObject)
  {
    this.BusinessObject = businessObject;
    this.created = new MasterDataUpdateContainer.ChangedEntities();
    this.updated = new MasterDataUpdateContainer.ChangedEntities();
    this.deleted = new MasterDataUpdateContainer.ChangedEntities();
  }

  public void AddObject(ServerOperation serverOperation, IMasterModelBase modelObject)
  {
    if (modelObject == null)
      throw new ArgumentNullException(nameof (modelObject));
    MasterDataUpdateContainer.ChangedEntities container = this.GetContainer(serverOperation);
    // Duplicates are skipped using the list's Contains, so adding the same object twice to Create
    // stores it once, and the duplicate also leaves the flag untouched.
    if (container == null || container.BusinessObjects.Contains(modelObject))
      return;
    container.BusinessObjects.Add(modelObject);
    if (this.serverOperationCustomExecution.HasValue)
      return;
    this.serverOperationCustomExecution = modelObject.ServerOperationCustomExecution;
  }

  public void AddText(ServerOperation serverOperation, string language, IMasterModelBase modelObject)
  {
    // A blank or whitespace-only language is rejected with ArgumentNullException, the same as a
    // null one.
    if (string.IsNullOrWhiteSpace(language))
      throw new ArgumentNullException(nameof (language));
    if (modelObject == null)
      throw new ArgumentNullException(nameof (modelObject));
    // Texts are not de-duplicated: adding the same language and object twice stores two entries.
    this.GetContainer(serverOperation)?.Texts.Add(Tuple.Create<string, IMasterModelBase>(language, modelObject));
  }

  public List<IMasterModelBase> GetObjects(ServerOperation serverOperation)
  {
    // Returns the live list rather than a copy, so changes made by the caller show up in the
    // container.
    return this.GetContainer(serverOperation)?.BusinessObjects ?? new List<IMasterModelBase>();
  }

  public List<Tuple<string, IMasterModelBase>> GetTexts(ServerOperation serverOperation)
  {
    return this.GetContainer(serverOperation)?.Texts ?? new List<Tuple<string, IMasterModelBase>>();
  }

  private MasterDataUpdateContainer.ChangedEntities GetContainer(ServerOperation serverOperation)
  {
    switch (serverOperation)
    {
      case ServerOperation.Create:
        return this.created;
      case ServerOperation.Update:
        return this.updated;
      case ServerOperation.Delete:
        return this.deleted;
      default:
        // Any operation other than Create, Update or Delete throws here, so every public add and
        // get method fails for such a value.
        throw new ArgumentException(string.Format("Unsupported server operation: {0}", serverOperation));
    }
  }

  private class ChangedEntities
  {
    public readonly List<IMasterModelBase> BusinessObjects;
    public readonly List<Tuple<string, IMasterModelBase>> Texts;

    public ChangedEntities()
    {
      this.BusinessObjects = new List<IMasterModelBase>();
      this.Texts = new List<Tuple<string, IMasterModelBase>>();
    }
  }
}
}
