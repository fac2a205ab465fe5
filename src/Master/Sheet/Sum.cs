/*
 * Models a costing-sheet row of type Sum. It keeps an ordered list of the rows it refers to and
 * three flags marking which total costs it feeds. References returns a read-only wrapper over the
 * live list, so later Add or Clear calls show through it.
 */
using System;
using System.Collections.Generic;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Master.Sheet
{
    public class Sum : CostingSheetRow, ITotals
    {
        private bool isTotalCost;
        private bool isTotalCost2;
        private bool isTotalCost3;

        public bool IsTotalCost { get => this.isTotalCost; set => this.Set(ref this.isTotalCost, value); }
        public bool IsTotalCost2 { get => this.isTotalCost2; set => this.Set(ref this.isTotalCost2, value); }
        public bool IsTotalCost3 { get => this.isTotalCost3; set => this.Set(ref this.isTotalCost3, value); }

        private readonly List<CostingSheetRow> references = new List<CostingSheetRow>();
        public override IReadOnlyList<CostingSheetRow> References => this.references.AsReadOnly();

        public Sum(Tuple<string, CostingSheet> key) : base(key)
        {
            // The constructor sets Type itself, so every Sum reports CostingSheetRowType.Sum.
            this.Type = CostingSheetRowType.Sum;
        }
        public void AddReference(CostingSheetRow row)
        {
            // No duplicate check is made, so the same row can be added twice and then appears
            // twice in References.
            this.references.Add(row);
        }

        public void ClearReferences()
        {
            this.references.Clear();
        }

        public void AddReferences(IEnumerable<CostingSheetRow> rows)
        {
            this.references.AddRange(rows);
        }
    }
}
