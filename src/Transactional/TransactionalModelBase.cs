/*
 * Base for transactional entities: a numeric Id, where -1 means not yet assigned, plus a
 * whole-object read-only flag that the default per-column check returns unchanged.
 */
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Transactional
{
	public abstract class TransactionalModelBase : MetadataEnrichedObject, IReadOnly
	{
		private long id;

		public const long UndefinedId = -1;

		private bool isReadOnly;

		public virtual long Id
		{
			get
			{
				return id;
			}
			set
			{
				Set(ref id, value, nameof(Id));
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return isReadOnly;
			}
			set
			{
				Set(ref isReadOnly, value, nameof(IsReadOnly));
			}
		}

		protected TransactionalModelBase(long id)
			: this()
		{
			Id = id;
		}

		protected TransactionalModelBase()
		{
		}

		/// <summary>
		/// Ignores columnId; subclasses override this to decide column by column.
		/// </summary>
		public virtual bool CheckAttributeIsReadOnly(string columnId)
		{
			return IsReadOnly;
		}
	}
}
