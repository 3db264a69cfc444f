/*
 * Maps one row of the [dbo].[JobCost] table to an object that can be loaded, edited, saved,
 * deleted and summed into cost and profit figures. Each column has a public property holding the
 * current value and a private underscore field holding a snapshot of the value last read or copied
 * in. The constructors and Init set both, while Merge and callers set only the properties, and
 * ResetFromCached copies the snapshot back. Save compares the two sets, then either inserts a new
 * row or updates only the changed columns, and calls Refresh so both sets match the stored row
 * again. Static finders build objects through the SqlDataReader constructor, and two static
 * methods read or clear DateTaxPaid across the whole table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Overrides Save, Refresh, Delete and the identity members of AbstractModel, and calls
    /// PreSave, PostSave, PostDelete, AddOnInit and GetDataValidator at fixed points in those
    /// operations.
    /// </summary>
    public class JobCost : AbstractModel
    {
        /// <summary>
        /// Logger named after the full type name; every catch block in this class writes the
        /// exception here before turning the failure into a return value instead of rethrowing it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JobCost).FullName);

        /// <summary>
        /// Table name, returned by DefaultFriendlyName; the SQL strings in this class spell the
        /// table out directly rather than reading this field.
        /// </summary>
        public static readonly string TABLE = "JobCost";
        /// <summary>
        /// Column names for all 44 selected columns, listed in the same order as BASE_QUERY and the
        /// reader ordinals in Init. The SQL text in this class writes the names out literally, so
        /// renaming a column means changing those strings as well as this constant.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Del_Date = "Del_Date";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_MatCharge = "MatCharge";
        public static readonly string CN_InstSvcCharge = "InstSvcCharge";
        public static readonly string CN_MiscCharge = "MiscCharge";
        public static readonly string CN_Tot_Sales = "Tot_Sales";
        public static readonly string CN_SalesTaxBase = "SalesTaxBase";
        public static readonly string CN_SalesTaxPerc = "SalesTaxPerc";
        public static readonly string CN_SalesTax = "SalesTax";
        public static readonly string CN_MiscTaxBase = "MiscTaxBase";
        public static readonly string CN_MiscTaxPerc = "MiscTaxPerc";
        public static readonly string CN_MiscTax = "MiscTax";
        public static readonly string CN_MatNetCost = "MatNetCost";
        public static readonly string CN_UseTax = "UseTax";
        public static readonly string CN_UseTaxPerc = "UseTaxPerc";
        public static readonly string CN_MatGrsCost = "MatGrsCost";
        public static readonly string CN_RegLaborCost = "RegLaborCost";
        public static readonly string CN_ExtraLaborCost = "ExtraLaborCost";
        public static readonly string CN_FreightCost = "FreightCost";
        public static readonly string CN_MiscOverHeadCost = "MiscOverHeadCost";
        public static readonly string CN_MiscOverHeadPerc = "MiscOverHeadPerc";
        public static readonly string CN_TaxMethod = "TaxMethod";
        public static readonly string CN_DateTaxPaid = "DateTaxPaid";
        public static readonly string CN_Voided = "Voided";
        public static readonly string CN_CoSeqNum = "CoSeqNum";
        public static readonly string CN_DateEntered = "DateEntered";
        public static readonly string CN_State = "State";
        public static readonly string CN_Tax_Status = "Tax_Status";
        public static readonly string CN_MiscExtraCost = "MiscExtraCost";
        public static readonly string CN_Store_Loc = "Store_Loc";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_Closed = "Closed";
        public static readonly string CN_TaxCode = "TaxCode";
        public static readonly string CN_UseTaxGross = "UseTaxGross";
        public static readonly string CN_UseTaxNet = "UseTaxNet";
        public static readonly string CN_CA_RecycleFee = "CA_RecycleFee";
        public static readonly string CN_Job_City = "Job_City";
        public static readonly string CN_Job_State = "Job_State";
        public static readonly string CN_Job_Zip = "Job_Zip";
        /// <summary>
        /// The four audit columns from InsertedBy to LastChangedDateTime are selected and read by
        /// Init, but Save leaves them out of both its INSERT and its UPDATE statements.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column widths. The string ones are passed as the parameter length when Save binds
        /// VarChar values, so Inv_Num goes out as VarChar(8), State as VarChar(5) and Job_City as
        /// VarChar(30).
        /// </summary>
        public static readonly int DEL_DATE_SIZE = 9;
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int DATETAXPAID_SIZE = 9;
        public static readonly int DATEENTERED_SIZE = 9;
        public static readonly int STATE_SIZE = 5;
        public static readonly int CLOSED_SIZE = 8;
        public static readonly int JOB_CITY_SIZE = 30;
        public static readonly int JOB_STATE_SIZE = 5;
        public static readonly int JOB_ZIP_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Selects all 44 columns in exactly the order Init reads them by ordinal, so adding,
        /// removing or moving a column here needs the same change in Init. The text ends with a
        /// space so callers can append a WHERE clause directly. WITH(NOLOCK) lets these reads
        /// return rows that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "" +
            "SELECT [JobCost].[SeqNum],[JobCost].[Del_Date],[JobCost].[Inv_Num]," +
                "[JobCost].[MatCharge],[JobCost].[InstSvcCharge],[JobCost].[MiscCharge]," +
                "[JobCost].[Tot_Sales],[JobCost].[SalesTaxBase],[JobCost].[SalesTaxPerc]," +
                "[JobCost].[SalesTax],[JobCost].[MiscTaxBase],[JobCost].[MiscTaxPerc]," +
                "[JobCost].[MiscTax],[JobCost].[MatNetCost],[JobCost].[UseTax]," +
                "[JobCost].[UseTaxPerc],[JobCost].[MatGrsCost],[JobCost].[RegLaborCost]," +
                "[JobCost].[ExtraLaborCost],[JobCost].[FreightCost],[JobCost].[MiscOverHeadCost]," +
                "[JobCost].[MiscOverHeadPerc],[JobCost].[TaxMethod],[JobCost].[DateTaxPaid]," +
                "[JobCost].[Voided],[JobCost].[CoSeqNum],[JobCost].[DateEntered]," +
                "[JobCost].[State],[JobCost].[Tax_Status],[JobCost].[MiscExtraCost]," +
                "[JobCost].[Store_Loc],[JobCost].[Load],[JobCost].[Closed]," +
                "[JobCost].[TaxCode],[JobCost].[UseTaxGross],[JobCost].[UseTaxNet]," +
                "[JobCost].[CA_RecycleFee],[JobCost].[Job_City],[JobCost].[Job_State],[JobCost].[Job_Zip]," +
                "[JobCost].[InsertedBy],[JobCost].[InsertedDateTime],[JobCost].[LastChangedBy],[JobCost].[LastChangedDateTime] " +
            "FROM [dbo].[JobCost] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of each column as last loaded, constructed or copied in. Save writes a column
        /// only when its property differs from this snapshot, and ResetFromCached copies the
        /// snapshot back into the properties. Only the constructors, Init and Delete assign these
        /// fields.
        /// </summary>
        int _seqNum = 0;
        Date _del_Date;
        string _inv_Num = "";
        double _matCharge = 0;
        double _instSvcCharge = 0;
        double _miscCharge = 0;
        double _tot_Sales = 0;
        double _salesTaxBase = 0;
        double _salesTaxPerc = 0;
        double _salesTax = 0;
        double _miscTaxBase = 0;
        double _miscTaxPerc = 0;
        double _miscTax = 0;
        double _matNetCost = 0;
        double _useTax = 0;
        double _useTaxPerc = 0;
        double _matGrsCost = 0;
        double _regLaborCost = 0;
        double _extraLaborCost = 0;
        double _freightCost = 0;
        double _miscOverHeadCost = 0;
        double _miscOverHeadPerc = 0;
        string _taxMethod = "";
        Date _dateTaxPaid;
        bool _voided = false;
        int _coSeqNum = 0;
        Date _dateEntered;
        string _state = "";
        string _tax_Status = "";
        double _miscExtraCost = 0;
        int _store_Loc = 0;
        double _load = 0;
        string _closed = "";
        string _taxCode = "";
        double _useTaxGross = 0;
        double _useTaxNet = 0;
        double _cA_RecycleFee = 0;
        string _job_City = "";
        string _job_State = "";
        string _job_Zip = "";
        string _insertedBy = "";
        DateTime? _insertedDateTime = null;
        string _lastChangedBy = "";
        /// <summary>
        /// ResetFromCached restores the property from this field, but Save's concurrency check
        /// reads the LastChangedDateTime property itself, so a value placed there by Merge or a
        /// copy is the one the WHERE clause compares.
        /// </summary>
        DateTime? _lastChangedDateTime = null;

        //-------------------------------------------------------------------------
        //  Primary Key
        //  NOTE: The only value that is allowed to be changed post construction
        //  is the SeqNum, this allows it to be reset post an insert.
        //-------------------------------------------------------------------------
        public int SeqNum { get; internal set; }

        //-------------------------------------------------------------------------
        //  Mutable methods for object Construction
        //-------------------------------------------------------------------------
        public JobCost()
        {
            // Sets every property and its snapshot to the same empty value, so a new object
            // reports no pending changes and, with SeqNum 0, is treated as an insert by Save.
            this.SeqNum = _seqNum = 0;
            this.Del_Date = _del_Date = null;
            this.Inv_Num = _inv_Num = "";
            this.MatCharge = _matCharge = 0;
            this.InstSvcCharge = _instSvcCharge = 0;
            this.MiscCharge = _miscCharge = 0;
            this.Tot_Sales = _tot_Sales = 0;
            this.SalesTaxBase = _salesTaxBase = 0;
            this.SalesTaxPerc = _salesTaxPerc = 0;
            this.SalesTax = _salesTax = 0;
            this.MiscTaxBase = _miscTaxBase = 0;
            this.MiscTaxPerc = _miscTaxPerc = 0;
            this.MiscTax = _miscTax = 0;
            this.MatNetCost = _matNetCost = 0;
            this.UseTax = _useTax = 0;
            this.UseTaxPerc = _useTaxPerc = 0;
            this.MatGrsCost = _matGrsCost = 0;
            this.RegLaborCost = _regLaborCost = 0;
            this.ExtraLaborCost = _extraLaborCost = 0;
            this.FreightCost = _freightCost = 0;
            this.MiscOverHeadCost = _miscOverHeadCost = 0;
            this.MiscOverHeadPerc = _miscOverHeadPerc = 0;
            this.TaxMethod = _taxMethod = "";
            this.DateTaxPaid = _dateTaxPaid = null;
            this.Voided = _voided = false;
            this.CoSeqNum = _coSeqNum = 0;
            this.DateEntered = _dateEntered = null;
            this.State = _state = "";
            this.Tax_Status = _tax_Status = "";
            this.MiscExtraCost = _miscExtraCost = 0;
            this.Store_Loc = _store_Loc = 0;
            this.Load = _load = 0;
            this.Closed = _closed = "";
            this.TaxCode = _taxCode = "";
            this.UseTaxGross = _useTaxGross = 0;
            this.UseTaxNet = _useTaxNet = 0;
            this.CA_RecycleFee = _cA_RecycleFee = 0;
            this.Job_City = _job_City = "";
            this.Job_State = _job_State = "";
            this.Job_Zip = _job_Zip = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // Because the copy and reader constructors chain to this one, they call AddOnInit
            // twice: first with true here, before their own values are assigned, and then with
            // false afterwards.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both the properties and the snapshot, so the source's
        /// current values, including any edits it has not saved, become this copy's baseline and
        /// are not seen as changes by Save. With clearPrimaryKey left true, SeqNum stays 0 and Save
        /// inserts a new row; with false, the copy addresses the same row as the source.
        /// </summary>
        public JobCost(JobCost jobcost, bool clearPrimaryKey = true)
            : this()
        {
            if (jobcost != null)
            {
                // These fields should always be copied, even in the case
                // of cloning a record.
                if (!clearPrimaryKey)
                    this.SeqNum = _seqNum = jobcost.SeqNum;

                this.Del_Date = _del_Date = jobcost.Del_Date;
                this.Inv_Num = _inv_Num = jobcost.Inv_Num;
                this.MatCharge = _matCharge = jobcost.MatCharge;
                this.InstSvcCharge = _instSvcCharge = jobcost.InstSvcCharge;
                this.MiscCharge = _miscCharge = jobcost.MiscCharge;
                this.Tot_Sales = _tot_Sales = jobcost.Tot_Sales;
                this.SalesTaxBase = _salesTaxBase = jobcost.SalesTaxBase;
                this.SalesTaxPerc = _salesTaxPerc = jobcost.SalesTaxPerc;
                this.SalesTax = _salesTax = jobcost.SalesTax;
                this.MiscTaxBase = _miscTaxBase = jobcost.MiscTaxBase;
                this.MiscTaxPerc = _miscTaxPerc = jobcost.MiscTaxPerc;
                this.MiscTax = _miscTax = jobcost.MiscTax;
                this.MatNetCost = _matNetCost = jobcost.MatNetCost;
                this.UseTax = _useTax = jobcost.UseTax;
                this.UseTaxPerc = _useTaxPerc = jobcost.UseTaxPerc;
                this.MatGrsCost = _matGrsCost = jobcost.MatGrsCost;
                this.RegLaborCost = _regLaborCost = jobcost.RegLaborCost;
                this.ExtraLaborCost = _extraLaborCost = jobcost.ExtraLaborCost;
                this.FreightCost = _freightCost = jobcost.FreightCost;
                this.MiscOverHeadCost = _miscOverHeadCost = jobcost.MiscOverHeadCost;
                this.MiscOverHeadPerc = _miscOverHeadPerc = jobcost.MiscOverHeadPerc;
                this.TaxMethod = _taxMethod = jobcost.TaxMethod;
                this.DateTaxPaid = _dateTaxPaid = jobcost.DateTaxPaid;
                this.Voided = _voided = jobcost.Voided;
                this.CoSeqNum = _coSeqNum = jobcost.CoSeqNum;
                this.DateEntered = _dateEntered = jobcost.DateEntered;
                this.State = _state = jobcost.State;
                this.Tax_Status = _tax_Status = jobcost.Tax_Status;
                this.MiscExtraCost = _miscExtraCost = jobcost.MiscExtraCost;
                this.Store_Loc = _store_Loc = jobcost.Store_Loc;
                this.Load = _load = jobcost.Load;
                this.Closed = _closed = jobcost.Closed;
                this.TaxCode = _taxCode = jobcost.TaxCode;
                this.UseTaxGross = _useTaxGross = jobcost.UseTaxGross;
                this.UseTaxNet = _useTaxNet = jobcost.UseTaxNet;
                this.CA_RecycleFee = _cA_RecycleFee = jobcost.CA_RecycleFee;
                this.Job_City = _job_City = jobcost.Job_City;
                this.Job_State = _job_State = jobcost.Job_State;
                this.Job_Zip = _job_Zip = jobcost.Job_Zip;
                // The audit values are copied as well, including LastChangedDateTime, which Save
                // compares in its WHERE clause when the copy keeps the primary key.
                this.InsertedBy = _insertedBy = jobcost.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = jobcost.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = jobcost.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = jobcost.LastChangedDateTime;

                // Runs only when a source was given; with a null source the object keeps the empty
                // defaults and only the AddOnInit(true) call from the chained constructor has run.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by every finder in this class. The chained constructor sets empty values, then Init
        /// overwrites all of them from the reader's current row, so the reader must already be
        /// positioned on a row produced by BASE_QUERY.
        /// </summary>
        internal JobCost(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 43 in BASE_QUERY order and assigns both the property and its
        /// snapshot, so afterwards the object has no pending changes. Refresh also calls this,
        /// which is how a saved object's snapshot is brought up to date.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32, GetDouble, GetString and GetByte throw when the column holds NULL, so
            // these reads depend on those columns being non-null; only the two audit timestamps
            // are read through GetNullableDate instead.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            // The three date columns are read as strings and parsed by Date.DateFromString rather
            // than read as SQL dates.
            this.Del_Date = _del_Date = Date.DateFromString(rs.GetString(1));
            this.Inv_Num = _inv_Num = rs.GetString(2).EvalStringIgnoreTab();
            this.MatCharge = _matCharge = rs.GetDouble(3);
            this.InstSvcCharge = _instSvcCharge = rs.GetDouble(4);
            this.MiscCharge = _miscCharge = rs.GetDouble(5);
            this.Tot_Sales = _tot_Sales = rs.GetDouble(6);
            this.SalesTaxBase = _salesTaxBase = rs.GetDouble(7);
            this.SalesTaxPerc = _salesTaxPerc = rs.GetDouble(8);
            this.SalesTax = _salesTax = rs.GetDouble(9);
            this.MiscTaxBase = _miscTaxBase = rs.GetDouble(10);
            this.MiscTaxPerc = _miscTaxPerc = rs.GetDouble(11);
            this.MiscTax = _miscTax = rs.GetDouble(12);
            this.MatNetCost = _matNetCost = rs.GetDouble(13);
            this.UseTax = _useTax = rs.GetDouble(14);
            this.UseTaxPerc = _useTaxPerc = rs.GetDouble(15);
            this.MatGrsCost = _matGrsCost = rs.GetDouble(16);
            this.RegLaborCost = _regLaborCost = rs.GetDouble(17);
            this.ExtraLaborCost = _extraLaborCost = rs.GetDouble(18);
            this.FreightCost = _freightCost = rs.GetDouble(19);
            this.MiscOverHeadCost = _miscOverHeadCost = rs.GetDouble(20);
            this.MiscOverHeadPerc = _miscOverHeadPerc = rs.GetDouble(21);
            this.TaxMethod = _taxMethod = rs.GetString(22).EvalStringIgnoreTab();
            this.DateTaxPaid = _dateTaxPaid = Date.DateFromString(rs.GetString(23));
            // Voided is read as a byte and converted to bool, with false as the fallback value
            // passed to ConvertType.
            this.Voided = _voided = rs.GetByte(24).ConvertType<bool>(false);
            this.CoSeqNum = _coSeqNum = rs.GetInt32(25);
            this.DateEntered = _dateEntered = Date.DateFromString(rs.GetString(26));
            this.State = _state = rs.GetString(27).EvalStringIgnoreTab();
            this.Tax_Status = _tax_Status = rs.GetString(28).EvalStringIgnoreTab();
            this.MiscExtraCost = _miscExtraCost = rs.GetDouble(29);
            this.Store_Loc = _store_Loc = rs.GetInt32(30);
            this.Load = _load = rs.GetDouble(31);
            this.Closed = _closed = rs.GetString(32).EvalStringIgnoreTab();
            this.TaxCode = _taxCode = rs.GetString(33).EvalStringIgnoreTab();
            this.UseTaxGross = _useTaxGross = rs.GetDouble(34);
            this.UseTaxNet = _useTaxNet = rs.GetDouble(35);
            this.CA_RecycleFee = _cA_RecycleFee = rs.GetDouble(36);
            this.Job_City = _job_City = rs.GetString(37).EvalStringIgnoreTab();
            this.Job_State = _job_State = rs.GetString(38).EvalStringIgnoreTab();
            this.Job_Zip = _job_Zip = rs.GetString(39).EvalStringIgnoreTab();
            this.InsertedBy = _insertedBy = rs.GetString(40).EvalStringIgnoreTab();
            this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(41);
            this.LastChangedBy = _lastChangedBy = rs.GetString(42).EvalStringIgnoreTab();
            this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(43);
        }

        /// <summary>
        /// Copies every property except SeqNum from another instance without touching the snapshot,
        /// so each differing column becomes a pending change that the next Save writes to this
        /// object's own row. The audit properties are copied too, so the next Save's concurrency
        /// check compares against the merged LastChangedDateTime. A null argument changes no
        /// values, but AddOnInit(false) still runs.
        /// </summary>
        public void Merge(JobCost jobcost)
        {
            if (jobcost != null)
            {
                this.Del_Date = jobcost.Del_Date;
                this.Inv_Num = jobcost.Inv_Num;
                this.MatCharge = jobcost.MatCharge;
                this.InstSvcCharge = jobcost.InstSvcCharge;
                this.MiscCharge = jobcost.MiscCharge;
                this.Tot_Sales = jobcost.Tot_Sales;
                this.SalesTaxBase = jobcost.SalesTaxBase;
                this.SalesTaxPerc = jobcost.SalesTaxPerc;
                this.SalesTax = jobcost.SalesTax;
                this.MiscTaxBase = jobcost.MiscTaxBase;
                this.MiscTaxPerc = jobcost.MiscTaxPerc;
                this.MiscTax = jobcost.MiscTax;
                this.MatNetCost = jobcost.MatNetCost;
                this.UseTax = jobcost.UseTax;
                this.UseTaxPerc = jobcost.UseTaxPerc;
                this.MatGrsCost = jobcost.MatGrsCost;
                this.RegLaborCost = jobcost.RegLaborCost;
                this.ExtraLaborCost = jobcost.ExtraLaborCost;
                this.FreightCost = jobcost.FreightCost;
                this.MiscOverHeadCost = jobcost.MiscOverHeadCost;
                this.MiscOverHeadPerc = jobcost.MiscOverHeadPerc;
                this.TaxMethod = jobcost.TaxMethod;
                this.DateTaxPaid = jobcost.DateTaxPaid;
                this.Voided = jobcost.Voided;
                this.CoSeqNum = jobcost.CoSeqNum;
                this.DateEntered = jobcost.DateEntered;
                this.State = jobcost.State;
                this.Tax_Status = jobcost.Tax_Status;
                this.MiscExtraCost = jobcost.MiscExtraCost;
                this.Store_Loc = jobcost.Store_Loc;
                this.Load = jobcost.Load;
                this.Closed = jobcost.Closed;
                this.TaxCode = jobcost.TaxCode;
                this.UseTaxGross = jobcost.UseTaxGross;
                this.UseTaxNet = jobcost.UseTaxNet;
                this.CA_RecycleFee = jobcost.CA_RecycleFee;
                this.Job_City = jobcost.Job_City;
                this.Job_State = jobcost.Job_State;
                this.Job_Zip = jobcost.Job_Zip;
                this.InsertedBy = jobcost.InsertedBy;
                this.InsertedDateTime = jobcost.InsertedDateTime;
                this.LastChangedBy = jobcost.LastChangedBy;
                this.LastChangedDateTime = jobcost.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        //-------------------------------------------------------------------------
        // Publically Mutable Fields
        //-------------------------------------------------------------------------
        public Date Del_Date { get; set; }
        /// <summary>
        /// Each public property holds the current value. Save compares it with the matching
        /// underscore snapshot to decide whether the column joins the UPDATE, and ResetFromCached
        /// discards edits by copying the snapshot back.
        /// </summary>
        public string Inv_Num { get; set; }
        public double MatCharge { get; set; }
        public double InstSvcCharge { get; set; }
        public double MiscCharge { get; set; }
        public double Tot_Sales { get; set; }
        public double SalesTaxBase { get; set; }
        public double SalesTaxPerc { get; set; }
        public double SalesTax { get; set; }
        public double MiscTaxBase { get; set; }
        public double MiscTaxPerc { get; set; }
        public double MiscTax { get; set; }
        public double MatNetCost { get; set; }
        public double UseTax { get; set; }
        public double UseTaxPerc { get; set; }
        public double MatGrsCost { get; set; }
        public double RegLaborCost { get; set; }
        public double ExtraLaborCost { get; set; }
        public double FreightCost { get; set; }
        public double MiscOverHeadCost { get; set; }
        public double MiscOverHeadPerc { get; set; }
        public string TaxMethod { get; set; }
        public Date DateTaxPaid { get; set; }
        public bool Voided { get; set; }
        public int CoSeqNum { get; set; }
        public Date DateEntered { get; set; }
        public string State { get; set; }
        public string Tax_Status { get; set; }
        public double MiscExtraCost { get; set; }
        public int Store_Loc { get; set; }
        public double Load { get; set; }
        public string Closed { get; set; }
        public string TaxCode { get; set; }
        public double UseTaxGross { get; set; }
        public double UseTaxNet { get; set; }
        public double CA_RecycleFee { get; set; }
        public string Job_City { get; set; }
        public string Job_State { get; set; }
        public string Job_Zip { get; set; }

        //-------------------------------------------------------------------------
        // Read Only Fields
        //-------------------------------------------------------------------------
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// These audit values have internal setters and Save does not write them; they are filled
        /// from the row by Init, copied by Merge and the copy constructor, and cleared by Delete.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        //-----------------------------------------------------------------------------
        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 means the row has not been inserted. Save inserts when this is false,
            // and a successful Delete sets SeqNum back to 0 so the object reads as new again.
            get { return this.SeqNum != 0; }
        }
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives the key as text, so SeqNum 1234 yields "1234" and an object not yet
                // inserted yields "0".
                return "" + this.SeqNum;
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Saves the object to the database by either inserting (if SeqNum is not currently set)
        /// or updating the record if it is.
        ///
        /// This method will also validate the object by default, but can be disabled
        /// by passing true to skipValidation.
        /// </summary>
        /// <returns>OperationResponseList object containing the full response of the save.  This can be used as a boolean.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches creates it; if an exception comes first,
            // the catch block builds one so the method still returns a response.
            OperationResponseList response = null;
            try
            {
                // One command serves the whole save and is disposed at the end of the using block;
                // parameters are added to it as each column is processed.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The branch is chosen by SeqNum alone: non-zero updates the existing row,
                    // zero inserts a new one.
                    if (this.ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any property changes it makes are
                        // validated and also take part in the column comparison below.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            // Validation is skipped entirely when skipValidation is true;
                            // otherwise its result is attached to the response before IsError is
                            // checked.
                            IDataValidator validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When PreSave or validation has left the response in error, neither the
                        // SQL nor PostSave runs and the response is returned as it stands.
                        if (!response.IsError)
                        {
                            // isFirst controls where commas go in the SET list. anyChanged is set
                            // to true when at least one column has changed.
                            bool isFirst = true;
                            bool anyChanged = false;
                            // The SET list grows one column at a time. If only MatCharge and State
                            // changed, the text becomes UPDATE [dbo].[JobCost] SET
                            // [MatCharge]=@MatCharge,[State]=@State followed by the WHERE clause,
                            // with those two value parameters plus the key and timestamp
                            // parameters.
                            command.CommandText = "UPDATE [dbo].[JobCost] SET ";
                            // Each of the 39 editable columns has one block of this shape. Adding
                            // a column means a block here, a parameter in the INSERT, a snapshot
                            // field, a read in Init and an entry in the constructors, Merge and
                            // ResetFromCached.
                            if (this.Del_Date != _del_Date)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Del_Date]=@Del_Date";
                                // Non-string columns use the plain AddWithValue overload, without
                                // the explicit SQL type and width that the string columns pass.
                                SqlHelper.AddWithValue(command, "@Del_Date", this.Del_Date);
                                anyChanged = true;
                                isFirst = false;
                            }

                            // Strings compare by value, so editing a column back to its original
                            // text leaves it out of the SET list.
                            if (this.Inv_Num != _inv_Num)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                // String columns are sent with an explicit SQL type and length
                                // that match the database column widths.
                                SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                                anyChanged = true;
                                isFirst = false;
                            }

                            // Doubles compare exactly, so any difference, even one left by
                            // rounding in a calculation, puts the column in the SET list.
                            if (this.MatCharge != _matCharge)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MatCharge]=@MatCharge";
                                SqlHelper.AddWithValue(command, "@MatCharge", this.MatCharge);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.InstSvcCharge != _instSvcCharge)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[InstSvcCharge]=@InstSvcCharge";
                                SqlHelper.AddWithValue(command, "@InstSvcCharge", this.InstSvcCharge);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscCharge != _miscCharge)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscCharge]=@MiscCharge";
                                SqlHelper.AddWithValue(command, "@MiscCharge", this.MiscCharge);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Tot_Sales != _tot_Sales)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Tot_Sales]=@Tot_Sales";
                                SqlHelper.AddWithValue(command, "@Tot_Sales", this.Tot_Sales);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.SalesTaxBase != _salesTaxBase)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[SalesTaxBase]=@SalesTaxBase";
                                SqlHelper.AddWithValue(command, "@SalesTaxBase", this.SalesTaxBase);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.SalesTaxPerc != _salesTaxPerc)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[SalesTaxPerc]=@SalesTaxPerc";
                                SqlHelper.AddWithValue(command, "@SalesTaxPerc", this.SalesTaxPerc);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.SalesTax != _salesTax)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[SalesTax]=@SalesTax";
                                SqlHelper.AddWithValue(command, "@SalesTax", this.SalesTax);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscTaxBase != _miscTaxBase)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscTaxBase]=@MiscTaxBase";
                                SqlHelper.AddWithValue(command, "@MiscTaxBase", this.MiscTaxBase);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscTaxPerc != _miscTaxPerc)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscTaxPerc]=@MiscTaxPerc";
                                SqlHelper.AddWithValue(command, "@MiscTaxPerc", this.MiscTaxPerc);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscTax != _miscTax)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscTax]=@MiscTax";
                                SqlHelper.AddWithValue(command, "@MiscTax", this.MiscTax);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MatNetCost != _matNetCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MatNetCost]=@MatNetCost";
                                SqlHelper.AddWithValue(command, "@MatNetCost", this.MatNetCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.UseTax != _useTax)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[UseTax]=@UseTax";
                                SqlHelper.AddWithValue(command, "@UseTax", this.UseTax);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.UseTaxPerc != _useTaxPerc)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[UseTaxPerc]=@UseTaxPerc";
                                SqlHelper.AddWithValue(command, "@UseTaxPerc", this.UseTaxPerc);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MatGrsCost != _matGrsCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MatGrsCost]=@MatGrsCost";
                                SqlHelper.AddWithValue(command, "@MatGrsCost", this.MatGrsCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.RegLaborCost != _regLaborCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[RegLaborCost]=@RegLaborCost";
                                SqlHelper.AddWithValue(command, "@RegLaborCost", this.RegLaborCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.ExtraLaborCost != _extraLaborCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[ExtraLaborCost]=@ExtraLaborCost";
                                SqlHelper.AddWithValue(command, "@ExtraLaborCost", this.ExtraLaborCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.FreightCost != _freightCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[FreightCost]=@FreightCost";
                                SqlHelper.AddWithValue(command, "@FreightCost", this.FreightCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscOverHeadCost != _miscOverHeadCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscOverHeadCost]=@MiscOverHeadCost";
                                SqlHelper.AddWithValue(command, "@MiscOverHeadCost", this.MiscOverHeadCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscOverHeadPerc != _miscOverHeadPerc)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscOverHeadPerc]=@MiscOverHeadPerc";
                                SqlHelper.AddWithValue(command, "@MiscOverHeadPerc", this.MiscOverHeadPerc);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.TaxMethod != _taxMethod)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[TaxMethod]=@TaxMethod";
                                // TaxMethod, Tax_Status and TaxCode are bound as Char with a fixed
                                // length of 1 instead of a size constant, in both the update and
                                // the insert branch.
                                SqlHelper.AddWithValue(command, "@TaxMethod", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxMethod));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.DateTaxPaid != _dateTaxPaid)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[DateTaxPaid]=@DateTaxPaid";
                                SqlHelper.AddWithValue(command, "@DateTaxPaid", this.DateTaxPaid);
                                anyChanged = true;
                                isFirst = false;
                            }

                            // Voided is bound from the bool property, while Init reads the same
                            // column back as a byte.
                            if (this.Voided != _voided)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Voided]=@Voided";
                                SqlHelper.AddWithValue(command, "@Voided", this.Voided);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.CoSeqNum != _coSeqNum)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[CoSeqNum]=@CoSeqNum";
                                SqlHelper.AddWithValue(command, "@CoSeqNum", this.CoSeqNum);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.DateEntered != _dateEntered)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[DateEntered]=@DateEntered";
                                SqlHelper.AddWithValue(command, "@DateEntered", this.DateEntered);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.State != _state)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(command, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Tax_Status != _tax_Status)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Tax_Status]=@Tax_Status";
                                SqlHelper.AddWithValue(command, "@Tax_Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Tax_Status));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.MiscExtraCost != _miscExtraCost)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[MiscExtraCost]=@MiscExtraCost";
                                SqlHelper.AddWithValue(command, "@MiscExtraCost", this.MiscExtraCost);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Store_Loc != _store_Loc)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                SqlHelper.AddWithValue(command, "@Store_Loc", this.Store_Loc);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Load != _load)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Load]=@Load";
                                SqlHelper.AddWithValue(command, "@Load", this.Load);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Closed != _closed)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Closed]=@Closed";
                                SqlHelper.AddWithValue(command, "@Closed", SqlDbType.VarChar, CLOSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, Closed));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.TaxCode != _taxCode)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[TaxCode]=@TaxCode";
                                SqlHelper.AddWithValue(command, "@TaxCode", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxCode));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.UseTaxGross != _useTaxGross)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[UseTaxGross]=@UseTaxGross";
                                SqlHelper.AddWithValue(command, "@UseTaxGross", this.UseTaxGross);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.UseTaxNet != _useTaxNet)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[UseTaxNet]=@UseTaxNet";
                                SqlHelper.AddWithValue(command, "@UseTaxNet", this.UseTaxNet);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.CA_RecycleFee != _cA_RecycleFee)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[CA_RecycleFee]=@CA_RecycleFee";
                                SqlHelper.AddWithValue(command, "@CA_RecycleFee", this.CA_RecycleFee);
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Job_City != _job_City)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Job_City]=@Job_City";
                                SqlHelper.AddWithValue(command, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_City));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Job_State != _job_State)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Job_State]=@Job_State";
                                SqlHelper.AddWithValue(command, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_State));
                                anyChanged = true;
                                isFirst = false;
                            }

                            if (this.Job_Zip != _job_Zip)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Job_Zip]=@Job_Zip";
                                SqlHelper.AddWithValue(command, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_Zip));
                                anyChanged = true;
                                isFirst = false;
                            }

                            // The WHERE clause is built even when nothing changed, but it is only
                            // executed when anyChanged is true.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is added after the SET parameters; SqlClient
                            // matches parameters to the text by name, so the order in which they
                            // are added does not matter.
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                            // Optimistic concurrency check: the row matches only if its stored
                            // LastChangedDateTime still equals the value this object holds, using
                            // IS NULL when it holds none, because = never matches NULL in SQL. If
                            // the stored timestamp differs from this object's value, the UPDATE
                            // affects no rows.
                            if (!this.LastChangedDateTime.HasValue)
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed column the UPDATE is not run and no Refresh happens,
                            // so saving an unmodified object sends nothing to the database, though
                            // PostSave below still runs.
                            if (anyChanged)
                            {
                                // The helper's SqlResponse is recorded on the response under
                                // "Save" whether or not it reports an error.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                response.AddResult("Save", sqlResponse);
                                // Refresh reloads the row, so the snapshot matches what was
                                // written, pending changes are cleared and the stored audit values
                                // are picked up.
                                if (!sqlResponse.IsError)
                                    this.Refresh();
                            }
                            // PostSave runs after the SQL outcome is recorded, including when
                            // nothing changed or the update failed, but not after a PreSave or
                            // validation error.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch follows the same steps as the update branch: create
                        // the response, run PreSave, then validate with ModelOperation.Insert.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            IDataValidator validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Every editable column is written regardless of the snapshot. SeqNum
                            // is left to the database, and the four audit columns are not listed,
                            // so their stored values are whatever the table supplies, seen here
                            // only after Refresh.
                            command.CommandText = "INSERT INTO [dbo].[JobCost] ([Del_Date],[Inv_Num],[MatCharge],[InstSvcCharge],[MiscCharge],[Tot_Sales],[SalesTaxBase],[SalesTaxPerc],[SalesTax],[MiscTaxBase],[MiscTaxPerc],[MiscTax],[MatNetCost],[UseTax],[UseTaxPerc],[MatGrsCost],[RegLaborCost],[ExtraLaborCost],[FreightCost],[MiscOverHeadCost],[MiscOverHeadPerc],[TaxMethod],[DateTaxPaid],[Voided],[CoSeqNum],[DateEntered],[State],[Tax_Status],[MiscExtraCost],[Store_Loc],[Load],[Closed],[TaxCode],[UseTaxGross],[UseTaxNet],[CA_RecycleFee],[Job_City],[Job_State],[Job_Zip]) VALUES (@Del_Date,@Inv_Num,@MatCharge,@InstSvcCharge,@MiscCharge,@Tot_Sales,@SalesTaxBase,@SalesTaxPerc,@SalesTax,@MiscTaxBase,@MiscTaxPerc,@MiscTax,@MatNetCost,@UseTax,@UseTaxPerc,@MatGrsCost,@RegLaborCost,@ExtraLaborCost,@FreightCost,@MiscOverHeadCost,@MiscOverHeadPerc,@TaxMethod,@DateTaxPaid,@Voided,@CoSeqNum,@DateEntered,@State,@Tax_Status,@MiscExtraCost,@Store_Loc,@Load,@Closed,@TaxCode,@UseTaxGross,@UseTaxNet,@CA_RecycleFee,@Job_City,@Job_State,@Job_Zip)";

                            // String columns use the same types and widths here as in the update
                            // branch, so a change to one belongs in both.
                            SqlHelper.AddWithValue(command, "@Del_Date", this.Del_Date);
                            SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(command, "@MatCharge", this.MatCharge);
                            SqlHelper.AddWithValue(command, "@InstSvcCharge", this.InstSvcCharge);
                            SqlHelper.AddWithValue(command, "@MiscCharge", this.MiscCharge);
                            SqlHelper.AddWithValue(command, "@Tot_Sales", this.Tot_Sales);
                            SqlHelper.AddWithValue(command, "@SalesTaxBase", this.SalesTaxBase);
                            SqlHelper.AddWithValue(command, "@SalesTaxPerc", this.SalesTaxPerc);
                            SqlHelper.AddWithValue(command, "@SalesTax", this.SalesTax);
                            SqlHelper.AddWithValue(command, "@MiscTaxBase", this.MiscTaxBase);
                            SqlHelper.AddWithValue(command, "@MiscTaxPerc", this.MiscTaxPerc);
                            SqlHelper.AddWithValue(command, "@MiscTax", this.MiscTax);
                            SqlHelper.AddWithValue(command, "@MatNetCost", this.MatNetCost);
                            SqlHelper.AddWithValue(command, "@UseTax", this.UseTax);
                            SqlHelper.AddWithValue(command, "@UseTaxPerc", this.UseTaxPerc);
                            SqlHelper.AddWithValue(command, "@MatGrsCost", this.MatGrsCost);
                            SqlHelper.AddWithValue(command, "@RegLaborCost", this.RegLaborCost);
                            SqlHelper.AddWithValue(command, "@ExtraLaborCost", this.ExtraLaborCost);
                            SqlHelper.AddWithValue(command, "@FreightCost", this.FreightCost);
                            SqlHelper.AddWithValue(command, "@MiscOverHeadCost", this.MiscOverHeadCost);
                            SqlHelper.AddWithValue(command, "@MiscOverHeadPerc", this.MiscOverHeadPerc);
                            SqlHelper.AddWithValue(command, "@TaxMethod", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxMethod));
                            SqlHelper.AddWithValue(command, "@DateTaxPaid", this.DateTaxPaid);
                            SqlHelper.AddWithValue(command, "@Voided", this.Voided);
                            SqlHelper.AddWithValue(command, "@CoSeqNum", this.CoSeqNum);
                            SqlHelper.AddWithValue(command, "@DateEntered", this.DateEntered);
                            SqlHelper.AddWithValue(command, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(command, "@Tax_Status", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Tax_Status));
                            SqlHelper.AddWithValue(command, "@MiscExtraCost", this.MiscExtraCost);
                            SqlHelper.AddWithValue(command, "@Store_Loc", this.Store_Loc);
                            SqlHelper.AddWithValue(command, "@Load", this.Load);
                            SqlHelper.AddWithValue(command, "@Closed", SqlDbType.VarChar, CLOSED_SIZE, AbstractBaseModel.EvalSqlString(false, true, Closed));
                            SqlHelper.AddWithValue(command, "@TaxCode", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, TaxCode));
                            SqlHelper.AddWithValue(command, "@UseTaxGross", this.UseTaxGross);
                            SqlHelper.AddWithValue(command, "@UseTaxNet", this.UseTaxNet);
                            SqlHelper.AddWithValue(command, "@CA_RecycleFee", this.CA_RecycleFee);
                            SqlHelper.AddWithValue(command, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_City));
                            SqlHelper.AddWithValue(command, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_State));
                            SqlHelper.AddWithValue(command, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_Zip));
                            // On success the helper supplies the new identity value.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Assigning the identity to SeqNum makes ExistsInDatabase true, so
                                // the object now counts as stored.
                                this.SeqNum = sqlResponse.Identity;
                                // Refresh then reads the inserted row by its new key and fills the
                                // snapshot and audit properties, so a later Save takes the update
                                // path and sends only columns edited after this point.
                                this.Refresh();
                            }
                            // As in the update branch, PostSave runs whether the insert succeeded
                            // or failed at the SQL level, but not after a PreSave or validation
                            // error.
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happened before a response existed, for example while getting
                // the command, one is built here with the operation inferred from SeqNum, so the
                // returned value is not null.
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is recorded on the response and not rethrown, so callers learn of
                // failures only through the returned list.
                response.AddResult("Save", ex);  // Not optimal, but at least not SQL specific
            }
            return response;
        }

        /// <summary>
        /// Refreshes the object populating it with data from the database.
        /// </summary>
        /// <returns>Boolean indicating whether the record was found in the database.</returns>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum or when the query throws; when no row is
            // found the object's values are left as they were.
            bool hasResult = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Uses the same BASE_QUERY as the finders, so the reader's column layout
                    // matches what Init expects.
                    command.CommandText = JobCost.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Init overwrites both the properties and the snapshot, discarding any
                            // unsaved edits on this object.
                            this.Init(reader);
                            hasResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                hasResult = false;  // this is redundant, but it is explicit - and we want both in the same catch().
            }
            return hasResult;
        }

        /// <summary>
        /// Loads a JobCost object by its primary key.
        /// </summary>
        public static JobCost Get(int SeqNum)
        {
            // Returns null both when the key is not found and when the query fails; the two cases
            // differ only in what is logged.
            JobCost retVal = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = JobCost.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            retVal = new JobCost(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;  // this is redundant, but it is explicit - and we want both in the same catch().
            }
            return retVal;
        }

        /// <summary>
        ///  Loads a list of JobCost objects by their primary keys.
        /// </summary>
        public static List<JobCost> Get(List<int> SeqNum)
        {
            // Keys that match no row are simply absent from the result, so the list can be shorter
            // than the input.
            List<JobCost> retVal = new List<JobCost>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The text ends at "WHERE ", and AddSqlInClause supplies the condition on
                    // [SeqNum] together with its parameters.
                    command.CommandText = JobCost.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // BASE_QUERY has no ORDER BY, so the rows arrive in the order the server
                        // returns them, which need not match the order of the input keys.
                        while (reader.Read())
                        {
                            retVal.Add(new JobCost(reader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception yields an empty list, even when some rows had already been read.
                LOG.Error(ex);
                retVal = new List<JobCost>();  // this is redundant, but it is explicit - and we want both in the same catch().
            }
            return retVal;
        }

        /// <summary>
        /// Undoes unsaved edits by copying the snapshot back into every property, including SeqNum
        /// and the audit values; a Save on an existing row then finds no changed columns.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Del_Date = _del_Date;
            this.Inv_Num = _inv_Num;
            this.MatCharge = _matCharge;
            this.InstSvcCharge = _instSvcCharge;
            this.MiscCharge = _miscCharge;
            this.Tot_Sales = _tot_Sales;
            this.SalesTaxBase = _salesTaxBase;
            this.SalesTaxPerc = _salesTaxPerc;
            this.SalesTax = _salesTax;
            this.MiscTaxBase = _miscTaxBase;
            this.MiscTaxPerc = _miscTaxPerc;
            this.MiscTax = _miscTax;
            this.MatNetCost = _matNetCost;
            this.UseTax = _useTax;
            this.UseTaxPerc = _useTaxPerc;
            this.MatGrsCost = _matGrsCost;
            this.RegLaborCost = _regLaborCost;
            this.ExtraLaborCost = _extraLaborCost;
            this.FreightCost = _freightCost;
            this.MiscOverHeadCost = _miscOverHeadCost;
            this.MiscOverHeadPerc = _miscOverHeadPerc;
            this.TaxMethod = _taxMethod;
            this.DateTaxPaid = _dateTaxPaid;
            this.Voided = _voided;
            this.CoSeqNum = _coSeqNum;
            this.DateEntered = _dateEntered;
            this.State = _state;
            this.Tax_Status = _tax_Status;
            this.MiscExtraCost = _miscExtraCost;
            this.Store_Loc = _store_Loc;
            this.Load = _load;
            this.Closed = _closed;
            this.TaxCode = _taxCode;
            this.UseTaxGross = _useTaxGross;
            this.UseTaxNet = _useTaxNet;
            this.CA_RecycleFee = _cA_RecycleFee;
            this.Job_City = _job_City;
            this.Job_State = _job_State;
            this.Job_Zip = _job_Zip;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the record
        ///
        /// This method will also validate the object by default, but can be disabled
        /// by passing true to skipValidation.
        /// </summary>
        /// <returns>OperationResponseList object containing the full response of the delete.  This can be used as a boolean.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response is created up front, so the catch block can always add to
            // it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // With skipValidation false, a validation failure skips the DELETE, PostDelete
                    // and the local reset.
                    if (!skipValidation)
                    {
                        IDataValidator validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        // The row is matched on SeqNum alone, without the LastChangedDateTime
                        // check that Save uses for updates.
                        command.CommandText = "DELETE FROM [dbo].[JobCost] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        response.AddResult("Delete", sqlResponse);
                        // PostDelete runs after the SQL result is recorded and before the local
                        // reset, whether the delete succeeded or not.
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // snapshot, so ExistsInDatabase becomes false; the other columns keep
                            // their values, so a later Save would insert them as a new row.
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
                // The exception is logged and recorded under "Delete", and the object's key is
                // left as it was.
                LOG.Error(ex);
                response.AddResult("Delete", ex);  // Not optimal, but at least not SQL specific
            }
            return response;
        }

        public override string ToString()
        {
            // Returns the fixed text "JobCost" for every instance, without any column value.
            return "JobCost";
        }

        public override bool Equals(object obj)
        {
            // Equality and the hash code both use only SeqNum, so two different unsaved objects,
            // both with SeqNum 0, compare equal, and an object's hash changes when an insert
            // assigns its key.
            return obj != null && obj is JobCost && ((JobCost)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Unlike Get, this finder and the two after it have no catch block, so SQL errors reach
        /// the caller. Rows are matched on the header's Inv_Num and returned in ascending SeqNum
        /// order; a null inHeader raises NullReferenceException before the query runs.
        /// </summary>
        public static List<JobCost> GetJobCostForOrder(Header inHeader)
        {
            List<JobCost> retVal = new List<JobCost>();
            using (SqlCommand qCommand = DbLogon.SqlCommand)
            {
                qCommand.CommandText = BASE_QUERY + " Where Inv_Num = @P1 Order By SeqNum";
                SqlHelper.AddWithValue(qCommand, "@P1", inHeader.Inv_Num);
                using (SqlDataReader reader = qCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        retVal.Add(new JobCost(reader));
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads only the matching keys first, then loads the full rows through
        /// Get(List&lt;int&gt;) in a second query. The keys are collected in SeqNum order, but the
        /// second query has no ORDER BY, and errors there are logged and turned into an empty list,
        /// while errors in the first query propagate.
        /// </summary>
        public static List<JobCost> GetJobCostForInvoiceNumber(string inInv_Num)
        {
            List<int> loadlist = new List<int>();
            using (SqlCommand qCommand = DbLogon.SqlCommand)
            {
                qCommand.CommandText = "Select [SeqNum] From Jobcost Where Inv_Num = @P1 Order By SeqNum";
                SqlHelper.AddWithValue(qCommand, "@P1", inInv_Num);
                using (SqlDataReader reader = qCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        loadlist.Add(reader.GetInt32(0));
                    }
                }
            }
            return JobCost.Get(loadlist);
        }

        /// <summary>
        /// Returns the non-voided row with the highest SeqNum for the invoice, or null when no row
        /// exists or every row for that invoice is voided.
        /// </summary>
        public static JobCost GetCurrentJobCostForInvoice(string inInv_Num)
        {
            JobCost retVal = null;
            using (SqlCommand qCommand = DbLogon.SqlCommand)
            {
                qCommand.CommandText = BASE_QUERY + " WHERE [Inv_Num]=@InvNum AND Voided=0 ORDER BY [SeqNum] DESC";
                SqlHelper.AddWithValue(qCommand, "@InvNum", inInv_Num);
                using (SqlDataReader reader = qCommand.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        retVal = new JobCost(reader);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Grand Invoice Total from the Header, This property is Never Saved and exists only for UI convenience.
        /// </summary>
        public double GrandInvoiceTotal { get; set; }

        /// <summary>
        /// Referral Total.  This property is Never Saved and exists only for UI convenience.
        /// </summary>
        public double ReferralTotal { get; set; }

        public string Status
        {
            get
            {
                // The label depends only on Voided; no other column affects it.
                if (Voided)
                    return "Un-Job Costed";
                return "Job Costed";
            }
        }

        public string StoreDisplay
        {
            get
            {
                // Calls Store.GetByStoreNumber with Store_Loc each time the property is read.
                return Store.GetByStoreNumber(Store_Loc).StoreDisplay;
            }
        }

        public TaxMethod TaxMethodFlag
        {
            get
            {
                // Converts the stored one-character TaxMethod text to a TaxMethod through
                // TaxMethodHelper; the setter writes the converted string back, which Save then
                // treats as a changed column.
                return TaxMethodHelper.GetTaxMethodFlag(this.TaxMethod);
            }
            set
            {
                this.TaxMethod = TaxMethodHelper.GetTaxMethodString(value);
            }
        }

        // Total cost of an installed product.
        public double TotalCost
        {
            // Sums MatGrsCost, both labor costs, freight, Load, overhead and the three taxes,
            // rounded to two places with MathHelper.Round. For example MatGrsCost 400,
            // RegLaborCost 200, FreightCost 50, MiscOverHeadCost 20 and SalesTax 80, with the rest
            // 0, give 750.
            get { return (MathHelper.Round(this.MatGrsCost + this.RegLaborCost + this.ExtraLaborCost + this.FreightCost + this.Load + this.MiscOverHeadCost + this.SalesTax + this.MiscTax + this.UseTax, 2)); }
        }

        public double Profit
        {
            // Tot_Sales minus the same nine-term cost sum as TotalCost, with the sum and the
            // difference each rounded to two places. With Tot_Sales 1000 and the values from the
            // TotalCost example, Profit is 1000 - 750 = 250.
            get { return (MathHelper.Round((this.Tot_Sales - MathHelper.Round(this.MatGrsCost + this.RegLaborCost + this.ExtraLaborCost + this.FreightCost + this.Load + this.SalesTax + this.MiscTax + this.UseTax + this.MiscOverHeadCost, 2)), 2)); }
        }

        /// <summary>
        /// This is the profit as a fraction of net sales (i.e. Tot_Sales - Tax), rounded to four decimals.
        /// </summary>
        public double ProfitPercent
        {
            get
            {
                // Worked example with the TotalCost values and Tot_Sales 1000: net is 1000 - 80 =
                // 920, costs are 400 + 200 + 50 + 20 = 670, profit is 920 - 670 = 250, and 250 /
                // 920 = 0.27173... rounds to 0.2717.
                double profitPerc = 0;
                // Net sales subtract SalesTax and MiscTax from Tot_Sales, and the cost sum below
                // leaves those two taxes out while keeping UseTax, so the same profit as the
                // Profit property is divided by net sales rather than by Tot_Sales.
                double totalMinusTax = MathHelper.Round(this.Tot_Sales - MathHelper.Round(this.SalesTax + this.MiscTax, 2), 2);
                // A zero net skips the division and the result stays 0 instead of an infinite or
                // NaN value.
                if (totalMinusTax != 0)
                    profitPerc = MathHelper.Round((MathHelper.Round(totalMinusTax - MathHelper.Round(this.MatGrsCost + this.RegLaborCost + this.ExtraLaborCost + this.FreightCost + this.Load + this.UseTax + this.MiscOverHeadCost, 2), 2) / totalMinusTax), 4);
                return profitPerc;
            }
        }

        public TaxStatus TaxStatusFlag
        {
            get
            {
                // Converts the single-character Tax_Status through TaxStatusHelper in the same way
                // TaxMethodFlag handles TaxMethod; setting the flag writes the converted string
                // back and makes it a pending change for Save.
                return TaxStatusHelper.GetTaxStatus(this.Tax_Status);
            }
            set
            {
                this.Tax_Status = TaxStatusHelper.GetTaxStatusString(value);
            }
        }

        public string TaxStatusDisplay
        {
            get
            {
                // Converts Tax_Status to a flag and back to a string, so the displayed text is the
                // helper's string for the parsed status rather than the raw column value.
                return TaxStatusHelper.GetTaxStatusString(this.TaxStatusFlag);
            }
        }

        /// <summary>
        /// Takes the maximum over the whole table, read under NOLOCK like BASE_QUERY, so postings
        /// not yet committed by other transactions can be included.
        /// </summary>
        public static Date LastDateTaxesPosted()
        {
            Date retVal = null;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // When the table has no rows the scalar is null and Date.MinZenlavoDate is
                // returned instead, so callers always receive a Date.
                command.CommandText = "SELECT MAX([DateTaxPaid]) FROM [dbo].[JobCost] WITH(NOLOCK)";
                retVal = SqlHelper.ExecuteScalar(command, Date.MinZenlavoDate);
            }
            return retVal;
        }

        /// <summary>
        /// Clears DateTaxPaid on the rows whose value equals the last day of the month containing
        /// date, as computed by Date.LastDayOfMonth, so any day within a month selects the same
        /// rows. A null date returns false without touching the database.
        /// </summary>
        public static bool UnpostTaxes(Date date)
        {
            bool retVal = false;
            if (date != null)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The column is set to an empty string, not NULL, on every matching row.
                    command.CommandText = "UPDATE [dbo].[JobCost] SET [DateTaxPaid]='' WHERE [DateTaxPaid]=@P1";
                    SqlHelper.AddWithValue(command, "@P1", Date.LastDayOfMonth(date));
                    // ExecuteUpdate's bool decides whether the stored post date is recomputed;
                    // when it is false the configuration is left unchanged and false is returned.
                    retVal = SqlHelper.ExecuteUpdate(command);
                    if (retVal)
                    {
                        // The system configuation flag needs to be updated.
                        command.Parameters.Clear();
                        command.CommandText = "SELECT MAX([DateTaxPaid]) FROM [dbo].[JobCost] WITH(NOLOCK)";
                        Date lastPostedDate = SqlHelper.ExecuteScalar<Date>(command, null);
                        // The configured SalesTaxPostDate moves to the new maximum only when the
                        // scalar yields a non-null Date; otherwise the setting keeps its previous
                        // value.
                        if (lastPostedDate != null)
                        {
                            DbLogon.SystemConfiguration.AccountingSettings.SalesTaxPostDate = lastPostedDate;
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
