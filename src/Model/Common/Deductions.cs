/*
 * Maps rows of the Deductions table to objects and back. Static finders build a SELECT from
 * BASE_QUERY plus parameterised filters. Each reader row becomes an instance through the reader
 * constructor and Init, which fills both the public properties and a private underscore copy of
 * every column. That copy is the baseline: Save compares each property with it to write only
 * changed columns in an UPDATE, and ResetFromCached restores from it. Save inserts when SeqNum is
 * 0 and updates otherwise, then calls Refresh to reload the stored row; a successful Delete clears
 * the key so the instance counts as new again.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
    // Data Class for Table: [Deductions]
    public class Deductions : AbstractModel, Interfaces.IDeductions
    {
        /// <summary>
        /// Class-wide logger. Get, GetByPersonnelSeqNum, Save, Refresh, Get(int),
        /// Get(List&lt;int&gt;) and Delete log caught exceptions through it, while List and
        /// GetWithHoldingForState return their fallback without logging.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

        //========================================================================================================
        // Table: [Deductions]
        //========================================================================================================
        public static readonly string TABLE = "Deductions";
        //
        // Columns in Table "Deductions"
        //
        // int, not null
        public static readonly string CN_SeqNum = "SeqNum";
        // int, not null
        public static readonly string CN_PerSeqNum = "PerSeqNum";
        // char(1), not null
        public static readonly string CN_Type = "Type";
        // char(12), not null
        public static readonly string CN_Desc = "Desc";
        // int, not null
        public static readonly string CN_Act = "Act";
        // tinyint, not null
        public static readonly string CN_Sub = "Sub";
        // char(1), not null
        public static readonly string CN_PayCycle = "PayCycle";
        // char(1), not null
        public static readonly string CN_GrossToUse = "GrossToUse";
        // float, not null
        public static readonly string CN_Rate = "Rate";
        // float, not null
        public static readonly string CN_Limit = "Limit";
        // float, not null
        public static readonly string CN_EmpRate = "EmpRate";
        // float, not null
        public static readonly string CN_EmpLimit = "EmpLimit";
        // float, not null
        public static readonly string CN_MaxDeduction = "MaxDeduction";
        // bit, not null
        public static readonly string CN_LockMaxDeduction = "LockMaxDeduction";
        // bit, not null
        public static readonly string CN_LockDeducted = "LockDeducted";
        // char(2), not null
        public static readonly string CN_TaxState = "TaxState";
        // tinyint, not null
        public static readonly string CN_Exempt = "Exempt";
        // char(20), not null
        public static readonly string CN_StateExempt = "StateExempt";
        // bit, not null
        public static readonly string CN_Perpetual = "Perpetual";
        // nvarchar(100), not null
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Matches the nvarchar(100) width of the InsertedBy column.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        // datetime, null
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        // nvarchar(100), not null
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Matches the nvarchar(100) width of the LastChangedBy column.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        // datetime, null
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        //
        //========================================================================================================

        // Exemptions Enum
        public Zenlavo.Model.Flags.PayrollExemptions ExemptionsEnum
        {
            // Exempt is stored as a tinyint, so the enum is a plain numeric cast of that byte in
            // both directions, with no lookup in between.
            get { return (Zenlavo.Model.Flags.PayrollExemptions)Exempt; }
            set { Exempt = (byte)value; }
        }
        // Type Flag Enum
        public Zenlavo.Model.Flags.DeductionType DeductionTypeEnum
        {
            // Converts between the one-character Type code and the enum through
            // DeductionTypeMethods. The queries in this class compare Type with raw codes instead:
            // GetByPersonnelSeqNum defaults to "P" and GetWithHoldingForState filters on 'W'.
            get { return Zenlavo.Model.Flags.DeductionTypeMethods.StringToDeductionType(Type); }
            set { Type = Zenlavo.Model.Flags.DeductionTypeMethods.DeductionTypeToString(value); }
        }
        // DeductionCycle Flag Enum
        public Zenlavo.Model.Flags.DeductionCycle DeductionCycleEnum
        {
            // Same pattern for the one-character PayCycle column, converted by
            // DeductionCycleMethods.
            get { return Zenlavo.Model.Flags.DeductionCycleMethods.StringToDeductionCycle(PayCycle); }
            set { PayCycle = Zenlavo.Model.Flags.DeductionCycleMethods.DeductionCycleToString(value); }
        }
        // & payroll gross to use flag enum
        public Zenlavo.Model.Flags.PayrollGrossToUse GrossToUseEnum
        {
            // Same pattern for the one-character GrossToUse column, converted by
            // PayrollGrossToUseMethods.
            get { return Zenlavo.Model.Flags.PayrollGrossToUseMethods.StringToPayrollGrossToUse(GrossToUse); }
            set { GrossToUse = Zenlavo.Model.Flags.PayrollGrossToUseMethods.PayrollGrossToUseToString(value); }
        }

        /// <summary>
        /// Another name for EmpLimit: reading or setting Deducted reads or sets EmpLimit, so Save
        /// writes a changed Deducted to the [EmpLimit] column.
        /// </summary>
        public double Deducted
        {
            get { return EmpLimit; }
            set { EmpLimit = value; }
        }

        /// <summary>
        /// Runs BASE_QUERY with whatever filter the find object builds onto the command it is
        /// handed. A null find, a query error or no match all give an empty list, so callers cannot
        /// tell a failure from no rows.
        /// </summary>
        public static List<Deductions> List(DeductionFind deductionFind)
        {
            var list = new List<Deductions>();
            try
            {
                if (deductionFind != null)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The command is handed to the find object and its text set to BASE_QUERY
                        // before BuildFilter(false) runs, so the filter is built on this command,
                        // which is then executed.
                        deductionFind.SqlCommand = cmd;
                        deductionFind.SqlCommand.CommandText = BASE_QUERY;
                        deductionFind.BuildFilter(false);
                        // BASE_QUERY reads WITH(NOLOCK), so here as in every finder of this class
                        // the rows may include changes other sessions have not committed.
                        using (SqlDataReader rs = deductionFind.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                                list.Add(new Deductions(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure replaces a partly filled list with an empty one, rather than
                // returning the rows read before the error.
                list = new List<Deductions>();
            }
            return list;
        }

        /// <summary>
        /// assumes a personnel sequence number is present in the deduction find
        /// </summary>
        public static List<Deductions> Get(DeductionFind df, bool? usePersonnelSeqNumKey=false)
        {
            // The filter is always on PerSeqNum, then an AND clause is added for each optional
            // criterion that is set: account, subaccount, type, perpetual. For example,
            // AccountCode "5000" with every other option unset gives WHERE [PerSeqNum]=@SeqNum AND
            // [Act]=@Act. A null find throws inside the try, so it returns null like any other
            // error.
            var list = new List<Deductions>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    int? countSeqNums = df.SeqNums?.Count;
                    cmd.CommandText = $"{BASE_QUERY} WHERE [PerSeqNum]=@SeqNum ";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", df.PersonnelSeqNum);

                    // account is NULL only for the Withholding type
                    if (!string.IsNullOrWhiteSpace(df.AccountCode))
                    {
                        cmd.CommandText += " AND [Act]=@Act ";
                        SqlHelper.AddWithValue(cmd, "@Act", df.AccountCode);
                    }

                    // subaccount is NULL only for the Withholding type
                    if (df.SubAccountCode != null)
                    {
                        cmd.CommandText += " AND [Sub]=@Sub ";
                        SqlHelper.AddWithValue(cmd, "@Sub", df.SubAccountCode);
                    }

                    // When the conversion yields null, empty or whitespace, no Type condition is
                    // added and rows of every type match.
                    var type = DeductionTypeMethods.NullableDeductionTypeToString(df.Type);
                    if (!string.IsNullOrWhiteSpace(type))
                    {
                        cmd.CommandText += " AND [Type]=@Type ";
                        SqlHelper.AddWithValue(cmd, "@Type", type);
                    }

                    // IsPerpetual is nullable: null lets both perpetual and non-perpetual rows
                    // match.
                    if (df.IsPerpetual != null)
                    {
                        cmd.CommandText += " AND [Perpetual]=@Perpetual ";
                        SqlHelper.AddWithValue(cmd, "@Perpetual", df.IsPerpetual);
                    }

                    // The nullable flag orders only when it is exactly true; null and false leave
                    // row order to the database.
                    if (usePersonnelSeqNumKey == true)
                    {
                        cmd.CommandText += " ORDER BY [PerSeqNum] ASC, [Type] ASC, [TaxState] ASC, [Desc] ASC";
                    }

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            list.Add(new Deductions(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and returns null instead of an empty list, so callers must treat null as a
                // failed read and an empty list as no matching rows.
                LOG.Error(ex);
                list = null;
            }

            return list;
        }

        public static List<Deductions> GetByPersonnelSeqNum(int personnelSeqNum)
        {
            // Shorthand for the type "P" rows of one person, with no perpetual filter and no
            // ordering.
            return GetByPersonnelSeqNum(personnelSeqNum, "P", null, false);
        }

        /// <summary>
        /// Same query shape as Get(DeductionFind), but the Type condition is always applied.
        /// Perpetual is a byte compared with the bit column; null skips that filter.
        /// </summary>
        public static List<Deductions> GetByPersonnelSeqNum(int personnelSeqNum, string type, byte? perpetual = null, bool? usePersonnelSeqNumKey = false)
        {
            var list = new List<Deductions>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, and that space is what separates it from WHERE
                    // here and in Refresh and Get(int).
                    cmd.CommandText = $"{BASE_QUERY}WHERE [PerSeqNum]=@SeqNum AND [Type]=@Type ";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", personnelSeqNum);
                    SqlHelper.AddWithValue(cmd, "@Type", type);

                    if (perpetual != null)
                    {
                        cmd.CommandText += " AND [Perpetual]=@Perpetual ";
                        SqlHelper.AddWithValue(cmd, "@Perpetual", perpetual);
                    }

                    if (usePersonnelSeqNumKey == true)
                    {
                        cmd.CommandText += " ORDER BY [PerSeqNum] ASC, [Type] ASC, [TaxState] ASC, [Desc] ASC";
                    }

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            list.Add(new Deductions(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // As in Get(DeductionFind), null marks an error and an empty list means no rows.
                list = null;
            }

            return list;
        }

        public static List<Deductions> GetGlobalDeductions()
        {
            // Global here means PerSeqNum 0. Only rows of type "P" come back, in database order.
            return GetByPersonnelSeqNum(0);
        }

        public static Deductions GetWithHoldingForState(string state)
        {
            // Looks up the PerSeqNum 0 row of type 'W' for one state. Both no match and an error
            // give null, and the error is not logged.
            Deductions result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike the other finders, the type code is written into the SQL text as a
                    // literal, while the state is passed as a parameter.
                    cmd.CommandText = $"{BASE_QUERY} WHERE [PerSeqNum]=0 AND [Type]='W' AND [TaxState]=@State";
                    SqlHelper.AddWithValue(cmd, "@State", state);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // An if rather than a loop: only the first matching row is used, and the
                        // query fixes no order among several matches.
                        if (rs.Read()) result = new Deductions(rs);
                    }
                }
            }
            catch (System.Exception ex)
            {
                result = null;
            }
            return result;
        }

        public override IDataValidator GetDataValidator()
        {
            // A new validator bound to this instance is built on every call, so it sees the values
            // current when Save or Delete validates.
            return new DeductionsValidator(this);
        }

        /// <summary>
        /// Identity key assigned by the database on insert. Its internal setter keeps code outside
        /// the assembly from changing the value that decides insert versus update and equality.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// Each private underscore field holds the column value as last read, copied or saved, and
        /// the public setters never change it. Save compares against these fields to build its
        /// UPDATE, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        public int PerSeqNum { get; set; }
        private int _perSeqNum;
        public string Type { get; set; }
        private string _type;
        public string Desc { get; set; }
        private string _desc;
        public int Act { get; set; }
        private int _act;
        public byte Sub { get; set; }
        private byte _sub;
        public string PayCycle { get; set; }
        private string _payCycle;
        public string GrossToUse { get; set; }
        private string _grossToUse;
        public double Rate { get; set; }
        private double _rate;
        public double Limit { get; set; }
        private double _limit;
        public double EmpRate { get; set; }
        private double _empRate;
        public double EmpLimit { get; set; }
        private double _empLimit;
        public double MaxDeduction { get; set; }
        private double _maxDeduction;
        public bool LockMaxDeduction { get; set; }
        private bool _lockMaxDeduction;
        public bool LockDeducted { get; set; }
        private bool _lockDeducted;
        public string TaxState { get; set; }
        private string _taxState;
        public byte Exempt { get; set; }
        private byte _exempt;
        public string StateExempt { get; set; }
        private string _stateExempt;
        public bool Perpetual { get; set; }
        private bool _perpetual;
        /// <summary>
        /// The audit columns can be set only inside the assembly and are never written by Save;
        /// their values come from the database through Refresh.
        /// </summary>
        public string InsertedBy { get; internal set; }
        private string _insertedBy;
        public DateTime? InsertedDateTime { get; internal set; }
        private DateTime? _insertedDateTime;
        public string LastChangedBy { get; internal set; }
        private string _lastChangedBy;
        /// <summary>
        /// LastChangedDateTime also serves as the concurrency check in Save's UPDATE WHERE clause,
        /// so it must keep the value that was read.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        private DateTime? _lastChangedDateTime;

        #region Default Constructor

        /// <summary>
        /// Starts every column at zero, false, empty string or null, setting each property and its
        /// cached twin together so a new instance reports no changes. SeqNum 0 makes
        /// ExistsInDatabase false.
        /// </summary>
        public Deductions() : base()
        {
            SeqNum = _seqNum = 0;
            PerSeqNum = _perSeqNum = 0;
            Type = _type = "";
            Desc = _desc = "";
            Act = _act = 0;
            Sub = _sub = 0;
            PayCycle = _payCycle = "";
            GrossToUse = _grossToUse = "";
            Rate = _rate = 0;
            Limit = _limit = 0;
            EmpRate = _empRate = 0;
            EmpLimit = _empLimit = 0;
            MaxDeduction = _maxDeduction = 0;
            LockMaxDeduction = _lockMaxDeduction = false;
            LockDeducted = _lockDeducted = false;
            TaxState = _taxState = "";
            Exempt = _exempt = 0;
            StateExempt = _stateExempt = "";
            Perpetual = _perpetual = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // The copy and reader constructors chain to this one, so for them AddOnInit runs first
            // with true here and again with false in their own bodies.
            AddOnInit(true);
        }

        #endregion

        /// <summary>
        /// Copies every column into both the properties and the cache. With clearPrimaryKey true,
        /// the default, SeqNum stays 0 and saving the copy inserts a new row. With false, the copy
        /// keeps the source key, and saving it updates that row with only the columns changed after
        /// copying. A null source leaves the defaults.
        /// </summary>
        public Deductions(Deductions deductions, bool clearPrimaryKey=true) : this()
        {
            if (deductions != null)
            {
                if (!clearPrimaryKey)
                {
                    // don't clear the primary key on constructor
                    SeqNum = _seqNum = deductions.SeqNum;
                }
                PerSeqNum = _perSeqNum = deductions.PerSeqNum;
                Type = _type = deductions.Type;
                Desc = _desc = deductions.Desc;
                Act = _act = deductions.Act;
                Sub = _sub = deductions.Sub;
                PayCycle = _payCycle = deductions.PayCycle;
                GrossToUse = _grossToUse = deductions.GrossToUse;
                Rate = _rate = deductions.Rate;
                Limit = _limit = deductions.Limit;
                EmpRate = _empRate = deductions.EmpRate;
                EmpLimit = _empLimit = deductions.EmpLimit;
                MaxDeduction = _maxDeduction = deductions.MaxDeduction;
                LockMaxDeduction = _lockMaxDeduction = deductions.LockMaxDeduction;
                LockDeducted = _lockDeducted = deductions.LockDeducted;
                TaxState = _taxState = deductions.TaxState;
                Exempt = _exempt = deductions.Exempt;
                StateExempt = _stateExempt = deductions.StateExempt;
                Perpetual = _perpetual = deductions.Perpetual;
                // Audit values are copied even when the key is cleared; an insert leaves them out,
                // and the Refresh after it replaces them.
                InsertedBy = _insertedBy = deductions.InsertedBy;
                InsertedDateTime = _insertedDateTime = deductions.InsertedDateTime;
                LastChangedBy = _lastChangedBy = deductions.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = deductions.LastChangedDateTime;
                // Allow for any overridden implementations
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by the finders and by Get(int) and Get(List&lt;int&gt;). It needs a reader
        /// positioned on a row in BASE_QUERY's column order.
        /// </summary>
        internal Deductions(SqlDataReader rs)
            : this()
        {
            // Initialize the class's variables from the datasource
            Init(rs);

            // Allow for any overridden implementations
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals must match the column order of BASE_QUERY. The bit columns are read with
        /// GetBoolean. Only the two datetime columns are read as nullable; a
        /// NULL in any other column throws.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // All class variables initialized to stored value
            SeqNum = _seqNum = rs.GetInt32(0);
            // Every value is stored twice, in the property and in its cached field, so after a
            // read or Refresh the instance has no pending changes.
            PerSeqNum = _perSeqNum = rs.GetInt32(1);
            // String columns pass through EvalStringIgnoreTab before storage, so both the property
            // and the cache hold the processed form that Save later compares.
            Type = _type = rs.GetString(2).EvalStringIgnoreTab();
            Desc = _desc = rs.GetString(3).EvalStringIgnoreTab();
            Act = _act = rs.GetInt32(4);
            Sub = _sub = rs.GetByte(5);
            PayCycle = _payCycle = rs.GetString(6).EvalStringIgnoreTab();
            GrossToUse = _grossToUse = rs.GetString(7).EvalStringIgnoreTab();
            Rate = _rate = rs.GetDouble(8);
            Limit = _limit = rs.GetDouble(9);
            EmpRate = _empRate = rs.GetDouble(10);
            EmpLimit = _empLimit = rs.GetDouble(11);
            MaxDeduction = _maxDeduction = rs.GetDouble(12);
            LockMaxDeduction = _lockMaxDeduction = rs.GetBoolean(13);
            LockDeducted = _lockDeducted = rs.GetBoolean(14);
            TaxState = _taxState = rs.GetString(15).EvalStringIgnoreTab();
            Exempt = _exempt = rs.GetByte(16);
            StateExempt = _stateExempt = rs.GetString(17).EvalStringIgnoreTab();
            Perpetual = _perpetual = rs.GetBoolean(18);
            InsertedBy = _insertedBy = rs.GetString(19).EvalStringIgnoreTab();
            // SqlHelper.GetNullableDate reads these two nullable datetime columns, so a NULL
            // becomes a null DateTime? instead of throwing.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
            LastChangedBy = _lastChangedBy = rs.GetString(21).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
        }

        /// <summary>
        /// Copies every column except SeqNum from another instance, into the public properties
        /// only. The cached fields keep the loaded values, so a following Save on a stored record
        /// writes each column that now differs from them, and ResetFromCached undoes the merge.
        /// AddOnInit(false) runs even when the source is null.
        /// </summary>
        public void Merge(Deductions deductions)
        {
            if (deductions != null)
            {
                // Should never change a key/primary column
                PerSeqNum = deductions.PerSeqNum;
                Type = deductions.Type;
                Desc = deductions.Desc;
                Act = deductions.Act;
                Sub = deductions.Sub;
                PayCycle = deductions.PayCycle;
                GrossToUse = deductions.GrossToUse;
                Rate = deductions.Rate;
                Limit = deductions.Limit;
                EmpRate = deductions.EmpRate;
                EmpLimit = deductions.EmpLimit;
                MaxDeduction = deductions.MaxDeduction;
                LockMaxDeduction = deductions.LockMaxDeduction;
                LockDeducted = deductions.LockDeducted;
                TaxState = deductions.TaxState;
                Exempt = deductions.Exempt;
                StateExempt = deductions.StateExempt;
                Perpetual = deductions.Perpetual;
                // The audit values are copied too, but Save neither updates nor inserts them, and
                // the Refresh after a successful save overwrites them with the stored values.
                InsertedBy = deductions.InsertedBy;
                InsertedDateTime = deductions.InsertedDateTime;
                LastChangedBy = deductions.LastChangedBy;
                LastChangedDateTime = deductions.LastChangedDateTime;
            }
            // Allow for any overridden implementations
            AddOnInit(false);
        }

        // used to determine if the object needs to insert or update the DB
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        // make sure ExistsInDatabase is read-only
        public override bool IsInsert { get { return (!ExistsInDatabase); } }

        /// <summary>
        /// ExistsInDatabase is true once SeqNum is nonzero, and IsInsert is its negation, so both
        /// follow the key. An instance from the default constructor or from a key-clearing copy
        /// gives identity "0" here and is inserted by Save.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            // The table name, the same value as TABLE.
            get { return TABLE; }
        }

        /// <summary>
        /// Save will either Insert or Update the object into the database depending on the "Exist" state.
        /// Exists() is set to true on read, and will be false if the object was created programmatically.
        /// If Exists() == true then it will be assumed you are UPDATING the record in the database with
        /// the members of this instance otherwise the instance will be INSERTED into the database.
        /// This convention is used to avoid naming conflicts with method signatures.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Both branches follow the same order: build the response, call PreSave, validate
            // unless skipped, write only if the response has no error, then call PostSave. A
            // validation error therefore skips both the SQL and PostSave. A failed SQL statement
            // still reaches PostSave, with the error recorded in the response.
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave before validation in case PreSave initializes external defaults
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // UPDATE
                        if (!response.IsError)
                        {
                            // first controls the comma between SET items, and updated records
                            // whether any column differs from its cached value. For example, if
                            // only Rate and Limit changed, the statement becomes UPDATE
                            // [dbo].[Deductions] SET [Rate]=@Rate,[Limit]=@Limit WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool updated = false;

                            cmd.CommandText = "UPDATE [dbo].[Deductions] SET ";

                            // Each column compares its property with the cached value. PerSeqNum
                            // can be changed this way, while SeqNum and the audit columns are
                            // never in the SET list.
                            if (PerSeqNum != _perSeqNum)
                            {
                                // Int32
                                cmd.CommandText += ((first) ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
                                updated = true;
                                first = false;
                            }

                            if (Type != _type)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[Type]=@Type";
                                // Char columns are sent as fixed-size char parameters whose size
                                // matches the column: 1 for Type, PayCycle and GrossToUse, 12 for
                                // Desc, 2 for TaxState and 20 for StateExempt.
                                SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Type));
                                updated = true;
                                first = false;
                            }

                            if (Desc != _desc)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[Desc]=@Desc";
                                SqlHelper.AddWithValue(cmd, "@Desc", System.Data.SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, Desc));
                                updated = true;
                                first = false;
                            }

                            if (Act != _act)
                            {
                                // Int32
                                cmd.CommandText += ((first) ? "" : ",") + "[Act]=@Act";
                                SqlHelper.AddWithValue(cmd, "@Act", Act);
                                updated = true;
                                first = false;
                            }

                            if (Sub != _sub)
                            {
                                // byte
                                cmd.CommandText += ((first) ? "" : ",") + "[Sub]=@Sub";
                                SqlHelper.AddWithValue(cmd, "@Sub", Sub);
                                updated = true;
                                first = false;
                            }

                            if (PayCycle != _payCycle)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[PayCycle]=@PayCycle";
                                SqlHelper.AddWithValue(cmd, "@PayCycle", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PayCycle));
                                updated = true;
                                first = false;
                            }

                            if (GrossToUse != _grossToUse)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[GrossToUse]=@GrossToUse";
                                SqlHelper.AddWithValue(cmd, "@GrossToUse", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, GrossToUse));
                                updated = true;
                                first = false;
                            }

                            // Doubles are compared exactly, so any nonzero difference, however
                            // small, counts as a change and is written.
                            if (Rate != _rate)
                            {
                                // float
                                cmd.CommandText += ((first) ? "" : ",") + "[Rate]=@Rate";
                                SqlHelper.AddWithValue(cmd, "@Rate", Rate);
                                updated = true;
                                first = false;
                            }

                            if (Limit != _limit)
                            {
                                // float
                                cmd.CommandText += ((first) ? "" : ",") + "[Limit]=@Limit";
                                SqlHelper.AddWithValue(cmd, "@Limit", Limit);
                                updated = true;
                                first = false;
                            }

                            if (EmpRate != _empRate)
                            {
                                // float
                                cmd.CommandText += ((first) ? "" : ",") + "[EmpRate]=@EmpRate";
                                SqlHelper.AddWithValue(cmd, "@EmpRate", EmpRate);
                                updated = true;
                                first = false;
                            }

                            if (EmpLimit != _empLimit)
                            {
                                // float
                                cmd.CommandText += ((first) ? "" : ",") + "[EmpLimit]=@EmpLimit";
                                SqlHelper.AddWithValue(cmd, "@EmpLimit", EmpLimit);
                                updated = true;
                                first = false;
                            }

                            if (MaxDeduction != _maxDeduction)
                            {
                                // float
                                cmd.CommandText += ((first) ? "" : ",") + "[MaxDeduction]=@MaxDeduction";
                                SqlHelper.AddWithValue(cmd, "@MaxDeduction", MaxDeduction);
                                updated = true;
                                first = false;
                            }

                            if (LockMaxDeduction != _lockMaxDeduction)
                            {
                                // Boolean
                                cmd.CommandText += ((first) ? "" : ",") + "[LockMaxDeduction]=@LockMaxDeduction";
                                SqlHelper.AddWithValue(cmd, "@LockMaxDeduction", LockMaxDeduction);
                                updated = true;
                                first = false;
                            }

                            if (LockDeducted != _lockDeducted)
                            {
                                // Boolean
                                cmd.CommandText += ((first) ? "" : ",") + "[LockDeducted]=@LockDeducted";
                                SqlHelper.AddWithValue(cmd, "@LockDeducted", LockDeducted);
                                updated = true;
                                first = false;
                            }

                            if (TaxState != _taxState)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[TaxState]=@TaxState";
                                SqlHelper.AddWithValue(cmd, "@TaxState", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, TaxState));
                                updated = true;
                                first = false;
                            }

                            if (Exempt != _exempt)
                            {
                                // byte
                                cmd.CommandText += ((first) ? "" : ",") + "[Exempt]=@Exempt";
                                SqlHelper.AddWithValue(cmd, "@Exempt", Exempt);
                                updated = true;
                                first = false;
                            }

                            if (StateExempt != _stateExempt)
                            {
                                // char
                                cmd.CommandText += ((first) ? "" : ",") + "[StateExempt]=@StateExempt";
                                SqlHelper.AddWithValue(cmd, "@StateExempt", System.Data.SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, StateExempt));
                                updated = true;
                                first = false;
                            }

                            if (Perpetual != _perpetual)
                            {
                                // Boolean
                                cmd.CommandText += ((first) ? "" : ",") + "[Perpetual]=@Perpetual";
                                SqlHelper.AddWithValue(cmd, "@Perpetual", Perpetual);
                                updated = true;
                                first = false;
                            }

                            // WHERE
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row matches only if its LastChangedDateTime still equals the
                            // value that was read, so a row changed by another save since then
                            // does not match. A null value needs IS NULL, because = against NULL
                            // never matches in SQL.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // The statement runs only when at least one column changed, which also
                            // keeps an UPDATE with an empty SET list from ever running. With no
                            // changes nothing is sent and no Save result is added, but PostSave
                            // still runs.
                            if (updated)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                // Only on success: the reload through Init also resets the cached
                                // fields, so the next Save starts with no pending changes.
                                if (!sqlResponse.IsError)
                                {
                                    // Call refresh to load the lastchangedby, -datetime, and insertedby, -datetime columns
                                    Refresh();
                                }
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // PreSave before validation in case PreSave initializes external defaults
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // INSERT
                        if (!response.IsError)
                        {
                            // The insert lists every column except SeqNum, which the database
                            // assigns, and the four audit columns. All other values are sent
                            // whether or not they changed.
                            cmd.CommandText = "INSERT INTO [dbo].[Deductions] ([PerSeqNum],[Type],[Desc],[Act],[Sub],[PayCycle],[GrossToUse],[Rate],[Limit],[EmpRate],[EmpLimit],[MaxDeduction],[LockMaxDeduction],[LockDeducted],[TaxState],[Exempt],[StateExempt],[Perpetual]) VALUES (@PerSeqNum,@Type,@Desc,@Act,@Sub,@PayCycle,@GrossToUse,@Rate,@Limit,@EmpRate,@EmpLimit,@MaxDeduction,@LockMaxDeduction,@LockDeducted,@TaxState,@Exempt,@StateExempt,@Perpetual)";
                            SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(cmd, "@Desc", System.Data.SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, Desc));
                            SqlHelper.AddWithValue(cmd, "@Act", Act);
                            SqlHelper.AddWithValue(cmd, "@Sub", Sub);
                            SqlHelper.AddWithValue(cmd, "@PayCycle", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PayCycle));
                            SqlHelper.AddWithValue(cmd, "@GrossToUse", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, GrossToUse));
                            SqlHelper.AddWithValue(cmd, "@Rate", Rate);
                            SqlHelper.AddWithValue(cmd, "@Limit", Limit);
                            SqlHelper.AddWithValue(cmd, "@EmpRate", EmpRate);
                            SqlHelper.AddWithValue(cmd, "@EmpLimit", EmpLimit);
                            SqlHelper.AddWithValue(cmd, "@MaxDeduction", MaxDeduction);
                            SqlHelper.AddWithValue(cmd, "@LockMaxDeduction", LockMaxDeduction);
                            SqlHelper.AddWithValue(cmd, "@LockDeducted", LockDeducted);
                            SqlHelper.AddWithValue(cmd, "@TaxState", System.Data.SqlDbType.Char, 2, AbstractBaseModel.EvalSqlString(false, true, TaxState));
                            SqlHelper.AddWithValue(cmd, "@Exempt", Exempt);
                            SqlHelper.AddWithValue(cmd, "@StateExempt", System.Data.SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, StateExempt));
                            SqlHelper.AddWithValue(cmd, "@Perpetual", Perpetual);

                            // Runs the insert and returns the new identity value, which becomes
                            // SeqNum; the instance then counts as stored, and Refresh can find its
                            // row.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                SeqNum = sqlResponse.Identity;
                                // Call refresh to load the lastchangedby, lastchangeddatetime, insertedby, insertedby columns
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception thrown before the response exists is wrapped in a new response
                // whose operation follows ExistsInDatabase at that moment. Errors are reported
                // through the response and never rethrown.
                if (response == null)
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }

            return response;
        }

        /// <summary>
        /// Will refresh all data from the database. Primary key values must be set or no record will be returned.
        /// </summary>
        public override bool Refresh()
        {
            // Reloads by SeqNum, overwriting both the properties and the cached values, so unsaved
            // edits are lost. If no row matches, as with SeqNum 0 or a deleted row, it returns
            // false and leaves the instance unchanged; an error also returns false.
            bool result = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = false;
            }

            return result;
        }

        public static Deductions Get(int SeqNum)
        {
            // Returns the row with this key, or null when none exists or the read fails.
            Deductions result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Deductions(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }
            return result;
        }

        // None-unique properties can return more than one row.  All results/rows must be loaded.
        public static List<Deductions> Get(List<int> SeqNum)
        {
            // Loads all rows whose SeqNum is in the list, through an IN clause built by
            // SqlHelper.AddSqlInClause. Unlike Get(int), a failure gives an empty list, not null.
            List<Deductions> list = new List<Deductions>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            list.Add(new Deductions(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                list = new List<Deductions>();
            }
            return list;
        }

        /// <summary>
        /// Resets the data on this object back to when it was read from persistence.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, SeqNum included, from the cached fields. After Merge or
            // direct edits this discards the changes, so Save finds nothing to update.
            SeqNum = _seqNum;
            PerSeqNum = _perSeqNum;
            Type = _type;
            Desc = _desc;
            Act = _act;
            Sub = _sub;
            PayCycle = _payCycle;
            GrossToUse = _grossToUse;
            Rate = _rate;
            Limit = _limit;
            EmpRate = _empRate;
            EmpLimit = _empLimit;
            MaxDeduction = _maxDeduction;
            LockMaxDeduction = _lockMaxDeduction;
            LockDeducted = _lockDeducted;
            TaxState = _taxState;
            Exempt = _exempt;
            StateExempt = _stateExempt;
            Perpetual = _perpetual;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try so the catch always has a response to add the exception to.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validation runs as a delete check; an error stops both the DELETE and
                    // PostDelete.
                    if (!skipValidation)
                    { 
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Deductions] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // Deletes by SeqNum alone, without the LastChangedDateTime condition that
                        // Save's update uses.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);

                        // PostDelete runs whether or not the DELETE succeeded. It sees the outcome
                        // through the response and still sees the old key, because the key is
                        // cleared only afterwards.
                        PostDelete(response);

                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key and audit values in both property and cache makes
                            // ExistsInDatabase false, so a later Save inserts the remaining column
                            // values as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }

        public override string ToString()
        {
            // Returns the fixed class name, not any column value.
            return "Deductions";
        }

        public override bool Equals(object obj)
        {
            // Identity is the key alone: two instances with the same SeqNum are equal whatever
            // their other values, and any two unsaved instances with SeqNum 0 are equal to each
            // other.
            return obj != null && obj is Deductions && ((Deductions)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so equal instances hash alike. The hash
            // changes when an insert assigns SeqNum or Delete clears it, so an instance should not
            // sit in a hash set or dictionary across those calls.
            return SeqNum.GetHashCode();
        }


        /// <summary>
        /// The []'s are required in case the table or column name contains SQL keywords, such as "User".
        /// </summary>
        internal static string BASE_QUERY = $@"SELECT [Deductions].[SeqNum],[Deductions].[PerSeqNum],[Deductions].[Type],[Deductions].[Desc],[Deductions].[Act],[Deductions].[Sub],[Deductions].[PayCycle],[Deductions].[GrossToUse],[Deductions].[Rate],[Deductions].[Limit],[Deductions].[EmpRate],[Deductions].[EmpLimit],[Deductions].[MaxDeduction],[Deductions].[LockMaxDeduction],[Deductions].[LockDeducted],[Deductions].[TaxState],[Deductions].[Exempt],[Deductions].[StateExempt],[Deductions].[Perpetual],[Deductions].[InsertedBy],[Deductions].[InsertedDateTime],[Deductions].[LastChangedBy],[Deductions].[LastChangedDateTime] FROM [dbo].[Deductions] WITH(NOLOCK) ";
    }
}
