/*
 * Loads the rows of a standard-deduction account table into an observable collection of plain
 * records, each row joined with a tax-form box description and an account name. GetAll runs
 * BASE_QUERY on the command supplied by Database.DbLogon. The SqlDataReader constructor then turns
 * each row into a record by column position, so the query's select order and the constructor's
 * ordinals must stay in step. Any exception is logged and yields an empty collection instead of
 * propagating.
 */
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
    public class TaxFormStandardDeductionGridRecord
    {
        private int _seqNum;
        private string _w2BoxNumber;
        private string _accountNumber;
        private bool _retirementPlan;
        private bool _thirdPartySickPay;
        private string _grossToUse;
        private string _state;
        private string _accountCodes;
        private string _description;
        private string _accountName;

        public TaxFormStandardDeductionGridRecord()
        {

        }

        /// <summary>
        /// Reads columns 0 through 9 by ordinal, in BASE_QUERY's select order. GetString and
        /// GetBoolean throw on a NULL value, and only Description and ActName are wrapped in
        /// COALESCE in the query. A NULL in any other column therefore ends the whole load in
        /// GetAll's catch.
        /// </summary>
        public TaxFormStandardDeductionGridRecord(SqlDataReader dataReader) : this()
        {
            SeqNum = dataReader.GetInt32(0);
            W2BoxNumber = dataReader.GetString(1);
            AccountNumber = dataReader.GetString(2);
            RetirementPlan = dataReader.GetBoolean(3);
            ThirdPartySickPay = dataReader.GetBoolean(4);
            GrossToUse = dataReader.GetString(5);
            State = dataReader.GetString(6);
            AccountCodes = dataReader.GetString(7);
            Description = dataReader.GetString(8);
            AccountName = dataReader.GetString(9);
        }

        public int SeqNum
        {
            get { return _seqNum; }
            set { _seqNum = value; }
        }
        public string W2BoxNumber
        {
            get { return _w2BoxNumber; }
            set { _w2BoxNumber = value; }
        }
        public string AccountNumber
        {
            get { return _accountNumber; }
            set { _accountNumber = value; }
        }
        public bool RetirementPlan
        {
            get { return _retirementPlan; }
            set { _retirementPlan = value; }
        }
        public bool ThirdPartySickPay
        {
            get { return _thirdPartySickPay; }
            set { _thirdPartySickPay = value; }
        }
        public string GrossToUse
        {
            get { return _grossToUse; }
            set { _grossToUse = value; }
        }
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        public string AccountCodes
        {
            get { return _accountCodes; }
            set { _accountCodes = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(TaxFormStandardDeductionGridRecord).FullName);
        /// <summary>
        /// RetirementPlan and ThirdPartySickPay are cast to BIT so GetBoolean can read them. The
        /// LEFT JOINs keep deduction rows that have no matching box or account, and COALESCE turns
        /// the missing Description and ActName into empty strings. Box numbers are trimmed on both
        /// sides so padding does not block a match.
        /// </summary>
        internal static string BASE_QUERY = "SELECT A.[SeqNum], A.[W2BoxNo], A.[Act], CAST(A.[RetirementPlan] AS BIT) AS RetirementPlan, CAST(A.[ThirdPartySickPay] AS BIT) AS ThirdPartySickPay, A.[GrossToUse], A.[State], A.[ActCodes], COALESCE(B.[Description],'') AS [Description], COALESCE(C.[ActName],'') AS [ActName] FROM dbo.stddeductact A LEFT JOIN dbo.TaxFormBoxDescription B ON (TRIM(A.[W2BoxNo]) = TRIM(B.[BoxNumber])) LEFT JOIN dbo.ChtActs C ON (A.[Act]= C.[ActCode])";

        public static ObservableCollection<TaxFormStandardDeductionGridRecord> GetAll()
        {
            ObservableCollection<TaxFormStandardDeductionGridRecord> ret = new ObservableCollection<TaxFormStandardDeductionGridRecord>();
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Each Read advances one row, and an empty result leaves ret as an empty
                        // collection.
                        while (reader.Read())
                        {
                            ret.Add(new TaxFormStandardDeductionGridRecord(reader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Discards any rows already added, so a failure partway through returns nothing
                // rather than a partial list. Callers cannot tell a failure from an empty table.
                ret = new ObservableCollection<TaxFormStandardDeductionGridRecord>();
            }
            return ret;
        }
    }
}
