/*
 * Maps one row of the dbo.JePrGDtl table to an object that loads, inserts, updates and deletes
 * itself through SqlCommand objects taken from DbLogon. Each column has a public property and a
 * private cached twin; the constructors, Init and Refresh set both, so the twins hold the values
 * last read or copied. On an existing row, Save compares each editable property with its twin and
 * builds an UPDATE of only the changed columns, guarded by SysId and LastChangedDateTime. When
 * SysId is 0 it runs an INSERT and takes the new identity. After a successful write, Refresh
 * reloads the row, which resets the twins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
//*******************************************************************
//*** This is a FRAMEWORK generated class for the JePrGDtl table.
//*******************************************************************
public class JePrGDtl : AbstractModel
{
   private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JePrGDtl).FullName);

   /// <summary>
   /// Table and column names; the CN_ values match the bracketed column names in BASE_QUERY and in
   /// the SQL that Save and Delete build.
   /// </summary>
   public static readonly string TABLE    = "JePrGDtl";
   public static readonly string CN_SysId = "SysId";
   public static readonly string CN_JPHSysId = "JPHSysId";
   public static readonly string CN_GroupName = "GroupName";
   public static readonly string CN_PrintOrder = "PrintOrder";
   public static readonly string CN_InsertedBy = "InsertedBy";
   public static readonly string CN_InsertedDateTime = "InsertedDateTime";
   public static readonly string CN_LastChangedBy = "LastChangedBy";
   public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
 
   /// <summary>
   /// Text column lengths; the GroupName parameter in Save is typed with GROUPNAME_SIZE.
   /// </summary>
   public static readonly int GROUPNAME_SIZE = 59;
   public static readonly int INSERTEDBY_SIZE = 100;
   public static readonly int LASTCHANGEDBY_SIZE = 100;

 
   /// <summary>
   /// Cached copies of the column values as last loaded or copied. Save's UPDATE path compares the
   /// properties against these, and ResetFromCached copies them back.
   /// </summary>
   private int _sysId;
   private int _jPHSysId;
   private string _groupName;
   private int _printOrder;
   private string _insertedBy;
   private DateTime? _insertedDateTime;
   private string _lastChangedBy;
   private DateTime? _lastChangedDateTime;
   
   /// <summary>
   /// Sets every property and its cached twin to an empty default, so SysId is 0 and
   /// ExistsInDatabase is false until a row is loaded or inserted.
   /// </summary>
   public JePrGDtl()
   {
      SysId = _sysId = 0;      JPHSysId = _jPHSysId = 0;      GroupName = _groupName = "";      PrintOrder = _printOrder = 0;      InsertedBy = _insertedBy = "";      InsertedDateTime = _insertedDateTime = null;      LastChangedBy = _lastChangedBy = "";      LastChangedDateTime = _lastChangedDateTime = null;      
      AddOnInit(true);
   }
   
   /// <summary>
   /// Copies another instance. With clearPrimaryKey left true, SysId stays 0, so saving the copy
   /// inserts a new row. The cached twins are copied too, so with clearPrimaryKey false an
   /// immediate Save finds no changed column and sends nothing. A null source keeps the defaults
   /// and skips the AddOnInit(false) call.
   /// </summary>
   public JePrGDtl(JePrGDtl jeprgdtl, bool clearPrimaryKey = true)
      : this()
   {
      if (jeprgdtl != null)
      {
         if (!clearPrimaryKey)
         {
            SysId = _sysId = jeprgdtl.SysId;
         }
         JPHSysId = _jPHSysId = jeprgdtl.JPHSysId;         GroupName = _groupName = jeprgdtl.GroupName;         PrintOrder = _printOrder = jeprgdtl.PrintOrder;         InsertedBy = _insertedBy = jeprgdtl.InsertedBy;         InsertedDateTime = _insertedDateTime = jeprgdtl.InsertedDateTime;         LastChangedBy = _lastChangedBy = jeprgdtl.LastChangedBy;         LastChangedDateTime = _lastChangedDateTime = jeprgdtl.LastChangedDateTime;         AddOnInit(false);
      }
   }
   
   /// <summary>
   /// Builds an instance from the reader's current row; the caller must already have called Read
   /// and got true.
   /// </summary>
   internal JePrGDtl(SqlDataReader rs)
      : this()
   {
      Init(rs);
      AddOnInit(false);
   }

   /// <summary>
   /// Reads columns by position, so ordinals 0 to 7 must keep the column order of BASE_QUERY. Text
   /// columns are read with GetString, so each must be non-NULL in the row, while the two dates go
   /// through GetNullableDate. Each value goes to both the property and its cached twin.
   /// </summary>
   private void Init(SqlDataReader rs)
   {
      SysId = _sysId = rs.GetInt32(0);      JPHSysId = _jPHSysId = rs.GetInt32(1);      GroupName = _groupName = Utilities.EvalStringIgnoreTab(rs.GetString(2));      PrintOrder = _printOrder = rs.GetInt32(3);      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);   }

   /// <summary>
   /// Copies the source's properties but neither SysId nor the cached twins. A later Save therefore
   /// treats JPHSysId, GroupName and PrintOrder as changed wherever they differ from what was
   /// loaded. The copied LastChangedDateTime feeds Save's concurrency test, though Save never
   /// writes the audit columns. AddOnInit(false) runs even when the source is null.
   /// </summary>
   public void Merge(JePrGDtl jeprgdtl)
   {
      if (jeprgdtl != null)
      {
         JPHSysId = jeprgdtl.JPHSysId;         GroupName = jeprgdtl.GroupName;         PrintOrder = jeprgdtl.PrintOrder;         InsertedBy = jeprgdtl.InsertedBy;         InsertedDateTime = jeprgdtl.InsertedDateTime;         LastChangedBy = jeprgdtl.LastChangedBy;         LastChangedDateTime = jeprgdtl.LastChangedDateTime;      }
      AddOnInit(false);
   }

   
   /// <summary>
   /// SysId and the audit properties have internal setters, so outside the assembly they change
   /// only through loading, Save, Delete and ResetFromCached.
   /// </summary>
   public int SysId { get; internal set; }
   public int JPHSysId { get; set; }
   public string GroupName { get; set; }
   public int PrintOrder { get; set; }
   public string InsertedBy { get; internal set; }
   public DateTime? InsertedDateTime { get; internal set; }
   public string LastChangedBy { get; internal set; }
   public DateTime? LastChangedDateTime { get; internal set; }
   
   /// <summary>
   /// SysId 0 marks a row not yet stored; the insert identity replaces it and a successful Delete
   /// sets it back to 0.
   /// </summary>
   public override bool ExistsInDatabase
   {
      get
      {
         return SysId != 0;
      }
   }

   public override bool IsInsert
   {
      get
      {
         return !ExistsInDatabase;
      }
   }   

   public override string DefaultFriendlyIdentity
   {
      get
      {
         return SysId.ToString();
      }
   }

   public override string DefaultFriendlyName
   {
      get
      {
         return TABLE;
      }
   }
   
   /// <summary>
   /// Returns the collected responses rather than throwing; exceptions are logged and added as a
   /// "Save" result.
   /// </summary>
   public override OperationResponseList Save(bool skipValidation = false)
   {
      OperationResponseList responses = null;
      IDataValidator validator = null;
      try
      {
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            if (ExistsInDatabase)
            {
               responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
               PreSave(responses, skipValidation);
               if (!skipValidation)
               {
                  validator = GetDataValidator();
                  responses.Validation = validator.Validate(ModelOperation.Update);
               }
               if (!responses.IsError)
               {
                  // Only columns whose property differs from its cached twin are added to SET,
                  // each after a comma once one is present. Example: with only PrintOrder changed
                  // and a loaded LastChangedDateTime, the text becomes UPDATE [dbo].[JePrGDtl] SET
                  // [PrintOrder]=@PrintOrder WHERE [SysId]=@SysId AND
                  // [LastChangedDateTime]=@LastChangedDateTime.
                  bool firstField = true;
                  bool fieldAdded = false;
                  cmd.CommandText = "UPDATE [dbo].[JePrGDtl] SET ";
                  if (JPHSysId != _jPHSysId)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[JPHSysId]=@JPHSysId";
                     SqlHelper.AddWithValue(cmd, "@JPHSysId", JPHSysId);
                     fieldAdded = true;
                     firstField = false;
                  }
                  if (GroupName != _groupName)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[GroupName]=@GroupName";
                     SqlHelper.AddWithValue(cmd, "@GroupName", SqlDbType.VarChar, GROUPNAME_SIZE, EvalSqlString(false, true, GroupName));
                     fieldAdded = true;
                     firstField = false;
                  }
                  if (PrintOrder != _printOrder)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[PrintOrder]=@PrintOrder";
                     SqlHelper.AddWithValue(cmd, "@PrintOrder", PrintOrder);
                     fieldAdded = true;
                     firstField = false;
                  }
                  // The trailing space separates the SysId test from the AND clause appended next.
                  cmd.CommandText += " WHERE [SysId]=@SysId ";
                  SqlHelper.AddWithValue(cmd, "@SysId", SysId);
                  // Matching LastChangedDateTime as well as SysId means that if the stored value
                  // has changed since this object loaded it, the WHERE matches no row. A null
                  // value needs IS NULL because = never matches NULL in SQL.
                  if (!LastChangedDateTime.HasValue)
                  {
                     cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                  }
                  else
                  {
                     cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                     SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                  }
                  // With no changed column the SET list is empty, so the command is never
                  // executed; PostSave still runs.
                  if (fieldAdded)
                  {
                     SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                     responses.AddResult("Save", response);
                     if (!response.IsError)
                     {
                        // Reloading resets the cached twins to the stored values, so the next Save
                        // compares against the row as it now stands and uses its new
                        // LastChangedDateTime.
                        Refresh();
                     }
                  }
                  PostSave(responses, skipValidation);
               }
            }
            else
            {
               responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
               PreSave(responses, skipValidation);
               if (!skipValidation)
               {
                  validator = GetDataValidator();
                  responses.Validation = validator.Validate(ModelOperation.Insert);
               }
               if (!responses.IsError)
               {
                  // Only the three editable columns are inserted; the audit columns are filled on
                  // the database side and read back by Refresh.
                  cmd.CommandText = "INSERT INTO [dbo].[JePrGDtl] ([JPHSysId],[GroupName],[PrintOrder]) VALUES (@JPHSysId,@GroupName,@PrintOrder)";
                     SqlHelper.AddWithValue(cmd, "@JPHSysId", JPHSysId);
                     SqlHelper.AddWithValue(cmd, "@GroupName", SqlDbType.VarChar, GROUPNAME_SIZE, EvalSqlString(false, true, GroupName));
                     SqlHelper.AddWithValue(cmd, "@PrintOrder", PrintOrder);
                  SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                  responses.AddResult("Save", response);
                  if (!response.IsError)
                  {
                     // SysId must hold the new identity before Refresh, which looks the row up by
                     // it; this also makes ExistsInDatabase true, so the next Save updates.
                     SysId = response.Identity;
                     Refresh();
                  }
                  PostSave(responses, skipValidation);
               }
            }
         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         // If the exception came before a response list existed, for example while obtaining the
         // command, one is created here so the caller never gets null.
         if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
         responses.AddResult("Save", ex);
      }
      return responses;
   }

   /// <summary>
   /// Reloads the row by SysId, overwriting properties and cached twins. Returns false when no row
   /// matches or when an exception occurs, which is logged.
   /// </summary>
   public override bool Refresh()
   {
      bool retVal = false;
      try
      {
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            cmd.CommandText = BASE_QUERY + "WHERE [SysId]=@SysId";
            SqlHelper.AddWithValue(cmd, "@SysId", SysId);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               if (rs.Read())
               {
                  Init(rs);
                  retVal = true;
               }
            }
         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         retVal = false;
      }
      return retVal;
   }

   /// <summary>
   /// Column order here is the ordinal order Init reads. The trailing space lets callers append a
   /// WHERE clause directly, and WITH(NOLOCK) lets the read see uncommitted data from other
   /// transactions.
   /// </summary>
   internal static string BASE_QUERY = "SELECT [JePrGDtl].[SysId],[JePrGDtl].[JPHSysId],[JePrGDtl].[GroupName],[JePrGDtl].[PrintOrder],[JePrGDtl].[InsertedBy],[JePrGDtl].[InsertedDateTime],[JePrGDtl].[LastChangedBy],[JePrGDtl].[LastChangedDateTime] FROM [dbo].[JePrGDtl] WITH(NOLOCK) ";

   /// <summary>
   /// Returns null both when no row has this SysId and when the query throws, so callers cannot
   /// tell the two apart.
   /// </summary>
   public static JePrGDtl Get(int SysId)
   {
      JePrGDtl x = null;
      try
      {
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            cmd.CommandText = BASE_QUERY + "WHERE [SysId]=@SysId";
            SqlHelper.AddWithValue(cmd, "@SysId", SysId);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               if (rs.Read())
               {
                  x = new JePrGDtl(rs);
               }
            }
         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         x = null;
      }
      return x;
   }

   /// <summary>
   /// AddSqlInClause appends the SysId filter and its parameters after WHERE. On failure the error
   /// is logged and an empty list is returned, the same result as no matches.
   /// </summary>
   public static List<JePrGDtl> Get(List<int> SysId)
   {
      List<JePrGDtl> items = new List<JePrGDtl>();
      try
      {
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {

            cmd.CommandText = BASE_QUERY + "WHERE ";
            SqlHelper.AddSqlInClause(cmd, "@Param", "[SysId]", SysId, false, false);
 
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               while (rs.Read())
               {
                  items.Add(new JePrGDtl(rs));
               }
            }
         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         items = new List<JePrGDtl>();
      }
      return items;
   }
   
   /// <summary>
   /// Discards unsaved edits by copying every cached twin back into its property, SysId included.
   /// </summary>
   public void ResetFromCached()
   {
            SysId = _sysId;
            JPHSysId = _jPHSysId;
            GroupName = _groupName;
            PrintOrder = _printOrder;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
   }

   /// <summary>
   /// A validation error stops the DELETE from being sent. PostDelete runs after the result is
   /// recorded, whether or not that result is an error.
   /// </summary>
   public override OperationResponseList Delete(bool skipValidation = false)
   {
      OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            if (!skipValidation)
            {
               validator = GetDataValidator();
               responses.Validation = validator.Validate(ModelOperation.Delete);
            }
            if (!responses.IsError)
            {
               cmd.CommandText = "DELETE FROM [dbo].[JePrGDtl] WHERE [SysId]=@SysId";
               SqlHelper.AddWithValue(cmd, "@SysId", SysId);
               SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
               responses.AddResult("Delete", response);
               PostDelete(responses);
               if (!response.IsError)
               {
                  // On success SysId returns to 0, so ExistsInDatabase becomes false and a later
                  // Save inserts the kept JPHSysId, GroupName and PrintOrder as a new row. The
                  // audit values are cleared.
                  SysId = _sysId = 0;
                     InsertedBy = _insertedBy = "";                     InsertedDateTime = _insertedDateTime = null;                     LastChangedBy = _lastChangedBy = "";                     LastChangedDateTime = _lastChangedDateTime = null;               }
            }

         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         responses.AddResult("Delete", ex);
      }
      return responses;
   }
   
   public override string ToString()
   {
      return "JePrGDtl";
   }
   /// <summary>
   /// Identity is SysId alone, so any two unsaved instances (both SysId 0) compare equal. Insert
   /// and Delete change SysId, and the hash code changes with it.
   /// </summary>
   public override bool Equals(Object obj)
   {
      return (obj != null && obj is JePrGDtl && ((JePrGDtl)obj).SysId == SysId);
   }
   public override int GetHashCode()
   {
      return SysId.GetHashCode();
   }
   
}


}
