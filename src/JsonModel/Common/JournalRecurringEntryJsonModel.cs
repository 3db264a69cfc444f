/*
 * Carries a JournalRecurringEntry through JSON for Newtonsoft.Json. The public constructor copies
 * twenty-four properties out of an entry. GenerateModel builds an entry from RecordNumber and
 * writes back twenty-three of them, leaving out StoreDisplay. Dates use ZenlavoDateConverter and
 * PostType uses ZenlavoEnumConverter. Unlike the other models here, this one has no Equals or
 * GetHashCode override, so two instances compare by reference.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	///  Json model for the JournalRecurringEntry.
	/// </summary>
	public class JournalRecurringEntryJsonModel
	{
		#region Constructors
		/// <summary>
		/// This constructor is public, unlike the private deserialization constructors of the other
		/// models here, so callers can also build an empty model directly. Amounts start at 0 and
		/// strings empty; dates and RecordOrder start null and PostType starts as Unknown.
		/// </summary>
		[JsonConstructor]
		public JournalRecurringEntryJsonModel()
		{
			RecordNumber = 0;
			AccountCode = "";
			AccountName = "";
			SubAccount = 0;
			Debit = 0;
			Credit = 0;
			Description = "";
			OperatorID = "";
			TransactionDate = null;
			Comment = "";
			Store = 0;
			StoreDisplay = "";
			RecordOrder = null;
			PostType = RecurringEntryPostType.Unknown;
			ControlPostAmountDebit = 0;
			ControlPostAmountCredit = 0;
			LastPostedAmountDebit = 0;
			LastPostedAmountCredit = 0;
			TotalPostedAmountDebit = 0;
			TotalPostedAmountCredit = 0;
			PostFrequency = 0;
			PostedCount = 0;
			LastPostedDate = null;
			StartDate = null;
		}

		/// <summary>
		/// A null entry leaves the defaults with RecordNumber 0, which GenerateModel then treats as
		/// a new entry.
		/// </summary>
		public JournalRecurringEntryJsonModel(JournalRecurringEntry inJournalRecurringEntry) : this()
		{
			if (inJournalRecurringEntry != null)
			{
				RecordNumber = inJournalRecurringEntry.RecordNumber;
				AccountCode = inJournalRecurringEntry.AccountCode;
				AccountName = inJournalRecurringEntry.AccountName;
				SubAccount = inJournalRecurringEntry.SubAccount;
				Debit = inJournalRecurringEntry.Debit;
				Credit = inJournalRecurringEntry.Credit;
				Description = inJournalRecurringEntry.Description;
				OperatorID = inJournalRecurringEntry.OperatorID;
				TransactionDate = inJournalRecurringEntry.TransactionDate;
				Comment = inJournalRecurringEntry.Comment;
				Store = inJournalRecurringEntry.Store;
				StoreDisplay = inJournalRecurringEntry.StoreDisplay;
				RecordOrder = inJournalRecurringEntry.RecordOrder;
				PostType = inJournalRecurringEntry.PostType;
				ControlPostAmountDebit = inJournalRecurringEntry.ControlPostAmountDebit;
				ControlPostAmountCredit = inJournalRecurringEntry.ControlPostAmountCredit;
				LastPostedAmountDebit = inJournalRecurringEntry.LastPostedAmountDebit;
				LastPostedAmountCredit = inJournalRecurringEntry.LastPostedAmountCredit;
				TotalPostedAmountDebit = inJournalRecurringEntry.TotalPostedAmountDebit;
				TotalPostedAmountCredit = inJournalRecurringEntry.TotalPostedAmountCredit;
				PostFrequency = inJournalRecurringEntry.PostFrequency;
				PostedCount = inJournalRecurringEntry.PostedCount;
				LastPostedDate = inJournalRecurringEntry.LastPostedDate;
				StartDate = inJournalRecurringEntry.StartDate;
			}
		}

		#endregion

		#region JSON Properties

		[JsonProperty]
		public int RecordNumber { get; set; }

		[JsonProperty]
		public string AccountCode { get; set; }

		[JsonProperty]
		public string AccountName { get; set; }

		[JsonProperty]
		public int SubAccount { get; set; }

		/// <summary>
		/// Debit and Credit are separate doubles, and nothing here checks that only one of them is
		/// nonzero.
		/// </summary>
		[JsonProperty]
		public double Debit { get; set; }

		[JsonProperty]
		public double Credit { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string OperatorID { get; set; }

		[JsonProperty]
		public string Comment { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date StartDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date TransactionDate { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		[JsonProperty]
		public string StoreDisplay { get; set; }

		/// <summary>
		/// RecordOrder is nullable, so a JSON null or a missing value stays null rather than
		/// becoming 0.
		/// </summary>
		[JsonProperty]
		public int? RecordOrder { get; set; }

		/// <summary>
		/// ZenlavoEnumConverter is given Unknown as its argument, matching the default the
		/// constructor sets.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), RecurringEntryPostType.Unknown)]
		public RecurringEntryPostType PostType { get; set; }

		/// <summary>
		/// The control, last and total posted amounts each keep debit and credit apart as two
		/// doubles, and all are copied straight through in both directions.
		/// </summary>
		[JsonProperty]
		public double ControlPostAmountDebit { get; set; }

		[JsonProperty]
		public double ControlPostAmountCredit { get; set; }

		[JsonProperty]
		public double LastPostedAmountDebit { get; set; }

		[JsonProperty]
		public double LastPostedAmountCredit { get; set; }

		[JsonProperty]
		public double TotalPostedAmountDebit { get; set; }

		[JsonProperty]
		public double TotalPostedAmountCredit { get; set; }

		/// <summary>
		/// PostFrequency and PostedCount are copied as plain integers in both directions, with no
		/// range checks here.
		/// </summary>
		[JsonProperty]
		public int PostFrequency { get; set; }

		[JsonProperty]
		public int PostedCount { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date LastPostedDate { get; set; }

		#endregion

		#region Helper Methods
		/// <summary>
		/// Creates a JournalRecurringEntry object from the current JournalRecurringEntryJsonModel 
		/// </summary>
		/// <returns>JournalRecurringEntry object with the properties of this model set.</returns>
		public JournalRecurringEntry GenerateModel()
		{
			// RecordNumber 0 selects the parameterless JournalRecurringEntry constructor. Any
			// other value, for example 42, is passed to the constructor that takes a record
			// number. In both cases the properties below are then assigned, RecordNumber included.
			JournalRecurringEntry journalRecurringEntry = null;
			if (RecordNumber != 0)
			{
				journalRecurringEntry = new JournalRecurringEntry(RecordNumber);
			}
			else
			{
				journalRecurringEntry = new JournalRecurringEntry();
			}

			journalRecurringEntry.RecordNumber = RecordNumber;
			journalRecurringEntry.AccountCode = AccountCode;
			journalRecurringEntry.AccountName = AccountName;
			journalRecurringEntry.SubAccount = SubAccount;
			journalRecurringEntry.Debit = Debit;
			journalRecurringEntry.Credit = Credit;
			journalRecurringEntry.Description = Description;
			journalRecurringEntry.OperatorID = OperatorID;
			journalRecurringEntry.TransactionDate = TransactionDate;
			journalRecurringEntry.Comment = Comment;
			journalRecurringEntry.Store = Store;
			// StoreDisplay is not written back, so whatever the chosen constructor leaves in it
			// stays on the returned entry, even if the JSON carried a different value.
			journalRecurringEntry.RecordOrder = RecordOrder;
			journalRecurringEntry.PostType = PostType;
			journalRecurringEntry.ControlPostAmountDebit = ControlPostAmountDebit;
			journalRecurringEntry.ControlPostAmountCredit = ControlPostAmountCredit;
			journalRecurringEntry.LastPostedAmountDebit = LastPostedAmountDebit;
			journalRecurringEntry.LastPostedAmountCredit = LastPostedAmountCredit;
			journalRecurringEntry.TotalPostedAmountDebit = TotalPostedAmountDebit;
			journalRecurringEntry.TotalPostedAmountCredit = TotalPostedAmountCredit;
			journalRecurringEntry.PostFrequency = PostFrequency;
			journalRecurringEntry.PostedCount = PostedCount;
			journalRecurringEntry.LastPostedDate = LastPostedDate;
			journalRecurringEntry.StartDate = StartDate;
			
			return journalRecurringEntry;
		}
		#endregion
	}
}
