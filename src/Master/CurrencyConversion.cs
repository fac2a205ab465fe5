/*
 * Models one exchange-rate record, identified by rate type, source currency, target currency and
 * validity start date, and carrying a from factor, a to factor and a rate. The four key parts are
 * ordinary properties that the Key tuple packs and unpacks in that order. The parameterless
 * constructor seeds a new record with today's UTC date and the standard rate type taken from the
 * pool. GetKeyDescription renders the whole key as labelled text.
 */
using Sap.Plc.DataModel.Metadata;
using System;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Services;

namespace Sap.Plc.DataModel.Master
{
	[Metadata("Currency_Conversion")]
	public class CurrencyConversion : MasterModelBase<Tuple<ExchangeRateType, Currency, Currency, DateTime>>
	{
		#region Properties

		/// <summary>
		/// The primary key
		/// </summary>
		public override Tuple<ExchangeRateType, Currency, Currency, DateTime> Key
		{
			get => Tuple.Create(ExchangeRateType, FromCurrency, ToCurrency, ValidFromAssignment);
			protected set { ExchangeRateType = value.Item1; FromCurrency = value.Item2; ToCurrency = value.Item3; ValidFromAssignment  = value.Item4; }
		}

		private ExchangeRateType exchangeRateType;
		/// <summary>
		/// The exchange rate type (PK)
		/// </summary>
		[Metadata("EXCHANGE_RATE_TYPE")]
		public ExchangeRateType ExchangeRateType
		{
			get => this.exchangeRateType;
			set => Set(ref this.exchangeRateType, value);
		}

		private Currency fromCurrency;
		/// <summary>
		/// The 'from' currency (PK)
		/// </summary>
		[Metadata("FROM_CURRENCY_ID")]
		public Currency FromCurrency
		{
			get => this.fromCurrency;
			set => Set(ref this.fromCurrency, value);
		}

		private Currency toCurrency;
		/// <summary>
		/// The 'to' currency (PK)
		/// </summary>
		[Metadata("TO_CURRENCY_ID")]
		public Currency ToCurrency
		{
			get => this.toCurrency;
			set => Set(ref this.toCurrency, value);
		}

		private DateTime validFromAssignment;
		/// <summary>
		/// The validity date (PK)
		/// </summary>
		[Metadata("VALID_FROM")]
		public DateTime ValidFromAssignment
		{
			get => this.validFromAssignment;
			set => Set(ref this.validFromAssignment, value);
		}

		private int fromFactor;
		/// <summary>
        /// The 'from factor'
		/// </summary>
		[Metadata("FROM_FACTOR")]
		public int FromFactor
		{
			get => this.fromFactor;
			set => Set(ref this.fromFactor, value);
		}

		private int toFactor;
		/// <summary>
        /// The 'to factor'
        /// </summary>
        [Metadata("TO_FACTOR")]
		public int ToFactor
		{
			get => this.toFactor;
			set => Set(ref this.toFactor, value);
		}

		private decimal rate;
		/// <summary>
		/// The rate
		/// </summary>
		[Metadata("RATE")]
		public decimal Rate
		{
			get => this.rate;
			set => Set(ref this.rate, value);
		}
		#endregion Properties
		
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public CurrencyConversion() : base((ModelService)null)
		{
			// The current time is converted to UTC before the time of day is dropped, so the date
			// can differ from the local one. At 00:30 local time in a zone two hours ahead of UTC,
			// the result is midnight of the previous day.
			ValidFromAssignment = DateTime.Now.ToUniversalTime().Date;
			// The rate type is requested from the ExchangeRateType pool by its Standard key rather
			// than constructed here. The key-taking constructor does not set this default or the
			// date.
			ExchangeRateType = PooledMasterModel<string, ExchangeRateType>.ObjectPool.GetObject(ExchangeRateType.Standard);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public CurrencyConversion(Tuple<ExchangeRateType, Currency, Currency, DateTime> key)
			: base(key)
		{
		}
		#endregion Constructors
		
		#region Public Methods

		public override string GetKeyDescription()
		{
			// Currencies appear by Name and the rate type by Description rather than by their
			// codes, and each is replaced by an empty string when it is missing. The date uses the
			// current culture's short date format.
			return Resource.XFLD_SidePanel_DisplayName_ExchangeRateType + " " + (ExchangeRateType != null ? ExchangeRateType.Description : string.Empty)
				+ ", " + Resource.XFLD_SidePanel_DisplayName_FromCurrency + " " + (FromCurrency != null ? FromCurrency.Name : string.Empty)
				+ ", " + Resource.XFLD_SidePanel_DisplayName_ToCurrency + " " + (ToCurrency != null ? ToCurrency.Name : string.Empty)
				+ ", " + Resource.XFLD_SidePanel_DisplayName_ValidFrom + " " + ValidFromAssignment.ToShortDateString();
		}
		#endregion Public Methods
	}
}
