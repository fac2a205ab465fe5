/*
 * Fixed and variable price amounts for one account, keyed by price id, controlling area, account
 * and validity start. Its price id comes from the attached IPrice when one is set, and otherwise
 * from its own field, which can only be written while no price is attached. Setting the account
 * also pulls in that account's controlling area.
 */
using Sap.Plc.DataModel.Metadata;
using System;

namespace Sap.Plc.DataModel.Master
{
	public class PriceComponent : MasterModelBase<Tuple<string, ControllingArea, Account, DateTime?>>, ICloneable
	{
		#region member

		private IPrice price;

		private decimal priceFixed;

		private decimal priceVariable;

		private Account account;

		private ControllingArea controllingArea;

		private string priceId;

		#endregion member

		#region property

		/// <summary>
		/// Associated with price
		/// </summary>
		public IPrice Price
		{
			get => this.price;

			set => this.Set(ref this.price, value);
		}

		/// <summary>
		/// Fixed Portion of Price related to Cost Center or corporate account
		/// </summary>
		public decimal PriceFixed
		{
			get => this.priceFixed;

			set => Set(ref this.priceFixed, value);
		}

		/// <summary>
		/// Variable Portion of Price related to Cost Center or corporate account
		/// </summary>
		public decimal PriceVariable
		{
			get => this.priceVariable;

			set => this.Set(ref this.priceVariable, value);
		}

		/// <summary>
		/// Account, related to corporate account or cost center
		/// </summary>
		public Account Account
		{
			get => this.account;

			set
			{
				// The controlling area is updated only when the new account has one; areas are
				// compared by Id, so an area with the same Id is not replaced.
				Set(ref this.account, value);

				if (value?.ControllingArea != null)
				{
					if ((this.ControllingArea == null) || (value.ControllingArea.Id != this.ControllingArea.Id))
					{
						this.ControllingArea = value.ControllingArea;
					}
				}
			}
		}

		public ControllingArea ControllingArea
		{
			get => this.controllingArea;
			set => Set(ref this.controllingArea, value);
		}

		public string PriceId
		{
			get
			{
				// An attached price takes precedence, so the stored field is hidden but kept while
				// a price is set.
				if (this.Price != null)
				{
					return this.Price.PriceId;
				}
				else
				{
					return priceId;
				}
			}
			set
			{
				// Because this throws, setting Key also fails when a price is attached, since the
				// Key setter writes PriceId first.
				if (this.Price != null)
				{
					throw new InvalidOperationException("Object PriceComponent cannot be part of the masterdata container");
				}
				else
				{
					this.priceId = value;
				}
			}
		}

		public override Tuple<string, ControllingArea, Account, DateTime?> Key
		{
			get => new Tuple<string, ControllingArea, Account, DateTime?>(PriceId, this.ControllingArea, Account, this.ValidFrom);
			protected set
			{
				this.PriceId = value.Item1;
				this.ControllingArea = value.Item2;
				// Account is set after ControllingArea, so an account whose controlling area has a
				// different Id replaces the area from Item2.
				this.Account = value.Item3;
				this.ValidFrom = value.Item4;
			}
		}

		#endregion property

		#region constructors

		public PriceComponent() : base()
		{
		}

		public PriceComponent(Tuple<string, ControllingArea, Account, DateTime?> key) : base(key)
		{
		}

		#endregion constructors

		#region method

		public object Clone()
		{
			// The copy is shallow and shares the same Price, Account and ControllingArea
			// instances.
			return this.MemberwiseClone();
		}

		#endregion method
	}
}
