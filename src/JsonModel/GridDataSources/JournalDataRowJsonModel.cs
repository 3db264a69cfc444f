/*
 * Carries one journal grid row as a JSON-serializable object, copying fields from a JournalDataRow
 * under renamed properties. The private constructor gives every property an empty or neutral
 * value, and the public constructor chains to it before copying, so a null row yields a default
 * instance. Credit and Debit are computed on each read from TransactionType and TransactionAmount
 * rather than stored. Equality and hashing use SeqNum alone. ToJsonModel converts a whole list by
 * calling the public constructor once per element.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
	[JsonObject]
	public class JournalDataRowJsonModel
	{
		[JsonPropertyAttribute] public int SeqNum { get; set; }
		[JsonPropertyAttribute] public string AccountCode { get; set; }
		[JsonPropertyAttribute] public string AccountCodeCaption { get; set; }
		[JsonPropertyAttribute] public string AccountName { get; set; }
		[JsonPropertyAttribute] public short SubAccountCode { get; set; }
		[JsonPropertyAttribute] public string SubAccountCodeCaption { get; set; }
		[JsonPropertyAttribute] public double TransactionAmount { get; set; }
		/// <summary>
		/// The enum converter is passed JournalTranactionType.Unknown as an argument, which is the
		/// same value the private constructor assigns by default.
		/// </summary>
		[JsonPropertyAttribute, JsonConverter( typeof( Converters.ZenlavoEnumConverter ), JournalTranactionType.Unknown )] public JournalTranactionType TransactionType { get; set; }
		[JsonPropertyAttribute] public string Description { get; set; }
		[JsonPropertyAttribute] public string CheckNumber { get; set; }
		[JsonPropertyAttribute] public string InvoiceNumber { get; set; }
		/// <summary>
		/// The Date type uses its own converter, and TransactionDate defaults to null rather than
		/// to a date value.
		/// </summary>
		[JsonPropertyAttribute, JsonConverter( typeof( Converters.ZenlavoDateConverter ) )] public Date TransactionDate { get; set; }
		[JsonPropertyAttribute] public string Comment { get; set; }
		[JsonPropertyAttribute] public int Store { get; set; }
		[JsonPropertyAttribute] public string PurchaseOrderNumber { get; set; }
		[JsonPropertyAttribute] public string Supplier { get; set; }
		[JsonPropertyAttribute] public string RollItemNumber { get; set; }
		[JsonPropertyAttribute] public int ItemSeqNum { get; set; }
		[JsonPropertyAttribute] public string BillOfLading { get; set; }
		[JsonPropertyAttribute] public string OrderNumber { get; set; }
		[JsonPropertyAttribute] public int OrderEntryLineNumber { get; set; }
		[JsonPropertyAttribute] public string Provider { get; set; }
		[JsonPropertyAttribute] public string JobNumber { get; set; }
		[JsonPropertyAttribute] public int BatchNumber { get; set; }
		[JsonPropertyAttribute] public string Group { get; set; }
		[JsonPropertyAttribute] public string APDetailComment { get; set; }
		[JsonPropertyAttribute] public string BatchNote { get; set; }
		[JsonPropertyAttribute] public int TransferSeqNum { get; set; }
		[JsonPropertyAttribute] public int BC_Dep_SeqNum { get; set; }
		[JsonPropertyAttribute] public int GSTCodeSeqNum { get; set; }
		[JsonPropertyAttribute] public string BC_Dep_XFerChkAct { get; set; }
		[JsonPropertyAttribute] public string InsertedBy { get; set; }
		[JsonPropertyAttribute] public DateTime? InsertedDateTime { get; set; }
		[JsonPropertyAttribute] public string LastChangedBy { get; set; }
		[JsonPropertyAttribute] public DateTime? LastChangedDateTime { get; set; }
		[JsonPropertyAttribute] public bool Imported { get; set; }
		[JsonPropertyAttribute] public int HasNotes { get; set; }
		[JsonPropertyAttribute] public int HasRemarks { get; set; }
		[JsonPropertyAttribute] public int HasAttachments { get; set; }
		[JsonPropertyAttribute] public int HasContacts { get; set; }
		[JsonPropertyAttribute] public int HasPDFHistory { get; set; }
		[JsonPropertyAttribute] public int HasOrderTracking { get; set; }
		/// <summary>
		/// This property has no setter, so only a constructor can assign it. The private
		/// constructor fixes it at -1 and the copying constructor does not change it.
		/// </summary>
		[JsonPropertyAttribute] public int HasInterofficeMail { get; }
		[JsonPropertyAttribute] public string StoreCaptionLong { get; set; }
		[JsonPropertyAttribute] public string StoreCaptionShort { get; set; }

		/// <summary>
		/// Readonly calculated column of the amount credited.
		/// Controlled by the TransactionType.
		/// </summary>
		[JsonPropertyAttribute] public double Credit
		{
			get
			{
				// Only Credit transactions report their amount here; Debit and Unknown give 0. For
				// example, a Credit of 150.0 reads as Credit 150.0 and Debit 0.
				if (TransactionType == JournalTranactionType.Credit)
				{
					return TransactionAmount;
				}

				return 0;
			}
		}

		/// <summary>
		/// Readonly calculated column of the amount debited.
		/// Controlled by the TransactionType.
		/// </summary>
		[JsonPropertyAttribute] public double Debit
		{
			get
			{
				// This mirrors Credit. At most one of Credit and Debit is non-zero for a row, and
				// a row whose type is Unknown shows 0 in both.
				if (TransactionType == JournalTranactionType.Debit)
				{
					return TransactionAmount;
				}

				return 0;
			}
		}

		/// <summary>
		/// This runs first both for deserialization and for the copying constructor. It starts the
		/// Has* flags at -1, except HasAttachments, which starts at 0.
		/// </summary>
		[JsonConstructor] private JournalDataRowJsonModel()
		{
			SeqNum = 0;
			AccountCode = "";
			AccountName = "";
			AccountCodeCaption = "";
			SubAccountCodeCaption = "";
			SubAccountCode = 0;
			TransactionAmount = 0;
			TransactionType = JournalTranactionType.Unknown;
			Description = "";
			CheckNumber = "";
			InvoiceNumber = "";
			TransactionDate = null;
			Comment = "";
			Store = 0;
			PurchaseOrderNumber = "";
			Supplier = "";
			RollItemNumber = "";
			ItemSeqNum = 0;
			BillOfLading = "";
			OrderNumber = "";
			OrderEntryLineNumber = 0;
			Provider = "";
			JobNumber = "";
			BatchNumber = 0;
			Group = "";
			APDetailComment = "";
			BatchNote = "";
			TransferSeqNum = 0;
			BC_Dep_SeqNum = 0;
			GSTCodeSeqNum = 0;
			BC_Dep_XFerChkAct = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			Imported = false;
			HasNotes = -1;
			HasRemarks = -1;
			HasAttachments = 0;
			HasContacts = -1;
			HasPDFHistory = -1;
			HasOrderTracking = -1;
			HasInterofficeMail = -1;
			StoreCaptionLong = "";
			StoreCaptionShort = "";
		}

		/// <summary>
		/// A null journal leaves the instance with the private constructor's defaults. Most
		/// properties copy one source field under a new name; for example, Act_Code goes to
		/// AccountCode and OEInv_Num goes to OrderNumber.
		/// </summary>
		public JournalDataRowJsonModel( JournalDataRow journal ) : this()
		{
			if ( null != journal )
			{
				SeqNum = journal.SeqNum;
				AccountCode = journal.Act_Code;
				AccountCodeCaption = journal.AccountCodeCaption;
				AccountName = journal.AccountName;
				SubAccountCode = journal.Sub_Act;
				SubAccountCodeCaption = journal.SubAccountCodeCaption;
				TransactionAmount = journal.Trans_Amt;
				TransactionType = journal.Trans_Type;
				Description = journal.Description;
				CheckNumber = journal.Chk_Num;
				InvoiceNumber = journal.Inv_Num;
				TransactionDate = journal.Trans_Date;
				Comment = journal.Comment;
				Store = journal.Store_Loc;
				PurchaseOrderNumber = journal.PONumber;
				Supplier = journal.Supplier;
				RollItemNumber = journal.RollItem_Num;
				ItemSeqNum = journal.ItemSeqNum;
				BillOfLading = journal.BOL;
				OrderNumber = journal.OEInv_Num;
				OrderEntryLineNumber = journal.OELine_Num;
				Provider = journal.Provider;
				JobNumber = journal.JobNumber;
				BatchNumber = journal.BatchNum;
				Group = journal.Group;
				APDetailComment = journal.APDetailComment;
				BatchNote = journal.BatchNote;
				TransferSeqNum = journal.TransferSeqNum;
				BC_Dep_SeqNum = journal.BC_Dep_SeqNum;
				GSTCodeSeqNum = journal.GSTCodeSeqNum;
				BC_Dep_XFerChkAct = journal.BC_Dep_XFerChkAct;
				InsertedBy = journal.InsertedBy;
				InsertedDateTime = journal.InsertedDateTime;
				LastChangedBy = journal.LastChangedBy;
				LastChangedDateTime = journal.LastChangedDateTime;
				Imported = journal.Imported;
				// HasAttachments is the only Has* flag copied from the row, so converted rows keep
				// -1 in every other flag.
				HasAttachments = journal.HasAttachments;
				StoreCaptionLong = journal.StoreCaptionLong;
				StoreCaptionShort = journal.StoreCaptionShort;
			}
		}

		/// <summary>
		/// Returns the fixed type name rather than any of the row's content.
		/// </summary>
		public override string ToString()
		{
			return "JournalDataRowJsonModel";
		}

		/// <summary>
		/// Two instances are equal when both are JournalDataRowJsonModel and share the same SeqNum,
		/// whatever their other fields hold. As a result, all default instances, which have SeqNum
		/// 0, compare equal to each other.
		/// </summary>
		public override bool Equals( object obj )
		{
			return null != obj && ( obj is JournalDataRowJsonModel ) && ( ( JournalDataRowJsonModel )obj ).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			// Hashes SeqNum only, consistent with Equals, so hash-based collections treat rows
			// with the same SeqNum as duplicates.
			return SeqNum.GetHashCode();
		}

		public static List<JournalDataRowJsonModel> ToJsonModel( List<JournalDataRow> models )
		{
			// A null input list gives an empty list, not null. Each element, including a null one,
			// becomes one model, so the output has as many entries as the input, in the same
			// order.
			List<JournalDataRowJsonModel> result = new List<JournalDataRowJsonModel>();
			if ( null != models )
			{
				foreach ( JournalDataRow dataRow in models )
				{
					result.Add( new JournalDataRowJsonModel( dataRow ) );
				}
			}
			return result;
		}
	}
}
