/*
 * Maps rows of the EC_IMP_ECImported table to objects and provides table creation and removal,
 * loading by key, saving and deleting. Each property has a private cached copy holding the last
 * loaded or constructed value. Save compares ProdSeqNum with its cached copy to decide whether an
 * UPDATE has anything to set, and ResetFromCached restores the cached values. A SeqNum of zero
 * marks an object that has no row yet, which decides between insert and update. The audit columns
 * come from table defaults and are read back through Refresh after a save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

using Zenlavo.Utility;
using Zenlavo.Logging;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model;

namespace Zenlavo.Model.Common
{
  public class EC_IMP_ECImported : AbstractModel
  {
    /// <summary>
    /// Used by the catch blocks of Save, Refresh, both Get overloads and Delete, which log the
    /// exception and then return a fallback result.
    /// </summary>
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_ECImported).FullName);

		public static readonly String TABLE = "EC_IMP_ECImported";
    public static readonly String CN_SeqNum = "SeqNum";
    public static readonly String CN_ProdSeqNum = "ProdSeqNum";
    public static readonly String CN_InsertedBy = "InsertedBy";
    public static readonly String CN_InsertedDateTime = "InsertedDateTime";
    public static readonly String CN_LastChangedBy = "LastChangedBy";
    public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
    
    /// <summary>
    /// Matches the VARCHAR(100) width of the InsertedBy and LastChangedBy columns in CreateTable.
    /// </summary>
    public static readonly Int32 INSERTEDBY_SIZE = 100;
    public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
		
    /// <summary>
    /// The column order here must match the ordinal reads in Init (0 SeqNum through 5
    /// LastChangedDateTime). The trailing space lets callers append a WHERE clause directly.
    /// </summary>
    internal static String BASE_QUERY = "SELECT [EC_IMP_ECImported].[SeqNum],[EC_IMP_ECImported].[ProdSeqNum],[EC_IMP_ECImported].[InsertedBy],[EC_IMP_ECImported].[InsertedDateTime],[EC_IMP_ECImported].[LastChangedBy],[EC_IMP_ECImported].[LastChangedDateTime] FROM [dbo].[EC_IMP_ECImported] WITH(NOLOCK) ";

    /// <summary>
    /// Cached copies of the properties, set together with them when loading or constructing. Save
    /// compares against them, and ResetFromCached restores from them.
    /// </summary>
    private Int32 _seqNum;
    private Int32? _prodSeqNum;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;
    
    public static void CreateTable()
    {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
            // The identity starts at 1, so a saved row never has SeqNum 0, which ExistsInDatabase
            // relies on. Defaults fill every column except ProdSeqNum because the INSERT in Save
            // supplies only that one.
            cmd.CommandText = "CREATE TABLE dbo.EC_IMP_ECImported ( [SeqNum] INT NOT NULL IDENTITY(1,1), [ProdSeqNum] INT NOT NULL DEFAULT(0), [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) ); ";
            cmd.ExecuteNonQuery();
        }
    }
    
    public static void DropTable()
    {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
            // The OBJECT_ID check makes this a no-op when the table does not exist.
            cmd.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + "; ";
            cmd.ExecuteNonQuery();
        }
    }
    
		public EC_IMP_ECImported() : base()
    {
       	// Sets each property and its cache to the same value, so a new object has no pending
       	// change, and its SeqNum of 0 makes the next Save an insert.
       	this.SeqNum = _seqNum = 0;
            	this.ProdSeqNum = _prodSeqNum = default(Int32?);
            	_insertedBy = ""; this.InsertedBy = "";
            	this.InsertedDateTime = _insertedDateTime = default(DateTime?);
            	_lastChangedBy = ""; this.LastChangedBy = "";
            	this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
            	// Passes true only here; the other constructors and Merge pass false.
            	this.AddOnInit(true); 
    }    
    /// <summary>
    /// With the default clearPrimaryKey of true, the copy keeps SeqNum 0 and its Save inserts a new
    /// row. With false, it keeps the source key and updates that row. A null source yields a
    /// default object.
    /// </summary>
    public EC_IMP_ECImported(EC_IMP_ECImported ec_imp_ecimported, bool clearPrimaryKey = true) : this()
    {
      if (ec_imp_ecimported != null)
      {
        if (!clearPrimaryKey) { this.SeqNum = _seqNum = ec_imp_ecimported.SeqNum;}
        this.ProdSeqNum = _prodSeqNum = ec_imp_ecimported.ProdSeqNum;
        this.InsertedBy = _insertedBy = ec_imp_ecimported.InsertedBy;
        this.InsertedDateTime = _insertedDateTime = ec_imp_ecimported.InsertedDateTime;
        this.LastChangedBy = _lastChangedBy = ec_imp_ecimported.LastChangedBy;
        this.LastChangedDateTime = _lastChangedDateTime = ec_imp_ecimported.LastChangedDateTime;
        this.AddOnInit(false);
      }
    }                  
    
    /// <summary>
    /// Reads the reader's current row, so the caller must already have called Read and got true.
    /// </summary>
    internal EC_IMP_ECImported(SqlDataReader rs) : this()
    {
      this.Init(rs);
      this.AddOnInit(false);
    }
    
    private void Init(SqlDataReader rs)
    {
        // GetString at indexes 2 and 4 needs non-null values, which the NOT NULL columns in
        // CreateTable provide. Caches are set too, so the loaded object has no pending change.
        this.SeqNum = _seqNum = rs.GetInt32(0);
        this.ProdSeqNum = _prodSeqNum = SqlHelper.GetNullableInt(rs, 1);
        this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
        this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
        this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
        this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
    }
    
    /// <summary>
    /// Copies values into the properties only, leaving the caches and SeqNum as they were. For
    /// example, with cached ProdSeqNum 5 and the other object holding 7, the next Save sets
    /// ProdSeqNum to 7 on this object's row. A null argument changes nothing but still calls
    /// AddOnInit(false).
    /// </summary>
    public void Merge(EC_IMP_ECImported ec_imp_ecimported)
    {
      if (ec_imp_ecimported != null)
      {
        this.ProdSeqNum = ec_imp_ecimported.ProdSeqNum;
        this.InsertedBy = ec_imp_ecimported.InsertedBy;
        this.InsertedDateTime = ec_imp_ecimported.InsertedDateTime;
        this.LastChangedBy = ec_imp_ecimported.LastChangedBy;
        this.LastChangedDateTime = ec_imp_ecimported.LastChangedDateTime;
      }
      this.AddOnInit(false);
    }   
    
		public Int32 SeqNum { get; internal set; }
		/// <summary>
		/// ProdSeqNum is the only property with a public setter.
		/// </summary>
		public Int32? ProdSeqNum { get; set; }
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
                    
    public override Boolean ExistsInDatabase
    { 
        get { return this.SeqNum != 0;; } 
    }
    
    public override Boolean IsInsert 
    { 
        get { return !ExistsInDatabase; } 
    }
 
    public override String DefaultFriendlyIdentity
    {
        get
        {
            return SeqNum.ToString();
        }
    }
		
    public override String DefaultFriendlyName
    {
        get
        {
            return TABLE;
        }
    }
    
      /// <summary>
      /// Chooses UPDATE or INSERT from ExistsInDatabase. Each path runs PreSave, then validation
      /// unless skipped, and skips SQL and PostSave if the response already holds an error. On
      /// success it reloads the row so the properties and caches match the database.
      /// </summary>
      public override OperationResponseList Save(Boolean skipValidation = false)
    {
        OperationResponseList response = null;
        IDataValidator dataValidator = null;
        
        try
        {
	        using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                if (ExistsInDatabase)
                {
                    response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    PreSave(response, skipValidation);
                    if (!skipValidation) { dataValidator = GetDataValidator();response.Validation = dataValidator.Validate(ModelOperation.Update);}

                    if (!response.IsError)
                    {
                      // With a single updatable column, first only keeps the comma logic uniform.
                      // When ProdSeqNum equals its cache, hasData stays false, no statement runs,
                      // but PostSave still does.
                      Boolean first = true;
	                  Boolean hasData = false;

                      cmd.CommandText = "UPDATE [dbo].[EC_IMP_ECImported] SET ";
                      if (ProdSeqNum != _prodSeqNum) {cmd.CommandText += (first ? "" : "," )+"[ProdSeqNum]=@ProdSeqNum"; SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum); hasData = true; first = false; }
                      cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                      SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                      // The row is matched only if its stored LastChangedDateTime equals the value
                      // this object holds. IS NULL is needed for the null case because "= NULL"
                      // never matches in SQL.
                      if (LastChangedDateTime == null) { cmd.CommandText += ("AND [LastChangedDateTime] IS NULL"); }
                      else { cmd.CommandText += ("AND [LastChangedDateTime]=@LastChangedDateTime"); SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }

                      if (hasData)
                      {
                        SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                        response.AddResult("Save", sqlResponse);
                        if (!sqlResponse.IsError)
                        {
                            // Reloading through Init also resets the caches, so an immediate
                            // second Save finds no change.
                            this.Refresh();
                        }
                      }

                      PostSave(response, skipValidation);
                	}
                }
                else
                {
                    response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                    PreSave(response, skipValidation);
                    if (!skipValidation) { dataValidator = GetDataValidator();response.Validation = dataValidator.Validate(ModelOperation.Insert);}
                    
                    if (!response.IsError)
                    {
                        // SeqNum comes from the identity and the audit columns from their
                        // defaults, so only ProdSeqNum is sent.
                        cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_ECImported] ([ProdSeqNum]) VALUES (@ProdSeqNum)";
												SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
												response.AddResult("Save", sqlResponse);
                        if (!sqlResponse.IsError)
                        {
                            // Must be set before Refresh, which looks the row up by SeqNum.
                            this.SeqNum = sqlResponse.Identity;
                            this.Refresh();
                        }
                        PostSave(response, skipValidation);
                	}
                }
            }
        }
        catch (Exception exc)
        {
             LOG.Error(exc);
             // If the exception is thrown before response is assigned, a list is created here to
             // carry it.
             if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
             response.AddResult("Save", exc);
        }
        return response;
    }

    /// <summary>
    /// Returns false when no row has this SeqNum or the query throws. In both cases the properties
    /// are left untouched.
    /// </summary>
    public override Boolean Refresh()
    {
        Boolean response = false;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                          this.Init(rs);
                          response = true;
                    }
                }
            }
        }
        catch (Exception exc)
        { 
            LOG.Error(exc); 
            response = false; 
        }
        return response;
    }
    /// <summary>
    /// Returns null both when no row matches and when the query throws, so callers cannot tell the
    /// two apart.
    /// </summary>
    public static EC_IMP_ECImported Get(Int32 SeqNum)
    {
        EC_IMP_ECImported response = null;
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        response = new EC_IMP_ECImported(rs);
                    }
                }
            }
        }
        catch (Exception exc)
        { 
            LOG.Error(exc); 
            response = null; 
        }
        return response;
    }
    /// <summary>
    /// Builds the WHERE clause from the given keys with SqlHelper.AddSqlInClause. Rows come back in
    /// whatever order the query yields. Any exception gives an empty list rather than a partial
    /// one.
    /// </summary>
    public static List<EC_IMP_ECImported> Get(List<Int32> SeqNum)
    {
        List<EC_IMP_ECImported> response = new List<EC_IMP_ECImported>();
        try
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            { 
                cmd.CommandText = BASE_QUERY + "WHERE ";
                SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        response.Add(new EC_IMP_ECImported(rs));
                    }
                }
            }
        }
        catch (Exception exc)
        { 
            LOG.Error(exc); 
            response = new List<EC_IMP_ECImported>(); 
        }
        return response;
    }    
  
    /// <summary>
    /// Discards unsaved property edits by copying back the values cached at the last load,
    /// construction or save.
    /// </summary>
    public void ResetFromCached()
    {
          this.SeqNum = _seqNum;
          this.ProdSeqNum = _prodSeqNum;
          this.InsertedBy = _insertedBy;
          this.InsertedDateTime = _insertedDateTime;
          this.LastChangedBy = _lastChangedBy;
          this.LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Runs validation unless skipped, then the DELETE. PostDelete is called whether or not the SQL
    /// reported an error. On success the key and audit fields are cleared, so the object counts as
    /// new again. ProdSeqNum is kept, so a later Save inserts a fresh row with the same ProdSeqNum.
    /// </summary>
    public override OperationResponseList Delete(Boolean skipValidation = false)
    {
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator dataValidator = null;
      try
      {
          using (SqlCommand cmd = DbLogon.SqlCommand)
          {
              if (!skipValidation) { dataValidator = GetDataValidator();response.Validation = dataValidator.Validate(ModelOperation.Delete);}
              if (!response.IsError)
              {
                  cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_ECImported] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                  SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                  response.AddResult("Delete", sqlResponse);
                  this.PostDelete(response);
                  if (!sqlResponse.IsError)
                  {
                      this.SeqNum = _seqNum = 0;
                      _insertedBy = ""; this.InsertedBy = "";
                      this.InsertedDateTime = _insertedDateTime = default(DateTime?);
                      _lastChangedBy = ""; this.LastChangedBy = "";
                      this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
                  }
              }
          }
      }
      catch (Exception exc)
      {
          LOG.Error(exc);
          response.AddResult("Delete", exc);
      }
      return response;
    }

    public override String ToString()
    {
        return "EC_IMP_ECImported";
    }

   	/// <summary>
   	/// Equality and the hash use only SeqNum, so any two unsaved objects (SeqNum 0) are equal and
   	/// share a hash code.
   	/// </summary>
   	public override Boolean Equals(Object obj)
    {
        return obj != null && obj is EC_IMP_ECImported && ((EC_IMP_ECImported) obj).SeqNum == SeqNum;
    }
    
    public override Int32 GetHashCode()
    {
        return SeqNum.GetHashCode();
    }
    
  }
}
