/*
 * Holds one value of AoConnectionBase.Variables: a value and a variable, both strings set through
 * the inherited Set helper. The dictionary key is kept only by the dictionary.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.AoConnection
{
    public class AoConnectionParameter : ObservableObject
    {
        private string parameterValue;
        private string parameterVariable;

        public string Value
        {
            get { return parameterValue; }
            set { Set(ref parameterValue, value); }
        }


        public string Variable
        {
            get { return parameterVariable; }
            set { Set(ref parameterVariable, value); }
        }
    }
}
