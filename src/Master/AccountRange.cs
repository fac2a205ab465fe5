/*
 * Holds the lower and upper account of a range, with both setters routed through the Set helper
 * inherited from ObservableObject.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master
{
    public class AccountRange: ObservableObject
    {
        private Account fromAccount;

        private Account toAccount;

        public Account FromAccount 
        {
            get => fromAccount;
            set => Set(ref fromAccount, value);
        }

        public Account ToAccount
        {
            get => toAccount;
            set => Set(ref toAccount, value);
        }
    }
}
