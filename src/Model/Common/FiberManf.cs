/*
 * Maps rows of the [dbo].[FiberManf] table to objects that can be read, inserted, updated and
 * deleted; each row is a SeqNum key, a description and audit columns. Every value is held twice.
 * The public properties are the working copy that callers edit, and the underscore fields hold
 * what was last loaded, saved or set at construction. Save compares the two so an UPDATE only
 * writes a changed description, and ResetFromCached copies the cache back to drop edits. All reads
 * start from BASE_QUERY and fill the object through Init, and a SeqNum of zero marks an object
 * that is not yet stored.
 */
#region -- Using Directives --

using J2N.Text;
using Lucene.Net.Search;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Text;

#endregion -- Using Directives --

namespace Zenlavo.Model.Common
{
   /// <summary>
   /// Model for the FiberManf object.
   /// </summary>
   public class FiberManf : AbstractModel
   {
      #region -- Static Fields --
      /// <summary>
      /// Every catch block in the class writes its exception here before turning it into a result
      /// value, so failures in Get, Refresh, Save and Delete show up only in this log and in the
      /// returned response.
      /// </summary>
      private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(FiberManf).FullName);
      /// <summary>
      /// Also serves as DefaultFriendlyName, so the table name is what identifies this kind of
      /// record to the base class.
      /// </summary>
      public static readonly string TABLE = "FiberManf";
      public static readonly string CN_SeqNum = "SeqNum";
      public static readonly string CN_Description = "FiberManf";
      public static readonly string CN_InsertedBy = "InsertedBy";
      public static readonly string CN_InsertedDateTime = "InsertedDateTime";
      public static readonly string CN_LastChangedBy = "LastChangedBy";
      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
      /// <summary>
      /// Passed as the varchar parameter size whenever Description is sent to the database, on both
      /// insert and update.
      /// </summary>
      public static readonly int FIBERMANF_SIZE = 80;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;
      #endregion -- Static Fields --

      #region -- Cached Values --
      /// <summary>
      /// Snapshot fields: each one mirrors a property as it was after the last load, save or
      /// construction. Save compares Description with _description to decide what to write, and
      /// ResetFromCached copies all of them back into the properties.
      /// </summary>
      private int _seqNum;
      private string _description;
      private string _insertedBy;
      private Nullable<DateTime> _insertedDateTime;
      private string _lastChangedBy;
      private Nullable<DateTime> _lastChangedDateTime;
      #endregion -- Cached Values --

      #region -- Factory Methods --
      /// <summary>
      /// Every reader appends its WHERE clause to this text or runs it unchanged, which is why it
      /// ends with a space. The column order fixes the ordinals Init reads, from 0 for SeqNum to 5
      /// for LastChangedDateTime. The NOLOCK hint lets these reads go ahead without waiting on
      /// locks held by writers.
      /// </summary>
      internal static String BASE_QUERY = "SELECT [FiberManf].[SeqNum],[FiberManf].[FiberManf],[FiberManf].[InsertedBy],[FiberManf].[InsertedDateTime],[FiberManf].[LastChangedBy],[FiberManf].[LastChangedDateTime] "
         + "FROM [dbo].[FiberManf] WITH(NOLOCK) ";
      #endregion -- Factory Methods --

      #region -- Constructors --

      /// <summary>
      /// Construct an empty object.
      /// </summary>
      public FiberManf() : base()
      {
         // Property and cache get the same defaults, so a fresh object has nothing pending. SeqNum
         // 0 makes ExistsInDatabase false, and strings start empty rather than null.
         SeqNum = _seqNum = 0;
         Description = _description = "";
         InsertedBy = _insertedBy = _insertedBy = "";
         InsertedDateTime = _insertedDateTime = _insertedDateTime = null;
         LastChangedBy = _lastChangedBy = _lastChangedBy = "";
         LastChangedDateTime = _lastChangedDateTime = _lastChangedDateTime = null;
         // A freshly built object passes true; the copying and loading constructors call this
         // again with false once their values are in place.
         AddOnInit(true);
      }

      /// <summary>
      /// Clone an object.
      /// </summary>
      public FiberManf(FiberManf fibermanf, bool clearPrimaryKey = true) : this()
      {
         // A null source keeps the defaults from this() and skips the second AddOnInit call.
         if (fibermanf != null)
         {
            // By default the key stays 0, so the copy counts as new and saving it inserts a
            // separate row. Passing false keeps the source key, so saving the copy updates the
            // same row.
            if (!clearPrimaryKey)
            {
               SeqNum = _seqNum = fibermanf.SeqNum;
            }
            // Values go into both the property and the cache, so the copy starts with no pending
            // changes, the same as a freshly loaded object.
            Description = _description = fibermanf.Description;
            InsertedBy = _insertedBy = fibermanf.InsertedBy;
            InsertedDateTime = _insertedDateTime = fibermanf.InsertedDateTime;
            LastChangedBy = _lastChangedBy = fibermanf.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = fibermanf.LastChangedDateTime;
            AddOnInit(false);
         }
      }

      /// <summary>
      /// Construct an object using a data reader from FROM [dbo].[FiberManf].
      /// </summary>
      internal FiberManf(SqlDataReader rs): this()
      {
         // The reader must already be positioned on a row produced by BASE_QUERY, because Init
         // reads by ordinal.
         Init(rs);
         AddOnInit(false);
      }

      /// <summary>
      /// Initialize an object from the database.
      /// </summary>
      private void Init(SqlDataReader rs)
      {
         // Each value is written to both property and cache, so after a load or Refresh nothing
         // counts as changed. GetString throws on a database NULL, so the three text columns must
         // hold non-null values; the two dates go through GetNullableDate instead.
         SeqNum = _seqNum = rs.GetInt32(0);
         Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
         InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
         InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
         LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
         LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
      }

      /// <summary>
      /// Update current object with values from another.
      /// </summary>
      public void Merge(FiberManf fibermanf)
      {
         // Only the properties change. The cache and SeqNum keep their values, so Save then treats
         // any merged value that differs from the cache as a change to write. AddOnInit(false)
         // runs even when the source is null.
         if (fibermanf != null)
         {
            Description = fibermanf.Description;
            InsertedBy = fibermanf.InsertedBy;
            InsertedDateTime = fibermanf.InsertedDateTime;
            LastChangedBy = fibermanf.LastChangedBy;
            LastChangedDateTime = fibermanf.LastChangedDateTime;
         }
         AddOnInit(false);
      }
      #endregion -- Constructors --

      #region -- Properties --

      /// <summary>
      /// Gets SeqNum.
      /// </summary>
      public int SeqNum
      {
         get;
         // Only code in this assembly can move the key: Init sets it on load, Save sets it from
         // the new identity value and Delete resets it to 0.
         internal set;
      }

      /// <summary>
      /// Gets or sets Description.
      /// </summary>
      public string Description
      {
         get;
         // The one property callers can freely change, and the only column Save ever writes.
         set;
      }
      
      /// <summary>
      /// Gets InsertedBy.
      /// </summary>
      public string InsertedBy
      {
         get;
         // Audit values are only ever read from the row; Save writes none of them.
         internal set;
      }
      
      /// <summary>
      /// Gets InsertedDateTime.
      /// </summary>
      public Nullable<DateTime> InsertedDateTime
      {
         get;
         internal set;
      }
      
      /// <summary>
      /// Gets LastChangedBy.
      /// </summary>
      public string LastChangedBy
      {
         get;
         internal set;
      }
      
      /// <summary>
      /// Gets LastChangedDateTime.
      /// </summary>
      public Nullable<DateTime> LastChangedDateTime
      {
         get;
         // Doubles as a concurrency stamp: Save's UPDATE only matches the row while the stored
         // value still equals this one, and Refresh renews it after each successful write.
         internal set;
      }
      #endregion -- Properties --

      #region -- AbstractModel --

      /// <summary>
      /// Test to see if the Model entity exists in the database.
      /// </summary>
      public override bool ExistsInDatabase => SeqNum != 0;

      /// <summary>
      /// Get the next insert behavior for a given model.
      /// </summary>
      public override bool IsInsert => !ExistsInDatabase;

      /// <summary>
      /// Get the friendly identity.
      /// </summary>
      public override string DefaultFriendlyIdentity
      {
         get
         {
            // The key as text, for example "17" for a stored row or "0" for one that is not yet
            // saved.
            return (SeqNum).ToString();
         }
      }

      /// <summary>
      /// Get the default friendly name.
      /// </summary>
      public override string DefaultFriendlyName => TABLE;

      /// <summary>
      /// Save entity to the database.
      /// </summary>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         // Stays null until a branch creates it, which lets the catch block see whether it must
         // build a response itself.
         OperationResponseList response = null;
         Validation.IDataValidator validator = null;
         try
         {
             using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // The key decides the statement: a non-zero SeqNum updates the existing row, while
            // zero inserts a new one.
            if (ExistsInDatabase)
                {
                    response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    // PreSave runs in both branches before validation and before any SQL is built.
                    PreSave(response, skipValidation);
                    if (!skipValidation)
                    {
                    // A new validator bound to this object is built for each save; when validation
                    // is skipped no validator is created.
                    validator = GetDataValidator();
                    response.Validation = validator.Validate(ModelOperation.Update);
                    }
                    // If the response already reports an error, no SQL runs and PostSave is not
                    // called.
                    if (!response.IsError)
                    {
                        // isFirst decides whether a comma goes before the next SET assignment, and
                        // hasColumns records whether any assignment was written at all.
                        bool isFirst = true;
                        bool hasColumns = false;
                        cmd.CommandText = "UPDATE [dbo].[FiberManf] SET ";
                        // A change is detected against the cache. For example, loading "Blue" and
                        // then setting Description to "Blue Fibers" produces UPDATE
                        // [dbo].[FiberManf] SET [FiberManf]=@FiberManf WHERE [SeqNum]=@SeqNum AND
                        // the stamp check.
                        if (Description != _description)
                        {
                            cmd.CommandText += (isFirst ? "" : ",") + "[FiberManf]=@FiberManf";
                            SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, FIBERMANF_SIZE, EvalSqlString(false, true, Description));
                            hasColumns = true;
                            isFirst = false;
                        }
                        // The WHERE clause is appended even when no SET assignment was added; in
                        // that case hasColumns stays false and the command is never executed.
                        cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // The update only matches the row if its LastChangedDateTime is still the
                        // value this object loaded. SQL's = never matches NULL, so a null stamp
                        // needs IS NULL instead of a parameter.
                        if (LastChangedDateTime == null)
                        {
                            cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                        }
                        // With nothing changed, no SQL is sent, no "Save" result is added, and
                        // control goes straight to PostSave.
                        if (hasColumns)
                        {
                            SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            response.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Reloading brings the cache, audit columns and stamp in line with
                                // the row; without it the next Save would compare against old
                                // cached values and an outdated LastChangedDateTime.
                                Refresh();
                            }
                        }
                        // Runs whenever the response had no error before the SQL, including when
                        // nothing changed or the UPDATE itself failed.
                        PostSave(response, skipValidation);
                    }
                }
                else
                {
                    response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                    PreSave(response, skipValidation);
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Insert);
                    }
                    if (!response.IsError)
                    {
                        // Only the description is supplied. The key comes back as the new row's
                        // identity value, and the audit columns are not in the column list.
                        cmd.CommandText = "INSERT INTO [dbo].[FiberManf] "
                           + "([FiberManf]) "
                           + "VALUES (@FiberManf)";
                        SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, FIBERMANF_SIZE, EvalSqlString(false, true, Description));
                        SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        response.AddResult("Save", sr);
                        if (!sr.IsError)
                        {
                            // Storing the new key makes ExistsInDatabase true, so Refresh can find
                            // the row and the next Save updates it instead of inserting again.
                            SeqNum = sr.Identity;
                            Refresh();
                        }
                        PostSave(response, skipValidation);
                    }
                }
            }
        }
         catch (Exception ex)
         {
            LOG.Error(ex);
            // An exception thrown before either branch created a response still yields one, with
            // the operation picked from the key at this point. The caller therefore always gets a
            // response carrying the exception rather than a throw.
            if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            response.AddResult("Save", ex);
         }
         return response;
      }
      
      /// <summary>
      /// Refresh database entity into this object.
      /// </summary>
      public override bool Refresh()
      {
         // Returns false both when no row has this key, for example SeqNum 0 or a row deleted
         // elsewhere, and when an exception occurs. When no row matches, the object is left as it
         // was.
         bool retVal = false;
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
                  // Overwrites properties and cache alike, so any unsaved edits are lost.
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
      /// Retrieve a single instance of this object given it's database primary key.
      /// </summary>
      public static FiberManf Get(int SeqNum)
      {
         // Null means either that no row has this key or that the query failed; the two cases
         // differ only in the log.
         FiberManf retVal = null;
         try
         {
             using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // The key is bound as a parameter, and at most the first returned row is used.
            cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               if (rs.Read())
               {
                  retVal = new FiberManf(rs);
               }
            }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            retVal = null;
         }
         return retVal;
      }

      /// <summary>
      /// Retrieve instances of this object given it's database primary key.
      /// </summary>
      public static List<FiberManf> Get(List<int> SeqNum)
      {
         List<FiberManf> retVal = new List<FiberManf>();
         try
         {
             using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // AddSqlInClause completes the WHERE with a condition on [SeqNum] over the given keys.
            // Rows arrive in server order, not key order, and keys with no row simply produce no
            // object.
            cmd.CommandText = BASE_QUERY + "WHERE ";
            SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               while (rs.Read())
               {
                  retVal.Add(new FiberManf(rs));
               }
            }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            // On any failure the caller gets an empty list, even if some rows had already been
            // read.
            retVal = new List<FiberManf>();
         }
         return retVal;
      }

      /// <summary>
      /// Reset all member data from the cached property list. Used when operations are cancelled.
      /// </summary>
      public void ResetFromCached()
      {
         // Copies the whole cache back, undoing edits and merges made since the last load, save or
         // construction. For example, loading "Y", editing Description to "X" and then calling
         // this restores "Y".
         SeqNum = _seqNum;
         Description = _description;
         InsertedBy = _insertedBy;
         InsertedDateTime = _insertedDateTime;
         LastChangedBy = _lastChangedBy;
         LastChangedDateTime = _lastChangedDateTime;
      }
      
      /// <summary>
      /// Delete FiberManf from database.
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         // The response is created before the try block, so the catch block always has one to add
         // the exception to.
         OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
         Validation.IDataValidator validator = null;
         try
         {
             using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // When validation runs and reports an error, the DELETE below is not sent.
            if (!skipValidation)
            {
               validator = GetDataValidator();
               response.Validation = validator.Validate( ModelOperation.Delete );
            }
            if (!response.IsError)
            {
               cmd.CommandText = "DELETE FROM [dbo].[FiberManf] WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
               response.AddResult("Delete", sr);
               // Called before the key is cleared, so PostDelete still sees the deleted row's
               // SeqNum. This class's override only acts when the response holds no error.
               PostDelete(response);
               if (!sr.IsError)
               {
                  // Resetting the key to 0 makes ExistsInDatabase false. Description keeps its
                  // value, so a later Save on this object inserts a new row with it.
                  SeqNum = _seqNum = 0;
                  InsertedBy = _insertedBy = _insertedBy = "";
                  InsertedDateTime = _insertedDateTime = _insertedDateTime = null;
                  LastChangedBy = _lastChangedBy = _lastChangedBy = "";
                  LastChangedDateTime = _lastChangedDateTime = _lastChangedDateTime = null;
               }
            }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            response.AddResult("Delete", ex);
         }
         return response;
      }
      
      #endregion -- AbstractModel --

      #region -- Standard Object Methods --
      /// <summary>
      /// Returns the name of this object.
      /// </summary>
      public override string ToString()
      {
         // Always the type name, whatever the object's data.
         return "FiberManf";
      }

      /// <summary>
      /// Determines if two objects are the same.
      /// </summary>
      public override bool Equals(object obj)
      {
         // Equality rests on the key alone. Two unsaved objects, both with SeqNum 0, compare
         // equal, and a copy made with clearPrimaryKey false equals its source.
         bool ret = false;
         if (obj != null && obj is FiberManf)
         {
            FiberManf temp = (FiberManf)obj;
            ret = temp.SeqNum == this.SeqNum;
         }
         return ret;
      }

      /// <summary>
      /// Returns the hashcode for this object.
      /// </summary>
      public override int GetHashCode()
      {
         // An int's hash code is the value itself, so SeqNum 42 hashes to 42, matching Equals. The
         // hash changes when Save assigns a key or Delete clears it, so an object held in a
         // hash-based collection across those calls will no longer be found.
         return SeqNum.GetHashCode();
      }
      #endregion -- Standard Object Methods --

      #region -- GetDataValidator --
      /// <summary>
      /// Get a validator for this object.
      /// </summary>
      public override Validation.IDataValidator GetDataValidator()
      {
         // Each call builds a new validator over this object, which both Save and Delete use.
         return new Validation.Common.FiberManfValidator(this);
      }
      #endregion -- GetDataValidator --

      #region -- Other Methods --
      /// <summary>
      /// Execute list query 
      /// </summary>
      public static List<FiberManf> List()
      {
         // Loads every row with no filter. It has no catch block, so database exceptions reach the
         // caller here, unlike in the Get methods.
         List<FiberManf> ret = new List<FiberManf>();
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            cmd.CommandText = BASE_QUERY;
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               while(rs.Read())
               {
                  ret.Add(new FiberManf(rs));
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Retrieve a single instance of FiberManf object.
      /// </summary>
      public static FiberManf Get(string desc)
      {
         FiberManf retVal = null;
         try
         {
             using (SqlCommand cmd = DbLogon.SqlCommand)
            {
            // Exact match on the FiberManf column. If several rows share the text, only the first
            // one read is returned.
            cmd.CommandText = BASE_QUERY + "WHERE [FiberManf]=@FiberManf"; ;
            SqlHelper.AddWithValue(cmd, "@FiberManf", desc);
            SqlHelper.DumpSqlCommand(cmd, false);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               if (rs.Read())
               {
                  retVal = new FiberManf(rs);
               }
            }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            retVal = null;
         }
         return retVal;
      }

      /// <summary>
      /// Turns a key into its description. It returns an empty string both when no row has the key
      /// and when the lookup failed, since Get gives null in either case.
      /// </summary>
      public static string Verbose(int value)
      {
         string ret = "";
         FiberManf fn = Get(value);
         if(fn != null)
            ret = fn.Description;
         return ret;
      }

      /// <summary>
      /// Requests that would need to be removed when an FiberManf is deleted
      /// </summary>
      /// <param name="mr"></param>
      protected override void PostDelete(OperationResponseList mr)
      {
         // Only when the response holds no error does this call RemoveRefsToDeletedRecord with
         // "FiberManf", "PriceList" and the deleted key, so a failed delete leaves those
         // references in place.
         if(!mr.IsError)
         {
            SupportTableHelper.RemoveRefsToDeletedRecord("FiberManf", "PriceList", SeqNum);
         }
      }
      #endregion -- Other Methods --
   } // END class FiberManf
}
