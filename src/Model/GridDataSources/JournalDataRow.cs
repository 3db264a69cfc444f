/*
 * Reads journal entries from the Journal table into grid row objects and writes each one out as a
 * CSV record. List attaches a command to the find object, sets the SELECT text and lets the find
 * build its filter on that command. It then loads the store, account and sub-account lookup
 * dictionaries once and hands them to the private constructor for every row read. The constructor
 * reads columns by position, so its ordinals must follow the SELECT list exactly. WriteRecord
 * emits a fixed column order and puts the amount under Debit or Credit by transaction type.
 */
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// Rows are built only by List, because the constructor is private. Of the Has* counters only
    /// HasAttachments comes from the query; the rest are set to -1 or return -1.
    /// </summary>
    public class JournalDataRow : ICommunicationsCounts, ICSVWriter
    {
        /// <summary>
        /// Reads ordinals 0 to 33 with typed getters matching the SELECT in List. Ordinal 33 is the
        /// attachment count subquery. Only ordinals 29 and 31 go through GetNullableDate into
        /// nullable properties.
        /// </summary>
        private JournalDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> instoresDCT, Dictionary<string, string> actDct, Dictionary<string, string> inSubAccountCodeDCT)
        {
            SeqNum = rs.GetInt32(0);
            Act_Code = rs.GetString(1);
            // Uses the same resolver and dictionary as AccountName further down; the two calls
            // differ only in the last argument.
            AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode(Act_Code, actDct, false);
            Sub_Act = rs.GetInt16(2);
            // The short sub-account is turned into a string for the lookup, and the lookup also
            // takes the account code.
            SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode(Act_Code, Sub_Act.ToString(), inSubAccountCodeDCT);
            Trans_Amt = rs.GetDouble(3);
            // The stored text becomes a JournalTranactionType here, and WriteRecord compares that
            // value to Debit to pick the column.
            Trans_Type = rs.GetString(4).FromDatabaseValue();
            Description = rs.GetString(5);
            Chk_Num = rs.GetString(6);
            // The raw cycle text passes through EvalStringIgnoreTab before it is stored, and Group
            // is later derived from this processed value.
            _Cycle = rs.GetString(7).EvalStringIgnoreTab();
            Inv_Num = rs.GetString(8);
            Trans_Date = Date.DateFromString(rs.GetString(9));
            Comment = rs.GetString(10);
            Store_Loc = rs.GetInt32(11);
            PONumber = rs.GetString(12);
            Supplier = rs.GetString(13);
            RollItem_Num = rs.GetString(14);
            ItemSeqNum = rs.GetInt32(15);
            BOL = rs.GetString(16);
            OEInv_Num = rs.GetString(17);
            OELine_Num = rs.GetInt32(18);
            Provider = rs.GetString(19);
            JobNumber = rs.GetString(20);
            BatchNum = rs.GetInt32(21);
            APDetailComment = rs.GetString(22);
            BatchNote = rs.GetString(23);
            TransferSeqNum = rs.GetInt32(24);
            BC_Dep_SeqNum = rs.GetInt32(25);
            GSTCodeSeqNum = rs.GetInt32(26);
            BC_Dep_XFerChkAct = rs.GetString(27);
            InsertedBy = rs.GetString(28);
            InsertedDateTime = rs.GetNullableDate(29);
            LastChangedBy = rs.GetString(30);
            LastChangedDateTime = rs.GetNullableDate(31);
            // The stored byte becomes the bool Imported through ConvertType with false as its
            // second argument.
            Imported = Utilities.ConvertType(rs.GetByte(32),false);
            // The notes, remarks, contacts, PDF history and order tracking counts are not queried
            // and are fixed at -1.
            HasNotes = -1;
            HasRemarks = -1;
            // This is the count of ZENLAVOPict rows whose ParamOne equals this row's BatchNum and
            // whose InvType is 28. Every journal row in the same batch gets the same count.
            HasAttachments = rs.GetInt32(33);
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            // Both store captions are copied from one resolved StoreDisplay, so they always
            // describe the same Store_Loc.
            StoreDisplay storeDisp = StoreResolver.ResolveDisplayStore(Store_Loc, instoresDCT, false);
            StoreCaptionLong = storeDisp.StoreCaptionLong;
            StoreCaptionShort = storeDisp.StoreCaptionShort;

            AccountName = AccountCodeResolver.ResolveDisplayAccountCode(Act_Code, actDct, true);
            // Must run after _Cycle is assigned, since GetGroup reads it.
            Group = JournalInformationDataRow.GetGroup(_Cycle);
        }

        #region Properties

        public int SeqNum
        {
            get;
            internal set;
        }

        public string Act_Code
        {
            get;
            set;
        }

        public string AccountName
        {
            get;
            set;
        }

        public short Sub_Act
        {
            get;
            set;
        }

        public double Trans_Amt
        {
            get;
            set;
        }

        public JournalTranactionType Trans_Type
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string Chk_Num
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the cycle after EvalStringIgnoreTab, not the raw column text.
        /// </summary>
        public string _Cycle
        {
            get;
            set;
        }

        public string Inv_Num
        {
            get;
            set;
        }

        public Date Trans_Date
        {
            get;
            set;
        }

        public string Comment
        {
            get;
            set;
        }

        public int Store_Loc
        {
            get;
            set;
        }

        public string PONumber
        {
            get;
            set;
        }

        public string Supplier
        {
            get;
            set;
        }

        public string RollItem_Num
        {
            get;
            set;
        }

        public int ItemSeqNum
        {
            get;
            set;
        }

        public string BOL
        {
            get;
            set;
        }

        public string OEInv_Num
        {
            get;
            set;
        }

        public int OELine_Num
        {
            get;
            set;
        }

        public string Provider
        {
            get;
            set;
        }

        public string JobNumber
        {
            get;
            set;
        }

        public int BatchNum
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public string APDetailComment
        {
            get;
            set;
        }

        public string BatchNote
        {
            get;
            set;
        }

        public int TransferSeqNum
        {
            get;
            set;
        }

        public int BC_Dep_SeqNum
        {
            get;
            set;
        }

        public int GSTCodeSeqNum
        {
            get;
            set;
        }

        public string BC_Dep_XFerChkAct
        {
            get;
            set;
        }


        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }
        public bool Imported
        {
            get;
            set;
        }


        #endregion
        #region GridModel
        
        public int HasNotes { get; set; }
        public int HasRemarks { get; set; }
        public int HasAttachments { get; set; }
        public int HasContacts { get; set; }
        public int HasPDFHistory { get; set; }
        public int HasOrderTracking { get; set; }
        /// <summary>
        /// Has no setter and always returns -1.
        /// </summary>
        public int HasInterofficeMail { get { return -1; } }

        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }
        public string AccountCodeCaption { get; internal set; }
        public string SubAccountCodeCaption { get; internal set; }

        /// <summary>
        /// Columns are added in a fixed order, and WriteRec closes the record. Changing the order
        /// or the header texts changes the CSV layout.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddDateColumn("Trans Date", Trans_Date);
            CSVOutput.AddColumn("Account Code", Act_Code);
            CSVOutput.AddColumn("Sub Code", Sub_Act);
            CSVOutput.AddColumn("Store", Store_Loc);
            CSVOutput.AddColumn("Description", Description);
            CSVOutput.AddColumn("Comment", Comment);
            CSVOutput.AddColumn("Batch", BatchNum);
            CSVOutput.AddColumn("AP Detail Comment", APDetailComment);

            // Only Debit rows put the amount in the Debit column; every other type goes to Credit.
            // For example, a 125.5 Debit row writes Debit 125.5 and Credit 0, and a 125.5 row of
            // any other type writes Debit 0 and Credit 125.5.
            if (Trans_Type == JournalTranactionType.Debit)
            {
                CSVOutput.AddColumn("Debit", Trans_Amt);
                CSVOutput.AddColumn("Credit", 0.0);
            }
            else
            {
                CSVOutput.AddColumn("Debit", 0.0);
                CSVOutput.AddColumn("Credit", Trans_Amt);
            }

            CSVOutput.AddColumn("Chk_Num", Chk_Num);
            CSVOutput.AddColumn("Inv_Num", Inv_Num);
            CSVOutput.AddColumn("PO", PONumber);
            CSVOutput.AddColumn("Supplier", Supplier);
            CSVOutput.AddColumn("Roll_Item_Num", RollItem_Num);
            CSVOutput.AddColumn("ItemSeqNum", ItemSeqNum);
            CSVOutput.AddColumn("BOL", BOL);
            CSVOutput.AddColumn("OEInv_Num", OEInv_Num);
            CSVOutput.AddColumn("OE_LineNum", OELine_Num);
            CSVOutput.AddColumn("Provider", Provider);
            // The header comes from the system configuration's JobNumberPrompt, so this column
            // name can differ between installations.
            CSVOutput.AddColumn(DbLogon.SystemConfiguration.OrderEntry.JobNumberPrompt, JobNumber);
            CSVOutput.AddColumn("Act. Name", AccountName);
            CSVOutput.AddColumn("Journal SeqNum", SeqNum);
            CSVOutput.AddColumn("Imported", Imported);
            // Ends the current record after all columns above are added.
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Returns an empty list when journalFind is null; any exception is passed on to the caller,
        /// so a failed query is not mistaken for no matches.
        /// </summary>
        public static List<JournalDataRow> List(JournalFind journalFind)
        {
            // Stays empty when journalFind is null or the query returns no rows.
            List<JournalDataRow> JournalDataRowListResult = new List<JournalDataRow>();
            if (journalFind != null)
            {
                // The command is disposed when this block ends, after the reader is done with it.
                using (SqlCommand saveJournalSqlCommand = DbLogon.SqlCommand)
                {
                    // The find keeps this command, so CommandText, BuildFilter and ExecuteReader
                    // all work on the same object.
                    journalFind.SqlCommand = saveJournalSqlCommand;
                    // Each selected column's position is the ordinal the constructor reads.
                    // Adding, removing or reordering columns means updating the constructor to
                    // match, and the trailing subquery must stay at ordinal 33.
                    journalFind.SqlCommand.CommandText = "SELECT [Journal].[SeqNum],[Journal].[Act_Code],[Journal].[Sub_Act],[Journal].[Trans_Amt],[Journal].[Trans_Type],[Journal].[Description],[Journal].[Chk_Num],[Journal].[_Cycle],[Journal].[Inv_Num],[Journal].[Trans_Date],[Journal].[Comment],[Journal].[Store_Loc],[Journal].[PONumber],[Journal].[Supplier],[Journal].[RollItem_Num],[Journal].[ItemSeqNum],[Journal].[BOL],[Journal].[OEInv_Num],[Journal].[OELine_Num],[Journal].[Provider],[Journal].[JobNumber],[Journal].[BatchNum],[Journal].[APDetailComment],[Journal].[BatchNote],[Journal].[TransferSeqNum],[Journal].[BC_Dep_SeqNum],[Journal].[GSTCodeSeqNum],[Journal].[BC_Dep_XFerChkAct],[Journal].[InsertedBy],[Journal].[InsertedDateTime],[Journal].[LastChangedBy],[Journal].[LastChangedDateTime],[Journal].[Imported],(SELECT COUNT(*) FROM[dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE[dbo].[Journal].[BatchNum] =[dbo].[ZENLAVOPict].[ParamOne] AND[dbo].[ZENLAVOPict].[InvType] = 28) FROM [dbo].[Journal] WITH(NOLOCK) ";
                    // Called after CommandText is set, so whatever the find does to the command
                    // applies to this query before it runs.
                    journalFind.BuildFilter(false);
                    // The lookup dictionaries are loaded once per call and shared by every row,
                    // instead of being resolved for each row.
                    Dictionary<int, StoreDisplay> inStoresDCT = StoreResolver.GetStoresDct();
                    Dictionary<string, string> actDct = AccountCodeResolver.GetAccountCodesDct(null);
                    Dictionary<string, string> inSubAccountCodeDCT = AccountCodeResolver.GetSubAccountCodesDct(null);
                    // The reader is disposed even if building a row throws, and the exception
                    // still reaches the caller.
                    using (SqlDataReader rs = journalFind.SqlCommand.ExecuteReader())
                        while (rs.Read())
                            JournalDataRowListResult.Add(new JournalDataRow(rs, inStoresDCT, actDct, inSubAccountCodeDCT));
                }
            }
            // Rows come back in the order the reader returned them.
            return JournalDataRowListResult;
        }

        #endregion

    }
}
