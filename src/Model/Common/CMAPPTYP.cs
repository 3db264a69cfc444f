/*
 * Maps rows of the CMAPPTYP table to objects and writes changes back. Each column is held twice: a
 * public property that callers edit, and a private cached copy of the value last read from or
 * written to the database. Init fills both from a reader, ResetFromCached copies the cache back
 * over the properties, and Save compares the two so its UPDATE sets only the changed columns. A
 * TypeID of 0 marks an unsaved object, so Save inserts it and takes the new identity; otherwise
 * Save updates the row, and Refresh then reloads it. Static Get and List methods build objects
 * from BASE_QUERY results.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{
  /*
   *  Object that models the 'CMAPPTYP' table.
   *
   */
  public class CMAPPTYP:AbstractModel
  {
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMAPPTYP).FullName);    
    /// <summary>
    /// Table Name 
    /// </summary>
    public static readonly string TABLE = "CMAPPTYP";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_TypeID = "TypeID";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_DateCreated = "DateCreated";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_CreatedBy = "CreatedBy";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_DateEdited = "DateEdited";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_EditedBy = "EditedBy";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_Status = "Status";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_ApptType = "ApptType";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_BackColor = "BackColor";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_TextColor = "TextColor";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_InsertedBy = "InsertedBy";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    /// <summary>
    /// Column Name 
    /// </summary>
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    /// <summary>
    /// Base select sql for receiving items from the database. 
    /// </summary>
    internal static string BASE_QUERY = "SELECT [CMAPPTYP].[TypeID],[CMAPPTYP].[DateCreated],[CMAPPTYP].[CreatedBy],[CMAPPTYP].[DateEdited],[CMAPPTYP].[EditedBy],[CMAPPTYP].[Status],[CMAPPTYP].[ApptType],[CMAPPTYP].[BackColor],[CMAPPTYP].[TextColor],[CMAPPTYP].[InsertedBy],[CMAPPTYP].[InsertedDateTime],[CMAPPTYP].[LastChangedBy],[CMAPPTYP].[LastChangedDateTime] FROM [dbo].[CMAPPTYP] WITH(NOLOCK) ";
    /// <summary>
    /// Column size for DateCreated 
    /// </summary>
    public static readonly int DATECREATED_SIZE = 8;
    /// <summary>
    /// Column size for CreatedBy 
    /// </summary>
    public static readonly int CREATEDBY_SIZE = 100; 
    /// <summary>
    /// Column size for DateEdited 
    /// </summary>
    public static readonly int DATEEDITED_SIZE = 8;
    /// <summary>
    /// Column size for EditedBy 
    /// </summary>
    public static readonly int EDITEDBY_SIZE = 100; 
    /// <summary>
    /// Column size for ApptType 
    /// </summary>
    public static readonly int APPTTYPE_SIZE = 50; 
    /// <summary>
    /// Column size for InsertedBy 
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100; 
    /// <summary>
    /// Column size for LastChangedBy 
    /// </summary>
    public static readonly int LASTCHANGEDBY_SIZE = 100;


    /// <summary>
    /// Creates a new object and populate it 
    /// based on the data from the given data reader.  
    /// </summary>
    /// <param name="rs">The SqlDataReader with the data used to populate the model.</param>
    internal CMAPPTYP(SqlDataReader rs):this()
    {
      // The chained default constructor has already set the defaults and called AddOnInit(true).
      // Init then overwrites every property and its cached copy from the reader's current row, and
      // AddOnInit(false) follows.
      this.Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Populate object fields with database data given.  
    /// </summary>
    /// <param name="rs">The SqlDataReader with the data used to populate the model.</param>
    private void Init(SqlDataReader rs)
    {
      // Columns are read by ordinal, so the order here must match BASE_QUERY's select list: 0 is
      // TypeID through 12 is LastChangedDateTime. Each value goes to both the property and its
      // cached field, so a freshly loaded object has no pending changes for Save to write.
      this.TypeID = this._typeID = rs.GetInt32(0);
      // Both date columns are read as strings and parsed by DateFromString.
      // SqlDataReader.GetString throws on a database NULL, and the caller's catch then handles it.
      this.DateCreated = _dateCreated = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(1));
      this.CreatedBy = _createdBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
      this.DateEdited = _dateEdited = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
      this.EditedBy = _editedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
      // Status is read as a byte and converted to bool, with false passed as the second argument.
      this.Status = _status = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(5),false);
      this.ApptType = _apptType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
      this.BackColor = _backColor = (int)rs.GetInt32(7);
      this.TextColor = _textColor = (int)rs.GetInt32(8);
      this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
      // Only the two audit timestamps at ordinals 10 and 12 go through GetNullableDate, which is
      // how DateTime? values reach the object.
      this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs,10);
      this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
      this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs,12);
    }

    /// <summary>
    /// Merges this instance of CMAPPTYP with another.
    /// </summary>
    /// <param name="cmapptyp">The CMAPPTYP with the data for the merge.</param>
    public void Merge(CMAPPTYP cmapptyp)
    {
      // Only the properties are copied, not the cached fields, so the merged values show up as
      // changes on the next Save. TypeID is never copied, so the merge keeps this object's own
      // row.
      if(cmapptyp != null)
      {
        this.DateCreated = cmapptyp.DateCreated;
        this.CreatedBy = cmapptyp.CreatedBy;
        this.DateEdited = cmapptyp.DateEdited;
        this.EditedBy = cmapptyp.EditedBy;
        this.Status = cmapptyp.Status;
        this.ApptType = cmapptyp.ApptType;
        this.BackColor = cmapptyp.BackColor;
        this.TextColor = cmapptyp.TextColor;
        this.InsertedBy = cmapptyp.InsertedBy;
        this.InsertedDateTime = cmapptyp.InsertedDateTime;
        this.LastChangedBy = cmapptyp.LastChangedBy;
        this.LastChangedDateTime = cmapptyp.LastChangedDateTime;
      }
      // This runs even when the argument is null and nothing was merged.
      AddOnInit(false);
    }

    public CMAPPTYP()
    {
      // A TypeID of 0 makes ExistsInDatabase false, so saving a new object inserts a row. Strings
      // start empty and dates start null.
      this.TypeID = this._typeID = 0;
      this.DateCreated = _dateCreated = null;
      this.CreatedBy = _createdBy = "";
      this.DateEdited = _dateEdited = null;
      this.EditedBy = _editedBy = "";
      this.Status = _status = false;
      this.ApptType = _apptType = "";
      this.BackColor = _backColor = 0;
      this.TextColor = _textColor = 0;
      this.InsertedBy = _insertedBy = "";
      this.InsertedDateTime = _insertedDateTime = null;
      this.LastChangedBy = _lastChangedBy = "";
      this.LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="cmapptyp">The object being copied.</param>
    /// <param name="clearPrimaryKey">Flag to determine if the key field(s) will be copied or not.  Default is true, clear key fields.</param>
    public CMAPPTYP(CMAPPTYP cmapptyp, bool clearPrimaryKey = true):this()
    {
      // With the default clearPrimaryKey of true, TypeID stays 0 from this(), so saving the copy
      // inserts a new row. With false, the copy keeps the key and Save updates the same row. If
      // the source is null, the object keeps its defaults and AddOnInit(false) is not called.
      if (cmapptyp != null)
      {
        if (!clearPrimaryKey)
        {
          this.TypeID = this._typeID = cmapptyp.TypeID;
        }
        // The source's current property values become both the properties and the cache of the
        // copy. Any unsaved edits in the source therefore count as already saved in the copy.
        this.DateCreated = _dateCreated = cmapptyp.DateCreated;
        this.CreatedBy = _createdBy = cmapptyp.CreatedBy;
        this.DateEdited = _dateEdited = cmapptyp.DateEdited;
        this.EditedBy = _editedBy = cmapptyp.EditedBy;
        this.Status = _status = cmapptyp.Status;
        this.ApptType = _apptType = cmapptyp.ApptType;
        this.BackColor = _backColor = cmapptyp.BackColor;
        this.TextColor = _textColor = cmapptyp.TextColor;
        this.InsertedBy = _insertedBy = cmapptyp.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = cmapptyp.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = cmapptyp.LastChangedBy;
        // LastChangedDateTime is copied too, so a copy that keeps its key runs the same
        // concurrency check in Save as the source would.
        this.LastChangedDateTime = _lastChangedDateTime = cmapptyp.LastChangedDateTime;
        AddOnInit(false);
      }
    }

    /// <summary>
    /// TypeID is the identity key, and 0 means not saved. Its setter is internal, so code outside
    /// this assembly cannot change it.
    /// </summary>
    public int TypeID { get; internal set; }
    /// <summary>
    /// Each private field in this list holds the value last loaded or saved for its property. Save
    /// compares against these fields to choose its SET columns, and ResetFromCached restores from
    /// them.
    /// </summary>
    private int _typeID;

    public Date DateCreated { get; set; }
    private Date _dateCreated;

    public string CreatedBy { get; set; }
    private string _createdBy;

    public Date DateEdited { get; set; }
    private Date _dateEdited;

    public string EditedBy { get; set; }
    private string _editedBy;

    public bool Status { get; set; }
    private bool _status;

    public string ApptType { get; set; }
    private string _apptType;

    public int BackColor { get; set; }
    private int _backColor;

    public int TextColor { get; set; }
    private int _textColor;

    /// <summary>
    /// Save never sends these four columns in its INSERT or UPDATE. Apart from the constructors,
    /// Merge and Delete, they get values only when Init reads a row.
    /// </summary>
    public string InsertedBy { get; internal set; }
    private string _insertedBy;

    public DateTime? InsertedDateTime { get; internal set; }
    private DateTime? _insertedDateTime;

    public string LastChangedBy { get; internal set; }
    private string _lastChangedBy;

    public DateTime? LastChangedDateTime { get; internal set; }
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Determines if the is object represents an item in the database.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {
        // Only the key is checked. An object whose row has since been deleted by someone else
        // still reports true.
        return this.TypeID != 0;
      }
    }

    public override bool IsInsert
    {
      get  { return !this.ExistsInDatabase;}
    }

    public override string DefaultFriendlyIdentity {
      get
      {
        // The key as text, for example "42"; an unsaved object gives "0".
        return this.TypeID.ToString();
      }
    }

    public override string DefaultFriendlyName {
      // The table name, the same for every instance.
      get { return TABLE;}
    }
    
    /// <summary>
    ///  Save this object in database based on it's current state.  Will do an insert if it's a new object,
    ///  else it will perform an update.  
    /// </summary>
    /// <param name="skipValidation">Forces the object to save, even if there are validation issues.</param>
    /// <returns>OperationResponseList, see OperationResponseList.OperationSucessful()</returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      // This stays null until a branch creates it, so the catch block can tell whether it must
      // build one itself.
      OperationResponseList operationResponseList = null;
      IDataValidator DataValidator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (this.ExistsInDatabase)
          {
            operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            // PreSave runs before validation, so the validator sees the new EditedBy and
            // DateEdited stamps.
            this.PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              DataValidator = this.GetDataValidator();
              operationResponseList.Validation = DataValidator.Validate(ModelOperation.Update);
            }

            // When validation fails, no SQL runs and PostSave is not called. The returned list
            // then carries only the validation result.
            if (!operationResponseList.IsError)
            {
              // first decides whether a comma is needed before each SET item, and needsUpdated
              // records whether any column differs. For example, if only CreatedBy and Status
              // changed, the text becomes SET [CreatedBy]=@CreatedBy,[Status]=@Status.
              bool first = true;
              bool needsUpdated = false;
              cmd.CommandText = "UPDATE [dbo].[CMAPPTYP] SET ";
              if (this.DateCreated != this._dateCreated)
              {
                cmd.CommandText += (!first?",":"") + "[DateCreated]=@DateCreated";
                SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                needsUpdated = true;
                first = false;
              }
              if (this.CreatedBy != this._createdBy)
              {
                cmd.CommandText += (!first?",":"") + "[CreatedBy]=@CreatedBy";
                // String columns are sent as VarChar with the column size from the *_SIZE
                // constants, after passing through EvalSqlString.
                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false,true,this.CreatedBy));
                needsUpdated = true;
                first = false;
              }
              if (this.DateEdited != this._dateEdited)
              {
                cmd.CommandText += (!first?",":"") + "[DateEdited]=@DateEdited";
                SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                needsUpdated = true;
                first = false;
              }
              if (this.EditedBy != this._editedBy)
              {
                cmd.CommandText += (!first?",":"") + "[EditedBy]=@EditedBy";
                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false,true,this.EditedBy));
                needsUpdated = true;
                first = false;
              }
              if (this.Status != this._status)
              {
                cmd.CommandText += (!first?",":"") + "[Status]=@Status";
                SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                needsUpdated = true;
                first = false;
              }
              if (this.ApptType != this._apptType)
              {
                cmd.CommandText += (!first?",":"") + "[ApptType]=@ApptType";
                SqlHelper.AddWithValue(cmd, "@ApptType", SqlDbType.VarChar, APPTTYPE_SIZE, EvalSqlString(false,true,this.ApptType));
                needsUpdated = true;
                first = false;
              }
              if (this.BackColor != this._backColor)
              {
                cmd.CommandText += (!first?",":"") + "[BackColor]=@BackColor";
                SqlHelper.AddWithValue(cmd, "@BackColor", this.BackColor);
                needsUpdated = true;
                first = false;
              }
              if (this.TextColor != this._textColor)
              {
                cmd.CommandText += (!first?",":"") + "[TextColor]=@TextColor";
                SqlHelper.AddWithValue(cmd, "@TextColor", this.TextColor);
                needsUpdated = true;
                first = false;
              }
              // The key condition is appended even when no SET item was added. That statement is
              // never run, because execution depends on needsUpdated.
              cmd.CommandText+=" WHERE [TypeID]=@TypeID ";
              SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
                          
              // The WHERE clause also requires the stored LastChangedDateTime to equal the loaded
              // one. A null value needs IS NULL, because a comparison with NULL using = is never
              // true in SQL.
              if(this.LastChangedDateTime == null )
              {
                cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }
                          
              // When no column differs, no statement runs and Refresh is skipped, but PostSave
              // still runs.
              if (needsUpdated)
              {
                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                operationResponseList.AddResult("Save", updateResponse);
                if (!updateResponse.IsError)
                {
                  // Reloading resets the cached copies to the stored values, so the next Save
                  // compares against what the database now holds, including its current
                  // LastChangedDateTime.
                  this.Refresh();
                }
              }
              this.PostSave(operationResponseList, skipValidation);
             }
          }
          else
          {
            operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            this.PreSave(operationResponseList, skipValidation);
            if (!skipValidation)
            {
              DataValidator = this.GetDataValidator();
              operationResponseList.Validation = DataValidator.Validate(ModelOperation.Insert);
            }

            if (!operationResponseList.IsError)
            {
              // TypeID is not listed because the row's identity comes back from the insert. The
              // four audit columns are not sent either.
              cmd.CommandText="INSERT INTO [dbo].[CMAPPTYP] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[ApptType],[BackColor],[TextColor]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@ApptType,@BackColor,@TextColor)";
              SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
              SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false,true,this.CreatedBy));
              SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
              SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false,true,this.EditedBy));
              SqlHelper.AddWithValue(cmd, "@Status", this.Status);
              SqlHelper.AddWithValue(cmd, "@ApptType", SqlDbType.VarChar, APPTTYPE_SIZE, EvalSqlString(false,true,this.ApptType));
              SqlHelper.AddWithValue(cmd, "@BackColor", this.BackColor);
              SqlHelper.AddWithValue(cmd, "@TextColor", this.TextColor);
              SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              operationResponseList.AddResult("Save", insertResponse);
              
              if (!insertResponse.IsError)
              {
                // TypeID must be set before Refresh, because Refresh selects by TypeID; with 0 it
                // would find no row.
                this.TypeID = insertResponse.Identity;
                this.Refresh();
              }
              
              this.PostSave(operationResponseList, skipValidation);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        // If DbLogon.SqlCommand or the constructor of the response list throws,
        // operationResponseList is still null here, so a new one is created to carry the error.
        if (operationResponseList == null)
        {
          operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        // The exception is reported through the response list, so the caller sees the failure
        // there rather than as a thrown exception.
        operationResponseList.AddResult("Save", ex);
      }
      return operationResponseList;
    }


    /// <summary>
    /// Populate the current object with the latest data in the database.
    /// </summary>
    /// <returns>True if refresh was successful, else False.</returns>
    public override bool Refresh()
    {
      // This returns false when no row matches, for example for TypeID 0 or a deleted row, or when
      // an exception was logged. In the no-match case the object is left unchanged.
      bool success = false;

      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
          SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            // Only the first row is read, since TypeID selects at most one row by key.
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
    public static CMAPPTYP Get(int TypeID)
    {
      // This returns null both when no row has the key and when the query throws. The two cases
      // look the same to the caller, and the exception is only logged.
      CMAPPTYP ret = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
          SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              ret = new CMAPPTYP(rs);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        ret = null;
      }
      return ret;
    }
    public static List<CMAPPTYP> Get(List<int> TypeID)
    {
      List<CMAPPTYP> ret = new List<CMAPPTYP>();
      
      try
      {
        using(SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          // AddSqlInClause completes the WHERE clause from the id list, using names built on
          // "@Param". Ids with no row are simply absent from the result, and rows arrive in
          // whatever order the database returns them.
          SqlHelper.AddSqlInClause(cmd, "@Param", "[TypeID]", TypeID, false, false);
          using(SqlDataReader rs = cmd.ExecuteReader())
          {
            while(rs.Read())
            {
              ret.Add(new CMAPPTYP(rs));
            }
          }
        }
      }
      catch(Exception ex)
      {
        LOG.Error(ex);
        // On any exception the result is an empty list, which looks the same as no matches.
        ret = new List<CMAPPTYP>();
      }
      return ret;
    }

    public void ResetFromCached()
    {
      // This discards unsaved edits by restoring every property, including TypeID, to the last
      // loaded or saved value.
      this.TypeID = this._typeID;
      this.DateCreated = this._dateCreated;
      this.CreatedBy = this._createdBy;
      this.DateEdited = this._dateEdited;
      this.EditedBy = this._editedBy;
      this.Status = this._status;
      this.ApptType = this._apptType;
      this.BackColor = this._backColor;
      this.TextColor = this._textColor;
      this.InsertedBy = this._insertedBy;
      this.InsertedDateTime = this._insertedDateTime;
      this.LastChangedBy = this._lastChangedBy;
      this.LastChangedDateTime = this._lastChangedDateTime;
    }
        
    /// <summary>
    /// Deletes this object in the database.
    /// </summary>
    /// <param name="skipValidation">Forces the object to be removed from the database without validation.</param>
    /// <returns>OperationResponseList, see OperationResponseList.OperationSucessful()</returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      // Unlike Save, the response list is created before the try block, so the catch block can
      // always add to it. No PreSave stamping happens for a delete.
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator DataValidator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            DataValidator = this.GetDataValidator();
            operationResponseList.Validation = DataValidator.Validate(ModelOperation.Delete);
          }
    
          if (!operationResponseList.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[CMAPPTYP] WHERE [TypeID]=@TypeID";
            SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
            SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            operationResponseList.AddResult("Delete", deleteResponse);
          
            // PostDelete runs after the result is added, whether or not the delete succeeded.
            this.PostDelete(operationResponseList);
           
            if (!deleteResponse.IsError)
            {
              // After a successful delete, only the key and audit fields are cleared, so the
              // object looks unsaved. Its other properties remain, and a later Save would insert
              // them as a new row.
              this.TypeID = this._typeID = 0;
              this.InsertedBy = this._insertedBy = "";
              this.InsertedDateTime = this._insertedDateTime = null;
              this.LastChangedBy = this._lastChangedBy = "";
              this.LastChangedDateTime = this._lastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        operationResponseList.AddResult("Delete", ex);
      }
      return operationResponseList;
    }
    
    /// <summary>
    /// Converts CMAPPTYP object as a string summary
    /// </summary>
    /// <returns>
    /// CMAPPTYP object as a string (Summary) 
    /// </returns>
    public override string ToString()
    {
      // This returns only the table name; no field values are included.
      return "CMAPPTYP";
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">Object to compare with the current object</param>
    /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      // Equality uses only TypeID, so any two unsaved objects (TypeID 0) are equal to each other.
      return obj != null && obj is CMAPPTYP && ((CMAPPTYP)obj).TypeID == this.TypeID;
    }

    /// <summary>
    /// Returns the hash code for this object. A hash code is a numeric value that is used to insert and
    /// identify an object in a hash-based collection.
    /// </summary>
    /// <returns>The hash code for the value of the TypeID.</returns>
    public override int GetHashCode()
    {
      // The hash follows TypeID, which changes when Save assigns a new identity or Delete clears
      // it. An object in a hash-based collection across those calls would then sit under the wrong
      // hash.
      return this.TypeID.GetHashCode();
    }

    protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
    {
      // Every save stamps the editor with DbLogon.Username and the edit date with Date.Now, so
      // these two values always override whatever the caller set.
      this.EditedBy = DbLogon.Username;
      this.DateEdited = Zenlavo.Model.Types.Date.Now;
      // On an insert, the creator and creation date copy the edit stamp, so both pairs start
      // equal. On an update, CreatedBy and DateCreated keep whatever value the object has.
      if (!this.ExistsInDatabase)
      {
        this.CreatedBy = this.EditedBy;
        this.DateCreated = this.DateEdited;
      }
    }
    public static List<CMAPPTYP> List(bool activeOnly = true)
    {
      List<CMAPPTYP> ret = new List<CMAPPTYP>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY;
          if(activeOnly)
          {
            // With activeOnly true, only rows whose Status column is 0 are returned.
            cmd.CommandText += " WHERE [Status]=0 ";
          }
          
          // Rows are sorted by ApptType whether or not the filter applies. On any exception the
          // caller gets an empty list.
          cmd.CommandText += " ORDER BY [ApptType] ASC";
          
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              ret.Add(new CMAPPTYP(rs));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        ret = new List<CMAPPTYP>();
      }
      return ret;
    }
  }

}
