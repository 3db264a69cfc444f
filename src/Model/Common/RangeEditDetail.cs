using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
  // NOTE: this code has been machine generated 11/2/2020 4:32:02 PM from a template.
  // but any changes to it will be preserved during any future regeneration
  public class RangeEditDetail : AbstractModel
  {
    /// <summary>
    /// Cached copy of the last loaded or saved value. Save compares each property against its
    /// cached field to decide which columns go into the UPDATE, so the two must be set together
    /// whenever the row is read.
    /// </summary>
    private int _seqNum;
    /// <summary>
    /// (Managed by system) Non-clustered key
    /// Equates to an identity in sql
    /// </summary>
    public int SeqNum { get; internal set; }
    
    private int? _headerSeqNum;
    public int? HeaderSeqNum { get; set; }
    
    private string _parameter;
    public string Parameter { get; set; }
    
    private string _parameterValue;
    public string ParameterValue { get; set; }
    
    private string _insertedBy;
    public string InsertedBy { get; internal set; }
    
    private DateTime? _insertedDateTime;
    public DateTime? InsertedDateTime { get; internal set; }
    
    private string _lastChangedBy;
    public string LastChangedBy { get; internal set; }
    
    private DateTime? _lastChangedDateTime;
    public DateTime? LastChangedDateTime { get; internal set; }

    // scehma related business settings and validation
    public static readonly string TABLE = "RangeEditDetail";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
    public static readonly string CN_Parameter = "Parameter";
    public static readonly string CN_ParameterValue = "ParameterValue";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly int PARAMETER_SIZE = 50;
    public static readonly int PARAMETERVALUE_SIZE = 5000;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    // An empty object
    public RangeEditDetail()
      : base()
    {
      // Each property and its cached field start equal, so a fresh object has no changed columns.
      // SeqNum 0 marks it as not yet in the database.
      SeqNum = _seqNum = 0;
      HeaderSeqNum = _headerSeqNum = null;
      Parameter = _parameter = null;
      ParameterValue = _parameterValue = null;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      // true only here, for a brand new object. The copy, reader and merge paths pass false.
      AddOnInit(true);
    }

    // An existing object copy
    public RangeEditDetail(RangeEditDetail rangeeditdetail, bool clearPrimaryKey = true)
      : this()
    {
      // A null source leaves the empty defaults in place and skips AddOnInit(false).
      if (rangeeditdetail != null)
      {
        // With the default clearPrimaryKey = true, SeqNum stays 0, so a later Save inserts a new
        // row instead of updating the source's row.
        if (clearPrimaryKey == false) //allow user to to leave as-is
        {
          SeqNum = _seqNum = rangeeditdetail.SeqNum;
        }
        // The cached fields are copied too. The copy therefore starts with no pending changes, and
        // an update of it only sends columns edited after the copy.
        HeaderSeqNum = _headerSeqNum = rangeeditdetail.HeaderSeqNum;
        Parameter = _parameter = rangeeditdetail.Parameter;
        ParameterValue = _parameterValue = rangeeditdetail.ParameterValue;
        InsertedBy = _insertedBy = rangeeditdetail.InsertedBy;
        InsertedDateTime = _insertedDateTime = rangeeditdetail.InsertedDateTime;
        LastChangedBy = _lastChangedBy = rangeeditdetail.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = rangeeditdetail.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    // An object populated from the supplied queryresult
    internal RangeEditDetail(SqlDataReader rs)
      : this()
    {
      // The reader must come from BASE_QUERY, since Init reads columns by position.
      Init(rs);
      AddOnInit(false);
    }
    
    // Init private members from a blanket object
    private void Init(SqlDataReader rs)
    {
      // Ordinals 0 to 7 follow the column order in BASE_QUERY. Reordering either one without the
      // other misreads the row. InsertedBy and LastChangedBy are read with GetString, so those
      // columns must not be NULL here.
      SeqNum = _seqNum = rs.GetInt32(0);
      HeaderSeqNum = _headerSeqNum = SqlHelper.GetNullableInt(rs, 1);
      Parameter = _parameter = SqlHelper.GetNullableString(rs, 2);
      ParameterValue = _parameterValue = SqlHelper.GetNullableString(rs, 3);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
    }
    
    /// <summary>
    /// Sets only the public properties and leaves the cached fields alone. Every merged value that
    /// differs from the last loaded one becomes a changed column on the next Save. SeqNum is never
    /// taken from the source.
    /// </summary>
    public void Merge(RangeEditDetail rangeeditdetail)
    {
      if (rangeeditdetail != null)
      {
        HeaderSeqNum = rangeeditdetail.HeaderSeqNum;
        Parameter = rangeeditdetail.Parameter;
        ParameterValue = rangeeditdetail.ParameterValue;
        InsertedBy = rangeeditdetail.InsertedBy;
        InsertedDateTime = rangeeditdetail.InsertedDateTime;
        LastChangedBy = rangeeditdetail.LastChangedBy;
        LastChangedDateTime = rangeeditdetail.LastChangedDateTime;
      }
      AddOnInit(false);
    }
    
    /// <summary>
    /// Is the current instance present in the database
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {
        bool ret = false;
        
        // Analyze primary keyed variables, if not set, obviously it does not exist
        if (SeqNum != 0)
        {
          ret = true;
        }

        return ret;
      }
    }
    
    /// <summary>
    /// Determine insert or update by checking the object's state
    /// </summary>
    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Represent this object by concatenating its potentially identifying fields
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        // The key as text, for example SeqNum 42 gives "42" and an unsaved object gives "0".
        return SeqNum + "";
      }
    }

    /// <summary>
    /// Represent this object by its table name
    /// </summary>
    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }
    
    /// <summary>
    /// Save the current instance to the database.
    /// The decision to insert or update is based on the ExistsInDatabase
    /// </summary>
    /// <param name="skipValidation">Overrides the default behavior of validating the current instance</param>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // Stays null until an operation type is chosen inside the try.
      OperationResponseList orl = null;

      // Setup an empty validator, only create it if called for
      IDataValidator validator = null;

      // Wrap the entire save related functionality in an exception container
      // This prevents the need for checking return values. If any exceptions occur here,
      // they will be included in the returned response list
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Test for object's state, if it exists in the database, then update the instance
          if (ExistsInDatabase)
          {
            // setup the response list for this save and pass it info about the currnet instance and the skip validation flag
            // this is done in case some custom logging wants to override the default validation behavior
            orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            
            // Fire the pre save event for the current instance
            // this is done even if we are skipping validation
            PreSave(orl, skipValidation);
            
            // if validation is not skipped, setup the applicable validator
            // and gather up any validation errors to append to the response list
            if (skipValidation == false)
            {
              validator = GetDataValidator();

              // Gather up the validation errors for this operation 
              orl.Validation = validator.Validate(ModelOperation.Update);
            }
                        
            // If we are not at a save blocking error, continue
            if (orl.IsError == false)
            {
              // A flag used to keep track of how many set phrases we need to seperate
              bool firstSet = true;
              // A flag to determine if we even need to execute if there are no changed columns
              bool changedColumn = false;
              
              // Construct the update statement
              cmd.CommandText = "UPDATE [dbo].[RangeEditDetail] SET ";

              // For each column evalueate if the cache and real values are different
              // As necessary parameterized the column in the statement
              if (HeaderSeqNum != _headerSeqNum) //nullable
              {
                // The comma goes before every SET phrase except the first. For example, changing
                // Parameter and ParameterValue gives "SET
                // [Parameter]=@Parameter,[ParameterValue]=@ParameterValue".
                cmd.CommandText += (firstSet == false ? "," : "") + "[HeaderSeqNum]=@HeaderSeqNum";
                SqlHelper.AddWithValue(cmd, "@" + CN_HeaderSeqNum, HeaderSeqNum);
                changedColumn = true;
                firstSet = false;
              }
              if (Parameter != _parameter) //nullable
              {
                cmd.CommandText += (firstSet == false ? "," : "") + "[Parameter]=@Parameter";
                // The parameter is sent as varchar with the same length as PARAMETER_SIZE (50).
                SqlHelper.AddWithValue(cmd, "@" + CN_Parameter, System.Data.SqlDbType.VarChar, PARAMETER_SIZE, EvalSqlString(true, true, Parameter));
                changedColumn = true;
                firstSet = false;
              }
              if (ParameterValue != _parameterValue) //nullable
              {
                cmd.CommandText += (firstSet == false ? "," : "") + "[ParameterValue]=@ParameterValue";
                // Sent as varchar up to PARAMETERVALUE_SIZE (5000).
                SqlHelper.AddWithValue(cmd, "@" + CN_ParameterValue, System.Data.SqlDbType.VarChar, PARAMETERVALUE_SIZE, EvalSqlString(true, true, ParameterValue));
                changedColumn = true;
                firstSet = false;
              }
              
              // Construct the immutable where condition and its 
              // parameters
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);
              
              // Optimistic concurrency check. The row is updated only if its LastChangedDateTime
              // still equals the value last read. SQL "= NULL" never matches, so a null stamp is
              // compared with IS NULL instead.
              if (LastChangedDateTime == null)  //this is the MVCC flag  
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                // The cast is valid because the null case is handled above.
                SqlHelper.AddWithValue(cmd, "@" + CN_LastChangedDateTime, (DateTime)LastChangedDateTime);
              }
              
              // Don't execute anything if there were no changed elements
              if (changedColumn == true)
              {
                // Execute the update and gather up the response into an operation response
                // with the key value of save
                // Then evaluate and conditionally refresh
                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                orl.AddResult("Save", sr);
                if (sr.IsError == false)
                {
                  // Reloads the row so the cached fields and the audit columns match the database
                  // after the write. That resets change detection for the next Save.
                  Refresh();
                }
              }
              
              // Fire the post save event for the current instance
              PostSave(orl, skipValidation);
            }
          }
          // The object does not exist in the database, then insert
          else
          {
            // setup the response list for this save and pass it info about the currnet instance and the skip validation flag
            // this is done in case some custom logging wants to override the default validation behavior
            orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

            // Fire the pre save event for the current instance
            // this is done even if we are skipping validation
            PreSave(orl, skipValidation);

            // if validation is not skipped, setup the applicable validator
            // and gather up any validation errors to append to the response list
            if (skipValidation == false)
            {
              validator = GetDataValidator();
              
              // Gather up the validation errors for this operation 
              orl.Validation = validator.Validate(ModelOperation.Insert);
            }
             
            // If we are not at a save blocking error, continue
            if (orl.IsError == false)
            {
              // Construct the insert statement
              cmd.CommandText = "INSERT INTO [dbo].[RangeEditDetail] (" +
                "[HeaderSeqNum],[Parameter],[ParameterValue]) VALUES (" +
                "@" + CN_HeaderSeqNum + ",@" + CN_Parameter + ",@" + CN_ParameterValue + ")";
              
              // Parameterize all columns
              SqlHelper.AddWithValue(cmd, "@" + CN_HeaderSeqNum, HeaderSeqNum);
              SqlHelper.AddWithValue(cmd, "@" + CN_Parameter, System.Data.SqlDbType.VarChar, PARAMETER_SIZE, EvalSqlString(true, true, Parameter));
              SqlHelper.AddWithValue(cmd, "@" + CN_ParameterValue, System.Data.SqlDbType.VarChar, PARAMETERVALUE_SIZE, EvalSqlString(true, true, ParameterValue));

              // Execute the insert and gather up the response into an operation response
              // with the key value of save
              // Then evaluate and conditionally refresh
              SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              orl.AddResult("Save", sr);
              if (sr.IsError == false)
              {
                // The identity must be set before Refresh, which selects by SeqNum.
                SeqNum = sr.Identity;
                Refresh();
              }
              
              // Fire the post save event for the current instance
              PostSave(orl, skipValidation);
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        // Errors end up in the response list instead of being thrown to the caller.
        if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        orl.AddResult("Save", exe);
      }

      return orl;
    }
    
    public override bool Refresh()
    {
      bool ok = false;
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

          // Parameterize the where clause
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // If no row matches, the object keeps its current values and false is returned.
            if (rs.Read())
            {
              Init(rs);
              ok = true;
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        // Any failure is logged and reported only through the false return value.
        ok = false;
      }
      return ok;
    }
    
    /// <summary>
    /// This is the basic entity factory. All column names should match object property names
    /// </summary>
    /// <remarks>This method does not return child collections</remarks>
    /// <param name="SeqNum">Non-clustered key Equates to an identity in sql</param>
    /// <returns>A popluated object</returns>
    public static RangeEditDetail Get(int SeqNum)
    {
      RangeEditDetail ret = null;
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

          // Parameterize the where clause
          SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // A missing key gives null, the same result as a logged failure.
            if (rs.Read())
            {
              ret = new RangeEditDetail(rs);
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        ret = null;
      }
      return ret;
    }
    
    /// <summary>
    /// This is the basic entity list factory. All column names should match object property names
    /// </summary>
    /// <remarks>This method does not return child collections</remarks>
    /// <param name="SeqNum">Non-clustered key Equates to an identity in sql</param>
    /// <returns>A popluated object</returns>
    public static List<RangeEditDetail> Get(List<int> SeqNum)
    {
      List<RangeEditDetail> ret = new List<RangeEditDetail>();
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // Build up the select statement
          cmd.CommandText = BASE_QUERY + "WHERE ";

          // Parameterize and add the where in clause
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

          // Execute the select
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              ret.Add(new RangeEditDetail(rs));
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        // On failure the caller gets an empty list, not a partial one.
        ret = new List<RangeEditDetail>();
      }
      return ret;
    }
    
    /// <summary>
    /// Discards unsaved edits by copying every cached value back, including SeqNum.
    /// </summary>
    public void ResetFromCached()
    {
      SeqNum = _seqNum;
      HeaderSeqNum = _headerSeqNum;
      Parameter = _parameter;
      ParameterValue = _parameterValue;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Delete the current instance from the database
    /// </summary>
    /// <param name="skipValidation">Override the default behavior of validating the current instance</param>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      // Setup an empty validator, only create it if called for
      IDataValidator validator = null;

      // Wrap the entire save related functionality in an exception container
      // This prevents the need for checking return values. If any exceptions occur here,
      // they will be included in the returned response list
      try
      {
        // Grab a self sustaining database connected command object. The get has been customized
        // to return from a preexisting pool of connections and commands
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // No PreSave here. Validation is the only step before the delete.
          if (skipValidation == false)
          {
            validator = GetDataValidator();

            // Gather up the validation errors for this operation 
            orl.Validation = validator.Validate(ModelOperation.Delete);
          }

          // If we are not at a save blocking error, continue
          if (orl.IsError == false)
          {
            // Construct the delete statement
            cmd.CommandText = "DELETE FROM [dbo].[RangeEditDetail] WHERE [SeqNum]=@SeqNum";

            // Parameterize the where clause
            SqlHelper.AddWithValue(cmd, "@" + CN_SeqNum, SeqNum);

            // Execute the delete and gather up the response into an operation response
            // with the key value of delete
            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            orl.AddResult("Delete", sr);
            
            // Fire the post delete event for the current instance
            PostDelete(orl);
            
            if (sr.IsError == false)
            {
              // Only the key and audit values are cleared. The editable values remain, so a later
              // Save inserts them as a new row.
              SeqNum = _seqNum = 0;         
              InsertedBy = _insertedBy = "";         
              InsertedDateTime = _insertedDateTime = null;         
              LastChangedBy = _lastChangedBy = "";         
              LastChangedDateTime = _lastChangedDateTime = null;         
            }
          }
        }
      }
      catch (Exception exe)
      {
        LOG.Error(exe);
        orl.AddResult("Delete", exe);
      }

      return orl;
    }
    
    public override string ToString()
    {
      return "RangeEditDetail";
    }
        
    public override bool Equals(object obj)
    {
      // Identity is the key alone. All unsaved instances share SeqNum 0 and so compare equal to
      // each other.
      return obj != null && obj is RangeEditDetail && ((RangeEditDetail)obj).SeqNum == this.SeqNum;
    }

    public override int GetHashCode()
    {
      // Must stay consistent with Equals, which also uses only SeqNum.
      return this.SeqNum.GetHashCode();
    }

        //Here are your custom methods. It is ok to delete any mentioned above as long as you realize they will be gone after a regenerate
    public static List<RangeEditDetail> List(int headerSeqNum)
    {
      List<RangeEditDetail> ret = new List<RangeEditDetail>();
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        // Returns every detail row under the given header. Unlike the other readers it has no
        // catch, so database errors reach the caller.
        cmd.CommandText = BASE_QUERY + "WHERE HeaderSeqNum = @HeaderSeqNum";
        SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", headerSeqNum);
        using (SqlDataReader rs = cmd.ExecuteReader())
        {
          while (rs.Read())
          {
            ret.Add(new RangeEditDetail(rs));
          }
        }
      }
      return ret;
    }

    //These are used as optimization for dynamic SQL generation
    internal static string BASE_QUERY = "SELECT [RangeEditDetail].[SeqNum]," +
      "[RangeEditDetail].[HeaderSeqNum]," +
      "[RangeEditDetail].[Parameter]," +
      "[RangeEditDetail].[ParameterValue]," +
      "[RangeEditDetail].[InsertedBy]," +
      "[RangeEditDetail].[InsertedDateTime]," +
      "[RangeEditDetail].[LastChangedBy]," +
      "[RangeEditDetail].[LastChangedDateTime]" +
      " FROM [dbo].[RangeEditDetail] WITH(NOLOCK) ";

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RangeEditDetail).FullName);
  }
}
