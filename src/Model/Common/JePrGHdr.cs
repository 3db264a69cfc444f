/*
 * Maps one row of the dbo.JePrGHdr table to an object that reads and writes itself through
 * SqlCommand objects from DbLogon. Each column pairs a public property with a private cached twin;
 * construction, Init and Refresh fill both, so the twins record the state last read or copied. For
 * a stored row, Save turns the differences between properties and twins into an UPDATE of
 * SortName, EstNum and SubNum, matched on SysId and LastChangedDateTime. For SysId 0 it inserts
 * and stores the returned identity. Every successful write ends in Refresh, which reloads the row
 * and resets the twins.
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
//*** This is a FRAMEWORK generated class for the JePrGHdr table.
//*******************************************************************
public class JePrGHdr : AbstractModel
{
   private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JePrGHdr).FullName);

   /// <summary>
   /// Table and column names; the CN_ values match the bracketed names in BASE_QUERY and in the SQL
   /// that Save and Delete build.
   /// </summary>
   public static readonly string TABLE    = "JePrGHdr";
   public static readonly string CN_SysId = "SysId";
   public static readonly string CN_SortName = "SortName";
   public static readonly string CN_EstNum = "EstNum";
   public static readonly string CN_SubNum = "SubNum";
   public static readonly string CN_InsertedBy = "InsertedBy";
   public static readonly string CN_InsertedDateTime = "InsertedDateTime";
   public static readonly string CN_LastChangedBy = "LastChangedBy";
   public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
 
   /// <summary>
   /// Text column lengths; the SortName and EstNum parameters in Save are typed with these lengths.
   /// </summary>
   public static readonly int SORTNAME_SIZE = 59;
   public static readonly int ESTNUM_SIZE = 8;
   public static readonly int INSERTEDBY_SIZE = 100;
   public static readonly int LASTCHANGEDBY_SIZE = 100;

 
   /// <summary>
   /// Snapshot of the column values as last loaded or copied. Save's UPDATE path diffs the
   /// properties against it, and ResetFromCached restores from it.
   /// </summary>
   private int _sysId;
   private string _sortName;
   private string _estNum;
   private byte _subNum;
   private string _insertedBy;
   private DateTime? _insertedDateTime;
   private string _lastChangedBy;
   private DateTime? _lastChangedDateTime;
   
   /// <summary>
   /// Gives every property and twin an empty default, leaving SysId at 0 so the object counts as
   /// not yet stored.
   /// </summary>
   public JePrGHdr()
   {
      SysId = _sysId = 0;      SortName = _sortName = "";      EstNum = _estNum = "";      SubNum = _subNum = (byte)0;      InsertedBy = _insertedBy = "";      InsertedDateTime = _insertedDateTime = null;      LastChangedBy = _lastChangedBy = "";      LastChangedDateTime = _lastChangedDateTime = null;      
      AddOnInit(true);
   }
   
   /// <summary>
   /// Copies another header. By default SysId stays 0, so Save inserts the copy as a new row.
   /// Because the twins are copied too, passing clearPrimaryKey false and saving at once sends no
   /// UPDATE. A null source leaves the defaults and skips AddOnInit(false).
   /// </summary>
   public JePrGHdr(JePrGHdr jeprghdr, bool clearPrimaryKey = true)
      : this()
   {
      if (jeprghdr != null)
      {
         if (!clearPrimaryKey)
         {
            SysId = _sysId = jeprghdr.SysId;
         }
         SortName = _sortName = jeprghdr.SortName;         EstNum = _estNum = jeprghdr.EstNum;         SubNum = _subNum = jeprghdr.SubNum;         InsertedBy = _insertedBy = jeprghdr.InsertedBy;         InsertedDateTime = _insertedDateTime = jeprghdr.InsertedDateTime;         LastChangedBy = _lastChangedBy = jeprghdr.LastChangedBy;         LastChangedDateTime = _lastChangedDateTime = jeprghdr.LastChangedDateTime;         AddOnInit(false);
      }
   }
   
   /// <summary>
   /// Builds an instance from the reader's current row; Read must already have returned true.
   /// </summary>
   internal JePrGHdr(SqlDataReader rs)
      : this()
   {
      Init(rs);
      AddOnInit(false);
   }

   /// <summary>
   /// Reads by ordinal, so positions 0 to 7 must follow the column order in BASE_QUERY. SubNum is
   /// read with GetByte and must be a byte-sized column. Text columns use GetString and must not be
   /// NULL, while the dates go through GetNullableDate. Each value lands in both property and twin.
   /// </summary>
   private void Init(SqlDataReader rs)
   {
      SysId = _sysId = rs.GetInt32(0);      SortName = _sortName = Utilities.EvalStringIgnoreTab(rs.GetString(1));      EstNum = _estNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));      SubNum = _subNum = rs.GetByte(3);      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);   }

   /// <summary>
   /// Copies properties from the source but leaves SysId and the twins untouched. Any SortName,
   /// EstNum or SubNum that differs from the loaded values is therefore written by the next Save.
   /// The copied LastChangedDateTime becomes the value Save's WHERE tests. AddOnInit(false) runs
   /// even for a null source.
   /// </summary>
   public void Merge(JePrGHdr jeprghdr)
   {
      if (jeprghdr != null)
      {
         SortName = jeprghdr.SortName;         EstNum = jeprghdr.EstNum;         SubNum = jeprghdr.SubNum;         InsertedBy = jeprghdr.InsertedBy;         InsertedDateTime = jeprghdr.InsertedDateTime;         LastChangedBy = jeprghdr.LastChangedBy;         LastChangedDateTime = jeprghdr.LastChangedDateTime;      }
      AddOnInit(false);
   }

   
   /// <summary>
   /// SubNum is a byte, so it holds 0 to 255. The internal setters keep SysId and the audit values
   /// under the control of loading, Save, Delete and ResetFromCached.
   /// </summary>
   public int SysId { get; internal set; }
   public string SortName { get; set; }
   public string EstNum { get; set; }
   public byte SubNum { get; set; }
   public string InsertedBy { get; internal set; }
   public DateTime? InsertedDateTime { get; internal set; }
   public string LastChangedBy { get; internal set; }
   public DateTime? LastChangedDateTime { get; internal set; }
   
   /// <summary>
   /// SysId 0 means not stored; inserting replaces it with the identity and a successful Delete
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
   /// Never throws to the caller; failures are logged and recorded in the returned list under
   /// "Save".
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
                  // SET receives only columns that differ from their twins, with commas between
                  // them. Example: if only EstNum changed and LastChangedDateTime is null, the
                  // text becomes UPDATE [dbo].[JePrGHdr] SET [EstNum]=@EstNum WHERE [SysId]=@SysId
                  // AND [LastChangedDateTime] IS NULL.
                  bool firstField = true;
                  bool fieldAdded = false;
                  cmd.CommandText = "UPDATE [dbo].[JePrGHdr] SET ";
                  if (SortName != _sortName)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[SortName]=@SortName";
                     SqlHelper.AddWithValue(cmd, "@SortName", SqlDbType.VarChar, SORTNAME_SIZE, EvalSqlString(false, true, SortName));
                     fieldAdded = true;
                     firstField = false;
                  }
                  if (EstNum != _estNum)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[EstNum]=@EstNum";
                     SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true, EstNum));
                     fieldAdded = true;
                     firstField = false;
                  }
                  if (SubNum != _subNum)
                  {
                     cmd.CommandText += ((!firstField) ? "," : "") + "[SubNum]=@SubNum";
                     SqlHelper.AddWithValue(cmd, "@SubNum", SubNum);
                     fieldAdded = true;
                     firstField = false;
                  }
                  // The space at the end keeps the SysId test apart from the AND appended below.
                  cmd.CommandText += " WHERE [SysId]=@SysId ";
                  SqlHelper.AddWithValue(cmd, "@SysId", SysId);
                  // The extra LastChangedDateTime test makes the WHERE match no row once the
                  // stored value differs from the one this object holds. A null needs IS NULL,
                  // since = never matches NULL in SQL.
                  if (!LastChangedDateTime.HasValue)
                  {
                     cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                  }
                  else
                  {
                     cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                     SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                  }
                  // When nothing changed, the SET list is empty and the command is not executed;
                  // PostSave is still called.
                  if (fieldAdded)
                  {
                     SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                     responses.AddResult("Save", response);
                     if (!response.IsError)
                     {
                        // Reloading refreshes the twins and LastChangedDateTime, so a following
                        // Save diffs against, and matches on, the row as now stored.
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
                  // Only the three editable columns are supplied; the audit columns come from the
                  // database and are read back by Refresh.
                  cmd.CommandText = "INSERT INTO [dbo].[JePrGHdr] ([SortName],[EstNum],[SubNum]) VALUES (@SortName,@EstNum,@SubNum)";
                     SqlHelper.AddWithValue(cmd, "@SortName", SqlDbType.VarChar, SORTNAME_SIZE, EvalSqlString(false, true, SortName));
                     SqlHelper.AddWithValue(cmd, "@EstNum", SqlDbType.VarChar, ESTNUM_SIZE, EvalSqlString(false, true, EstNum));
                     SqlHelper.AddWithValue(cmd, "@SubNum", SubNum);
                  SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                  responses.AddResult("Save", response);
                  if (!response.IsError)
                  {
                     // The identity is stored before Refresh, because Refresh selects by SysId;
                     // ExistsInDatabase also becomes true, so the next Save updates.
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
         // Creates the response list if the exception came before one existed, so a result is
         // always returned.
         if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
         responses.AddResult("Save", ex);
      }
      return responses;
   }

   /// <summary>
   /// Reloads by SysId into properties and twins. Returns false when no row matches or an exception
   /// is logged.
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
   /// Init reads these columns by position. The closing space lets a WHERE clause follow directly,
   /// and WITH(NOLOCK) allows reading data other transactions have not yet committed.
   /// </summary>
   internal static string BASE_QUERY = "SELECT [JePrGHdr].[SysId],[JePrGHdr].[SortName],[JePrGHdr].[EstNum],[JePrGHdr].[SubNum],[JePrGHdr].[InsertedBy],[JePrGHdr].[InsertedDateTime],[JePrGHdr].[LastChangedBy],[JePrGHdr].[LastChangedDateTime] FROM [dbo].[JePrGHdr] WITH(NOLOCK) ";

   /// <summary>
   /// Null means either no such SysId or a failed query; the failure is only logged.
   /// </summary>
   public static JePrGHdr Get(int SysId)
   {
      JePrGHdr x = null;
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
                  x = new JePrGHdr(rs);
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
   /// AddSqlInClause supplies the SysId filter and its parameters after WHERE. An exception yields
   /// an empty list, indistinguishable from no matches.
   /// </summary>
   public static List<JePrGHdr> Get(List<int> SysId)
   {
      List<JePrGHdr> items = new List<JePrGHdr>();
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
                  items.Add(new JePrGHdr(rs));
               }
            }
         }
      }
      catch (Exception ex)
      {
         LOG.Error(ex);
         items = new List<JePrGHdr>();
      }
      return items;
   }
   
   /// <summary>
   /// Undoes unsaved edits by restoring every property, SysId included, from its twin.
   /// </summary>
   public void ResetFromCached()
   {
            SysId = _sysId;
            SortName = _sortName;
            EstNum = _estNum;
            SubNum = _subNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
   }

   /// <summary>
   /// When validation runs and reports an error, no DELETE is sent. PostDelete is called after
   /// recording the result, error or not.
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
               cmd.CommandText = "DELETE FROM [dbo].[JePrGHdr] WHERE [SysId]=@SysId";
               SqlHelper.AddWithValue(cmd, "@SysId", SysId);
               SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
               responses.AddResult("Delete", response);
               PostDelete(responses);
               if (!response.IsError)
               {
                  // After a successful delete SysId is 0 again, so Save would insert the kept
                  // SortName, EstNum and SubNum as a new row. The audit values are cleared.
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
      return "JePrGHdr";
   }
   /// <summary>
   /// Equality rests on SysId only, so two unsaved headers (SysId 0) are equal. Because Save and
   /// Delete change SysId, the hash code changes too.
   /// </summary>
   public override bool Equals(Object obj)
   {
      return (obj != null && obj is JePrGHdr && ((JePrGHdr)obj).SysId == SysId);
   }
   public override int GetHashCode()
   {
      return SysId.GetHashCode();
   }
   
}


}
