/*
 * Holds one line of the sales totals report: a store, customer type and salesperson, with gross,
 * net and tax sums for the chosen period and for the comparison period, plus percentage shares.
 * The reader constructor fills only the keys and the current sums. SalesTotalsReportGenerator adds
 * the comparison sums, rounds the amounts, copies the Compare and order status settings in, and
 * computes the percentages. Setters only skip re-assigning an equal value.
 */
using Zenlavo.BusinessLogic.SalesReports.Common;
using Zenlavo.Model.Common;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.SalesTotalsReport
{
    public class SalesTotalsReportDataRow
    {
        string _store;
        string _custType;
        string _salesPerson;

        /// <summary>
        /// The generator copies the parameters' Compare into every row, so each row carries the
        /// report's setting.
        /// </summary>
        Compare _compareValue;
        /// <summary>
        /// Named SaleType, but it holds the SaleStatus taken from the parameters' OrderStatus.
        /// </summary>
        SaleStatus _saleType;
        double _grossSale;
        double _netSale;
        double _tax;
        /// <summary>
        /// The Prev fields hold the comparison period's sums and stay 0 when Compare is None. A key
        /// found only in that period gets these filled and its current sums set to 0.
        /// </summary>
        double _prevGrossSale;
        double _prevNetSale;
        double _prevTax;
        /// <summary>
        /// This is the share of NetSale in the row's store total, times 100. For example, a net of
        /// 250 in a store whose rows net 1000 gives 25, and a zero total gives 0.
        /// </summary>
        double _storePercent;
        /// <summary>
        /// The same share, taken against the whole report's net total.
        /// </summary>
        double _wholePercent;
        double _prevStorePercent;
        double _prevWholePercent;
        /// <summary>
        /// Set to (NetSale - PrevNetSale) / PrevNetSale * 100, so a net of 120 against a previous
        /// 100 gives 20; a previous net of 0 gives 0.
        /// </summary>
        double _changePercent;

        public string Store
        {
            get => _store;
            set
            {
                if (value != _store)
                    _store = value;
            }
        }
        public string CustType
        {
            get => _custType;
            set
            {
                if (value != _custType)
                    _custType = value;
            }
        }
        public string SalesPerson
        {
            get => _salesPerson;
            set
            {
                if (value != _salesPerson)
                    _salesPerson = value;
            }
        }
        public Compare CompareValue
        {
            get => _compareValue;
            set
            {
                if (value != _compareValue)
                    _compareValue = value;
            }
        }
        public SaleStatus SaleType
        {
            get => _saleType;
            set
            {
                if (value != _saleType)
                    _saleType = value;
            }
        }
        public double GrossSale
        {
            get => _grossSale;
            set
            {
                if (value != _grossSale)
                    _grossSale = value;
            }
        }
        public double NetSale
        {
            get => _netSale;
            set
            {
                if (value != _netSale)
                    _netSale = value;
            }
        }
        public double Tax
        {
            get => _tax;
            set
            {
                if (value != _tax)
                    _tax = value;
            }
        }
        public double PrevGrossSale
        {
            get => _prevGrossSale;
            set
            {
                if (value != _prevGrossSale)
                    _prevGrossSale = value;
            }
        }
        public double PrevNetSale
        {
            get => _prevNetSale;
            set
            {
                if (value != _prevNetSale)
                    _prevNetSale = value;
            }
        }
        public double PrevTax
        {
            get => _prevTax;
            set
            {
                if (value != _prevTax)
                    _prevTax = value;
            }
        }
        public double StorePercent
        {
            get => _storePercent;
            set
            {
                if (value != _storePercent)
                    _storePercent = value;
            }
        }
        public double WholePercent
        {
            get => _wholePercent;
            set
            {
                if (value != _wholePercent)
                    _wholePercent = value;
            }
        }
        public double PrevStorePercent
        {
            get => _prevStorePercent;
            set
            {
                if (value != _prevStorePercent)
                    _prevStorePercent = value;
            }
        }
        public double PrevWholePercent
        {
            get => _prevWholePercent;
            set
            {
                if (value != _prevWholePercent)
                    _prevWholePercent = value;
            }
        }
        public double ChangePercent
        {
            get => _changePercent;
            set
            {
                if (value != _changePercent)
                    _changePercent = value;
            }
        }

        /// <summary>
        /// Leaves the strings null and the numbers at 0; SalesTotalsReportGenerator builds its rows
        /// with the reader constructor instead.
        /// </summary>
        public SalesTotalsReportDataRow()
        { }

        /// <summary>
        /// Reads one grouped record by position: store, customer type, salesperson, then the gross,
        /// net and tax sums. The Prev fields, percentages and parameters are filled by the generator.
        /// </summary>
        public SalesTotalsReportDataRow(SqlDataReader sqlDataReader)
        {
            // Store and customer type arrive as integer codes and are stored as display text, so
            // the generator's key compares those texts rather than the codes.
            Store = Zenlavo.Model.Common.Store.GetStoreDisplay(sqlDataReader.GetInt32(0));
            CustType = JobType.GetCustomerTypeFullName(sqlDataReader.GetInt32(1));
            SalesPerson = sqlDataReader.GetString(2);
            // Columns 3 to 5 are the three SUM columns of the generator's query, read unrounded.
            GrossSale = sqlDataReader.GetDouble(3);
            NetSale = sqlDataReader.GetDouble(4);
            Tax = sqlDataReader.GetDouble(5);
        }
    }
}
