/*
 * Creates variant models by requested type, giving sum variants a fixed id when a negative id is
 * passed.
 */
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Variants;
namespace Sap.Plc.DataModel.Services
{
    public static class VariantModelFactory
    {
        //use negative number to indicate using default id for sum variant
        private static long variantSumId = TransactionalModelBase.UndefinedId;

        /// <summary>
        /// Example: Create&lt;VariantSumModel&gt;(-3) builds the model with variantSumId, and
        /// Create&lt;VariantSumModel&gt;(0) uses 0. Any T other than the two handled types returns
        /// null.
        /// </summary>
        public static T Create<T>(long id) where T : VariantModelBase
        {
            if (typeof(T) == typeof(VariantModel))
            {
                return new VariantModel(id) as T;
            }

            else if (typeof(T) == typeof(VariantSumModel))
            {
                if (id < 0)
                {
                    return new VariantSumModel(variantSumId) as T;
                }
                else
                {
                    return new VariantSumModel(id) as T;
                }
            }

            else
            {
                return null;
            }
        }
    }
}
