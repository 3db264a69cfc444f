/*
 * Maps rows of the EDC_MaterClass table to objects and reads, inserts, updates and deletes them.
 * Each instance keeps two copies of every column: public properties that callers edit, and private
 * cached fields holding the values last read from the database. Save compares the two copies to
 * build an UPDATE of only the changed editable columns, guarded by SeqNum and LastChangedDateTime.
 * A SeqNum of zero marks an unsaved object, so Save inserts it instead and takes the returned
 * identity. After a successful write, Refresh rereads the row through Init, which sets both copies
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Model;

namespace Zenlavo.Model.Common
{
   public class EDC_MaterClass : AbstractModel {
      private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_MaterClass).FullName);
      //// Table/Column Names
      public static readonly string TABLE = "EDC_MaterClass";
      public static readonly string CN_SeqNum = "SeqNum";
      public static readonly string CN_Class = "Class";
      public static readonly string CN_SClass = "SClass";
      public static readonly string CN_ResCom = "ResCom";
      public static readonly string CN_PrCode = "PrCode";
      public static readonly string CN_InsertedBy = "InsertedBy";
      public static readonly string CN_InsertedDateTime = "InsertedDateTime";
      public static readonly string CN_LastChangedBy = "LastChangedBy";
      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
      //// Field Size Values
      public static readonly int CLASS_SIZE = 4;
      /// <summary>
      /// These lengths, with CLASS_SIZE, become the VarChar size of the matching parameters that
      /// Save binds for the insert and the update.
      /// </summary>
      public static readonly int SCLASS_SIZE = 4;
      public static readonly int RESCOM_SIZE = 1;
      public static readonly int PRCODE_SIZE = 2;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;
      //// Query Constants
      
      internal static string BASE_QUERY = "SELECT [EDC_MaterClass].[SeqNum],[EDC_MaterClass].[Class],[EDC_MaterClass].[SClass],[EDC_MaterClass].[ResCom],[EDC_MaterClass].[PrCode],[EDC_MaterClass].[InsertedBy],[EDC_MaterClass].[InsertedDateTime],[EDC_MaterClass].[LastChangedBy],[EDC_MaterClass].[LastChangedDateTime] FROM [dbo].[EDC_MaterClass] WITH(NOLOCK) ";
      
      //// Cached Values
      private int _seqNum;
      /// <summary>
      /// These hold the values last loaded or written; Save compares Class, SClass, ResCom and
      /// PrCode against them, and ResetFromCached copies them back into the properties.
      /// </summary>
      private string _class;
      private string _sClass;
      private string _resCom;
      private string _prCode;
      private string _insertedBy;
      private DateTime? _insertedDateTime;
      private string _lastChangedBy;
      private DateTime? _lastChangedDateTime;
      
        //// Default Constructor
        public EDC_MaterClass() {
            // Properties and cache start equal, so a new object has no pending changes, and SeqNum
            // 0 makes ExistsInDatabase false, so its first Save inserts.
            SeqNum = _seqNum = 0;
            Class = _class = "";
            SClass = _sClass = "";
            ResCom = _resCom = "";
            PrCode = _prCode = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);

        } //// end Constructor

        //// Copy Constructor
        public EDC_MaterClass(EDC_MaterClass edc_materclass, bool clearPrimaryKey = true) : this() {
          // A null source leaves the default object, and AddOnInit(false) is not called in that
          // case.
          if (edc_materclass != null) {
            // With the default clearPrimaryKey, SeqNum stays 0 and saving the copy inserts a new
            // row; with false, the copy keeps the key and the copied LastChangedDateTime, so its
            // Save updates the source's row under the same concurrency check.
            if (!clearPrimaryKey) { SeqNum = _seqNum = edc_materclass.SeqNum; }
            Class = _class = edc_materclass.Class;
            SClass = _sClass = edc_materclass.SClass;
            ResCom = _resCom = edc_materclass.ResCom;
            PrCode = _prCode = edc_materclass.PrCode;
            InsertedBy = _insertedBy = edc_materclass.InsertedBy;
            InsertedDateTime = _insertedDateTime = edc_materclass.InsertedDateTime;
            LastChangedBy = _lastChangedBy = edc_materclass.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = edc_materclass.LastChangedDateTime;
            AddOnInit(false);
            }
        } //// end Copy Constructor

        //// SqlReader Constructor
        internal EDC_MaterClass(SqlDataReader rs) : this() {
            // The reader must already be positioned on a row by Read; Init takes every column from
            // that current row.
            Init(rs);
            AddOnInit(false);
        } //// end SqlReader Constructor
        
        /// <summary>
        /// The ordinals 0 to 8 follow the column order of BASE_QUERY, so reordering that SELECT
        /// shifts every value read here. Both properties and cache are overwritten, which discards
        /// any unsaved edits.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum = _seqNum = rs.GetInt32(0);
            Class = _class = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SClass = _sClass = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ResCom = _resCom = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PrCode = _prCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }
        
        //// Merge
        public void Merge(EDC_MaterClass edc_materclass) {
            // Only the properties are copied, not the cache, so merged values count as changes on
            // the next Save. SeqNum is not copied, so the merged object keeps its own row.
            // LastChangedDateTime is copied, however, and the update's concurrency check then uses
            // the source's timestamp.
            if (edc_materclass != null) {
                Class = edc_materclass.Class;
                SClass = edc_materclass.SClass;
                ResCom = edc_materclass.ResCom;
                PrCode = edc_materclass.PrCode;
                InsertedBy = edc_materclass.InsertedBy;
                InsertedDateTime = edc_materclass.InsertedDateTime;
                LastChangedBy = edc_materclass.LastChangedBy;
                LastChangedDateTime = edc_materclass.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        
        //// Properties
        
        public Int32 SeqNum { get; internal set; }
        /// <summary>
        /// Only these four properties are publicly settable, and only they are ever written by
        /// Save; the audit properties below are set from database reads.
        /// </summary>
        public String Class { get; set; }
        public String SClass { get; set; }
        public String ResCom { get; set; }
        public String PrCode { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        
        /// <summary>
        /// Delete resets SeqNum to 0 on success, so a later Save on the same object inserts a new
        /// row.
        /// </summary>
        public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        
        ////=============================
        //// Friendly Name
        
        public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
        public override string DefaultFriendlyName { get { return TABLE; } }
        
        ////=============================
        //// Save
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList response = null;
            IDataValidator validator = null;
            try {
                using(SqlCommand cmd = DbLogon.SqlCommand) { 
                    if (ExistsInDatabase) {
                      response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                      PreSave(response, skipValidation);
                      // Validation runs only when not skipped; if PreSave or the validator leaves
                      // the response in error, no SQL is run and PostSave is not called.
                      if (!skipValidation) { validator = GetDataValidator(); response.Validation = validator.Validate(ModelOperation.Update); }
                      if (!response.IsError) {
                        // first decides whether a comma precedes the next assignment; for example,
                        // if only SClass and PrCode changed, the text becomes "UPDATE
                        // [dbo].[EDC_MaterClass] SET [SClass]=@SClass,[PrCode]=@PrCode WHERE ...".
                        bool first = true;
                        bool updateExecuted = false; // only really needed if the model extends AbstractModel

                        cmd.CommandText = "UPDATE [dbo].[EDC_MaterClass] SET ";
                        // String != compares values ordinally, so a change of letter case alone
                        // counts as a change.
                        if (Class != _class) { cmd.CommandText += (first ? "" : ",") + "[Class]=@Class"; SqlHelper.AddWithValue(cmd, "@Class", SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(false, true, Class)); updateExecuted = true; first = false; }
                        if (SClass != _sClass) { cmd.CommandText += (first ? "" : ",") + "[SClass]=@SClass"; SqlHelper.AddWithValue(cmd, "@SClass", SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(false, true, SClass)); updateExecuted = true; first = false; }
                        if (ResCom != _resCom) { cmd.CommandText += (first ? "" : ",") + "[ResCom]=@ResCom"; SqlHelper.AddWithValue(cmd, "@ResCom", SqlDbType.VarChar, RESCOM_SIZE, EvalSqlString(false, true, ResCom)); updateExecuted = true; first = false; }
                        if (PrCode != _prCode) { cmd.CommandText += (first ? "" : ",") + "[PrCode]=@PrCode"; SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode)); updateExecuted = true; first = false; }
                        
                        //-- pkey
                        cmd.CommandText += " WHERE [SeqNum]=@SeqNum "; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum); 
                        
                        //-- timestamp (concurrent edit verification)
                        if (LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; } else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                        
                        // When no column differs from the cache, the half-built command is never
                        // executed, no "Save" result is added, and only PostSave runs.
                        if (updateExecuted) { // only needed if the model extends AbstractModel
                            // The 1 is the expected row count. The WHERE matches no row if the
                            // stored LastChangedDateTime differs from the one this object loaded,
                            // for example after another writer saved the row.
                            SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1); // should only update one
                            response.AddResult("Save", result);
                            // Refresh resyncs the cache and picks up the row's new
                            // LastChangedDateTime, so the next Save checks against the current
                            // timestamp; its boolean result is not examined.
                            if (!result.IsError) { this.Refresh(); }
                        }
                        PostSave(response, skipValidation);
                      }
                    } else {
                      response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                      PreSave(response, skipValidation);
                      if (!skipValidation) { validator = GetDataValidator(); response.Validation = validator.Validate(ModelOperation.Insert); }
                      if (!response.IsError) {
                        // Only the four editable columns are supplied; SeqNum is assigned by the
                        // database, and InsertedBy and the other audit columns are not set here.
                        cmd.CommandText = "INSERT INTO [dbo].[EDC_MaterClass] ([Class],[SClass],[ResCom],[PrCode]) VALUES (@Class,@SClass,@ResCom,@PrCode)";
                        { SqlHelper.AddWithValue(cmd, "@Class", SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(false, true, Class)); }
                        { SqlHelper.AddWithValue(cmd, "@SClass", SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(false, true, SClass)); }
                        { SqlHelper.AddWithValue(cmd, "@ResCom", SqlDbType.VarChar, RESCOM_SIZE, EvalSqlString(false, true, ResCom)); }
                        { SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode)); }
                        
                        SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        response.AddResult("Save", result);
                        // The identity must be stored in SeqNum before Refresh, because Refresh
                        // looks the row up by SeqNum to fill the audit fields.
                        if (!result.IsError) { SeqNum = result.Identity; this.Refresh(); }
                        PostSave(response, skipValidation);
                      }
                    }
                }
            } catch(Exception exc) {
                LOG.Error(exc);
                // The response is still null if the exception came before the branch created it,
                // for example from DbLogon.SqlCommand; the operation is then chosen from
                // ExistsInDatabase.
                if (response == null) { response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
                response.AddResult("Save", exc);
            }
            return response;
        }
        
        ////=============================
        //// Refresh
        public override bool Refresh() {
          // Returns false both when no row has this SeqNum and when the query throws; in both
          // cases the object keeps its current values.
          bool success = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) { Init(rs); success = true; }
                    }
                }
            } catch (Exception exc) { LOG.Error(exc); success = false; }
            return success;
        }
        
        
        ////=============================
        //// Get
        public static EDC_MaterClass Get(int SeqNum) {
            // A missing row and a failed query both give null; the exception is only logged.
            EDC_MaterClass obj = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) { obj = new EDC_MaterClass(rs); }
                    }
                }
            } catch (Exception exc) { LOG.Error(exc); obj = null; }
            return obj;
        }
        
        
        ////=============================
        //// Get (multiple)

        public static List<EDC_MaterClass> Get(List<int> SeqNum) {
            // Keys with no matching row are simply absent, and rows come back in whatever order
            // the server returns them.
            List<EDC_MaterClass> objList = new List<EDC_MaterClass>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) { objList.Add(new EDC_MaterClass(rs)); }
                    }
                }
            } catch (Exception exc) { LOG.Error(exc); objList = new List<EDC_MaterClass>(); }
            // After an error, the list is a fresh empty one rather than the rows read before the
            // failure.
            return objList;
        }
        
        
        ////=============================
        //// Reset
        public void ResetFromCached() {
            // Discards edits made since the last load or write, SeqNum included.
            SeqNum = _seqNum;
            Class = _class;
            SClass = _sClass;
            ResCom = _resCom;
            PrCode = _prCode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        
        
        ////=============================
        //// Delete
        public override OperationResponseList Delete(bool skipValidation = false) {
            // Unlike Save, Delete has no PreSave step; the response is created first, so the catch
            // block always has one to add to.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (!skipValidation) { validator = GetDataValidator(); response.Validation = validator.Validate(ModelOperation.Delete); }
                    if (!response.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[EDC_MaterClass] WHERE [SeqNum]=@SeqNum";
                        
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", result);
                        // PostDelete runs whether or not the delete reported an error.
                        PostDelete(response);
                        if (!result.IsError) {
                            // Only the key and audit fields are cleared; Class, SClass, ResCom and
                            // PrCode remain, so saving this object again inserts a new row with
                            // those values.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception exc) {
              LOG.Error(exc);
              response.AddResult("Delete", exc);
            }
            return response;
        }
        /// <summary>
        /// Returns the table name only, not the row's key or values.
        /// </summary>
        public override string ToString() { return "EDC_MaterClass"; }

        public override bool Equals(Object obj) {
            // Equality uses SeqNum alone, so any two unsaved objects (both with SeqNum 0) are
            // equal.
            return (obj != null && (obj is EDC_MaterClass) && ((EDC_MaterClass)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode() {
            // The hash changes when an insert assigns SeqNum or a delete resets it, so an object
            // put in a hash-based collection before either step may no longer be found there
            // afterwards.
            return SeqNum.GetHashCode();
        }
   }
}
