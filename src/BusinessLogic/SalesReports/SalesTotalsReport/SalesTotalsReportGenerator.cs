using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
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
        string BASE_QUERY;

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
        /// object. With a comparison, the comparison period's amounts go into the Prev fields of
        /// the row with the same store, customer type and salesperson; a key found only in that
        /// period gets a row of its own with zero current amounts.
        /// </summary>
        public void GetDataRows()
        {
            DataRows.Clear();
            Dictionary<string, SalesTotalsReportDataRow> dct = new Dictionary<string, SalesTotalsReportDataRow>();
            foreach (SalesTotalsReportDataRow row in GetPeriodRows(Parameters))
            {
                string key = GetKey(row);
                if (dct.ContainsKey(key))
                {
                    dct[key].GrossSale += row.GrossSale;
                    dct[key].NetSale += row.NetSale;
                    dct[key].Tax += row.Tax;
                }
                else
                    dct.Add(key, row);
            }

            if (Parameters.Compare != Compare.None)
            {
                // The dates are copied before they are shifted, as Date's Add methods change the
                // date they are called on.
                SalesTotalsReportParameters prevParameters = new SalesTotalsReportParameters
                {
                    OrderStatus = Parameters.OrderStatus,
                    BeginDate = GetComparisonDate(Date.Copy(Parameters.BeginDate)),
                    EndDate = GetComparisonDate(Date.Copy(Parameters.EndDate)),
                    Stores = Parameters.Stores,
                    Salespersons = Parameters.Salespersons,
                    CustTypes = Parameters.CustTypes,
                    Compare = Parameters.Compare,
                    IncludeClaims = Parameters.IncludeClaims
                };
                foreach (SalesTotalsReportDataRow row2 in GetPeriodRows(prevParameters))
                {
                    string key = GetKey(row2);
                    if (dct.ContainsKey(key))
                    {
                        dct[key].PrevGrossSale += row2.GrossSale;
                        dct[key].PrevNetSale += row2.NetSale;
                        dct[key].PrevTax += row2.Tax;
                    }
                    else
                    {
                        row2.PrevGrossSale = row2.GrossSale;
                        row2.PrevNetSale = row2.NetSale;
                        row2.PrevTax = row2.Tax;
                        row2.GrossSale = 0;
                        row2.NetSale = 0;
                        row2.Tax = 0;
                        dct.Add(key, row2);
                    }
                }
            }

            // The percentages are shares of the net sale: of the row's store and of the whole
            // report, for each period.
            Dictionary<string, double> storeTotals = new Dictionary<string, double>();
            Dictionary<string, double> prevStoreTotals = new Dictionary<string, double>();
            double wholeTotal = 0;
            double prevWholeTotal = 0;
            foreach (SalesTotalsReportDataRow row in dct.Values)
            {
                row.GrossSale = MathHelper.Round(row.GrossSale, 2);
                row.NetSale = MathHelper.Round(row.NetSale, 2);
                row.Tax = MathHelper.Round(row.Tax, 2);
                row.PrevGrossSale = MathHelper.Round(row.PrevGrossSale, 2);
                row.PrevNetSale = MathHelper.Round(row.PrevNetSale, 2);
                row.PrevTax = MathHelper.Round(row.PrevTax, 2);
                row.CompareValue = Parameters.Compare;
                row.SaleType = Parameters.OrderStatus;

                if (!storeTotals.ContainsKey(row.Store))
                {
                    storeTotals.Add(row.Store, 0);
                    prevStoreTotals.Add(row.Store, 0);
                }
                storeTotals[row.Store] += row.NetSale;
                prevStoreTotals[row.Store] += row.PrevNetSale;
                wholeTotal += row.NetSale;
                prevWholeTotal += row.PrevNetSale;
            }

            foreach (SalesTotalsReportDataRow row in dct.Values)
            {
                row.StorePercent = GetPercent(row.NetSale, storeTotals[row.Store]);
                row.WholePercent = GetPercent(row.NetSale, wholeTotal);
                row.PrevStorePercent = GetPercent(row.PrevNetSale, prevStoreTotals[row.Store]);
                row.PrevWholePercent = GetPercent(row.PrevNetSale, prevWholeTotal);
                row.ChangePercent = GetPercent(row.NetSale - row.PrevNetSale, row.PrevNetSale);
                DataRows.Add(row);
            }
        }

        /// <summary>
        /// Runs the grouped query for one period's parameters.
        /// </summary>
        List<SalesTotalsReportDataRow> GetPeriodRows(SalesTotalsReportParameters parameters)
        {
            List<SalesTotalsReportDataRow> rows = new List<SalesTotalsReportDataRow>();
            // The command comes from the shared logon and is disposed after this single query.
            using (SqlCommand sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = BASE_QUERY;
                parameters.BuildSql(sqlCommand);
                sqlCommand.CommandText += " Group By A.[Store],A.[Job_Type],A.[Salesman1]";
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    while (sqlDataReader.Read())
                    {
                        SalesTotalsReportDataRow dataRow = new SalesTotalsReportDataRow(sqlDataReader);
                        rows.Add(dataRow);
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// The comparison period's date: a year, seven days or a day before the given one.
        /// </summary>
        Date GetComparisonDate(Date date)
        {
            switch (Parameters.Compare)
            {
                case Compare.LastYear: return date.AddYears(-1);
                case Compare.Weekly: return date.AddDays(-7);
                case Compare.Daily: return date.AddDays(-1);
                default: return date;
            }
        }

        static string GetKey(SalesTotalsReportDataRow row)
        {
            return row.Store + "|" + row.CustType + "|" + row.SalesPerson;
        }

        /// <summary>
        /// A zero base gives 0 instead of dividing by zero.
        /// </summary>
        static double GetPercent(double part, double whole)
        {
            if (whole != 0)
                return MathHelper.Round(part / whole * 100, 2);
            return 0;
        }

        /// <summary>
        /// The sums of gross (grand total), net (material, labor and misc. charges) and tax for
        /// each store, customer type and salesperson. The WHERE already holds a condition, as
        /// BuildSql appends conditions that start with AND.
        /// </summary>
        public void BuildBaseQuery()
        {
            BASE_QUERY = "Select A.[Store],A.[Job_Type],A.[Salesman1],Sum(A.[Grand_Inv_Total]),Sum(A.[Mat_Only]+A.[Labor]+A.[MiscCharge]),Sum(A.[CC_Tax]) From dbo.[Header] A Where A.[Voided] = 0 ";
        }
    }
}
