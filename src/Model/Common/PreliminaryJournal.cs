/*
 * Extends Journal with three JSON-serialized fields for display and origin: AccountName,
 * DisplayStore and FromJournal. Objects built from a reader are marked FromJournal, while the copy
 * constructor produces an unsaved copy with SeqNum 0 and FromJournal false. GetJournalForMonth
 * loads every journal row whose Trans_Date matches the year and month of a close date.
 * GetStoreActCodeKey builds a composite string key from a store and an account code.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
    [JsonObject]
    public class PreliminaryJournal : Journal
    {
        public PreliminaryJournal()
            : base()
        {
        }

        public PreliminaryJournal(SqlDataReader rs)
            : base(rs)
        {
            FromJournal = true;
        }

        /// <summary>
        /// Calls Journal's parameterless constructor implicitly. A null argument throws
        /// NullReferenceException. AccountName and DisplayStore are not copied and start null, and
        /// Trans_Amt is rounded to two decimals with MathHelper.Round.
        /// </summary>
        public PreliminaryJournal(PreliminaryJournal inPreliminaryJournal)
        {
            SeqNum = 0;
            Act_Code = inPreliminaryJournal.Act_Code;
            Sub_Act = inPreliminaryJournal.Sub_Act;
            Trans_Amt = MathHelper.Round(inPreliminaryJournal.Trans_Amt, 2);
            Trans_Type = inPreliminaryJournal.Trans_Type;
            Description = inPreliminaryJournal.Description;
            Chk_Num = inPreliminaryJournal.Chk_Num;
            _Cycle = inPreliminaryJournal._Cycle;
            Inv_Num = inPreliminaryJournal.Inv_Num;
            Trans_Date = inPreliminaryJournal.Trans_Date;
            Comment = inPreliminaryJournal.Comment;
            Store_Loc = inPreliminaryJournal.Store_Loc;
            PONumber = inPreliminaryJournal.PONumber;
            Supplier = inPreliminaryJournal.Supplier;
            RollItem_Num = inPreliminaryJournal.RollItem_Num;
            ItemSeqNum = inPreliminaryJournal.ItemSeqNum;
            BOL = inPreliminaryJournal.BOL;
            OEInv_Num = inPreliminaryJournal.OEInv_Num;
            OELine_Num = inPreliminaryJournal.OELine_Num;
            Provider = inPreliminaryJournal.Provider;
            JobNumber = inPreliminaryJournal.JobNumber;
            BatchNum = inPreliminaryJournal.BatchNum;
            APDetailComment = inPreliminaryJournal.APDetailComment;
            BatchNote = inPreliminaryJournal.BatchNote;
            TransferSeqNum = inPreliminaryJournal.TransferSeqNum;

            BC_Dep_SeqNum = inPreliminaryJournal.BC_Dep_SeqNum;
            GSTCodeSeqNum = inPreliminaryJournal.GSTCodeSeqNum;
            BC_Dep_XFerChkAct = inPreliminaryJournal.BC_Dep_XFerChkAct;
            Imported = inPreliminaryJournal.Imported;
            FromJournal = false;
        }
        [JsonProperty]
        public bool FromJournal { get; set; }
        [JsonProperty]
        public string AccountName { get; set; }
        [JsonProperty]
        public string DisplayStore { get; set; }

        /// <summary>
        /// Uses the inherited BASE_QUERY and compares Trans_Date with LIKE against the close date's
        /// year-month text, so Trans_Date is treated as text. There is no try/catch here, so
        /// database errors reach the caller instead of yielding an empty list.
        /// </summary>
        public static List<PreliminaryJournal> GetJournalForMonth(Date inCloseDate)
        {
            List<PreliminaryJournal> preliminaryJournals = new List<PreliminaryJournal>();
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY + " Where Trans_Date Like @P1";
                SqlHelper.AddWithLikeValue(command, "@P1", inCloseDate.ToYearMonth(), true);
                using (SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        PreliminaryJournal preliminaryJournal = new PreliminaryJournal(rs);
                        preliminaryJournals.Add(preliminaryJournal);
                    }
                }
            }
            return preliminaryJournals;
        }

        /// <summary>
        /// For example, store 12 with account code "4000" gives "12|4000".
        /// </summary>
        public static string GetStoreActCodeKey(int inStore, string inActCode)
        {
            return inStore.ToString() + "|" + inActCode;
        }
    }
}
