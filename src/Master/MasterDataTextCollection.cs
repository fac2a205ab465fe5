/*
 * Holds one MasterDataText per language. The indexer creates an entry the first time a language is
 * asked for, so enumeration only yields languages that have been requested. Each text's
 * TextChanged is re-raised through the collection's own event with the original sender, so one
 * subscriber sees changes in every language.
 */
using Sap.Plc.Common.Utilities.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sap.Plc.DataModel.Master
{
	public class MasterDataTextCollection : IEnumerable<MasterDataText>
	{
		private readonly List<MasterDataText> masterDataTexts;

		public MasterDataTextCollection()
		{
			this.masterDataTexts = new List<MasterDataText>();
		}

		public MasterDataText this[string language]
		{
			get
			{
				language.ThrowIfNullOrWhiteSpace(nameof(language));

				// Matching uses string equality, which is case-sensitive, so "EN" and "en" become
				// two separate entries.
				var masterDataText = masterDataTexts.Find(t => t.Language == language);
				if (masterDataText == null)
				{
					masterDataText = new MasterDataText(language);
					// The handler is attached before the entry is added, so every entry this
					// indexer creates forwards its changes.
					masterDataText.TextChanged += OnTextChanged;
					masterDataTexts.Add(masterDataText);
				}
				return masterDataText;
			}
		}

		public event EventHandler<MasterDataTextEventArgs> TextChanged;

		public IEnumerator<MasterDataText> GetEnumerator()
		{
			return this.masterDataTexts.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.masterDataTexts.GetEnumerator();
		}

		private void OnTextChanged(object sender, MasterDataTextEventArgs e)
		{
			TextChanged?.Invoke(sender, e);
		}
	}

	public class MasterDataTextEventArgs
	{
		public MasterDataTextEventArgs(string language, string field, string oldValue, string newValue)
		{
			this.Language = language;
			this.Field = field;
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public string Language { get; set; }
		public string Field { get; set; }
		public string OldValue { get; set; }
		public string NewValue { get; set; }
	}
}
