using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.BusinessLogic.Receiving;

#pragma warning disable 1591 // disable warnings on XML comments not being present

namespace Zenlavo.Model.Common 
{
    /// <summary>
    /// Represents an instance of a row in the database table RollHst.
    /// </summary>
    /// <remarks>
    /// NOTE: This file was automatically generated and should NOT be manually modified.
    ///       Instead, update StoreGenerator and regenerate a new model file.
    /// </remarks>
    public class RollHst : AbstractModel
    {
        /*========================================================================================
         * START USER EDITABLE REGION
         *======================================================================================*/

        #region User Additions and Overrides

        /// <summary>
        /// Constructs a new instance of the RollHst entity.
        /// </summary>
        internal RollHst(PurOrder purchaseOrder, RollInventory rollInventory, bool forOrder):this()
        {
            // With a null rollInventory every field keeps the defaults set by the parameterless
            // constructor. purchaseOrder is read only inside this block.
            if (rollInventory != null)
            {
                Status = "N";
                Del_Date = null; // PON
                Date_Rcvd = null; // PON
                Inv_Num = "";
                Line_Num = 0;
                Roll_Num = rollInventory.Roll_Num;
                Job_Name = "";//Loc_Id
                Amt_Used = 0;
                // Length and cost come from the purchase order, not from the inventory record.
                Beg_Length = purchaseOrder.PoLength;
                CustLineSeqNum = 0;
                DelTktDate = null;
                // forOrder selects the supplier and a truck remark with the bare PO number.
                // Otherwise the manufacturer and the formatted PO/line number are used.
                if (forOrder)
                {
                    Cust_Name = purchaseOrder.Supplier;
                    Remarks = "*NEW ROLL* PO TRUCK:" + purchaseOrder.PoNum;
                }
                else
                {
                    Cust_Name = purchaseOrder.Manufacturer;
                    Remarks = "*NEW ROLL* PO:" + PurOrder.FormatPurchaseOrderNumber(purchaseOrder.PoNum, purchaseOrder.PoLine);
                }
                Trans_Date = Types.Date.Now;
                Grs_Cost = purchaseOrder.QuotedPrice;
                AdjustmentID = 0;
            }
        }
        /// <summary>
        /// Gets or sets an instance of the <see cref="RollHistoryStatusFlag"/> enum, indirectly controlling what is stored in the <see cref="Status"/> field
        /// </summary>
        public Flags.RollHistoryStatusFlag StatusFlag
        {
            // Status is the stored form; this maps it to and from the enum, so setting the flag
            // changes Status and is saved like any other Status change.
            get { return Flags.RollHistoryStatusHelper.GetRollHistoryStatus(this.Status); }
            set { this.Status = Flags.RollHistoryStatusHelper.GetRollHistoryStatus(value); }
        }

        /// <summary>
        /// Returns null when rollInventory is null, when a status 'N' history row already exists
        /// for the roll, or when the save fails. Callers cannot tell these cases apart.
        /// </summary>
        public static RollHst CreateHistory(RollInventory rollInventory, string source)
        {
            RollHst rollHistory = null;
            if (rollInventory != null && !CheckRollHstExist(rollInventory.Roll_Num))
            {
                rollHistory = new RollHst();
                rollHistory.Status = "N";
                rollHistory.Del_Date = null; // PON
                // A missing receive date falls back to today so the new row always carries one.
                rollHistory.Date_Rcvd = rollInventory.Date_Rcvd != null? rollInventory.Date_Rcvd : Types.Date.Now;
                rollHistory.Inv_Num = "";
                rollHistory.Line_Num = 0;
                rollHistory.Roll_Num = rollInventory.Roll_Num;
                rollHistory.Job_Name = "";
                rollHistory.Cust_Name = rollInventory.Supplier;
                rollHistory.Beg_Length = rollInventory.Beg_Length;
                rollHistory.Amt_Used = 0;
                // source is appended as given. For example, a source of "INV" gives the remark
                // "*NEW*INV".
                rollHistory.Remarks = "*NEW*" + source;
                rollHistory.Trans_Date = Types.Date.Now;
                rollHistory.Grs_Cost = rollInventory.Grs_Cost;
                if (rollHistory.Save().IsError)
                    rollHistory = null;
                return rollHistory;
            }
            return rollHistory;
        }

        /// <summary>
        /// Only status 'N' rows of the old roll number are changed. The roll number, length, cost
        /// and receive date are all replaced from rollInventory. The result comes from
        /// SqlHelper.ExecuteUpdate.
        /// </summary>
        public static bool UpdateHistory(string initialRollNumber,  RollInventory rollInventory)
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "UPDATE [dbo].[RollHst] SET [Roll_Num]=@NewRoll_Num,[Beg_Length]=@Beg_Length,[Grs_Cost]=@Grs_Cost,[Date_Rcvd]=@Date_Rcvd WHERE [Roll_Num]=@Roll_Num AND [Status]='N'";
                command.AddWithValue("@NewRoll_Num", rollInventory.Roll_Num);
                command.AddWithValue("@Beg_Length", rollInventory.Beg_Length);
                command.AddWithValue("@Grs_Cost", rollInventory.Grs_Cost);
                // The date is sent as its string form, falling back to today when missing.
                command.AddWithValue("@Date_Rcvd", rollInventory.Date_Rcvd != null ? rollInventory.Date_Rcvd.ToString() : Types.Date.Now.ToString());
                command.AddWithValue("@Roll_Num", initialRollNumber);
                return SqlHelper.ExecuteUpdate(command);
            }
        }

        /// updates the Grs_Cost for roll history

        public static bool UpdateHistoryGrossCosts(List<ReceivedRollHistory> rollHistories, string rollNumber, double grossCost)
        {
            bool results = true;

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "UPDATE [dbo].[RollHst] SET [Roll_Num]=@NewRoll_Num,[Grs_Cost]=@Grs_Cost " +
                                      "WHERE [Roll_Num]=@Roll_Num AND [Inv_Num]=@Inv_Num AND [Line_Num]=@Line_Num";
                command.AddWithValue("@NewRoll_Num", rollNumber);
                command.AddWithValue("@Grs_Cost", grossCost);
                // Sizes and types are fixed here because the values are reassigned inside the loop
                // rather than inferred per call.
                command.Parameters.Add(new SqlParameter("@Roll_Num", SqlDbType.VarChar, 13));
                command.Parameters.Add(new SqlParameter("@Inv_Num", SqlDbType.VarChar, 22));
                command.Parameters.Add(new SqlParameter("@Line_Num", SqlDbType.SmallInt));
                foreach (var history in rollHistories)
                {
                    command.Parameters["@Roll_Num"].Value = history.InitialRollNumber;
                    command.Parameters["@Inv_Num"].Value = history.InvoiceNumber;
                    command.Parameters["@Line_Num"].Value = history.LineNumber;
                    // One failed update makes the overall result false, but the remaining
                    // histories are still processed. An empty list returns true.
                    results &= SqlHelper.ExecuteUpdate(command);
                }

                return results;
            }
        }

        /// <summary>
        /// Counts only status 'N' rows, read with NOLOCK, so rows from uncommitted transactions are
        /// counted too.
        /// </summary>
        public static bool CheckRollHstExist(string rollNumber)
        {
            bool result = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = "SELECT COUNT(*) FROM [dbo].[RollHst] WITH(NOLOCK) WHERE [Roll_Num]=@RollNum AND [Status]='N'";
                command.AddWithValue("@RollNum", rollNumber);
                result = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }
            return result;
        }

        /// <summary>
        /// A blank or whitespace invoice number and a line number of 0 or less are not used as
        /// filters. Rows return in SeqNum order.
        /// </summary>
        public static List<RollHst> Get(string inRoll_Num, string inInv_Num = null, int lineNumber = 0) 
        {
            var result = new List<RollHst>();

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY + " WHERE [Roll_Num]=@P1";
                command.AddWithValue("@P1", inRoll_Num);


                if(!string.IsNullOrWhiteSpace(inInv_Num))
                {
                    command.CommandText += " AND [Inv_Num]=@P2";
                    command.AddWithValue("@P2", inInv_Num);
                }
                if (lineNumber > 0)
                {
                    command.CommandText += " AND [Line_Num]=@P3";
                    command.AddWithValue("@P3", lineNumber);
                }

                command.CommandText += " ORDER BY [SeqNum] ASC";

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(new RollHst(reader));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets a list of RollHst records by the roll number, only grabbing the rolls that have not yet been acted upon.  This is useful
        /// in returning a list of items that should be loaded into ewz.
        /// </summary>
        /// <param name="rollNumber"></param>
        /// <returns></returns>
        public static List<RollHst> GetOnOrderRecord(string rollNumber)
        {
            List<RollHst> rollHistory = new List<RollHst>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Only status 'O' rows, shortest starting length first.
                    command.CommandText = BASE_QUERY + " WHERE [Roll_Num]=@RollNum AND [Status]='O' ORDER BY [Beg_Length] ASC"; ;
                    SqlHelper.DumpSqlCommand(command);
                    command.AddWithValue("@RollNum", rollNumber);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rollHistory.Add(new RollHst(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                rollHistory = new List<RollHst>();
            }

            return rollHistory;
        }

        /// Gets a list of RollHst records by the PO Number
        public static List<RollHst> GetByPONumber(string poNumber, bool UseLike = false)
        {
            var result = new List<RollHst>();

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                if (!UseLike)
                {
                    command.CommandText = BASE_QUERY + " Where [Roll_Num] IN " +
                                                "(Select [Roll_Num] FROM " +
                                                "RollInventory with (NOLOCK) " +
                                                "WHERE [PONumber] = @PONumber)";
                    command.AddWithValue("@PONumber", poNumber);

                    command.CommandText += " ORDER BY [Roll_Num], [Status]";
                }
                else
                {
                    command.CommandText = BASE_QUERY + " Where [Roll_Num] IN " +
                                                "(Select [Roll_Num] FROM " +
                                                "RollInventory with (NOLOCK) " +
                                                "WHERE [PONumber] LIKE @PONumber)";
                    // The wildcard handling is done by AddWithLikeValue; poNumber is passed as
                    // given.
                    command.AddWithLikeValue("@PONumber", poNumber, true);

                    command.CommandText += " ORDER BY [Roll_Num], [SeqNum]";
                }

                SqlHelper.DumpSqlCommand(command);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(new RollHst(reader));
                    }
                }
            }

            return result;
        }

        #endregion

        /*========================================================================================
         * END USER EDITABLE REGION
         *======================================================================================*/

        #region Constants

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RollHst).FullName);

        /// <summary>
        /// The name of the underlying database table.
        /// </summary>
        public static readonly string TABLE = "RollHst";

        /// <summary>
        /// The column name of the <see cref="SeqNum"/> field.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// The column name of the <see cref="Status"/> field.
        /// </summary>
        public static readonly string CN_Status = "Status";

        /// <summary>
        /// The column name of the <see cref="Del_Date"/> field.
        /// </summary>
        public static readonly string CN_Del_Date = "Del_Date";

        /// <summary>
        /// The maximum size of the <see cref="Del_Date"/> field.
        /// </summary>
        public static readonly int DEL_DATE_SIZE = 9;

        /// <summary>
        /// The column name of the <see cref="Date_Rcvd"/> field.
        /// </summary>
        public static readonly string CN_Date_Rcvd = "Date_Rcvd";

        /// <summary>
        /// The maximum size of the <see cref="Date_Rcvd"/> field.
        /// </summary>
        public static readonly int DATE_RCVD_SIZE = 9;

        /// <summary>
        /// The column name of the <see cref="Inv_Num"/> field.
        /// </summary>
        public static readonly string CN_Inv_Num = "Inv_Num";

        /// <summary>
        /// The maximum size of the <see cref="Inv_Num"/> field.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 22;

        /// <summary>
        /// The column name of the <see cref="Line_Num"/> field.
        /// </summary>
        public static readonly string CN_Line_Num = "Line_Num";

        /// <summary>
        /// The column name of the <see cref="Roll_Num"/> field.
        /// </summary>
        public static readonly string CN_Roll_Num = "Roll_Num";

        /// <summary>
        /// The maximum size of the <see cref="Roll_Num"/> field.
        /// </summary>
        public static readonly int ROLL_NUM_SIZE = 12;

        /// <summary>
        /// The column name of the <see cref="Job_Name"/> field.
        /// </summary>
        public static readonly string CN_Job_Name = "Job_Name";

        /// <summary>
        /// The maximum size of the <see cref="Job_Name"/> field.
        /// </summary>
        public static readonly int JOB_NAME_SIZE = 20;

        /// <summary>
        /// The column name of the <see cref="Cust_Name"/> field.
        /// </summary>
        public static readonly string CN_Cust_Name = "Cust_Name";

        /// <summary>
        /// The maximum size of the <see cref="Cust_Name"/> field.
        /// </summary>
        public static readonly int CUST_NAME_SIZE = 80;

        /// <summary>
        /// The column name of the <see cref="Amt_Used"/> field.
        /// </summary>
        public static readonly string CN_Amt_Used = "Amt_Used";

        /// <summary>
        /// The column name of the <see cref="Beg_Length"/> field.
        /// </summary>
        public static readonly string CN_Beg_Length = "Beg_Length";

        /// <summary>
        /// The column name of the <see cref="CustLineSeqNum"/> field.
        /// </summary>
        public static readonly string CN_CustLineSeqNum = "CustLineSeqNum";

        /// <summary>
        /// The column name of the <see cref="DelTktDate"/> field.
        /// </summary>
        public static readonly string CN_DelTktDate = "DelTktDate";

        /// <summary>
        /// The column name of the <see cref="Remarks"/> field.
        /// </summary>
        public static readonly string CN_Remarks = "Remarks";

        /// <summary>
        /// The maximum size of the <see cref="Remarks"/> field.
        /// </summary>
        public static readonly int REMARKS_SIZE = 200;

        /// <summary>
        /// The column name of the <see cref="Trans_Date"/> field.
        /// </summary>
        public static readonly string CN_Trans_Date = "Trans_Date";

        /// <summary>
        /// The maximum size of the <see cref="Trans_Date"/> field.
        /// </summary>
        public static readonly int TRANS_DATE_SIZE = 8;

        /// <summary>
        /// The column name of the <see cref="Grs_Cost"/> field.
        /// </summary>
        public static readonly string CN_Grs_Cost = "Grs_Cost";

        /// <summary>
        /// The column name of the <see cref="AdjustmentID"/> field.
        /// </summary>
        public static readonly string CN_AdjustmentID = "AdjustmentID";

        /// <summary>
        /// The column name of the <see cref="InsertedBy"/> field.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The maximum size of the <see cref="InsertedBy"/> field.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// The column name of the <see cref="InsertedDateTime"/> field.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The column name of the <see cref="LastChangedBy"/> field.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The maximum size of the <see cref="LastChangedBy"/> field.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column name of the <see cref="LastChangedDateTime"/> field.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion // Constants

        #region Fields

        private int _seqNum;
        private string _status;
        private Types.Date _del_Date;
        private Types.Date _date_Rcvd;
        private string _inv_Num;
        private short _line_Num;
        private string _roll_Num;
        private string _job_Name;
        private string _cust_Name;
        private double _amt_Used;
        private double _beg_Length;
        private int _custLineSeqNum;
        private Types.Date _delTktDate;
        private string _remarks;
        private Types.Date _trans_Date;
        private double _grs_Cost;
        private int _adjustmentID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new instance of the RollHst entity.
        /// </summary>
        public RollHst()
        {
            // Each field and its cached copy start equal, so a fresh object has no pending changes
            // until a property is set.
            SeqNum = _seqNum = 0;
            Status = _status = "";
            Del_Date = _del_Date = null;
            Date_Rcvd = _date_Rcvd = null;
            Inv_Num = _inv_Num = "";
            Line_Num = _line_Num = 0;
            Roll_Num = _roll_Num = "";
            Job_Name = _job_Name = "";
            Cust_Name = _cust_Name = "";
            Amt_Used = _amt_Used = 0d;
            Beg_Length = _beg_Length = 0d;
            CustLineSeqNum = _custLineSeqNum = 0;
            DelTktDate = _delTktDate = null;
            Remarks = _remarks = "";
            Trans_Date = _trans_Date = null;
            Grs_Cost = _grs_Cost = 0d;
            AdjustmentID = _adjustmentID = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new row
        /// rather than updating the source row.
        /// </summary>
        public RollHst(RollHst rollhst, bool clearPrimaryKey = true) : this()
        {
            if (rollhst != null)
            {
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = rollhst.SeqNum;
                Status = _status = rollhst.Status;
                Del_Date = _del_Date = rollhst.Del_Date;
                Date_Rcvd = _date_Rcvd = rollhst.Date_Rcvd;
                Inv_Num = _inv_Num = rollhst.Inv_Num;
                Line_Num = _line_Num = rollhst.Line_Num;
                Roll_Num = _roll_Num = rollhst.Roll_Num;
                Job_Name = _job_Name = rollhst.Job_Name;
                Cust_Name = _cust_Name = rollhst.Cust_Name;
                Amt_Used = _amt_Used = rollhst.Amt_Used;
                Beg_Length = _beg_Length = rollhst.Beg_Length;
                CustLineSeqNum = _custLineSeqNum = rollhst.CustLineSeqNum;
                DelTktDate = _delTktDate = rollhst.DelTktDate;
                Remarks = _remarks = rollhst.Remarks;
                Trans_Date = _trans_Date = rollhst.Trans_Date;
                Grs_Cost = _grs_Cost = rollhst.Grs_Cost;
                AdjustmentID = _adjustmentID = rollhst.AdjustmentID;
                InsertedBy = _insertedBy = rollhst.InsertedBy;
                InsertedDateTime = _insertedDateTime = rollhst.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rollhst.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rollhst.LastChangedDateTime;
                // The copied values become the cached baseline, so a Save right after copying
                // writes nothing unless fields are then changed.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Fields and their cached copies both come from the current reader row. The reader must
        /// already be positioned by Read().
        /// </summary>
        internal RollHst(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        private void Init(SqlDataReader rs)
        {
            // Column ordinals follow the column order in BASE_QUERY. Adding or reordering a column
            // there requires matching changes here.
            SeqNum = _seqNum = rs.GetInt32(0);
            Status = _status = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Del_Date = _del_Date = Types.Date.DateFromString(rs.GetString(2));
            Date_Rcvd = _date_Rcvd = Types.Date.DateFromString(rs.GetString(3));
            Inv_Num = _inv_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Line_Num = _line_Num = rs.GetInt16(5);
            Roll_Num = _roll_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Job_Name = _job_Name = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Cust_Name = _cust_Name = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Amt_Used = _amt_Used = rs.GetDouble(9);
            Beg_Length = _beg_Length = rs.GetDouble(10);
            CustLineSeqNum = _custLineSeqNum = rs.GetInt32(11);
            DelTktDate = _delTktDate = Types.Date.DateFromString(rs.GetString(12));
            Remarks = _remarks = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Trans_Date = _trans_Date = Types.Date.DateFromString(rs.GetString(14));
            Grs_Cost = _grs_Cost = rs.GetDouble(15);
            AdjustmentID = _adjustmentID = rs.GetInt32(16);
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 18);
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 20);
        }

        /// <summary>
        /// SeqNum is not taken from the source, and the cached values are not updated here. A later
        /// Save on an existing row therefore writes every merged field that differs from what was
        /// last loaded.
        /// </summary>
        public void Merge(RollHst rollhst)
        {
            if (rollhst != null)
            {
                Status = rollhst.Status;
                Del_Date = rollhst.Del_Date;
                Date_Rcvd = rollhst.Date_Rcvd;
                Inv_Num = rollhst.Inv_Num;
                Line_Num = rollhst.Line_Num;
                Roll_Num = rollhst.Roll_Num;
                Job_Name = rollhst.Job_Name;
                Cust_Name = rollhst.Cust_Name;
                Amt_Used = rollhst.Amt_Used;
                Beg_Length = rollhst.Beg_Length;
                CustLineSeqNum = rollhst.CustLineSeqNum;
                DelTktDate = rollhst.DelTktDate;
                Remarks = rollhst.Remarks;
                Trans_Date = rollhst.Trans_Date;
                Grs_Cost = rollhst.Grs_Cost;
                AdjustmentID = rollhst.AdjustmentID;
                InsertedBy = rollhst.InsertedBy;
                InsertedDateTime = rollhst.InsertedDateTime;
                LastChangedBy = rollhst.LastChangedBy;
                LastChangedDateTime = rollhst.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Public Properties

        #region SeqNum
        /// <summary>
        /// Gets the value of SeqNum
        /// </summary>
        public int SeqNum { get; internal set; }

        #endregion // SeqNum

        #region Status

        /// <summary>
        /// Gets or sets the value of Status
        /// </summary>
        /// <remarks>
        /// RollHist.Status nvarchar (1,0)
        /// </remarks>
        public string Status { get; set; }
        #endregion // Status

        #region Del_Date

        /// <summary>
        /// Gets or sets the value of Del_Date
        /// </summary>
        /// <remarks>
        /// this is really PON.  
        /// RollHist.Del_Date nvarchar (8,0)
        /// </remarks>
        public Types.Date Del_Date { get; set; }
        #endregion // Del_Date

        #region Date_Rcvd

        /// <summary>
        /// Gets or sets the value of Date_Rcvd
        /// </summary>
        /// <remarks>
        /// this is really PON.  
        /// RollHist.Date_Rcvd nvarchar (8,0)
        /// </remarks>
        public Types.Date Date_Rcvd { get; set; }
        #endregion // Date_Rcvd

        #region Inv_Num

        /// <summary>
        /// Gets or sets the value of Inv_Num
        /// </summary>
        /// <remarks>
        /// RollHist.Inv_Num nvarchar (22,0)
        /// </remarks>
        public string Inv_Num { get; set; }
        #endregion // Inv_Num

        #region Line_Num

        /// <summary>
        /// Gets or sets the value of Line_Num
        /// </summary>
        /// <remarks>
        /// the ADR record number.  
        /// RollHist.Line_Num smallint
        /// </remarks>
        public short Line_Num { get; set; }
        #endregion // Line_Num

        #region Roll_Num

        /// <summary>
        /// Gets or sets the value of Roll_Num
        /// </summary>
        /// <remarks>
        /// RollHist.Roll_Num nvarchar (12,0)
        /// </remarks>
        public string Roll_Num { get; set; }
        #endregion // Roll_Num

        #region Job_Name

        /// <summary>
        /// Gets or sets the value of Job_Name
        /// </summary>
        /// <remarks>
        /// RollHist.Job_Name nvarchar (20,0)
        /// </remarks>
        public string Job_Name { get; set; }
        #endregion // Job_Name

        #region Cust_Name

        /// <summary>
        /// Gets or sets the value of Cust_Name
        /// </summary>
        /// <remarks>
        /// RollHist.Cust_Name nvarchar (80,0)
        /// </remarks>
        public string Cust_Name { get; set; }
        #endregion // Cust_Name

        #region Amt_Used

        /// <summary>
        /// Gets or sets the value of Amt_Used
        /// </summary>
        /// <remarks>
        /// RollHist.Amt_Used float
        /// </remarks>
        public double Amt_Used { get; set; }
        #endregion // Amt_Used

        #region Beg_Length

        /// <summary>
        /// Gets or sets the value of Beg_Length
        /// </summary>
        /// <remarks>
        /// RollHist.Beg_Length float
        /// </remarks>
        public double Beg_Length { get; set; }
        #endregion // Beg_Length

        #region CustLineSeqNum

        /// <summary>
        /// Gets or sets the value of CustLineSeqNum
        /// </summary>
        /// <remarks>
        /// RollHist.CustLineSeqNum int
        /// </remarks>
        public int CustLineSeqNum { get; set; }
        #endregion // CustLineSeqNum

        #region DelTktDate

        /// <summary>
        /// Gets or sets the value of DelTktDate
        /// </summary>
        /// <remarks>
        /// RollHist.DelTktDate nvarchar (8,0)
        /// </remarks>
        public Types.Date DelTktDate { get; set; }
        #endregion // DelTktDate

        #region Remarks

        /// <summary>
        /// Gets or sets the value of Remarks
        /// </summary>
        /// <remarks>
        /// RollHist.Remarks nvarchar (200,0)
        /// </remarks>
        public string Remarks { get; set; }
        #endregion // Remarks

        #region Trans_Date

        /// <summary>
        /// Gets or sets the value of Trans_Date
        /// </summary>
        /// <remarks>
        /// RollHist.Trans_Date nvarchar (8,0)
        /// </remarks>
        public Types.Date Trans_Date { get; set; }
        #endregion // Trans_Date

        #region Grs_Cost

        /// <summary>
        /// Gets or sets the value of Grs_Cost
        /// </summary>
        /// <remarks>
        /// RollHist.Grs_Cost float
        /// </remarks>
        public double Grs_Cost { get; set; }
        #endregion // Grs_Cost

        #region AdjustmentID

        /// <summary>
        /// Gets or sets the value of AdjustmentID
        /// </summary>
        /// <remarks>
        /// RollHist.AdjustmentID int
        /// </remarks>
        public int AdjustmentID { get; set; }
        #endregion // AdjustmentID

        #region InsertedBy

        /// <summary>
        /// Gets the value of InsertedBy
        /// </summary>
        /// <remarks>
        /// RollHist.InsertedBy nvarchar (100,0)
        /// </remarks>
        public string InsertedBy { get; internal set; }
        #endregion // InsertedBy

        #region InsertedDateTime

        /// <summary>
        /// Gets the value of InsertedDateTime
        /// </summary>
        /// <remarks>
        /// RollHist.InsertedDateTime datetime
        /// </remarks>
        public DateTime? InsertedDateTime { get; internal set; }
        #endregion // InsertedDateTime

        #region LastChangedBy

        /// <summary>
        /// Gets the value of LastChangedBy
        /// </summary>
        /// <remarks>
        /// RollHist.LastChangedBy nvarchar (100,0)
        /// </remarks>
        public string LastChangedBy { get; internal set; }
        #endregion // LastChangedBy

        #region LastChangedDateTime

        /// <summary>
        /// Gets the value of LastChangedDateTime
        /// </summary>
        /// <remarks>
        /// RollHist.LastChangedDateTime datetime
        /// </remarks>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion // LastChangedDateTime
        #endregion // Public Properties

        #region Interface Properties
        /// <summary>
        /// Gets a value indicating whether this data row exists in the database.
        /// If this is false, then this data row will be inserted into the database
        /// upon calling <see cref="Save()"/>.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // SeqNum 0 marks a row that has not been inserted; any non-zero value is treated as an
            // existing row.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this data row will be inserted or updated into the database
        /// upon calling the <see cref="AbstractModel.Save()"/> method.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Returns the SeqNum field
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns the word "RollHst"
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return "RollHst"; }
        }
        #endregion // Interface Properties

        #region Save
        /// <summary>
        /// Saves this data row to the database. This method will dynamically determine
        /// if this entity should be inserted or updated from the database.
        /// </summary>
        /// <param name="skipValidation">A value indicating whether validation checks should be skipped when saving this data row.</param>
        /// <returns>A collection of <see cref="OperationResponseList"/> objects containing the results of the operations performed.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            Validation.IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!responses.IsError)
                        {
                            // Only properties that differ from the cached values (set at load,
                            // Refresh or construction) go into the SET list. An unchanged property
                            // is never written, so a concurrent change to it is not overwritten.
                            bool first = true;
                            command.CommandText = "UPDATE [dbo].[RollHst] SET ";
                            bool changed = false;
                            if (Status != _status)
                            {
                                command.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(command, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, this.Status));
                                changed = true;
                                first = false;
                            }
                            if (Del_Date != _del_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Del_Date]=@Del_Date";
                                SqlHelper.AddWithValue(command, "@Del_Date", this.Del_Date);
                                changed = true;
                                first = false;
                            }
                            if (Date_Rcvd != _date_Rcvd)
                            {
                                command.CommandText += (first ? "" : ",") + "[Date_Rcvd]=@Date_Rcvd";
                                SqlHelper.AddWithValue(command, "@Date_Rcvd", this.Date_Rcvd);
                                changed = true;
                                first = false;
                            }
                            if (Inv_Num != _inv_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                                changed = true;
                                first = false;
                            }
                            if (Line_Num != _line_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(command, "@Line_Num", this.Line_Num);
                                changed = true;
                                first = false;
                            }
                            if (Roll_Num != _roll_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Roll_Num]=@Roll_Num";
                                SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                                changed = true;
                                first = false;
                            }
                            if (Job_Name != _job_Name)
                            {
                                command.CommandText += (first ? "" : ",") + "[Job_Name]=@Job_Name";
                                SqlHelper.AddWithValue(command, "@Job_Name", SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, this.Job_Name));
                                changed = true;
                                first = false;
                            }
                            if (Cust_Name != _cust_Name)
                            {
                                command.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
                                SqlHelper.AddWithValue(command, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, this.Cust_Name));
                                changed = true;
                                first = false;
                            }
                            if (Amt_Used != _amt_Used)
                            {
                                command.CommandText += (first ? "" : ",") + "[Amt_Used]=@Amt_Used";
                                SqlHelper.AddWithValue(command, "@Amt_Used", this.Amt_Used);
                                changed = true;
                                first = false;
                            }
                            if (Beg_Length != _beg_Length)
                            {
                                command.CommandText += (first ? "" : ",") + "[Beg_Length]=@Beg_Length";
                                SqlHelper.AddWithValue(command, "@Beg_Length", this.Beg_Length);
                                changed = true;
                                first = false;
                            }
                            if (CustLineSeqNum != _custLineSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[CustLineSeqNum]=@CustLineSeqNum";
                                SqlHelper.AddWithValue(command, "@CustLineSeqNum", this.CustLineSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (DelTktDate != _delTktDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[DelTktDate]=@DelTktDate";
                                SqlHelper.AddWithValue(command, "@DelTktDate", this.DelTktDate);
                                changed = true;
                                first = false;
                            }
                            if (Remarks != _remarks)
                            {
                                command.CommandText += (first ? "" : ",") + "[Remarks]=@Remarks";
                                SqlHelper.AddWithValue(command, "@Remarks", SqlDbType.VarChar, REMARKS_SIZE, EvalSqlString(false, true, this.Remarks));
                                changed = true;
                                first = false;
                            }
                            if (Trans_Date != _trans_Date)
                            {
                                command.CommandText += (first ? "" : ",") + "[Trans_Date]=@Trans_Date";
                                SqlHelper.AddWithValue(command, "@Trans_Date", this.Trans_Date);
                                changed = true;
                                first = false;
                            }
                            if (Grs_Cost != _grs_Cost)
                            {
                                command.CommandText += (first ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
                                SqlHelper.AddWithValue(command, "@Grs_Cost", this.Grs_Cost);
                                changed = true;
                                first = false;
                            }
                            if (AdjustmentID != _adjustmentID)
                            {
                                command.CommandText += (first ? "" : ",") + "[AdjustmentID]=@AdjustmentID";
                                SqlHelper.AddWithValue(command, "@AdjustmentID", this.AdjustmentID);
                                changed = true;
                                first = false;
                            }

                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // Optimistic concurrency: the row is updated only if
                            // LastChangedDateTime still matches the value last read. If another
                            // process saved in between, no row matches and the update reports the
                            // conflict.
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                            if (!this.LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // changed is true only when at least one property changed. With no
                            // changes, no statement runs and the row is not re-read.
                            if (changed)
                            {
                                // The 1 passed here is given to SqlHelper alongside the command;
                                // what it checks is decided inside SqlHelper.
                                Utility.SqlResponse result = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                responses.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Refresh reloads every field and its cached copy from the
                                    // database, including the new LastChangedDateTime. Without it,
                                    // the next Save would compare against stale values and fail
                                    // the concurrency check.
                                    Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError)
                        {
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // are left out of the insert. Refresh afterwards reads whatever the
                            // database stored for them.
                            command.CommandText = "INSERT INTO [dbo].[RollHst] ([Status],[Del_Date],[Date_Rcvd],[Inv_Num],[Line_Num],[Roll_Num],[Job_Name],[Cust_Name],[Amt_Used],[Beg_Length],[CustLineSeqNum],[DelTktDate],[Remarks],[Trans_Date],[Grs_Cost],[AdjustmentID]) VALUES (@Status,@Del_Date,@Date_Rcvd,@Inv_Num,@Line_Num,@Roll_Num,@Job_Name,@Cust_Name,@Amt_Used,@Beg_Length,@CustLineSeqNum,@DelTktDate,@Remarks,@Trans_Date,@Grs_Cost,@AdjustmentID)";
                            SqlHelper.AddWithValue(command, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, this.Status));
                            SqlHelper.AddWithValue(command, "@Del_Date", this.Del_Date);
                            SqlHelper.AddWithValue(command, "@Date_Rcvd", this.Date_Rcvd);
                            SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                            SqlHelper.AddWithValue(command, "@Line_Num", this.Line_Num);
                            SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                            SqlHelper.AddWithValue(command, "@Job_Name", SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, this.Job_Name));
                            SqlHelper.AddWithValue(command, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, this.Cust_Name));
                            SqlHelper.AddWithValue(command, "@Amt_Used", this.Amt_Used);
                            SqlHelper.AddWithValue(command, "@Beg_Length", this.Beg_Length);
                            SqlHelper.AddWithValue(command, "@CustLineSeqNum", this.CustLineSeqNum);
                            SqlHelper.AddWithValue(command, "@DelTktDate", this.DelTktDate);
                            SqlHelper.AddWithValue(command, "@Remarks", SqlDbType.VarChar, REMARKS_SIZE, EvalSqlString(false, true, this.Remarks));
                            SqlHelper.AddWithValue(command, "@Trans_Date", this.Trans_Date);
                            SqlHelper.AddWithValue(command, "@Grs_Cost", this.Grs_Cost);
                            SqlHelper.AddWithValue(command, "@AdjustmentID", this.AdjustmentID);
                            // The database assigns SeqNum, so it is not in the insert column list.
                            Utility.SqlResponse result = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            responses.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // Setting SeqNum from the identity makes ExistsInDatabase true, so
                                // later Saves update this row instead of inserting another.
                                this.SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happens before responses is created, such as when obtaining
                // the command, a list is created here to carry it.
                if (responses == null) responses = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", ex);
            }

            return responses;
        }
        #endregion // Save

        #region Refresh
        /// <summary>
        /// Refreshes the data in this RollHst from the database,
        /// in case there was a change via a separate process.
        /// </summary>
        /// <returns>A value indicating whether the refresh was successful (if false, the data row no longer exists).</returns>
        public override bool Refresh()
        {
            bool results = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends in a space, so no separator is needed before WHERE.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // A false result means the row was not found and the fields keep their
                        // previous values.
                        if (rs.Read())
                        {
                            Init(rs);
                            results = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                results = false;
            }

            return results;
        }
        #endregion // Refresh

        #region Get RollHst by SeqNum
        /// <summary>
        /// Gets an instance of a RollHst.
        /// </summary>
        public static RollHst Get(int SeqNum)
        {
            RollHst result = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new RollHst(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Gets an instance of a RollHst.
        /// </summary>
        public static List<RollHst> Get(List<int> SeqNum)
        {
            List<RollHst> result = new List<RollHst>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new RollHst(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<RollHst>();
            }

            return result;
        }
        #endregion // Get RollHst by SeqNum

        #region Reset to cached values
        /// <summary>
        /// Resets the fields of this RollHst to their default values
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes unsaved edits by restoring the values last loaded or saved.
            SeqNum = _seqNum;
            Status = _status;
            Del_Date = _del_Date;
            Date_Rcvd = _date_Rcvd;
            Inv_Num = _inv_Num;
            Line_Num = _line_Num;
            Roll_Num = _roll_Num;
            Job_Name = _job_Name;
            Cust_Name = _cust_Name;
            Amt_Used = _amt_Used;
            Beg_Length = _beg_Length;
            CustLineSeqNum = _custLineSeqNum;
            DelTktDate = _delTktDate;
            Remarks = _remarks;
            Trans_Date = _trans_Date;
            Grs_Cost = _grs_Cost;
            AdjustmentID = _adjustmentID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion // Reset to default values

        #region Delete
        /// <summary>
        /// Deletes this RollHst from the database
        /// </summary>
        /// <param name="skipValidation">A value indicating whether to skip validation that determines if this data can be safely deleted.</param>
        /// <returns>A list of responses related to the request to delete this data row.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        responses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!responses.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[RollHst] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                        Utility.SqlResponse result = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        responses.AddResult("Delete", result);

                        // PostDelete runs whether or not the delete succeeded; the identity fields
                        // are cleared only on success.
                        PostDelete(responses);

                        if (!result.IsError)
                        {
                            // Clearing SeqNum makes ExistsInDatabase false, so saving this
                            // instance again inserts it as a new row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }

            return responses;
        }
        #endregion // Delete

        #region ToString

        public override string ToString()
        {
            return "RollHst";
        }

        #endregion // ToString

        #region Object Overrides

        public override bool Equals(object obj)
        {
            // Identity is SeqNum alone, so two unsaved instances (SeqNum 0) compare equal and
            // share a hash code.
            return obj != null &&
                   obj is RollHst &&
                   ((RollHst)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region BASE_QUERY

        /// <summary>
        /// The trailing space lets callers append "WHERE ..." directly. The joins in this file also
        /// add their own leading space.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "
            + "[RollHst].[SeqNum],[RollHst].[Status],[RollHst].[Del_Date],[RollHst].[Date_Rcvd],[RollHst].[Inv_Num],[RollHst].[Line_Num],[RollHst].[Roll_Num],[RollHst].[Job_Name],[RollHst].[Cust_Name],[RollHst].[Amt_Used],[RollHst].[Beg_Length],[RollHst].[CustLineSeqNum],[RollHst].[DelTktDate],[RollHst].[Remarks],[RollHst].[Trans_Date],[RollHst].[Grs_Cost],[RollHst].[AdjustmentID],[RollHst].[InsertedBy],[RollHst].[InsertedDateTime],[RollHst].[LastChangedBy],[RollHst].[LastChangedDateTime] "
            + "FROM [dbo].[RollHst] WITH(NOLOCK) ";
        #endregion // BASE_QUERY
    }
}

#pragma warning restore 1591
