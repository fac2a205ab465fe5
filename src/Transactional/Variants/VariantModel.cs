/*
 * Default-type variant: the id constructor sets VariantType to Default, while the parameterless
 * one leaves it at the enum's default value.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Sap.Plc.Common.Contracts;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Utilities.ChangeTracking;

namespace Sap.Plc.DataModel.Transactional.Variants
{
	public class VariantModel : VariantModelBase
	{
		public VariantModel()
		{
		}

		public VariantModel(long id)
			: base(id)
		{
			VariantType = VariantType.Default;
		}
	}
}
