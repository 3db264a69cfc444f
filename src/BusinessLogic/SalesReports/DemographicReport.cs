/*
 * Builds a sales report grouped by customer location. DemographicReportGenerator writes a SELECT
 * over invoice headers left-joined to job costs. It then lets DemographicReportParameters append
 * the WHERE conditions and bound parameters to the same SqlCommand, runs the command, and turns
 * each result row into a DemographicReportDataRow. The SELECT column order and the ordinals read
 * in DemographicReportDataRow.Init form one contract, so a change to either must be made in the
 * other too. Both generator constructors run the query at once, so creating a generator reads the
 * database.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.SalesReports
{
    /// <summary>
    /// One output line of the report, holding location text and amounts. It starts either blank or
    /// filled from the current row of a reader.
    /// </summary>
    public class DemographicReportDataRow
    {
        //-------------------------------------------------------------------------
        #region --- Construction
        //-------------------------------------------------------------------------
        public DemographicReportDataRow()
        {
            // The blank row uses empty strings and zero amounts, so no property starts out null.
            Store = "";
            CustType = "";
            ZipCode = "";
            City = "";
            State = "";

            MatOnly = 0;
            SalesTax = 0;
            OtherCharges = 0;
            Total = 0;
        }

        public DemographicReportDataRow(SqlDataReader rs)
        {
            // Reads the reader's current row, so the caller must already have called Read and got
            // true.
            Init(rs);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Initialize the record from the specified Data Source
        /// </summary>
        /// <param name="rs">Database SqlDataReader Record to use to initialize this record</param>
        //-------------------------------------------------------------------------
        public void Init(SqlDataReader rs)
        {
            // Columns 0 and 1 hold integer codes, which are turned into display text here rather
            // than kept raw.
            Store = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(0));
            CustType = JobType.GetCustomerTypeFullName(rs.GetInt32(1));
            // Ordinals 2 to 4 are zip, city and state, taken from either the sold-to or the job
            // columns depending on ZipToUse when the query was built. GetString throws on a NULL
            // value, so these columns must be non-NULL.
            ZipCode = rs.GetString(2);
            City = rs.GetString(3);
            State = rs.GetString(4);

            // Ordinal 5, the constant Count column, is skipped. GetDouble does no conversion, so
            // these columns must come back as SQL float or the call throws InvalidCastException.
            MatOnly = rs.GetDouble(6);
            //CCTax
            SalesTax = rs.GetDouble(7);
            //Total
            Total = rs.GetDouble(8);
            //Distribution
            if (rs.GetDouble(10) == 0)
            {
                //if Distribution is zero, use calculated distiribution instead
                OtherCharges = rs.GetDouble(9);
            }
            else
            {
                // Example: Grand_Inv_Total 1000, Mat_Only 700 and CC_Tax 50 give ordinal 9 = 250.
                // With InstSvcCharge 0, or no JobCost row (coalesced to 0), OtherCharges is 250.
                // With InstSvcCharge 120 it is 120.
                OtherCharges = rs.GetDouble(10);
            }
        }

        //-------------------------------------------------------------------------
        #endregion

        //-------------------------------------------------------------------------
        #region --- Public Properties
        //-------------------------------------------------------------------------
        private string _store;
        /// <summary>
        /// Every setter in this class writes only when the value differs and does nothing else, so
        /// each acts as a plain assignment.
        /// </summary>
        public string Store
        {
            get { return _store; }
            set
            {
                if (value != _store)
                {
                    _store = value;
                }
            }
        }

        private string _custType;
        public string CustType
        {
            get { return _custType; }
            set
            {
                if (value != _custType)
                {
                    _custType = value;
                }
            }
        }

        private string _zipCode;
        public string ZipCode
        {
            get { return _zipCode; }
            set
            {
                if (value != _zipCode)
                {
                    _zipCode = value;
                }
            }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set
            {
                if (value != _city)
                {
                    _city = value;
                }
            }
        }

        private string _state;
        public string State
        {
            get { return _state; }
            set
            {
                if (value != _state)
                {
                    _state = value;
                }
            }
        }

        private double _matOnly;
        public double MatOnly
        {
            get { return _matOnly; }
            set
            {
                if (value != _matOnly)
                {
                    _matOnly = value;
                }
            }
        }

        private double _salesTax;
        public double SalesTax
        {
            get { return _salesTax; }
            set
            {
                if (value != _salesTax)
                {
                    _salesTax = value;
                }
            }
        }

        private double _otherCharges;
        public double OtherCharges
        {
            get { return _otherCharges; }
            set
            {
                if (value != _otherCharges)
                {
                    _otherCharges = value;
                }
            }
        }

        private double _total;
        public double Total
        {
            get { return _total; }
            set
            {
                if (value != _total)
                {
                    _total = value;
                }
            }
        }

        //-------------------------------------------------------------------------
        #endregion

    }

    /// <summary>
    /// Runs the demographic query and keeps its results in ReportDataRows. BASE_QUERY is rebuilt
    /// from Parameters by BuildBaseQuery.
    /// </summary>
    public class DemographicReportGenerator
    {
        //-------------------------------------------------------------------------
        #region --- Construction ---
        //-------------------------------------------------------------------------

        public DemographicReportGenerator()
        {
            // The default parameters give the ship-to location, Written status, no date bounds and
            // empty store and type lists.
            Parameters = new DemographicReportParameters();
            // BuildBaseQuery must run before GetDataRows, because GetDataRows copies BASE_QUERY
            // into the command text and BASE_QUERY is null until it is built.
            BuildBaseQuery();
            GetDataRows();
        }

        public DemographicReportGenerator(DemographicReportParameters parameters)
        {
            // If ZipToUse changes after construction, BuildBaseQuery must run again before
            // GetDataRows. Other parameter changes are picked up by GetDataRows alone, since
            // BuildSql runs on every call.
            Parameters = parameters;
            BuildBaseQuery();
            GetDataRows();
        }

        //-------------------------------------------------------------------------
        #endregion

        //-------------------------------------------------------------------------
        #region --- Public Methods ---
        //-------------------------------------------------------------------------

        public void GetDataRows()
        {
            // Clearing first makes each call replace the earlier results rather than add to them.
            ReportDataRows.Clear();
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // The base text ends in "Where ". BuildSql then appends the first condition and
                // adds the SQL parameters to this same command, so it must come after this
                // assignment.
                command.CommandText = BASE_QUERY;
                Parameters.BuildSql( command );
                // All rows are read inside the using blocks, so the reader and the command are
                // disposed once the list is filled.
                using (SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        DemographicReportDataRow newRow = new DemographicReportDataRow(rs);
                        ReportDataRows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Init reads these columns by ordinal: 0 store, 1 job type, 2 to 4 location, 5 count, 6
        /// materials, 7 tax, 8 total, 9 computed other charges, 10 install service charge.
        /// </summary>
        public void BuildBaseQuery()
        {
            BASE_QUERY = "Select A.[Store],A.[Job_Type],";
            // SoldTo picks the customer address columns, and every other ZipToUse value falls
            // through to the job address columns.
            if (Parameters.ZipToUse == ZipToUse.SoldTo)
                BASE_QUERY += "A.[Cust_Zip],A.[Cust_City],A.[Cust_State],";
            else
                BASE_QUERY += "A.[Job_Zip],A.[Job_City],A.[Job_State],";
            // The left join keeps invoices that have no JobCost row. COALESCE turns their missing
            // InstSvcCharge into 0, which Init treats as a signal to use the computed column 9.
            BASE_QUERY += "0 as Count,A.[Mat_Only],A.[CC_Tax],A.[Grand_Inv_Total],A.[Grand_Inv_Total]-A.[Mat_Only]-A.[CC_Tax] as OtherCharges,COALESCE(B.[InstSvcCharge],0) From dbo.[Header] A Left Outer Join dbo.[JobCost] B On A.[Inv_Num] = B.[Inv_Num] Where ";

        }

        //-------------------------------------------------------------------------
        #endregion

        //-------------------------------------------------------------------------
        #region --- Public Properties ---
        //-------------------------------------------------------------------------
        private DemographicReportParameters _parameters;
        public DemographicReportParameters Parameters
        {
            get { return _parameters; }
            set
            {
                if (value != _parameters)
                {
                    _parameters = value;
                }
            }
        }

        private List<DemographicReportDataRow> _reportDataRows;
        /// <summary>
        /// Created on first read, so the getter never returns null. Assigning null just yields a
        /// fresh empty list on the next read.
        /// </summary>
        public List<DemographicReportDataRow> ReportDataRows
        {
            get
            {
                if (_reportDataRows == null)
                {
                    _reportDataRows = new List<DemographicReportDataRow>();
                }
                return _reportDataRows;
            }
            set
            {
                if (value != _reportDataRows)
                {
                    _reportDataRows = value;
                }
            }
        }

        //-------------------------------------------------------------------------
        #endregion

        private string BASE_QUERY;

    }

    /// <summary>
    /// Filter settings for the demographic report, carrying Newtonsoft.Json attributes so they can
    /// be read from or written to JSON. BuildSql turns them into SQL conditions.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class DemographicReportParameters
    {
        [Newtonsoft.Json.JsonConstructor]
        public DemographicReportParameters()
        {
            ZipToUse = Zenlavo.BusinessLogic.SalesReports.Common.ZipToUse.ShipTo;
            OrderStatus = Zenlavo.BusinessLogic.SalesReports.Common.SaleStatus.Written;
            // A null date means no bound on that side.
            BeginDate = null;
            EndDate = null;
            Stores = new List<int>();
            Combine = false;
            CustTypes = new List<int>();
        }
        
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof (Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.BusinessLogic.SalesReports.Common.ZipToUse.ShipTo)]
        public Zenlavo.BusinessLogic.SalesReports.Common.ZipToUse ZipToUse { get; set; }
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof (Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.BusinessLogic.SalesReports.Common.SaleStatus.Written)]
        public Zenlavo.BusinessLogic.SalesReports.Common.SaleStatus OrderStatus { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public Zenlavo.Model.Types.Date BeginDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public Zenlavo.Model.Types.Date EndDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public List<int> Stores { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Combine { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public List<int> CustTypes { get; set; }

        /// <summary>
        /// Appends to CommandText rather than assigning it, so the base query must already be in
        /// place when this runs.
        /// </summary>
        public void BuildSql(SqlCommand command)
        {
            // This condition is always written first, so the base query's trailing "Where " is
            // always followed by a condition and every later part can start with AND. The B checks
            // keep rows where the join found nothing, since a NULL B.[Voided] would fail "=0".
            command.CommandText += " A.[Inv_Type] NOT IN ('A','C','L','W') AND A.[Voided]=0 AND (B.[Inv_Num] IS NULL OR B.[Voided]=0) ";

            // Written status filters on the invoice date, and any other status filters on the
            // delivery date. Both bounds are inclusive, and each is added only when it is set.
            if (OrderStatus == SaleStatus.Written)
            {
                if (BeginDate != null)
                {
                    command.CommandText += " AND A.[Inv_Date]>=@BegDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                }

                if (EndDate != null)
                {
                    command.CommandText += " AND A.[Inv_Date]<=@EndDate ";
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                }
            }
            else
            {
                if (BeginDate != null)
                {
                    command.CommandText += " AND A.[Del_Date]>=@BegDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                }
                if (EndDate != null)
                {
                    command.CommandText += " AND A.[Del_Date]<=@EndDate ";
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                }
            }

            // The store and job type lists are passed to SqlHelper along with a parameter name
            // prefix and the column to test.
            SqlHelper.AddSqlInClause(command, "Store", "A.[Store]", Stores);
            SqlHelper.AddSqlInClause(command, "JobType", "A.[Job_Type]", CustTypes);
        }
    }
}
