/*
 * Runs a sales-info query and collects each result row as a SalesInfoReportDataRow. The
 * constructor sets Parameters, builds BASE_QUERY from Parameters.SaleType, and then executes at
 * once. GetDataRows copies BASE_QUERY into the command, hands the command to Parameters.BuildSql,
 * and reads every returned row into ReportDataRows.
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
    internal class SalesInfoReportGenerator
    {
        //-------------------------------------------------------------------------
        #region --- Construction ---
        //-------------------------------------------------------------------------

        public SalesInfoReportGenerator()
        {
            Parameters = new SalesInfoReportParameters();
            // Must come before GetDataRows, which copies BASE_QUERY into the command text.
            BuildBaseQuery();
            GetDataRows();
        }

        public SalesInfoReportGenerator(SalesInfoReportParameters parameters)
        {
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
            // Cleared first, so repeated calls replace the earlier results.
            ReportDataRows.Clear();
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY;
                // Receives the command with CommandText already holding BASE_QUERY, so anything it
                // adds comes after the base text.
                Parameters.BuildSql( command );
                using (SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        SalesInfoReportDataRow newRow = new SalesInfoReportDataRow(rs);
                        ReportDataRows.Add(newRow);
                    }
                }
            }
        }

        public void BuildBaseQuery()
        {
            BASE_QUERY = "Select A.[Store],A.[Job_Type],";
            // A SaleType of "B" replaces the text just built instead of extending it. The string
            // comparison is ordinal and case-sensitive.
            if (Parameters.SaleType == "B")
            {
                BASE_QUERY = "Select  FROM JobCost As A with (nolock) JOIN Header As B with (nolock) On A.Inv_Num = B.Inv_Num Where";
            }
        }

        //-------------------------------------------------------------------------
        #endregion

        //-------------------------------------------------------------------------
        #region --- Public Properties ---
        //-------------------------------------------------------------------------
        private SalesInfoReportParameters _parameters;
        public SalesInfoReportParameters Parameters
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

        private List<SalesInfoReportDataRow> _reportDataRows;
        /// <summary>
        /// Created on first read, so the getter never returns null.
        /// </summary>
        public List<SalesInfoReportDataRow> ReportDataRows
        {
            get
            {
                if (_reportDataRows == null)
                {
                    _reportDataRows = new List<SalesInfoReportDataRow>();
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
}
