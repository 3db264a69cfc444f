/*
 * Carries a Journal row through JSON for Newtonsoft.Json. The public constructor copies all
 * thirty-two fields from a Journal. GenerateModel writes them back onto the Journal that
 * Journal.Get returns for SeqNum, or onto a new Journal when Get returns null. Trans_Date goes
 * through ZenlavoDateConverter. Identity for Equals and GetHashCode rests on SeqNum alone, so the
 * other fields never affect comparison.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class JournalJsonModel
	{
		/// <summary>
		/// The deserializer calls this through the attribute. Strings default to empty rather than
		/// null and numbers to zero. Trans_Date and both audit timestamps default to null, and
		/// Imported to false, so a JSON body that omits a field still produces these values.
		/// </summary>
		[JsonConstructor]
		private JournalJsonModel()
		{
			SeqNum = 0;
			Act_Code = "";
			Sub_Act = 0;
			Trans_Amt = 0.0;
			Trans_Type = "";
			Description = "";
			Chk_Num = "";
			Inv_Num = "";
			Trans_Date = null;
			Comment = "";
			Store_Loc = 0;
			PONumber = "";
			Supplier = "";
			RollItem_Num = "";
			ItemSeqNum = 0;
			BOL = "";
			OEInv_Num = "";
			OELine_Num = 0;
			Provider = "";
			JobNumber = "";
			BatchNum = 0;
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
		}

		/// <summary>
		/// A null journal leaves every default, so the result has SeqNum 0 and empty strings.
		/// </summary>
		public JournalJsonModel(Journal journal) : this()
		{
			if (journal != null)
			{
				SeqNum = journal.SeqNum;
				Act_Code = journal.Act_Code;
				Sub_Act = journal.Sub_Act;
				Trans_Amt = journal.Trans_Amt;
				Trans_Type = journal.Trans_Type;
				Description = journal.Description;
				Chk_Num = journal.Chk_Num;
				Inv_Num = journal.Inv_Num;
				Trans_Date = journal.Trans_Date;
				Comment = journal.Comment;
				Store_Loc = journal.Store_Loc;
				PONumber = journal.PONumber;
				Supplier = journal.Supplier;
				RollItem_Num = journal.RollItem_Num;
				ItemSeqNum = journal.ItemSeqNum;
				BOL = journal.BOL;
				OEInv_Num = journal.OEInv_Num;
				OELine_Num = journal.OELine_Num;
				Provider = journal.Provider;
				JobNumber = journal.JobNumber;
				BatchNum = journal.BatchNum;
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
			}
		}
		
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public string Act_Code { get; set; }
		/// <summary>
		/// Sub_Act is a short, so a JSON number outside -32768 to 32767 cannot be read into it and
		/// deserialization fails.
		/// </summary>
		[JsonProperty]
		public short Sub_Act { get; set; }
		/// <summary>
		/// Trans_Amt is a double, so JSON number text such as 12.10 is parsed to the nearest double
		/// value.
		/// </summary>
		[JsonProperty]
		public double Trans_Amt { get; set; }
		[JsonProperty]
		public string Trans_Type { get; set; }
		[JsonProperty]
		public string Description { get; set; }
		[JsonProperty]
		public string Chk_Num { get; set; }
		[JsonProperty]
		public string Inv_Num { get; set; }
		/// <summary>
		/// Trans_Date is a custom Date type, so it is read and written through
		/// ZenlavoDateConverter rather than as a DateTime.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date Trans_Date { get; set; }
		[JsonProperty]
		public string Comment { get; set; }
		[JsonProperty]
		public int Store_Loc { get; set; }
		[JsonProperty]
		public string PONumber { get; set; }
		[JsonProperty]
		public string Supplier { get; set; }
		[JsonProperty]
		public string RollItem_Num { get; set; }
		[JsonProperty]
		public int ItemSeqNum { get; set; }
		[JsonProperty]
		public string BOL { get; set; }
		[JsonProperty]
		public string OEInv_Num { get; set; }
		[JsonProperty]
		public int OELine_Num { get; set; }
		[JsonProperty]
		public string Provider { get; set; }
		[JsonProperty]
		public string JobNumber { get; set; }
		[JsonProperty]
		public int BatchNum { get; set; }
		[JsonProperty]
		public string APDetailComment { get; set; }
		[JsonProperty]
		public string BatchNote { get; set; }
		[JsonProperty]
		public int TransferSeqNum { get; set; }
		[JsonProperty]
		public int BC_Dep_SeqNum { get; set; }
		[JsonProperty]
		public int GSTCodeSeqNum { get; set; }
		[JsonProperty]
		public string BC_Dep_XFerChkAct { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		/// <summary>
		/// Imported is false when the JSON leaves it out.
		/// </summary>
		[JsonProperty]
		public bool Imported { get; set; }

		/// <summary>
		/// Looks up the stored Journal by SeqNum first, and fills a new Journal if Get returns
		/// null. All thirty-two fields are then assigned, so the JSON values, including InsertedBy
		/// and Imported, replace whatever the found Journal held.
		/// </summary>
		public Journal GenerateModel()
		{
			Journal journal = Journal.Get(SeqNum);
			if (journal == null)
			{
				journal = new Journal();
			}

			journal.SeqNum = SeqNum;
			journal.Act_Code = Act_Code;
			journal.Sub_Act = Sub_Act;
			journal.Trans_Amt = Trans_Amt;
			journal.Trans_Type = Trans_Type;
			journal.Description = Description;
			journal.Chk_Num = Chk_Num;
			journal.Inv_Num = Inv_Num;
			journal.Trans_Date = Trans_Date;
			journal.Comment = Comment;
			journal.Store_Loc = Store_Loc;
			journal.PONumber = PONumber;
			journal.Supplier = Supplier;
			journal.RollItem_Num = RollItem_Num;
			journal.ItemSeqNum = ItemSeqNum;
			journal.BOL = BOL;
			journal.OEInv_Num = OEInv_Num;
			journal.OELine_Num = OELine_Num;
			journal.Provider = Provider;
			journal.JobNumber = JobNumber;
			journal.BatchNum = BatchNum;
			journal.APDetailComment = APDetailComment;
			journal.BatchNote = BatchNote;
			journal.TransferSeqNum = TransferSeqNum;
			journal.BC_Dep_SeqNum = BC_Dep_SeqNum;
			journal.GSTCodeSeqNum = GSTCodeSeqNum;
			journal.BC_Dep_XFerChkAct = BC_Dep_XFerChkAct;
			journal.InsertedBy = InsertedBy;
			journal.InsertedDateTime = InsertedDateTime;
			journal.LastChangedBy = LastChangedBy;
			journal.LastChangedDateTime = LastChangedDateTime;
			journal.Imported = Imported;
			
			return journal;
		}

		public override string ToString()
		{
			return "JournalJsonModel";
		}

		/// <summary>
		/// Two models with equal SeqNum are equal regardless of amount, date or account.
		/// GetHashCode hashes the same key, so the two stay consistent in dictionaries and sets.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!(obj is JournalJsonModel)) return false;
			return (((JournalJsonModel)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty result. Each entry, even a null one, produces one model, so
		/// the output count equals the input count.
		/// </summary>
		public static List<JournalJsonModel> ToJsonModel(List<Journal> models)
		{
			List<JournalJsonModel> jsonModelList = new List<JournalJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					jsonModelList.Add(new JournalJsonModel(model));
				}
			}
			return jsonModelList;
		}
	}
}
