namespace Zenlavo.Model.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;

    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Validation.Common;
    using Zenlavo.Model.Types;
    using Zenlavo.Model.Validation;
    // PROTECTED REGION ID(usings_for_partial_class) ENABLED START
    
    using NLog;
    // PROTECTED REGION END
    /// <summary>
    /// PersonnelLocal object.
    /// </summary>
    public class PersonnelLocal : AbstractModel, Zenlavo.Model.Interfaces.IPersonnelLocal
    {
        // PROTECTED REGION ID(statics_for_partial_class) ENABLED START
       
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelLocal).FullName);
        // PROTECTED REGION END
    /// <summary>
    /// The name of the database table associated with this object.
    /// </summary>
    public static readonly string TABLE = "PersonnelLocal";

    /// <summary>
    /// The seqnum column name.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";

    /// <summary>
    /// The perseqnum column name.
    /// </summary>
    public static readonly string CN_PerSeqNum = "PerSeqNum";

    /// <summary>
    /// The state_subst column name.
    /// </summary>
    public static readonly string CN_State_Subst = "State_Subst";

    /// <summary>
    /// The act column name.
    /// </summary>
    public static readonly string CN_Act = "Act";

    /// <summary>
    /// The depend column name.
    /// </summary>
    public static readonly string CN_Depend = "Depend";

    /// <summary>
    /// The rate column name.
    /// </summary>
    public static readonly string CN_Rate = "Rate";

    /// <summary>
    /// The method column name.
    /// </summary>
    public static readonly string CN_Method = "Method";

    /// <summary>
    /// The hiredate column name.
    /// </summary>
    public static readonly string CN_HireDate = "HireDate";

    /// <summary>
    /// The exempt column name.
    /// </summary>
    public static readonly string CN_Exempt = "Exempt";

    /// <summary>
    /// The sub column name.
    /// </summary>
    public static readonly string CN_Sub = "Sub";

    /// <summary>
    /// The insertedby column name.
    /// </summary>
    public static readonly string CN_InsertedBy = "InsertedBy";

    /// <summary>
    /// The inserteddatetime column name.
    /// </summary>
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";

    /// <summary>
    /// The lastchangedby column name.
    /// </summary>
    public static readonly string CN_LastChangedBy = "LastChangedBy";

    /// <summary>
    /// The lastchangeddatetime column name.
    /// </summary>
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// The localcode column name.
    /// </summary>
    public static readonly string CN_LocalCode = "LocalCode";
    /// <summary>
    /// Maximum lengths of the string columns. State_Subst is Char(3), so it is padded to 3
    /// characters when stored.
    /// </summary>
    public static readonly int HIREDATE_SIZE = 8;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    public static readonly int LOCALCODE_SIZE = 6;

    /// <summary>
    /// The base select query for this table.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [PersonnelLocal].[SeqNum],[PersonnelLocal].[PerSeqNum],[PersonnelLocal].[State_Subst],[PersonnelLocal].[Act],[PersonnelLocal].[Depend],[PersonnelLocal].[Rate],[PersonnelLocal].[Method],[PersonnelLocal].[HireDate],[PersonnelLocal].[Exempt],[PersonnelLocal].[Sub],[PersonnelLocal].[InsertedBy],[PersonnelLocal].[InsertedDateTime],[PersonnelLocal].[LastChangedBy],[PersonnelLocal].[LastChangedDateTime],[PersonnelLocal].[LocalCode] FROM [dbo].[PersonnelLocal] WITH(NOLOCK) ";

    private int _seqNum;
    private int _perSeqNum;
    private string _state_Subst;
    private int _act;
    private int _depend;
    private double _rate;
    private byte _method;
    private Date _hireDate;
    private byte _exempt;
    private byte _sub;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;
    private string _localCode;

        #region Enum Prop Wrappers
        // PROTECTED REGION ID(enumProp_for_partial_class) ENABLED START
        public PayrollExemptions ExemptionsEnum
        {
            // Exempt is stored as a byte, so the enum is cast in both directions with no range
            // check.
            get { return (PayrollExemptions)this.Exempt; }
            set { this.Exempt = (byte)value;}
        }
        // PROTECTED REGION END

        #endregion
        #region Validation
        /// <summary>
        /// Create an IDataValidator
        /// </summary>
        /// <returns>IDataValidator</returns>
        public override IDataValidator GetDataValidator()
        {
            return new PersonnelLocalValidator(this);
        }
        #endregion // validation

        /// <summary>
        /// Get all of the PersonnelLocal records from the database belonging to a particular personnel.
        /// </summary>
        /// <param name="personnelSeqNum">The personnel's SeqNum.</param>
        /// <returns>PersonnelLocal</returns>
        public static PersonnelLocal GetByPersonnelSeqNum(int personnelSeqNum)
        {
            // Only the first matching row is returned, even if the employee has several. With no
            // rows, or on any error, the result is null; errors are logged, not thrown.
            PersonnelLocal personnellocal = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [PerSeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", personnelSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            personnellocal = new PersonnelLocal(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                personnellocal = null;
            }

            return personnellocal;
        }
        
    /// <summary>
    /// PersonnelLocal constructor. 
    /// </summary>
    /// <remarks>
    /// Sets all fields to default values.
    /// </remarks>
    public PersonnelLocal() : base()
    {
        // Each property and its cached field get the same default, so a new object reports no
        // changes. A SeqNum of 0 marks the object as not yet stored.
        this.SeqNum = _seqNum = default(int);
        this.PerSeqNum = _perSeqNum = default(int);
        this.State_Subst = _state_Subst = String.Empty;
        this.Act = _act = default(int);
        this.Depend = _depend = default(int);
        this.Rate = _rate = default(double);
        this.Method = _method = default(byte);
        this.HireDate = _hireDate = default(Date);
        this.Exempt = _exempt = default(byte);
        this.Sub = _sub = default(byte);
        this.InsertedBy = _insertedBy = String.Empty;
        this.InsertedDateTime = _insertedDateTime = default(DateTime?);
        this.LastChangedBy = _lastChangedBy = String.Empty;
        this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
        this.LocalCode = _localCode = String.Empty;
        
        // PROTECTED REGION ID(ctor_for_partial_class) ENABLED START
       
        // PROTECTED REGION END

        AddOnInit(true);
    }

    /// <summary>
    /// PersonnelLocal constructor.  Copy constructor.
    /// </summary>
    /// <param name="personnellocal">The PersonnelLocal parameter.</param>
    /// <param name="clearPrimaryKey">Whether or not to clear the primary key.</param>
    public PersonnelLocal(PersonnelLocal personnellocal, bool clearPrimaryKey = true)
        : this()
    {
        if (personnellocal != null)
        {
            // By default the key is not copied, so saving the copy inserts a new row instead of
            // updating the source row. The audit fields are copied in either case.
            if (!clearPrimaryKey)
                this.SeqNum = _seqNum = personnellocal.SeqNum;
            this.PerSeqNum = _perSeqNum = personnellocal.PerSeqNum;
            this.State_Subst = _state_Subst = personnellocal.State_Subst;
            this.Act = _act = personnellocal.Act;
            this.Depend = _depend = personnellocal.Depend;
            this.Rate = _rate = personnellocal.Rate;
            this.Method = _method = personnellocal.Method;
            this.HireDate = _hireDate = personnellocal.HireDate;
            this.Exempt = _exempt = personnellocal.Exempt;
            this.Sub = _sub = personnellocal.Sub;
            this.InsertedBy = _insertedBy = personnellocal.InsertedBy;
            this.InsertedDateTime = _insertedDateTime = personnellocal.InsertedDateTime;
            this.LastChangedBy = _lastChangedBy = personnellocal.LastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime = personnellocal.LastChangedDateTime;
            this.LocalCode = _localCode = personnellocal.LocalCode;
            
            // AddOnInit(false) runs only when there was a source to copy. With a null source only
            // the parameterless constructor's AddOnInit(true) has run.
            AddOnInit(false);
        }
    }

    internal PersonnelLocal(SqlDataReader rs) : this()
    {
        Init(rs);
        
        AddOnInit(false);
    }

    /// <summary>
    /// The ordinals follow the column order of BASE_QUERY, so both have to change together. Each
    /// value is written to the property and to its cached field, which resets change tracking so
    /// the object starts with no pending edits.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
        this.SeqNum = _seqNum = rs.GetInt32(0);
        this.PerSeqNum = _perSeqNum = rs.GetInt32(1);
        this.State_Subst = _state_Subst = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
        this.Act = _act = rs.GetInt32(3);
        this.Depend = _depend = rs.GetInt32(4);
        this.Rate = _rate = rs.GetDouble(5);
        this.Method = _method = rs.GetByte(6);
        // HireDate is stored as a string (see HIREDATE_SIZE) and parsed into a Date here.
        this.HireDate = _hireDate = Date.DateFromString(rs.GetString(7));
        this.Exempt = _exempt = rs.GetByte(8);
        this.Sub = _sub = rs.GetByte(9);
        this.InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
        // InsertedDateTime and LastChangedDateTime are nullable, so these two are read with the
        // null-aware helper. The other columns are read directly, and a database NULL in one of
        // them would throw.
        this.InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 11);
        this.LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
        this.LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 13);
        this.LocalCode = _localCode = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
    }

    /// <summary>
    /// PersonnelLocal Merge.  Merges the PersonnelLocal parameter into the current instance.
    /// </summary>
    /// <param name="personnellocal">The PersonnelLocal to merge.</param>
    /// <remarks>
    /// Primary keys won't change when merging.  All other fields will however, including the InsertedBy, InsertedDateTime,
    /// LastChangedBy and LastChangedDateTime fields, so don't do a merge if you have changes you don't want to get clobbered.
    /// </remarks>
    public void Merge(PersonnelLocal personnellocal)
    {
        if (personnellocal != null)
        {
            
            // Merge sets only the properties and never the cached fields. Every merged value that
            // differs from what was loaded therefore shows up as a change on the next Save.
            // Merging LastChangedDateTime also replaces the timestamp that the update's lock check
            // compares against.
            this.PerSeqNum = personnellocal.PerSeqNum;
            this.State_Subst = personnellocal.State_Subst;
            this.Act = personnellocal.Act;
            this.Depend = personnellocal.Depend;
            this.Rate = personnellocal.Rate;
            this.Method = personnellocal.Method;
            this.HireDate = personnellocal.HireDate;
            this.Exempt = personnellocal.Exempt;
            this.Sub = personnellocal.Sub;
            this.InsertedBy = personnellocal.InsertedBy;
            this.InsertedDateTime = personnellocal.InsertedDateTime;
            this.LastChangedBy = personnellocal.LastChangedBy;
            this.LastChangedDateTime = personnellocal.LastChangedDateTime;
            this.LocalCode = personnellocal.LocalCode;
        }
        // This runs even when the argument is null.
        AddOnInit(false);
    }

    /// <summary>
    /// Get / set the seqnum.
    /// </summary>
    /// <value>int</value>
    /// <remarks>
    /// Available through the SeqNum property. 
    /// Database column SeqNum
    /// Primary Key
    /// </remarks>
    public int SeqNum { get; internal set; } // SeqNum

    /// <summary>
    /// Get / set the perseqnum.
    /// </summary>
    /// <value>int</value>
    /// <remarks>
    /// Available through the PerSeqNum property. 
    /// Database column PerSeqNum
    /// Not Null
    /// </remarks>
    public int PerSeqNum { get; set; } // PerSeqNum

    /// <summary>
    /// Get / set the state_subst.
    /// </summary>
    /// <value>string</value>
    /// <remarks>
    /// Available through the State_Subst property. 
    /// Database column State_Subst
    /// Not Null
    /// Char(3)
    /// </remarks>
    public string State_Subst { get; set; } // State_Subst

    /// <summary>
    /// Get / set the act.
    /// </summary>
    /// <value>int</value>
    /// <remarks>
    /// Available through the Act property. 
    /// Database column Act
    /// Not Null
    /// </remarks>
    public int Act { get; set; } // Act

    /// <summary>
    /// Get / set the depend.
    /// </summary>
    /// <value>int</value>
    /// <remarks>
    /// Available through the Depend property. 
    /// Database column Depend
    /// Not Null
    /// </remarks>
    public int Depend { get; set; } // Depend

    /// <summary>
    /// Get / set the rate.
    /// </summary>
    /// <value>double</value>
    /// <remarks>
    /// Available through the Rate property. 
    /// Database column Rate
    /// Not Null
    /// </remarks>
    public double Rate { get; set; } // Rate

    /// <summary>
    /// Get / set the method.
    /// </summary>
    /// <value>byte</value>
    /// <remarks>
    /// Available through the Method property. 
    /// Database column Method
    /// Not Null
    /// </remarks>
    public byte Method { get; set; } // Method

    /// <summary>
    /// Get / set the hiredate.
    /// </summary>
    /// <value>Date</value>
    /// <remarks>
    /// Available through the HireDate property. 
    /// Database column HireDate
    /// Not Null
    /// </remarks>
    public Date HireDate { get; set; } // HireDate

    /// <summary>
    /// Get / set the exempt.
    /// </summary>
    /// <value>byte</value>
    /// <remarks>
    /// Available through the Exempt property. 
    /// Database column Exempt
    /// Not Null
    /// </remarks>
    public byte Exempt { get; set; } // Exempt

    /// <summary>
    /// Get / set the sub.
    /// </summary>
    /// <value>byte</value>
    /// <remarks>
    /// Available through the Sub property. 
    /// Database column Sub
    /// Not Null
    /// </remarks>
    public byte Sub { get; set; } // Sub

    /// <summary>
    /// Get / set the insertedby.
    /// </summary>
    /// <value>string</value>
    /// <remarks>
    /// Available through the InsertedBy property. 
    /// Database column InsertedBy
    /// Not Null
    /// VarChar(100)
    /// </remarks>
    public string InsertedBy { get; internal set; } // InsertedBy

    /// <summary>
    /// Get / set the inserteddatetime.
    /// </summary>
    /// <value>DateTime?</value>
    /// <remarks>
    /// Available through the InsertedDateTime property. 
    /// Database column InsertedDateTime
    /// </remarks>
    public DateTime? InsertedDateTime { get; internal set; } // InsertedDateTime

    /// <summary>
    /// Get / set the lastchangedby.
    /// </summary>
    /// <value>string</value>
    /// <remarks>
    /// Available through the LastChangedBy property. 
    /// Database column LastChangedBy
    /// Not Null
    /// VarChar(100)
    /// </remarks>
    public string LastChangedBy { get; internal set; } // LastChangedBy

    /// <summary>
    /// Get / set the lastchangeddatetime.
    /// </summary>
    /// <value>DateTime?</value>
    /// <remarks>
    /// Available through the LastChangedDateTime property. 
    /// Database column LastChangedDateTime
    /// Optimistic Lock
    /// </remarks>
    public DateTime? LastChangedDateTime { get; internal set; } // LastChangedDateTime

    /// <summary>
    /// Get / set the localcode.
    /// </summary>
    /// <value>string</value>
    /// <remarks>
    /// Available through the LocalCode property. 
    /// Database column LocalCode
    /// Not Null
    /// VarChar(6)
    /// </remarks>
    public string LocalCode { get; set; } // LocalCode


        /// <summary>
        /// Determines if this object exists in the database.
        /// </summary>
        /// <value>bool</value>
        public override bool ExistsInDatabase
        {
            get
            {
                // 0 is the "never saved" marker. This relies on the identity column never
                // producing 0.
                return (this.SeqNum != default(int));
                
            }
        }

        /// <summary>
        /// A flag to let us know if this should be saved as an Update or an Insert, because if 
        /// it's believed to not be in the database, the save results in an Insert, otherwise an Update.
        /// </summary>
        /// <value>bool</value>
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// Returns the identity of a single object.   
        /// </summary>
        /// <value>string</value>
        /// <remarks>
        /// This should use the database column name, not field name, but the field name gets used as a fallback.
        /// For example:  
        /// If the database name is CompName, and the field is CompanyName, CompName is the default friendly name.
        /// If the database name is CompDelAddr2 and the field name is CompanyAddr2, CompanyAddr2 is the default friendly name.
        /// </remarks>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return "" + this.SeqNum;
            }
        }

        /// <summary>
        /// Returns the name of this object type.  
        /// </summary>
        /// <value>string</value>
        /// <remarks>
        /// Should use the database table name.  
        /// If database table personnelLocal, then the default friendly name is personnelLocal
        /// </remarks>
        public override string DefaultFriendlyName
        {
            get { return TABLE;}
        }

    /// <summary>
    /// Saves the PersonnelLocal to the database.  If the PersonnelLocal exists in the database already it will be updated, otherwise it will be inserted.
    /// </summary>
    /// <remarks>
    /// Updates or inserts based on whether or not the PersonnelLocal exists in the database already.
    /// </remarks>
    /// <param name="skipValidation">Whether or not to skip validation before saving.</param>
    /// <returns>OperationResponseList</returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
        OperationResponseList resultList = null;
        IDataValidator validator = null;
        try
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // Save chooses between update and insert only by whether SeqNum is non-zero.
                if (ExistsInDatabase)
                {
                    resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                    // PreSave runs before validation, so anything it changes is validated too.
                    PreSave(resultList, skipValidation);

                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        resultList.Validation = validator.Validate(ModelOperation.Update);
                    }

                    // Validation errors, or errors added by PreSave, stop the write; the response
                    // list is still returned.
                    if (resultList.IsError == false)
                    {
                        bool isFirst = true;
                        bool hasChanges = false;
                        #region update cmd
                        // The SET list is built only from properties that differ from the cached
                        // fields loaded at fetch, save or refresh time, so columns nobody edited
                        // are not written back and cannot overwrite another user's change to them.
                        // isFirst puts a comma before every assignment except the first one.
                        cmd.CommandText = @"UPDATE [dbo].[PersonnelLocal] SET ";
                        #region add changed fields
                        // PerSeqNum
                        if (this.PerSeqNum != _perSeqNum)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
                            Utility.SqlHelper.AddWithValue(cmd, "@PerSeqNum", this.PerSeqNum);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // State_Subst
                        if (this.State_Subst != _state_Subst)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[State_Subst]=@State_Subst";
                            // Char(3) and VarChar(6) are given explicitly so the parameter types
                            // match the column definitions.
                            Utility.SqlHelper.AddWithValue(cmd, "@State_Subst", System.Data.SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.State_Subst));
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Act
                        if (this.Act != _act)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Act]=@Act";
                            Utility.SqlHelper.AddWithValue(cmd, "@Act", this.Act);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Depend
                        if (this.Depend != _depend)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Depend]=@Depend";
                            Utility.SqlHelper.AddWithValue(cmd, "@Depend", this.Depend);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Rate
                        if (this.Rate != _rate)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Rate]=@Rate";
                            Utility.SqlHelper.AddWithValue(cmd, "@Rate", this.Rate);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Method
                        if (this.Method != _method)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Method]=@Method";
                            Utility.SqlHelper.AddWithValue(cmd, "@Method", this.Method);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // HireDate
                        if (this.HireDate != _hireDate)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[HireDate]=@HireDate";
                            Utility.SqlHelper.AddWithValue(cmd, "@HireDate", this.HireDate);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Exempt
                        if (this.Exempt != _exempt)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Exempt]=@Exempt";
                            Utility.SqlHelper.AddWithValue(cmd, "@Exempt", this.Exempt);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // Sub
                        if (this.Sub != _sub)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[Sub]=@Sub";
                            Utility.SqlHelper.AddWithValue(cmd, "@Sub", this.Sub);
                            hasChanges = true;
                            isFirst = false;
                        }

                        // LocalCode
                        if (this.LocalCode != _localCode)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[LocalCode]=@LocalCode";
                            Utility.SqlHelper.AddWithValue(cmd, "@LocalCode", System.Data.SqlDbType.VarChar, LOCALCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LocalCode));
                            hasChanges = true;
                            isFirst = false;
                        }

                        #endregion

                        cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
                        Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        #region handle optlock
                        // This is the optimistic lock. The row is matched on its key and also on
                        // the LastChangedDateTime last read, so if someone else saved the row in
                        // the meantime no row matches and the update changes nothing. A null
                        // timestamp needs IS NULL, because "= NULL" never matches in SQL.
                        if (!LastChangedDateTime.HasValue)
                        {
                            cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                            Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                        }
                        #endregion
                        #endregion
                        // If nothing was edited, no statement is sent and no refresh is done, but
                        // PostSave still runs. The WHERE text and its parameters were built
                        // anyway; they are simply discarded when the command is disposed.
                        if (hasChanges)
                        {
                            // Any failure is reported in the returned response list instead of
                            // being thrown, and in that case no refresh is done.
                            Zenlavo.Utility.SqlResponse updateResponse = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            resultList.AddResult("Save", updateResponse);
                            if (!updateResponse.IsError)
                            {
                                // Reloading puts the stored values into both the properties and
                                // the cached fields. That picks up the audit columns and the new
                                // LastChangedDateTime, which the next update's lock check has to
                                // match.
                                this.Refresh();
                            }
                        }
                        PostSave(resultList, skipValidation);
                    }
                }
                else
                {
                    resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                    PreSave(resultList, skipValidation);

                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        resultList.Validation = validator.Validate(ModelOperation.Insert);
                    }

                    if (resultList.IsError == false)
                    {
                        // The audit columns and SeqNum are left out. The key comes back as the
                        // identity value, and the audit columns are filled in by the database,
                        // then read by the Refresh below.
                        cmd.CommandText = @"INSERT INTO [dbo].[PersonnelLocal] ([PerSeqNum],[State_Subst],[Act],[Depend],[Rate],[Method],[HireDate],[Exempt],[Sub],[LocalCode]) VALUES (@PerSeqNum,@State_Subst,@Act,@Depend,@Rate,@Method,@HireDate,@Exempt,@Sub,@LocalCode)";
                        Utility.SqlHelper.AddWithValue(cmd, "@PerSeqNum", this.PerSeqNum);
                        Utility.SqlHelper.AddWithValue(cmd, "@State_Subst", System.Data.SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.State_Subst));
                        Utility.SqlHelper.AddWithValue(cmd, "@Act", this.Act);
                        Utility.SqlHelper.AddWithValue(cmd, "@Depend", this.Depend);
                        Utility.SqlHelper.AddWithValue(cmd, "@Rate", this.Rate);
                        Utility.SqlHelper.AddWithValue(cmd, "@Method", this.Method);
                        Utility.SqlHelper.AddWithValue(cmd, "@HireDate", this.HireDate);
                        Utility.SqlHelper.AddWithValue(cmd, "@Exempt", this.Exempt);
                        Utility.SqlHelper.AddWithValue(cmd, "@Sub", this.Sub);
                        Utility.SqlHelper.AddWithValue(cmd, "@LocalCode", System.Data.SqlDbType.VarChar, LOCALCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LocalCode));

                        Zenlavo.Utility.SqlResponse insertResponse = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        resultList.AddResult("Save", insertResponse);
                        if (!insertResponse.IsError)
                        {
                            // The identity has to be assigned before Refresh, because Refresh
                            // reads the row by SeqNum. From here on ExistsInDatabase is true, so
                            // the next Save becomes an update.
                            this.SeqNum = insertResponse.Identity;
                            this.Refresh();
                        }
                        PostSave(resultList, skipValidation);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            // If the exception happened before the list was created, a list is made here so the
            // caller always gets a non-null result that carries the exception.
            if (resultList == null)
                resultList = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
            resultList.AddResult("Save", ex);
        }
        return resultList;
    }

    /// <summary>
    /// Refreshes the PersonnelLocal.
    /// </summary>
    /// <remarks>
    /// Fetches the database values and updates all fields in the object to match.
    /// </remarks>
    /// <returns>True if the refresh succeeded, false if otherwise.</returns>
    /// 
    public override bool Refresh()
    {
        // The return value is false when no row has that SeqNum, for example after someone else
        // deleted it. In that case the object is left unchanged.
        bool success = false;
        try
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        this.Init(rs);
                        success = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            success = false;
        }
        return success;
    }
    
    /// <summary>
    /// Fetches a PersonnelLocal object from the database by its primary key.
    /// </summary>
    /// <param name="SeqNum">The PersonnelLocal's SeqNum.</param>
    /// <returns>PersonnelLocal</returns>
    /// 
    public static PersonnelLocal Get(int SeqNum)
    {
        // The result is null when the key is not found or the query fails; errors are logged, not
        // thrown.
        PersonnelLocal personnellocal = null;
        try
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                        personnellocal = new PersonnelLocal(rs);
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            personnellocal = null;
        }
        return personnellocal;
    }

    /// <summary>
    /// Fetches a List of PersonnelLocal objects from the database by their primary keys.
    /// </summary>
    /// <param name="SeqNum">A List PersonnelLocal's SeqNum fields.</param>
    /// <returns>List<PersonnelLocal></returns>
    /// 
    public static List<PersonnelLocal> Get(List<int> SeqNum)
    {
        // Any error gives an empty list, so an empty result does not tell "no matches" apart from
        // "failure". Rows come back in whatever order the database returns them.
        List<PersonnelLocal> personnellocals = new List<PersonnelLocal>();

        try
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + @"WHERE ";
                Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        personnellocals.Add(new PersonnelLocal(rs));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            personnellocals = new List<PersonnelLocal>();
        }

        return personnellocals;
    }
    
    /// <summary>
    /// ResetFromCached.  Reset this PersonnelLocal using the cached data we obtained when we fetched or saved the object.
    /// </summary>
    public void ResetFromCached()
    {
        // This drops all edits made since the last fetch, save or refresh, including any Merge.
        this.SeqNum = _seqNum;
        this.PerSeqNum = _perSeqNum;
        this.State_Subst = _state_Subst;
        this.Act = _act;
        this.Depend = _depend;
        this.Rate = _rate;
        this.Method = _method;
        this.HireDate = _hireDate;
        this.Exempt = _exempt;
        this.Sub = _sub;
        this.InsertedBy = _insertedBy;
        this.InsertedDateTime = _insertedDateTime;
        this.LastChangedBy = _lastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime;
        this.LocalCode = _localCode;
    }
    
    /// <summary>
    /// Deletes this PersonnelLocal from the database.
    /// </summary>
    /// <param name="skipValidation">Whether or not to skip validation before deleting.</param>
    /// <returns>OperationResponseList</returns>
    /// <remarks>
    /// The PersonnelLocal is deleted by its primary key.  After the delete all primary keys are reset to their default values.
    /// </remarks>
    public override OperationResponseList Delete(bool skipValidation = false)
    {

        OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
        IDataValidator validator = null;
        try
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // There is no PreSave step here; validation is the only check before the delete.
                if (!skipValidation)
                {
                    validator = GetDataValidator();
                    resultList.Validation = validator.Validate(ModelOperation.Delete);
                }

                if (resultList.IsError == false)
                {
                    #region delete cmd
                    cmd.CommandText = @"DELETE FROM [dbo].[PersonnelLocal] WHERE [SeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    #endregion
                    Zenlavo.Utility.SqlResponse deleteResponse = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    resultList.AddResult("Delete", deleteResponse);
                    // PostDelete runs whether or not the delete succeeded.
                    PostDelete(resultList);
                    if (!deleteResponse.IsError)
                    {
                        // Only the key and the audit fields are cleared. The payroll values stay,
                        // so a later Save inserts them again as a new row.
                        this.SeqNum = _seqNum = default(int);
                        this.InsertedBy = _insertedBy = String.Empty;
                        this.InsertedDateTime = _insertedDateTime = default(DateTime?);
                        this.LastChangedBy = _lastChangedBy = String.Empty;
                        this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LOG.Error(ex);
            resultList.AddResult("Delete", ex);
        }
        return resultList;
    }

        // PROTECTED REGION ID(methods_for_partial_class) ENABLED START
        
        public override string ToString()
        {
            return "PersonnelLocal";
        }
        
        
                public override bool Equals(object obj)
                {
                    // Equality is by SeqNum only. Two unsaved objects (both 0) are equal, and the
                    // hash code changes once an insert assigns the key, so an object should not
                    // sit in a hashed collection across its first Save.
                    if ((obj == null) ||
                        !(obj is PersonnelLocal))
                    return false;
                    else
                        return ((PersonnelLocal)obj).SeqNum == SeqNum;
                }

                public override int GetHashCode()
                {
                    return SeqNum.GetHashCode();
                }
        // PROTECTED REGION END
    }
}
