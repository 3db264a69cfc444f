using Zenlavo.Database;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.SalesTotalsReport
{
    /// <summary>
    /// Runs the sales totals query for a set of parameters and holds the resulting rows.
    /// </summary>
    public class SalesTotalsReportGenerator
    {
        SalesTotalsReportParameters _parameters;
        List<SalesTotalsReportDataRow> _dataRows = null;

        public SalesTotalsReportParameters Parameters
        {
            get => _parameters;
            set
            {
                if (value != _parameters)
                    _parameters = value;
            }
        }
        /// <summary>
        /// Never returns null. The getter creates an empty list on first use, even after a null is
        /// assigned.
        /// </summary>
        public List<SalesTotalsReportDataRow> DataRows
        {
            get
            {
                if (_dataRows == null)
                    _dataRows = new List<SalesTotalsReportDataRow>();
                return _dataRows;
            }
            set
            {
                if (value != _dataRows)
                    _dataRows = value;
            }
        }

        /// <summary>
        /// Construction builds the query and runs it at once, so creating a generator needs a
        /// working database connection.
        /// </summary>
        public SalesTotalsReportGenerator()
        {
            Parameters = new SalesTotalsReportParameters();
            BuildBaseQuery();
            GetDataRows();
        }
        public SalesTotalsReportGenerator(SalesTotalsReportParameters parameters)
        {
            Parameters = parameters;
            BuildBaseQuery();
            GetDataRows();
        }

        /// <summary>
        /// Replaces the current rows with a fresh result. Each reader record becomes one row
        /// object.
        /// </summary>
        public void GetDataRows()
        {
            DataRows.Clear();
            // The command comes from the shared logon and is disposed after this single query.
            using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                Parameters.BuildSql(sqlCommand);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        SalesTotalsReportDataRow dataRow = new SalesTotalsReportDataRow(sqlDataReader);
                        DataRows.Add(dataRow);
                    }
                }
            }
        }

        public void BuildBaseQuery()
        { }
    }
}
