/*
 * Immutable pair of optional project-start and production-start dates, set once in the
 * constructor.
 */
using System;

namespace Sap.Plc.DataModel.Utilities;

public class ProjectTimeFrame
{

    public ProjectTimeFrame(DateTime? startOfProject, DateTime? startOfProduction)
    {
        StartOfProject = startOfProject;
        StartOfProduction = startOfProduction;
    }

    public DateTime? StartOfProject { get; }
    public DateTime? StartOfProduction { get; }
}
