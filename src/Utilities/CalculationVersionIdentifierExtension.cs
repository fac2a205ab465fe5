/*
 * Extracts distinct project, calculation and version ids from a list of calculation version
 * identifiers, optionally removing ids to exclude, and returns a new list each time.
 */
using System.Collections.Generic;
using System.Linq;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Utilities;

public static class CalculationVersionIdentifierExtension
{
    public static List<string> GetDistinctProjectIds(this IList<CalculationVersionIdentifiers> source)
    {
        return source.Select(p => p.ProjectId).Distinct().ToList();
    }
    
    public static List<string> GetDistinctProjectIds(this IList<CalculationVersionIdentifiers> source, IEnumerable<string> idsToExclude)
    {
        // Except already yields a distinct set, and the result keeps first-occurrence order from
        // source; for example, project ids P1, P2, P1 with exclusion P2 give [P1].
        var left = source.Select(p => p.ProjectId).Distinct();
        var right = idsToExclude.Distinct();
        return left.Except(right).ToList();
    }
    
    public static List<long> GetDistinctCalculationIds(this IList<CalculationVersionIdentifiers> source, IEnumerable<long> idsToExclude)
    {
        var left = source.Select(c => c.CalculationId).Distinct();
        var right = idsToExclude.Distinct();
        return left.Except(right).ToList();
    }
    
    /// <summary>
    /// Duplicates collapse in first-seen order, so version ids 7, 3, 7 give [7, 3].
    /// </summary>
    public static List<long> GetDistinctVersionIds(this IList<CalculationVersionIdentifiers> source)
    {
        return source.Select(v => v.CalculationVersionId).Distinct().ToList();
    }
}
