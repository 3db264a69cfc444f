/*
 * Maps one row of the dbo.Salesman table to an object and carries out its load, insert, update and
 * delete. Each column value is kept twice: once in a private field holding the value as last read
 * from the database or set by a constructor, and once in a public property that callers edit. Save
 * compares the two to send only the changed columns in an UPDATE guarded by SeqNum and
 * LastChangedDateTime, or inserts all editable columns when SeqNum is 0. After a successful write
 * it calls Refresh, which reloads the row through Init so fields and properties agree again. Init
 * reads by column position, so it depends on the order of the shared select list in BASE_QUERY.
 * Errors are logged and turned into an error result, false, null or an empty list, except in
 * GetForOrder, which lets them reach the caller.
 */
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Zenlavo.Model.Common
{
    public class Salesman : AbstractModel
    {
        /// <summary>
        /// NLog logger named after the full type name. Each catch block below writes the caught
        /// exception here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Salesman).FullName);

        // Table
        public static readonly string TABLE = "Salesman";

        // Column names
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Comm_Paid = "Comm_Paid";
        public static readonly string CN_Debt_Settled = "Debt_Settled";
        public static readonly string CN_Del_Date = "Del_Date";
        public static readonly string CN_Date_Paid = "Date_Paid";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Control_Num = "Control_Num";
        public static readonly string CN_SalesmanName = "Salesman";
        public static readonly string CN_Cust_Name = "Cust_Name";
        public static readonly string CN_Mat_Only = "Mat_Only";
        public static readonly string CN_Tot_Sales = "Tot_Sales";
        public static readonly string CN_Perc_Rate = "Perc_Rate";
        public static readonly string CN_Tot_Comm = "Tot_Comm";
        public static readonly string CN_Profit = "Profit";
        public static readonly string CN_Comm_Base_Perc = "Comm_Base_Perc";
        public static readonly string CN_Com_Base = "Com_Base";
        public static readonly string CN_Comm_Base_Type = "Comm_Base_Type";
        public static readonly string CN_Comm_Schd_No = "Comm_Schd_No";
        public static readonly string CN_RetainageSeperate = "RetainageSeperate";
        public static readonly string CN_RetainageLine = "RetainageLine";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Column sizes
        public static readonly int COMM_PAID_SIZE = 8;
        /// <summary>
        /// These lengths become the VarChar parameter sizes in Save. For example, Cust_Name is sent
        /// with size 80 and the Salesman column with size 25. Comm_Base_Type uses a literal Char
        /// size of 1 instead of a constant here.
        /// </summary>
        public static readonly int DEL_DATE_SIZE = 9;
        public static readonly int DATE_PAID_SIZE = 9;
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int CONTROL_NUM_SIZE = 8;
        public static readonly int SALESMAN_SIZE = 25;
        public static readonly int CUST_NAME_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // Base query
        internal static string BASE_QUERY = "SELECT [Salesman].[SeqNum],[Salesman].[Comm_Paid],[Salesman].[Debt_Settled],[Salesman].[Del_Date],[Salesman].[Date_Paid],[Salesman].[Inv_Num],[Salesman].[Control_Num],[Salesman].[Salesman],[Salesman].[Cust_Name],[Salesman].[Mat_Only],[Salesman].[Tot_Sales],[Salesman].[Perc_Rate],[Salesman].[Tot_Comm],[Salesman].[Profit],[Salesman].[Comm_Base_Perc],[Salesman].[Com_Base],[Salesman].[Comm_Base_Type],[Salesman].[Comm_Schd_No],[Salesman].[RetainageSeperate],[Salesman].[RetainageLine],[Salesman].[InsertedBy],[Salesman].[InsertedDateTime],[Salesman].[LastChangedBy],[Salesman].[LastChangedDateTime] FROM [dbo].[Salesman] WITH(NOLOCK) ";

        // Fields
        private int _seqNum;
        /// <summary>
        /// Together with _seqNum above, these fields are the baseline that Save's UPDATE branch
        /// compares each property against to pick the columns for the SET clause. ResetFromCached
        /// copies them back into the properties. Only the constructors, Init and Delete write them.
        /// </summary>
        private string _comm_Paid;
        private bool _debt_Settled;
        private Date _del_Date;
        private Date _date_Paid;
        private string _inv_Num;
        private string _control_Num;
        private string _salesmanName;
        private string _cust_Name;
        private double _mat_Only;
        private double _tot_Sales;
        private double _perc_Rate;
        private double _tot_Comm;
        private double _profit;
        private double _comm_Base_Perc;
        private double _com_Base;
        private string _comm_Base_Type;
        private bool _comm_Schd_No;
        private bool _retainageSeperate;
        private bool _retainageLine;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its field to the same empty default, so a new instance starts
        /// with no pending changes. SeqNum is 0, which makes ExistsInDatabase false and sends the
        /// first Save down the INSERT branch. This is the only place AddOnInit is called with true.
        /// </summary>
        public Salesman()
        {
            SeqNum = _seqNum = 0;
            Comm_Paid = _comm_Paid = "";
            Debt_Settled = _debt_Settled = false;
            Del_Date = _del_Date = null;
            Date_Paid = _date_Paid = null;
            Inv_Num = _inv_Num = "";
            Control_Num = _control_Num = "";
            SalesmanName = _salesmanName = "";
            Cust_Name = _cust_Name = "";
            Mat_Only = _mat_Only = 0;
            Tot_Sales = _tot_Sales = 0;
            Perc_Rate = _perc_Rate = 0;
            Tot_Comm = _tot_Comm = 0;
            Profit = _profit = 0;
            Comm_Base_Perc = _comm_Base_Perc = 0;
            Com_Base = _com_Base = 0;
            Comm_Base_Type = _comm_Base_Type = "";
            Comm_Schd_No = _comm_Schd_No = false;
            RetainageSeperate = _retainageSeperate = false;
            RetainageLine = _retainageLine = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        // Copy constructor
        public Salesman(Salesman salesman, bool clearPrimaryKey = true) : this()
        {
            // By this point this() has already run and called AddOnInit(true), so a null source
            // leaves a default instance and AddOnInit(false) is skipped. With clearPrimaryKey left
            // true, SeqNum stays 0 and the copy saves as a new row. Passing false copies the key,
            // so a Save would update the source's row instead.
            if (salesman != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = salesman.SeqNum;
                }
                // The source's current property values are copied into both fields and properties,
                // including any unsaved edits it carries, so the copy starts with no pending
                // changes. The audit values are copied too, although an insert never sends them.
                Comm_Paid = _comm_Paid = salesman.Comm_Paid;
                Debt_Settled = _debt_Settled = salesman.Debt_Settled;
                Del_Date = _del_Date = salesman.Del_Date;
                Date_Paid = _date_Paid = salesman.Date_Paid;
                Inv_Num = _inv_Num = salesman.Inv_Num;
                Control_Num = _control_Num = salesman.Control_Num;
                SalesmanName = _salesmanName = salesman.SalesmanName;
                Cust_Name = _cust_Name = salesman.Cust_Name;
                Mat_Only = _mat_Only = salesman.Mat_Only;
                Tot_Sales = _tot_Sales = salesman.Tot_Sales;
                Perc_Rate = _perc_Rate = salesman.Perc_Rate;
                Tot_Comm = _tot_Comm = salesman.Tot_Comm;
                Profit = _profit = salesman.Profit;
                Comm_Base_Perc = _comm_Base_Perc = salesman.Comm_Base_Perc;
                Com_Base = _com_Base = salesman.Com_Base;
                Comm_Base_Type = _comm_Base_Type = salesman.Comm_Base_Type;
                Comm_Schd_No = _comm_Schd_No = salesman.Comm_Schd_No;
                RetainageSeperate = _retainageSeperate = salesman.RetainageSeperate;
                RetainageLine = _retainageLine = salesman.RetainageLine;
                InsertedBy = _insertedBy = salesman.InsertedBy;
                InsertedDateTime = _insertedDateTime = salesman.InsertedDateTime;
                LastChangedBy = _lastChangedBy = salesman.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = salesman.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row for Get and GetForOrder. The this()
        /// call sets the defaults first, and Init then overwrites every one of them.
        /// </summary>
        internal Salesman(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        // Init an instance from a datareader
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 23 follow the column order of BASE_QUERY, so adding, removing or
            // reordering a column there means shifting every index here. GetString, GetByte and
            // GetDouble throw on a database null, so those columns must hold values. Each value is
            // written to both the property and the field, which clears any pending changes.
            SeqNum = _seqNum = rs.GetInt32(0);
            Comm_Paid = _comm_Paid = rs.GetString(1).EvalStringIgnoreTab();
            // Flag columns are read with GetByte, so the stored type must be a single byte such as
            // tinyint. ConvertType then turns that byte into the bool property.
            Debt_Settled = _debt_Settled = rs.GetByte(2).ConvertType<bool>(false);
            // Both date columns come back as strings and are parsed into the Date type by
            // Date.DateFromString.
            Del_Date = _del_Date = Date.DateFromString(rs.GetString(3));
            Date_Paid = _date_Paid = Date.DateFromString(rs.GetString(4));
            Inv_Num = _inv_Num = rs.GetString(5).EvalStringIgnoreTab();
            Control_Num = _control_Num = rs.GetString(6).EvalStringIgnoreTab();
            SalesmanName = _salesmanName = rs.GetString(7).EvalStringIgnoreTab();
            Cust_Name = _cust_Name = rs.GetString(8).EvalStringIgnoreTab();
            Mat_Only = _mat_Only = rs.GetDouble(9);
            Tot_Sales = _tot_Sales = rs.GetDouble(10);
            Perc_Rate = _perc_Rate = rs.GetDouble(11);
            Tot_Comm = _tot_Comm = rs.GetDouble(12);
            Profit = _profit = rs.GetDouble(13);
            Comm_Base_Perc = _comm_Base_Perc = rs.GetDouble(14);
            Com_Base = _com_Base = rs.GetDouble(15);
            Comm_Base_Type = _comm_Base_Type = rs.GetString(16).EvalStringIgnoreTab();
            Comm_Schd_No = _comm_Schd_No = rs.GetByte(17).ConvertType<bool>(false);
            RetainageSeperate = _retainageSeperate = rs.GetByte(18).ConvertType<bool>(false);
            RetainageLine = _retainageLine = rs.GetByte(19).ConvertType<bool>(false);
            InsertedBy = _insertedBy = rs.GetString(20).EvalStringIgnoreTab();
            // The insert and change times are the only nullable reads in Init. They go through
            // SqlHelper.GetNullableDate into DateTime? properties, so a null time here is the case
            // that Save's IS NULL test handles.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);
            LastChangedBy = _lastChangedBy = rs.GetString(22).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
        }

        // Merge another instance into this instance.
        public void Merge(Salesman salesman)
        {
            // Do nothing of other instance is null
            if (salesman != null)
            {
                // Only properties are overwritten, never the private fields, so each merged value
                // that differs from the loaded state becomes a pending change for the next Save.
                // SeqNum is not copied, so the values go to this instance's row.
                // LastChangedDateTime is copied too, and Save's WHERE clause tests it, so merging
                // from an instance read at another time changes which row version the update
                // expects.
                Comm_Paid = salesman.Comm_Paid;
                Debt_Settled = salesman.Debt_Settled;
                Del_Date = salesman.Del_Date;
                Date_Paid = salesman.Date_Paid;
                Inv_Num = salesman.Inv_Num;
                Control_Num = salesman.Control_Num;
                SalesmanName = salesman.SalesmanName;
                Cust_Name = salesman.Cust_Name;
                Mat_Only = salesman.Mat_Only;
                Tot_Sales = salesman.Tot_Sales;
                Perc_Rate = salesman.Perc_Rate;
                Tot_Comm = salesman.Tot_Comm;
                Profit = salesman.Profit;
                Comm_Base_Perc = salesman.Comm_Base_Perc;
                Com_Base = salesman.Com_Base;
                Comm_Base_Type = salesman.Comm_Base_Type;
                Comm_Schd_No = salesman.Comm_Schd_No;
                RetainageSeperate = salesman.RetainageSeperate;
                RetainageLine = salesman.RetainageLine;
                InsertedBy = salesman.InsertedBy;
                InsertedDateTime = salesman.InsertedDateTime;
                LastChangedBy = salesman.LastChangedBy;
                LastChangedDateTime = salesman.LastChangedDateTime;
            }
            // Runs whether or not the argument was null.
            AddOnInit(false);
        }

        // Properties
        public int SeqNum { get; internal set; }
        /// <summary>
        /// SeqNum and the four audit properties have internal setters, so code outside this
        /// assembly cannot assign them directly. The other properties are freely editable and count
        /// as pending changes whenever they differ from their fields.
        /// </summary>
        public string Comm_Paid { get; set; }
        public bool Debt_Settled { get; set; }
        public Date Del_Date { get; set; }
        public Date Date_Paid { get; set; }
        public string Inv_Num { get; set; }
        public string Control_Num { get; set; }
        public string SalesmanName { get; set; }
        public string Cust_Name { get; set; }
        public double Mat_Only { get; set; }
        public double Tot_Sales { get; set; }
        public double Perc_Rate { get; set; }
        public double Tot_Comm { get; set; }
        public double Profit { get; set; }
        public double Comm_Base_Perc { get; set; }
        public double Com_Base { get; set; }
        public string Comm_Base_Type { get; set; }
        public bool Comm_Schd_No { get; set; }
        public bool RetainageSeperate { get; set; }
        public bool RetainageLine { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // ************************************************************
        //   Model abstract routine implementations
        // ************************************************************
        #region Model implementations

        // Existance
        public override bool ExistsInDatabase
        {
            // A nonzero key means the row is stored. The default constructor and a successful
            // Delete set it to 0, and a successful insert sets it from the returned identity.
            get { return (SeqNum != 0); }
        }

        // Is this a new record
        public override bool IsInsert
        {
            get { return (!ExistsInDatabase); }
        }

        // Defines the text which will show in the database log if this model
        // is saved to the database.
        public override string DefaultFriendlyIdentity
        {
            // The logged identity is just the key, for example "1057" for SeqNum 1057, or "0"
            // before the first insert.
            get { string ret = ""; ret = SeqNum.ToString(); return ret; }
        }

        // Defines the full qualified friendly name of this model.  This should
        // be ModeName.SubModelName.SubSubModelName
        public override string DefaultFriendlyName
        {
            // The table name, also returned by ToString.
            get { return TABLE; }
        }

        // Validate and save this model.  The return result includes all errors and messages,
        // and if an insert then any new identities.  All other properties are saved into
        // the current intance.  An update only succeeds if the record was not changed in
        // the database since it was read.
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Both branches follow the same order: build the response list, call PreSave, validate
            // unless skipped, and run the SQL and then PostSave only if no error has been
            // recorded. A validation error therefore skips both the statement and PostSave and is
            // simply returned. Exceptions are logged and added as a Save result instead of being
            // thrown.
            OperationResponseList orl = null;
            IDataValidator dv = null;
            try
            {
                // Each use of DbLogon.SqlCommand here yields a command that is disposed when this
                // block ends, on every branch.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // *********************************************************************
                        // UPDATE
                        // *********************************************************************
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            // The validation result is stored on orl, and orl.IsError on the next
                            // check is what gates the SQL.
                            dv = GetDataValidator();
                            orl.Validation = dv.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            // first decides whether a comma goes before each SET item, and dirty
                            // records whether any column changed. For example, if only Tot_Sales
                            // and Profit differ from their fields, the text becomes UPDATE
                            // [dbo].[Salesman] SET [Tot_Sales]=@Tot_Sales,[Profit]=@Profit,
                            // followed by the WHERE clause below.
                            bool first = true;
                            bool dirty = false;
                            cmd.CommandText = "UPDATE [dbo].[Salesman] SET ";
                            // Each comparison is against the value last loaded, so setting a
                            // property back to its loaded value adds nothing. String columns go
                            // through EvalSqlString with their size constant. Bools, doubles and
                            // dates use the two-argument AddWithValue.
                            if (Comm_Paid != _comm_Paid)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm_Paid]=@Comm_Paid";
                                cmd.AddWithValue("@Comm_Paid", SqlDbType.VarChar, COMM_PAID_SIZE, EvalSqlString(false, true, Comm_Paid));
                                dirty = true;
                                first = false;
                            }
                            if (Debt_Settled != _debt_Settled)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Debt_Settled]=@Debt_Settled";
                                cmd.AddWithValue("@Debt_Settled", Debt_Settled);
                                dirty = true;
                                first = false;
                            }
                            if (Del_Date != _del_Date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Del_Date]=@Del_Date";
                                cmd.AddWithValue("@Del_Date", Del_Date);
                                dirty = true;
                                first = false;
                            }
                            if (Date_Paid != _date_Paid)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Date_Paid]=@Date_Paid";
                                cmd.AddWithValue("@Date_Paid", Date_Paid);
                                dirty = true;
                                first = false;
                            }
                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                cmd.AddWithValue("@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                dirty = true;
                                first = false;
                            }
                            if (Control_Num != _control_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Control_Num]=@Control_Num";
                                cmd.AddWithValue("@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
                                dirty = true;
                                first = false;
                            }
                            if (SalesmanName != _salesmanName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Salesman]=@Salesman";
                                cmd.AddWithValue("@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false, true, SalesmanName));
                                dirty = true;
                                first = false;
                            }
                            if (Cust_Name != _cust_Name)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
                                cmd.AddWithValue("@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
                                dirty = true;
                                first = false;
                            }
                            if (Mat_Only != _mat_Only)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Mat_Only]=@Mat_Only";
                                cmd.AddWithValue("@Mat_Only", Mat_Only);
                                dirty = true;
                                first = false;
                            }
                            if (Tot_Sales != _tot_Sales)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Tot_Sales]=@Tot_Sales";
                                cmd.AddWithValue("@Tot_Sales", Tot_Sales);
                                dirty = true;
                                first = false;
                            }
                            if (Perc_Rate != _perc_Rate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Perc_Rate]=@Perc_Rate";
                                cmd.AddWithValue("@Perc_Rate", Perc_Rate);
                                dirty = true;
                                first = false;
                            }
                            if (Tot_Comm != _tot_Comm)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Tot_Comm]=@Tot_Comm";
                                cmd.AddWithValue("@Tot_Comm", Tot_Comm);
                                dirty = true;
                                first = false;
                            }
                            if (Profit != _profit)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Profit]=@Profit";
                                cmd.AddWithValue("@Profit", Profit);
                                dirty = true;
                                first = false;
                            }
                            if (Comm_Base_Perc != _comm_Base_Perc)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm_Base_Perc]=@Comm_Base_Perc";
                                cmd.AddWithValue("@Comm_Base_Perc", Comm_Base_Perc);
                                dirty = true;
                                first = false;
                            }
                            if (Com_Base != _com_Base)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Com_Base]=@Com_Base";
                                cmd.AddWithValue("@Com_Base", Com_Base);
                                dirty = true;
                                first = false;
                            }
                            if (Comm_Base_Type != _comm_Base_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm_Base_Type]=@Comm_Base_Type";
                                // Comm_Base_Type is sent as Char with size 1, unlike the VarChar
                                // string columns above.
                                cmd.AddWithValue("@Comm_Base_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Comm_Base_Type));
                                dirty = true;
                                first = false;
                            }
                            if (Comm_Schd_No != _comm_Schd_No)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm_Schd_No]=@Comm_Schd_No";
                                cmd.AddWithValue("@Comm_Schd_No", Comm_Schd_No);
                                dirty = true;
                                first = false;
                            }
                            if (RetainageSeperate != _retainageSeperate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RetainageSeperate]=@RetainageSeperate";
                                cmd.AddWithValue("@RetainageSeperate", RetainageSeperate);
                                dirty = true;
                                first = false;
                            }
                            if (RetainageLine != _retainageLine)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RetainageLine]=@RetainageLine";
                                cmd.AddWithValue("@RetainageLine", RetainageLine);
                                dirty = true;
                                first = false;
                            }
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // never appear in the SET list; their stored values come back only
                            // through Refresh. The WHERE clause matches both the key and the
                            // change time this instance holds. If the stored LastChangedDateTime
                            // no longer equals that time, the update matches no row.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            // A null time must be tested with IS NULL, because in SQL an equality
                            // test against a null parameter matches no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no statement runs and Refresh is skipped.
                            // PostSave still runs, and the response list then holds no Save
                            // result.
                            if (dirty)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Refresh reloads every column, including the audit ones, and
                                    // rewrites the fields, so the next Save compares against the
                                    // stored state.
                                    Refresh();
                                }
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // *********************************************************************
                        // INSERT
                        // *********************************************************************
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            orl.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // Every editable column is sent, with the same type and size choices
                            // as the update branch. SeqNum and the four audit columns are left
                            // out, so the key comes from the database identity and the audit
                            // values are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[Salesman] ([Comm_Paid],[Debt_Settled],[Del_Date],[Date_Paid],[Inv_Num],[Control_Num],[Salesman],[Cust_Name],[Mat_Only],[Tot_Sales],[Perc_Rate],[Tot_Comm],[Profit],[Comm_Base_Perc],[Com_Base],[Comm_Base_Type],[Comm_Schd_No],[RetainageSeperate],[RetainageLine]) VALUES (@Comm_Paid,@Debt_Settled,@Del_Date,@Date_Paid,@Inv_Num,@Control_Num,@Salesman,@Cust_Name,@Mat_Only,@Tot_Sales,@Perc_Rate,@Tot_Comm,@Profit,@Comm_Base_Perc,@Com_Base,@Comm_Base_Type,@Comm_Schd_No,@RetainageSeperate,@RetainageLine)";
                            cmd.AddWithValue("@Comm_Paid", SqlDbType.VarChar, COMM_PAID_SIZE, EvalSqlString(false, true, Comm_Paid));
                            cmd.AddWithValue("@Debt_Settled", Debt_Settled);
                            cmd.AddWithValue("@Del_Date", Del_Date);
                            cmd.AddWithValue("@Date_Paid", Date_Paid);
                            cmd.AddWithValue("@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            cmd.AddWithValue("@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
                            cmd.AddWithValue("@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(false, true, SalesmanName));
                            cmd.AddWithValue("@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
                            cmd.AddWithValue("@Mat_Only", Mat_Only);
                            cmd.AddWithValue("@Tot_Sales", Tot_Sales);
                            cmd.AddWithValue("@Perc_Rate", Perc_Rate);
                            cmd.AddWithValue("@Tot_Comm", Tot_Comm);
                            cmd.AddWithValue("@Profit", Profit);
                            cmd.AddWithValue("@Comm_Base_Perc", Comm_Base_Perc);
                            cmd.AddWithValue("@Com_Base", Com_Base);
                            cmd.AddWithValue("@Comm_Base_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Comm_Base_Type));
                            cmd.AddWithValue("@Comm_Schd_No", Comm_Schd_No);
                            cmd.AddWithValue("@RetainageSeperate", RetainageSeperate);
                            cmd.AddWithValue("@RetainageLine", RetainageLine);
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The key must be set before Refresh, because Refresh looks the
                                // row up by SeqNum. Once it is set, ExistsInDatabase is true and a
                                // later Save takes the update branch.
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (orl == null)
                {
                    // If the exception came before the response list was built, for example while
                    // obtaining the command, one is built here. The operation is chosen from the
                    // key as it stands at this moment.
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", ex);
            }
            return orl;
        }

        // Same for Refresh but it just returns true or false
        public override bool Refresh()
        {
            // Reloads this instance from its row by key, overwriting both properties and fields,
            // so unsaved edits are lost. When no row matches, as for SeqNum 0 or a deleted row, it
            // returns false and leaves the instance untouched. An exception is logged and also
            // gives false.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends with a space, so the WHERE clause can be appended
                    // directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }
            return ret;
        }

        // Get by PhysicalPrimaryKey
        public static Salesman Get(int SeqNum)
        {
            // Returns null both when no row has the key and when the query throws, so the result
            // alone does not tell the two cases apart.
            Salesman ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new Salesman(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        // Get list by PhysicalPrimaryKeys
        public static List<Salesman> Get(List<int> SeqNum)
        {
            // AddSqlInClause appends the condition on [SeqNum] right after WHERE. Rows come back
            // in the database's order, not the input order, and keys without a row are simply
            // missing. On an exception, any partly filled list is replaced by an empty one.
            List<Salesman> ret = new List<Salesman>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Salesman(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<Salesman>();
            }
            return ret;
        }

        // Reset instance to values in database (objects read from the database have a cache)
        public void ResetFromCached()
        {
            // Discards edits by copying each field back into its property, including SeqNum. After
            // Init the fields match the stored row; on a new instance they are the constructor
            // defaults. Changes made through Merge are undone as well.
            SeqNum = _seqNum;
            Comm_Paid = _comm_Paid;
            Debt_Settled = _debt_Settled;
            Del_Date = _del_Date;
            Date_Paid = _date_Paid;
            Inv_Num = _inv_Num;
            Control_Num = _control_Num;
            SalesmanName = _salesmanName;
            Cust_Name = _cust_Name;
            Mat_Only = _mat_Only;
            Tot_Sales = _tot_Sales;
            Perc_Rate = _perc_Rate;
            Tot_Comm = _tot_Comm;
            Profit = _profit;
            Comm_Base_Perc = _comm_Base_Perc;
            Com_Base = _com_Base;
            Comm_Base_Type = _comm_Base_Type;
            Comm_Schd_No = _comm_Schd_No;
            RetainageSeperate = _retainageSeperate;
            RetainageLine = _retainageLine;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        // Validate and delete this model from the database.
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, the response list is built before the try block, so the catch block
            // always has one to add to. There is no PreSave step here: validation runs unless
            // skipped, then the DELETE by key.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dv = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dv = GetDataValidator();
                        orl.Validation = dv.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Salesman] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", resp);
                        // PostDelete runs once the statement has executed, whether or not the
                        // response reported an error.
                        PostDelete(orl);
                        if (!resp.IsError)
                        {
                            // On success only the key and the audit values are cleared, in both
                            // properties and fields. The other columns keep their values, so
                            // ExistsInDatabase becomes false and a later Save would insert them as
                            // a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }
        #endregion

        #region Object overrides

        public override string ToString()
        {
            // Returns the table name for every instance, not any value of the row.
            return TABLE;
        }

        public override bool Equals(object obj)
        {
            // Equality and the hash use only SeqNum. Two different unsaved instances, both with
            // key 0, therefore compare equal. An instance's hash also changes when an insert or a
            // Delete changes its key.
            return (obj != null && obj is Salesman && ((Salesman)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion // Object overrides

        #region Property Helpers

        // Commission Base Type
        public CommissionBaseType Comm_Base_TypeFlag
        {
            // Converts between the string column and the CommissionBaseType enum through
            // CommissionBaseTypeHelper. Setting the flag rewrites Comm_Base_Type, which Save then
            // sends as a pending change.
            get { return CommissionBaseTypeHelper.GetCommissionBaseType(Comm_Base_Type); }
            set { Comm_Base_Type = CommissionBaseTypeHelper.GetCommissionBaseType(value); }
        }
        #endregion // Property Helpers

        /// <summary>
        /// Loads every row whose Inv_Num equals the argument; an empty list means none matched.
        /// Unlike Get and Refresh there is no try block, so connection and query errors reach the
        /// caller. AddWithValue infers the parameter type from the string rather than using
        /// INV_NUM_SIZE as Save does.
        /// </summary>
        public static List<Salesman> GetForOrder(string inInv_Num)
        {
            List<Salesman> salesmans = new List<Salesman>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + " Where Inv_Num = @Inv_Num";
                cmd.AddWithValue("@Inv_Num", inInv_Num);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        salesmans.Add(new Salesman(rs));
                    }
                }
            }
            return salesmans;
        }

        public static string UnJobCostStr = "*UN-JOB COSTED*";
        public static string ReverseStr = "*REVERSE*";
    }
}
