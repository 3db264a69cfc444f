  /*
   * Maps one row of the dbo.EC_850List table to an object and reads, inserts, updates and deletes
   * it through SqlCommand objects taken from DbLogon. Each mapped column has a public property and
   * a private field caching the value last loaded or copied. Save compares the two to build an
   * UPDATE that sets only changed columns, and ResetFromCached copies the cached values back into
   * the properties. SeqNum is the identity key, and zero means the row is not stored yet, which
   * makes Save choose INSERT over UPDATE. After a successful write, Refresh reloads the row
   * through Init so properties and cached fields match the database again.
   */
  using NLog;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Text;
  using Zenlavo.Utility;
  using Zenlavo.Database;
  using Zenlavo.Model.Validation;
  using Newtonsoft.Json;

namespace Zenlavo.Model.Common
{
  public class EC_850List : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_850List).FullName);
    
    /// <summary>
    /// TABLE is also returned as DefaultFriendlyName, and the CN_ constants repeat the column names
    /// used in the SQL text below.
    /// </summary>
    public static readonly string TABLE = "EC_850List";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_UploadString = "UploadString";
    public static readonly string CN_Vendor = "Vendor";
    public static readonly string CN_UploadName = "UploadName";
    public static readonly string CN_InsertDateTime = "InsertDateTime";
    public static readonly string CN_ComputerName = "ComputerName";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    /// <summary>
    /// The first three sizes set the declared length of the matching VarChar parameters that Save
    /// builds.
    /// </summary>
    public static readonly int UPLOADSTRING_SIZE = 5000;
    public static readonly int VENDOR_SIZE = 80;
    public static readonly int UPLOADNAME_SIZE = 256;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    
    /// <summary>
    /// Init reads columns by ordinal 0 to 9, so the order of this SELECT list must stay in step
    /// with Init. The trailing space lets callers append a WHERE clause directly.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [EC_850List].[SeqNum],[EC_850List].[UploadString],[EC_850List].[Vendor],[EC_850List].[UploadName],[EC_850List].[InsertDateTime],[EC_850List].[ComputerName],[EC_850List].[InsertedBy],[EC_850List].[InsertedDateTime],[EC_850List].[LastChangedBy],[EC_850List].[LastChangedDateTime] FROM [dbo].[EC_850List] WITH(NOLOCK) ";
    /// <summary>
    /// These cached fields hold the values as last loaded or copied. Save writes a column only when
    /// its property differs from the cached field.
    /// </summary>
    private int _seqNum;
    private string _uploadString;
    private string _vendor;
    private string _uploadName;
    private DateTime? _insertDateTime;
    private string _computerName;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;
    
    /// <summary>Create a new instance of EC_850List initialized to default values</summary>
    public EC_850List()
    {
      // Property and cached field get the same value, so a new object shows no pending changes.
      // UploadString starts as null while the other strings start as "".
      SeqNum = _seqNum = 0;
      this.UploadString = _uploadString = null;
      this.Vendor = _vendor = "";
      this.UploadName = _uploadName = "";
      this.InsertDateTime = _insertDateTime = null;
      this.ComputerName = _computerName = "";
      this.InsertedBy = _insertedBy = "";
      this.InsertedDateTime = _insertedDateTime = null;
      this.LastChangedBy = _lastChangedBy = "";
      this.LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }
    
    /// <summary>Create a new instance of EC_850List initialized with the value of the supplied object.</summary>
    /// <param name="ec_850list">The EC_850List object to copy.</param>
    /// <param name="clearPrimaryKey">true to uninitialize the primary key in the new object (if any), false to copy the primary key values in to the new object.  The default is true.</param>
    public EC_850List(EC_850List ec_850list, bool clearPrimaryKey = true)
      : this()
    {
      if (ec_850list != null)
      {
        // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        // new row instead of updating the source row. Cached fields are copied too, so the copied
        // values count as unchanged.
        if (!clearPrimaryKey) { this.SeqNum = _seqNum = ec_850list.SeqNum; }
        this.UploadString = _uploadString = ec_850list.UploadString;
        this.Vendor = _vendor = ec_850list.Vendor;
        this.UploadName = _uploadName = ec_850list.UploadName;
        this.InsertDateTime = _insertDateTime = ec_850list.InsertDateTime;
        this.ComputerName = _computerName = ec_850list.ComputerName;
        this.InsertedBy = _insertedBy = ec_850list.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = ec_850list.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = ec_850list.LastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime = ec_850list.LastChangedDateTime;
        // This runs only for a non-null source; with null, only the AddOnInit(true) from the
        // default constructor has run.
        AddOnInit(false);
      }
    }

    /// <summary>Create a new instance of EC_850List from a database result row.</summary>
    /// <param name="rs">The open SqlDataReader instance to read the values from.  The SqlDataReader is not Read() or Closed() by this constructor.</param>
    internal EC_850List(SqlDataReader rs)
      : this()
    {
      // The caller must already have called Read() so the reader is on a row.
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>Initialize this instance with the values from the supplied database result row.</summary>
    /// <param name="rs">The current open result row of an open SqlDataReader instance.  The SqlDataReader is not Read() or Closed() by this method.</param>
    private void Init(SqlDataReader rs)
    {
      // Columns 2, 3, 5, 6 and 8 are read with GetString, which throws on a database NULL. Columns
      // 1, 4, 7 and 9 go through the nullable helpers. Setting both property and cached field
      // marks the loaded state as unchanged.
      SeqNum = _seqNum = rs.GetInt32(0);
      UploadString = _uploadString = SqlHelper.GetNullableString(rs, 1);
      Vendor = _vendor = Utilities.EvalStringIgnoreTab(rs.GetString(2));
      UploadName = _uploadName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 4);
      ComputerName = _computerName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
    }
    
    /// <summary>
    /// Copies properties only, not SeqNum or the cached fields, so a later Save writes the merged
    /// values to this object's own row as changes. AddOnInit(false) runs even when the argument is
    /// null.
    /// </summary>
    public void Merge(EC_850List ec_850list)
    {
      if (ec_850list != null)
      {
        this.UploadString = ec_850list.UploadString;
        this.Vendor = ec_850list.Vendor;
        this.UploadName = ec_850list.UploadName;
        this.InsertDateTime = ec_850list.InsertDateTime;
        this.ComputerName = ec_850list.ComputerName;
        this.InsertedBy = ec_850list.InsertedBy;
        this.InsertedDateTime = ec_850list.InsertedDateTime;
        this.LastChangedBy = ec_850list.LastChangedBy;
        this.LastChangedDateTime = ec_850list.LastChangedDateTime;
      }
      AddOnInit(false);
    }
    
    public int SeqNum { get; internal set; }
    public string UploadString { get; set; }
    public string Vendor { get; set; }
    public string UploadName { get; set; }
    public DateTime? InsertDateTime { get; set; }
    public string ComputerName { get; set; }
    /// <summary>
    /// These audit values have internal setters, are never written by Save, and arrive from the
    /// database through Init.
    /// </summary>
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    public override bool ExistsInDatabase
    {
      // A SeqNum of 0 marks an unsaved object. Save assigns the identity on insert, and Delete
      // resets it to 0.
      get { return this.SeqNum != 0; }
    }

    public override bool IsInsert
    {
      get { return (!ExistsInDatabase); }
    }

    public override string DefaultFriendlyIdentity
    {
      get { return SeqNum.ToString(); }
    }
    
    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }

    /// <summary>
    /// Both branches run PreSave, then validation unless skipped, then the SQL, then PostSave.
    /// PostSave runs only when there is no validation error. Exceptions are logged and added to the
    /// returned list instead of being thrown.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false) 
    {
      OperationResponseList msgs = null;
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cm = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            msgs = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(msgs, skipValidation);
            if (!skipValidation) 
            {
              validator = GetDataValidator();  
              msgs.Validation = validator.Validate(ModelOperation.Update);
            }
            if ( !msgs.IsError)
            {
              // first decides whether a comma precedes the next assignment, and changes records
              // whether any column was added. For example, if only Vendor and ComputerName differ,
              // the text becomes "UPDATE [dbo].[EC_850List] SET
              // [Vendor]=@Vendor,[ComputerName]=@ComputerName WHERE ...".
              bool first = true;
              bool changes = false;
              cm.CommandText = "UPDATE [dbo].[EC_850List] SET ";
              if (UploadString != _uploadString ) { cm.CommandText += ((!first) ? "," : "") + "[UploadString]=@UploadString"; SqlHelper.AddWithValue(cm, "@UploadString", SqlDbType.VarChar, UPLOADSTRING_SIZE, AbstractBaseModel.EvalSqlString(true, true, UploadString)); first = false; changes = true; }
              if (Vendor != _vendor ) { cm.CommandText += ((!first) ? "," : "") + "[Vendor]=@Vendor"; SqlHelper.AddWithValue(cm, "@Vendor", SqlDbType.VarChar, VENDOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Vendor)); first = false; changes = true; }
              if (UploadName != _uploadName ) { cm.CommandText += ((!first) ? "," : "") + "[UploadName]=@UploadName"; SqlHelper.AddWithValue(cm, "@UploadName", SqlDbType.VarChar, UPLOADNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, UploadName)); first = false; changes = true; }
              // The lifted != on DateTime? treats two nulls as equal and null versus a value as
              // different.
              if (InsertDateTime != _insertDateTime ) { cm.CommandText += ((!first) ? "," : "") + "[InsertDateTime]=@InsertDateTime"; SqlHelper.AddWithValue(cm, "@InsertDateTime", InsertDateTime); first = false; changes = true; }
              // ComputerName is sent as NChar of length 60, not through a size constant like the
              // other strings.
              if (ComputerName != _computerName ) { cm.CommandText += ((!first) ? "," : "") + "[ComputerName]=@ComputerName"; SqlHelper.AddWithValue(cm, "@ComputerName", SqlDbType.NChar, 60, AbstractBaseModel.EvalSqlString(false, true, ComputerName)); first = false; changes = true; }
              
              // The WHERE clause is appended even when nothing changed, but the command is
              // executed only if changes is true.
              cm.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
              
              // If for some reason we don't know when this item was updated then we don't use the optimistic concurrency modifier.
              if (LastChangedDateTime == null)
              {
                cm.CommandText += "AND [LastChangedDateTime] IS NULL";
              }               
              else
              {
                // If the stored LastChangedDateTime differs from the value loaded into this
                // object, the WHERE matches no row.
                cm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cm, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
              }
              
              // When no column changed, no SQL runs and no Refresh happens, but PostSave still
              // does.
              if ( changes )
              {
                SqlResponse rsp = SqlHelper.ExecuteUpdateWithErrorReporting(cm, 1);
                msgs.AddResult("Save", rsp);
                
                if (!rsp.IsError)
                {
                  // Reloading resets the cached fields to the saved values, so an immediate second
                  // Save finds no changes.
                  Refresh();
                }
              }
              
              PostSave(msgs, skipValidation);
            }
          }
          else
          {
            msgs = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(msgs, skipValidation);
            if (!skipValidation) 
            {
              validator = GetDataValidator();  
              msgs.Validation = validator.Validate(ModelOperation.Insert);
            }
            if (!msgs.IsError)
            {
              // Only the five editable columns are inserted. SeqNum and the audit columns are not
              // supplied here and are read back through Refresh.
              cm.CommandText = "INSERT INTO [dbo].[EC_850List] ([UploadString],[Vendor],[UploadName],[InsertDateTime],[ComputerName]) VALUES (@UploadString,@Vendor,@UploadName,@InsertDateTime,@ComputerName)";
              SqlHelper.AddWithValue(cm, "@UploadString", SqlDbType.VarChar, UPLOADSTRING_SIZE, AbstractBaseModel.EvalSqlString(true, true, UploadString));
              SqlHelper.AddWithValue(cm, "@Vendor", SqlDbType.VarChar, VENDOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Vendor));
              SqlHelper.AddWithValue(cm, "@UploadName", SqlDbType.VarChar, UPLOADNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, UploadName));
              SqlHelper.AddWithValue(cm, "@InsertDateTime", InsertDateTime);
              SqlHelper.AddWithValue(cm, "@ComputerName", SqlDbType.NChar, 60, AbstractBaseModel.EvalSqlString(false, true, ComputerName));
              
              SqlResponse rsp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cm);
              msgs.AddResult("Save", rsp);
              
              if (!rsp.IsError)
              {
                // The new identity must be set before Refresh, because Refresh looks the row up by
                // SeqNum.
                SeqNum = rsp.Identity;
                Refresh();
              }
              
              PostSave(msgs, skipValidation);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        // msgs is still null only if the exception came before the branch created it, for example
        // while obtaining the command. The operation is then chosen from IsInsert.
        if (msgs == null) { msgs = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this); }
        msgs.AddResult("Save", e);
      }
      return msgs; 
    }
    
    /// <summary>
    /// Returns false when no row has this SeqNum or on error. In either case the properties and
    /// cached fields are left as they were.
    /// </summary>
    public override bool Refresh()
    {
      bool found = false;
      try
      {
        using (SqlCommand cm = DbLogon.SqlCommand)
        {
          cm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cm.ExecuteReader())
          {
            if (rs.Read())
            {
              Init(rs);
              found = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        found = false;
      }
      return found;
    }
    
    /// <summary>
    /// Returns null both when no row matches and when the query fails, so callers cannot tell the
    /// two apart.
    /// </summary>
    public static EC_850List Get(int SeqNum)
    {
      EC_850List newInstance = null;
      try
      {
        using (SqlCommand cm = DbLogon.SqlCommand)
        {
          cm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; 
          SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
          using (SqlDataReader rs = cm.ExecuteReader())
          {
            if (rs.Read())
            {
              newInstance = new EC_850List(rs);
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        newInstance = null;
      }
      return newInstance;
    }    

    /// <summary>
    /// SqlHelper.AddSqlInClause completes the WHERE clause for the supplied keys. Keys with no row
    /// are simply absent from the result, and any error yields an empty list.
    /// </summary>
    public static List<EC_850List> Get(List<int> SeqNum)
    {
      List<EC_850List> newList = new List<EC_850List>();
      try
      {
        using (SqlCommand cm = DbLogon.SqlCommand)
        {
          cm.CommandText = BASE_QUERY + "WHERE "; 
          SqlHelper.AddSqlInClause<int>(cm, "@Param", "[SeqNum]", SeqNum, false, false);
          using (SqlDataReader rs = cm.ExecuteReader())
          {
            while (rs.Read())
            {
              newList.Add(new EC_850List(rs));              
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error(e);
        newList = new List<EC_850List>();
      }
      return newList;
    }
    
    /// <summary>
    /// Discards unsaved property edits, including a changed SeqNum, by copying back the values last
    /// loaded or copied.
    /// </summary>
    public void ResetFromCached()
    {
      this.SeqNum = _seqNum;
      this.UploadString = _uploadString;
      this.Vendor = _vendor;
      this.UploadName = _uploadName;
      this.InsertDateTime = _insertDateTime;
      this.ComputerName = _computerName;
      this.InsertedBy = _insertedBy;
      this.InsertedDateTime = _insertedDateTime;
      this.LastChangedBy = _lastChangedBy;
      this.LastChangedDateTime = _lastChangedDateTime;
    }
    
    /// <summary>
    /// There is no ExistsInDatabase check, so deleting an unsaved object runs the DELETE with
    /// SeqNum 0. PostDelete runs after the command whether or not it failed.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList msgs = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cm = DbLogon.SqlCommand)
        {
          if (!skipValidation) 
          {
            validator = GetDataValidator();  
            msgs.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!msgs.IsError)
          {
            cm.CommandText = "DELETE FROM [dbo].[EC_850List] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cm, "@SeqNum", SeqNum);
            
            SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting(cm);
            msgs.AddResult("Delete", rsp);
            
            PostDelete(msgs);
            
            if (!rsp.IsError) 
            {
              // Clearing the key and audit fields makes a later Save insert the remaining property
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
        msgs.AddResult("Delete", e);
      }
      return msgs;    
    }

    public override string ToString()
    {
      // Returns the fixed type name, not the key, for every instance.
      return "EC_850List";
    }
    
    public override bool Equals(Object obj)
    {
      // Equality uses only SeqNum, so any two unsaved instances, both with SeqNum 0, compare
      // equal.
      if (obj != null && obj is EC_850List)
        return ((EC_850List)obj).SeqNum == SeqNum;
      else
        return false;
    }
    
    public override int GetHashCode()
    {
      // Matches Equals by hashing only SeqNum, so the hash changes when Save assigns a SeqNum or
      // Delete clears it.
      return SeqNum.GetHashCode();
    }
  }
}
