/*
 * Holds one record of the sales info report, copied column by column from a SqlDataReader. Numeric
 * codes for store, job type, ad source, contract type, order type and service type become display
 * text when the row is loaded. Amounts stay doubles and the two dates stay integers. Each property
 * setter only skips assigning an equal value, so setting a property has no other effect. The
 * parameterless constructor gives an empty row with "" strings and zero numbers; the reader
 * constructor and Init copy the reader's current record.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports
{
    /// <summary>
    /// It has no access modifier, so the type is internal to its assembly.
    /// </summary>
    class SalesInfoReportDataRow
    {

        string _store;
        string _saleType;
        string _jobType;
        string _jobID;
        string _jobNumber;
        string _salesman;
        /// <summary>
        /// Init fills this with GetByte, so its range is 0 to 255.
        /// </summary>
        byte _amountSplit;
        string _invNum;
        string _invType;
        /// <summary>
        /// _invDate and _delDate keep the raw integers read from the reader; nothing here converts
        /// them to a date type.
        /// </summary>
        int _invDate;
        int _delDate;
        string _custName;
        /// <summary>
        /// The eight money fields are doubles filled by GetDouble, which does no conversion, so
        /// those columns must arrive as SQL float.
        /// </summary>
        double _material;
        double _miscInstSvc;
        double _miscCharge;
        double _netSales;
        double _miscTax;
        double _salesTax;
        double _invoiceTotal;
        double _balance;
        string _adSource;
        string _contractType;
        string _orderType;
        string _serviceType;
        string _billingGroup;
        string _mainCustomer;

        /// <summary>
        /// Every property here uses this pattern: the inequality test only avoids re-assigning the
        /// same value and raises nothing.
        /// </summary>
        public string Store
        {
            get => _store;
            set
            {
                if (value != _store)
                    _store = value;
            }
        }
        public string SaleType
        {
            get => _saleType;
            set
            {
                if (value != _saleType)
                    _saleType = value;
            }
        }
        public string JobType
        {
            get => _jobType;
            set
            {
                if (value != _jobType)
                    _jobType = value;
            }
        }
        public string JobID
        {
            get => _jobID;
            set
            {
                if (value != _jobID)
                    _jobID = value;
            }
        }
        public string JobNumber
        {
            get => _jobNumber;
            set
            {
                if (value != _jobNumber)
                    _jobNumber = value;
            }
        }
        public string Salesman
        {
            get => _salesman;
            set
            {
                if (value != _salesman)
                    _salesman = value;
            }
        }
        public byte AmountSplit
        {
            get => _amountSplit;
            set
            {
                if (value != _amountSplit)
                    _amountSplit = value;
            }
        }
        public string InvNum
        {
            get => _invNum;
            set
            {
                if (value != _invNum)
                    _invNum = value;
            }
        }
        public string InvType
        {
            get => _invType;
            set
            {
                if (value != _invType)
                    _invType = value;
            }
        }
        public int InvDate
        {
            get => _invDate;
            set
            {
                if (value != _invDate)
                    _invDate = value;
            }
        }
        public int DelDate
        {
            get => _delDate;
            set
            {
                if (value != _delDate)
                    _delDate = value;
            }
        }
        public string CustName
        {
            get => _custName;
            set
            {
                if (value != _custName)
                    _custName = value;
            }
        }
        public double Material
        {
            get => _material;
            set
            {
                if (value != _material)
                    _material = value;
            }
        }
        public double MiscInstSvc
        {
            get => _miscInstSvc;
            set
            {
                if (value != _miscInstSvc)
                    _miscInstSvc = value;
            }
        }
          public double MiscCharge
        {
            get => _miscCharge;
            set
            {
                if (value != _miscCharge)
                    _miscCharge = value;
            }
        }
          public double NetSales
        {
            get => _netSales;
            set
            {
                if (value != _netSales)
                    _netSales = value;
            }
        }
              public double MiscTax
        {
            get => _miscTax;
            set
            {
                if (value != _miscTax)
                    _miscTax = value;
            }
        }
public double SalesTax
        {
            get => _salesTax;
            set
            {
                if (value != _salesTax)
                    _salesTax = value;
            }
        }
        public double InvoiceTotal
        {
            get => _invoiceTotal;
            set
            {
                if (value != _invoiceTotal)
                    _invoiceTotal = value;
            }
        }
        public double Balance
        {
            get => _balance;
            set
            {
                if (value != _balance)
                    _balance = value;
            }
        }
        public string AdSource
        {
            get => _adSource;
            set
            {
                if (value != _adSource)
                    _adSource = value;
            }
        }
        public string ContractType
        {
            get => _contractType;
            set
            {
                if (value != _contractType)
                    _contractType = value;
            }
        }
        public string OrderType
        {
            get => _orderType;
            set
            {
                if (value != _orderType)
                    _orderType = value;
            }
        }
        public string ServiceType
        {
            get => _serviceType;
            set
            {
                if (value != _serviceType)
                    _serviceType = value;
            }
        }
        public string BillingGroup
        {
            get => _billingGroup;
            set
            {
                if (value != _billingGroup)
                    _billingGroup = value;
            }
        }
        public string MainCustomer
        {
            get => _mainCustomer;
            set
            {
                if (value != _mainCustomer)
                    _mainCustomer = value;
            }
        }
        /// <summary>
        /// Sets every string to "" so a row built this way has no null text; the numbers are set to
        /// 0, which they would hold anyway.
        /// </summary>
        public SalesInfoReportDataRow()
        {
            Store = "";
            SaleType = "";
            JobType = "";
            JobID = "";
            JobNumber = "";
            Salesman = "";
            AmountSplit = 0;
            InvNum = "";
            InvType = "";
            InvDate = 0;
            DelDate = 0;
            CustName = "";
            Material = 0;
            MiscInstSvc = 0;
            MiscCharge = 0;
            NetSales = 0;
            MiscTax = 0;
            SalesTax = 0;
            InvoiceTotal = 0;
            Balance = 0;
            AdSource = "";
            ContractType = "";
            OrderType = "";
            ServiceType = "";
            BillingGroup = "";
            MainCustomer = "";
        }
        /// <summary>
        /// The reader must already be on a record, meaning Read has returned true; this constructor
        /// neither advances nor closes it.
        /// </summary>
        public SalesInfoReportDataRow(SqlDataReader rs)
        {
            Init(rs);
        }
        /// <summary>
        /// Copies columns 0 to 25 by ordinal, so the query's SELECT list must keep this order and
        /// these types. The typed getters throw on a NULL column, so the query must supply a value
        /// for each one. Init is public, so one object can be reloaded from a later record.
        /// </summary>
        public void Init(SqlDataReader rs)
        {
            // The type name is fully qualified because inside this class "Store" means the Store
            // property; the same holds for JobType, AdSource, ContractType, OrderType and
            // ServiceType below.
            Store = Zenlavo.Model.Common.Store.GetStoreDisplay(rs.GetInt32(0));
            SaleType = rs.GetString(1);
            // The customer type code from column 2 is stored as the name GetCustomerTypeFullName
            // returns, not as the number.
            JobType = Zenlavo.Model.Common.JobType.GetCustomerTypeFullName(rs.GetInt32(2));
            JobID = rs.GetString(3);
            JobNumber = rs.GetString(4);
            Salesman = rs.GetString(5);
            AmountSplit = rs.GetByte(6);
            InvNum = rs.GetString(7);
            InvType = rs.GetString(8);
            InvDate = rs.GetInt32(9);
            DelDate = rs.GetInt32(10);
            CustName = rs.GetString(11);
            // Columns 12 to 19 are the amounts, copied without rounding.
            Material = rs.GetDouble(12);
            MiscInstSvc = rs.GetDouble(13);
            MiscCharge = rs.GetDouble(14);
            NetSales = rs.GetDouble(15);
            MiscTax = rs.GetDouble(16);
            SalesTax = rs.GetDouble(17);
            InvoiceTotal = rs.GetDouble(18);
            Balance = rs.GetDouble(19);
            // Columns 20 to 23 are codes looked up with Get, and only the ToString of the result
            // is stored, so the row does not keep the numeric code.
            AdSource = Zenlavo.Model.Common.AdSource.Get(rs.GetInt32(20)).ToString();
            ContractType = Zenlavo.Model.Common.ContractType.Get(rs.GetInt32(21)).ToString();
            OrderType = Zenlavo.Model.Common.OrderType.Get(rs.GetInt32(22)).ToString();
            ServiceType = Zenlavo.Model.Common.ServiceType.Get(rs.GetInt32(23)).ToString();
            // Columns 24 and 25 are copied as plain strings with no lookup.
            BillingGroup = rs.GetString(24);
            MainCustomer = rs.GetString(25);
        }
    }
}
