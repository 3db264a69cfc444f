/*
 * Maps rows of the EDC_ErrorsOmmission SQL Server table to objects and loads, inserts, updates and
 * deletes them. Each column has a public property plus a private underscore field that holds the
 * value last read or saved. Save compares the two so that an UPDATE sets only changed columns, and
 * ResetFromCached copies the fields back to discard edits. Rows are read through BASE_QUERY into
 * Init by fixed column position. After a successful save, Refresh reruns that query so that
 * properties and snapshots match the stored row again. A zero SeqNum marks a record as not yet
 * stored, which makes Save insert instead of update.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{

   /// <summary>
   /// Derives from AbstractModel and calls its PreSave, PostSave, PostDelete, GetDataValidator and
   /// AddOnInit members at fixed points in the construction, save and delete paths.
   /// </summary>
   public class EDC_ErrorsOmmission : AbstractModel
   {
      /// <summary>
      /// Class-wide NLog logger; every catch block in this class logs its exception here before
      /// turning the failure into a return value.
      /// </summary>
      private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_ErrorsOmmission).FullName);

      #region SQL Table

      #region INFO

      /// <summary>
      /// Used as the display name by DefaultFriendlyName; the SQL strings in this class spell the
      /// table name out themselves, so renaming the table means editing them as well.
      /// </summary>
      public static readonly string TABLE = "EDC_ErrorsOmmission";

      #region Column Names

         /// <summary>
         /// Column name constants for this table; the SQL text in Save, Delete and BASE_QUERY
         /// writes the same names literally rather than reading these.
         /// </summary>
         public static readonly string CN_SeqNum = "SeqNum";

         public static readonly string CN_Area = "Area";

         public static readonly string CN_CustSeqNum = "CustSeqNum";

         public static readonly string CN_ProductSeqNum = "ProductSeqNum";

         public static readonly string CN_ColorSeqNum = "ColorSeqNum";

         public static readonly string CN_Description = "Description";

         public static readonly string CN_Date = "Date";

         public static readonly string CN_Time = "Time";

      #region Audit Fields

         /// <summary>
         /// Audit columns are only read by this class: Save's INSERT and UPDATE never include them,
         /// so their values come from the stored row at the next Refresh.
         /// </summary>
         public static readonly string CN_InsertedBy = "InsertedBy";

         public static readonly string CN_InsertedDateTime = "InsertedDateTime";

         public static readonly string CN_LastChangedBy = "LastChangedBy";

         public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
      #endregion

      #endregion

      #region  Max Lengths
         public static readonly int AREA_SIZE = 31;

         public static readonly int DESCRIPTION_SIZE = 1000;

         public static readonly int DATE_SIZE = 9;

         public static readonly int TIME_SIZE = 9;

         public static readonly int INSERTEDBY_SIZE = 100;

         public static readonly int LASTCHANGEDBY_SIZE = 100;
      #endregion

      #endregion

      #region TABLE MEMBERS
      /// <summary>
      /// Snapshot of SeqNum as last read or saved, not the property's storage: the properties are
      /// auto-implemented, so each underscore field is a separate copy that Save compares against
      /// and ResetFromCached restores from.
      /// </summary>
      private int _seqNum = 0;
      /// <summary>Sequence Number of a the record.  This field is the Primary Key of the table record. In most cases it is an auto generated value and read only.</summary>
      public int SeqNum
      {
         get;
         // Internal setter: Save assigns the new identity after an insert and Delete sets it back
         // to zero; ExistsInDatabase depends on it being nonzero.
         internal set;
      }

      /// <summary>
      /// Last-read Area; when the Area property differs from it, Save adds [Area] to the UPDATE.
      /// </summary>
      private string _area = "";
      /// <summary>Which area of the program is this error being tracked.</summary>
      public string Area
      {
         get;
         set;
      }

      private int _custSeqNum = 0;
      /// <summary>The Customer SeqNum</summary>
      public int CustSeqNum
      {
         get;
         set;
      }

      private int _productSeqNum = 0;
      /// <summary>The Product SeqNum</summary>
      public int ProductSeqNum
      {
         get;
         set;
      }

      private int _colorSeqNum = 0;
      /// <summary>The Color SeqNum</summary>
      public int ColorSeqNum
      {
         get;
         set;
      }

      private string _description = "";
      /// <summary>The Error/Ommission Description</summary>
      public string Description
      {
         get;
         set;
      }

      /// <summary>
      /// Snapshot of Date; Save compares it with the != operator, so either an operator defined by
      /// the Date type or reference equality decides whether [Date] is written.
      /// </summary>
      private Date _date = null;
      /// <summary>The Date of the error.</summary>/// <remarks>May be NULL.</remarks>
      public Date Date
      {
         get;
         set;
      }

      private Time _time = null;
      /// <summary>The Time of the error.</summary>/// <remarks>May be NULL.</remarks>
      public Time Time
      {
         get;
         set;
      }
      #region Audit Fields

      private string _insertedBy = "";
      /// <summary>The operator code of the user that inserted this record.</summary>
      public string InsertedBy
      {
         get;
         // The audit properties can only be set from this assembly; within this class, Init, the
         // copy constructor, Merge, ResetFromCached and Delete are what change them.
         internal set;
      }

      private DateTime? _insertedDateTime = default(DateTime?);
      /// <summary>The date/time this record was inserted in the database.</summary>/// <remarks>May be NULL.</remarks>
      public DateTime? InsertedDateTime
      {
         get;
         internal set;
      }

      private string _lastChangedBy = "";
      /// <summary>The operator code of the user that last changed this record.</summary>
      public string LastChangedBy
      {
         get;
         internal set;
      }

      private DateTime? _lastChangedDateTime = default(DateTime?);
      /// <summary>The date/time this record was last changed in the database.</summary>/// <remarks>May be NULL.</remarks>
      public DateTime? LastChangedDateTime
      {
         get;
         internal set;
      }
      #endregion

      #endregion

      #region CONSTRUTORS

      /// <summary>
      /// Instantiate a new instance of a EDC_ErrorsOmmission with initial values.
      /// </summary>
      public EDC_ErrorsOmmission()
      {
         
         // Setting each field and property together leaves a new object with nothing pending and
         // SeqNum 0, so its first Save takes the insert branch.
         _seqNum = this.SeqNum = 0;
         
         _area = this.Area = "";
         
         _custSeqNum = this.CustSeqNum = 0;
         
         _productSeqNum = this.ProductSeqNum = 0;
         
         _colorSeqNum = this.ColorSeqNum = 0;
         
         _description = this.Description = "";
         
         _date = this.Date = null;
         
         _time = this.Time = null;
         #region Audit Fields

         _insertedBy = this.InsertedBy = "";

         _insertedDateTime = this.InsertedDateTime = null;

         _lastChangedBy = this.LastChangedBy = "";

         _lastChangedDateTime = this.LastChangedDateTime = null;
         #endregion
         // Runs on every construction, since the other constructors chain here first; they then
         // call it again with false once their values are loaded.
         AddOnInit(true);
      }

   /// <summary>
   /// Instantiate a new instance of a EDC_ErrorsOmmission by copying an existing EDC_ErrorsOmmission.
   /// </summary>
   /// <param name="edc_errorsommission">The EDC_ErrorsOmmission to copy.</param>
   /// <param name="clearPrimaryKey">True if you want the original primary key of the EDC_ErrorsOmmission to be cleared.</param>

      public EDC_ErrorsOmmission(EDC_ErrorsOmmission edc_errorsommission, bool clearPrimaryKey = true)
         :this()
      {
         // With a null source the object keeps the defaults from this(), and the second AddOnInit
         // call is skipped.
         if (edc_errorsommission != null)
         {
            // By default the key stays 0, so saving the copy inserts a new row; passing false
            // keeps the source key, and a save then updates the source's row.
            if (!clearPrimaryKey)
               _seqNum = SeqNum = edc_errorsommission.SeqNum;

            // Copying into both field and property means the copy starts with no pending changes
            // relative to the source's current property values, even if the source itself held
            // unsaved edits.
            _area = Area = edc_errorsommission.Area;

            _custSeqNum = CustSeqNum = edc_errorsommission.CustSeqNum;

            _productSeqNum = ProductSeqNum = edc_errorsommission.ProductSeqNum;

            _colorSeqNum = ColorSeqNum = edc_errorsommission.ColorSeqNum;

            _description = Description = edc_errorsommission.Description;

            _date = Date = edc_errorsommission.Date;

            _time = Time = edc_errorsommission.Time;
            #region Audit Fields

            // Audit values are copied even when the key is cleared.
            _insertedBy = InsertedBy = edc_errorsommission.InsertedBy;

            _insertedDateTime = InsertedDateTime = edc_errorsommission.InsertedDateTime;

            _lastChangedBy = LastChangedBy = edc_errorsommission.LastChangedBy;

            _lastChangedDateTime = LastChangedDateTime = edc_errorsommission.LastChangedDateTime;
            #endregion
            AddOnInit(false);
         }
      }

      /// <summary>
      /// Instantiate a new instance of a EDC_ErrorsOmmission by copying an SqlDataReader.  Reader must have all columns.
      /// </summary>
      /// <param name="rs">The SqlDataReader to copy.</param>
      internal EDC_ErrorsOmmission(System.Data.SqlClient.SqlDataReader rs)
         : this()
      {
         // The reader must already be positioned on a row, and its columns must follow
         // BASE_QUERY's order.
         Init(rs);
         AddOnInit(false);
      }
      #endregion
      #region Methods
      /// <summary>
      /// Copy SqlReader into this object.  Internal use only.
      /// </summary>
      private void Init(System.Data.SqlClient.SqlDataReader rs)
      {
         // Ordinals 0 to 11 follow BASE_QUERY's column order, so adding or reordering a column
         // there means shifting every index here. Assigning to both field and property marks the
         // loaded values as unchanged.
         _seqNum = SeqNum = rs.GetInt32(0);

         _area = Area = Utilities.EvalStringIgnoreTab(rs.GetString(1));

         _custSeqNum = CustSeqNum = rs.GetInt32(2);

         _productSeqNum = ProductSeqNum = rs.GetInt32(3);

         _colorSeqNum = ColorSeqNum = rs.GetInt32(4);

         _description = Description = Utilities.EvalStringIgnoreTab(rs.GetString(5));

         _date = Date = Date.DateFromString(rs.GetNullableString(6));

         _time = Time = Time.TimeOrNullFromDatabase(rs.GetString(7), false);
         #region Audit Fields

         _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));

         _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 9);

         _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));

         _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
         #endregion
      }

      /// <summary>
      /// Merges the fields of an EDC_ErrorsOmmission with the fields of this one.  All non-key fields are copied from the
      /// merged object into this one.
      /// </summary>
      /// <param name="edc_errorsommission">EDC_ErrorsOmmission to merge from</param>
      public void Merge(EDC_ErrorsOmmission edc_errorsommission)
      {
         // Only the properties are assigned, not the snapshots, so every merged value that differs
         // from the last read counts as a change in the next Save. The key is left alone, so that
         // save updates this object's own row.
         if (edc_errorsommission != null)
         {

            Area = edc_errorsommission.Area;

            CustSeqNum = edc_errorsommission.CustSeqNum;

            ProductSeqNum = edc_errorsommission.ProductSeqNum;

            ColorSeqNum = edc_errorsommission.ColorSeqNum;

            Description = edc_errorsommission.Description;

            Date = edc_errorsommission.Date;

            Time = edc_errorsommission.Time;
            #region Audit Fields

            // Audit values are copied into the properties too, but Save never writes them, and the
            // next Refresh replaces them with the stored row.
            InsertedBy = edc_errorsommission.InsertedBy;

            InsertedDateTime = edc_errorsommission.InsertedDateTime;

            LastChangedBy = edc_errorsommission.LastChangedBy;

            LastChangedDateTime = edc_errorsommission.LastChangedDateTime;
            #endregion
         }
         // Runs even when the argument is null.
         AddOnInit(false);
      }


      #endregion

      #region Properties
      public override bool ExistsInDatabase
      {
         // A zero key means not stored; the Save branch, IsInsert and the copy constructor's
         // default key clearing all depend on this.
         get { return SeqNum != 0; }
      }

      public override bool IsInsert
      {
         get { return !ExistsInDatabase; }
      }
      public override string DefaultFriendlyIdentity
      {
         get 
         {   
            // The key as text, so an unsaved record shows as "0".
            return SeqNum.ToString();
         }
      }

      public override string DefaultFriendlyName
      {
         get { return TABLE; }
      }
      #endregion

      #region Save, Delete, etc.

      /// <summary>
      /// Inserts or Updates a record as needed.
      /// </summary>
      /// <param name="skipValidation">Skip all EDC_ErrorsOmmission data validation prior to save attempt.</param>
      /// <returns>OperationResultList containing all of the individual variable changes that were made.</returns>
      public override OperationResponseList Save(bool skipValidation=false)
      {
         // Save picks UPDATE or INSERT from ExistsInDatabase. In both branches PreSave runs before
         // validation, and PostSave runs only when the list holds no error after validation. A
         // validation failure stops both the SQL and PostSave.
         OperationResponseList operationResultList = null;
         IDataValidator validator = null;
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               #region Update
               if (ExistsInDatabase)
               {
                  operationResultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                  PreSave(operationResultList, skipValidation);

                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     operationResultList.Validation = validator.Validate(ModelOperation.Update);
                  }

                  // If the list reports an error at this point, no SQL runs and PostSave is
                  // skipped.
                  if (!operationResultList.IsError)
                  {
                     // first decides whether a comma goes before the next SET item; hasChanges
                     // records whether any item was added.
                     bool first = true;
                     bool hasChanges = false;

                     cmd.CommandText = "UPDATE [dbo].[EDC_ErrorsOmmission] SET ";

                     // Each data column is added only when its property differs from its snapshot.
                     // Example: with only Area and Description edited and LastChangedDateTime set,
                     // the text becomes UPDATE [dbo].[EDC_ErrorsOmmission] SET
                     // [Area]=@Area,[Description]=@Description WHERE [SeqNum]=@SeqNum AND
                     // [LastChangedDateTime]=@LastChangedDateTime.
                     if (Area != _area)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[Area]=@Area";
                        SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
                        hasChanges = true;
                        first = false;
                     }
                     if (CustSeqNum != _custSeqNum)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[CustSeqNum]=@CustSeqNum";
                        SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
                        hasChanges = true;
                        first = false;
                     }
                     if (ProductSeqNum != _productSeqNum)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[ProductSeqNum]=@ProductSeqNum";
                        SqlHelper.AddWithValue(cmd, "@ProductSeqNum", ProductSeqNum);
                        hasChanges = true;
                        first = false;
                     }
                     if (ColorSeqNum != _colorSeqNum)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
                        SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                        hasChanges = true;
                        first = false;
                     }
                     if (Description != _description)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[Description]=@Description";
                        SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                        hasChanges = true;
                        first = false;
                     }
                     if (Date != _date)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[Date]=@Date";
                        SqlHelper.AddWithValue(cmd, "@Date", Date);
                        hasChanges = true;
                        first = false;
                     }
                     if (Time != _time)
                     {
                        cmd.CommandText += (!first ? "," : "") + "[Time]=@Time";
                        SqlHelper.AddWithValue(cmd, "@Time", Time);
                        hasChanges = true;
                        first = false;
                     }

                     // The trailing space lets the concurrency condition be appended below as AND
                     // without another separator.
                     cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                     // Optimistic concurrency: the row matches only if its LastChangedDateTime
                     // still equals the value last read. IS NULL is used when nothing was read,
                     // since = NULL never matches in SQL.
                     if (!LastChangedDateTime.HasValue)
                        cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                     else
                     {
                        cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                     }

                     // With no changed column, no statement runs and no Save result is added, but
                     // PostSave still runs. The text built above, with its empty SET list, is
                     // discarded with the command.
                     if (hasChanges)
                     {
                        SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                        operationResultList.AddResult("Save", response);
                        // Refresh reloads the row and resets every snapshot to the stored values,
                        // so the same edits are not seen as changes again.
                        if (!response.IsError)
                           Refresh();
                     }

                     PostSave(operationResultList, skipValidation);
                  }
               }
               #endregion
               #region Insert
               else
               {
                  operationResultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                  PreSave(operationResultList, skipValidation);

                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     operationResultList.Validation = validator.Validate(ModelOperation.Insert);
                  }

                  if (!operationResultList.IsError)
                  {
                     // SeqNum and the audit columns are not inserted; the key comes back as the
                     // identity value.
                     cmd.CommandText = "INSERT INTO [dbo].[EDC_ErrorsOmmission] ([Area],[CustSeqNum],[ProductSeqNum],[ColorSeqNum],[Description],[Date],[Time]) VALUES (@Area,@CustSeqNum,@ProductSeqNum,@ColorSeqNum,@Description,@Date,@Time)";

                     SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
                     SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
                     SqlHelper.AddWithValue(cmd, "@ProductSeqNum", ProductSeqNum);
                     SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                     SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                     SqlHelper.AddWithValue(cmd, "@Date", Date);
                     SqlHelper.AddWithValue(cmd, "@Time", Time);

                     SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                     operationResultList.AddResult("Save", response);
                     if (!response.IsError)
                     {
                        // The key must be set before Refresh, which selects by SeqNum and would
                        // find no row with 0.
                        SeqNum = response.Identity;
                        Refresh();
                     }

                     PostSave(operationResultList, skipValidation);
                  }

               }
               #endregion
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            // If the failure came before either branch built the list, one is built here, so the
            // method still returns a list carrying the exception.
            if (operationResultList == null) operationResultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            operationResultList.AddResult("Save",e);
         }

         return operationResultList;
      }


      /// <summary>
      /// Refresh "this" with latest data from the database.
      /// </summary>
      /// <returns>True if refresh was successful.</returns>
      public override bool Refresh()
      {
         // Returns false when no row has this key or the query throws, and in both cases the
         // object keeps its current values. On success Init overwrites properties and snapshots,
         // discarding unsaved edits.
         bool success = false;
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY;
               // BASE_QUERY ends with a space, so WHERE can be appended directly.
               cmd.CommandText += "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     Init(rs);
                     success = true;
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            success = false;
         }
         return success;
      }
      public static EDC_ErrorsOmmission Get(int SeqNum)
      {
         // Returns null both when no row matches and when the query throws; the exception is only
         // logged.
         EDC_ErrorsOmmission edc_errorsommission = null;
         
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY;
               cmd.CommandText += "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(@cmd, "@SeqNum", SeqNum);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     edc_errorsommission = new EDC_ErrorsOmmission(rs);
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            edc_errorsommission = null;
         }
         return edc_errorsommission;
      }

      /// <summary>
      /// Return a list of EDC_ErrorsOmmission that match the list of primary key.
      /// </summary>
      public static List<EDC_ErrorsOmmission> Get(List<int> SeqNum)
      {
         List<EDC_ErrorsOmmission> list = new List<EDC_ErrorsOmmission>();

         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY;
               cmd.CommandText += "WHERE ";
               SqlHelper.AddSqlInClause(@cmd, "@Param", "[SeqNum]", SeqNum, false, false);
               using (SqlDataReader rs = cmd.ExecuteReader())
               {
                  // BASE_QUERY has no ORDER BY, so rows come back in whatever order the server
                  // returns; keys with no row are simply absent from the result.
                  while (rs.Read())
                  {
                     list.Add(new EDC_ErrorsOmmission(rs));
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            // On error any rows already read are dropped and an empty list is returned, so an
            // empty result does not distinguish no match from failure.
            list = new List<EDC_ErrorsOmmission>();
         }

         return list;
      }

      /// <summary>
      /// Resets any unsaved changes in memory back to the statue of the last read.
      /// </summary>
      public void ResetFromCached()
      {
         // Copies every snapshot back into its property, including the key and audit fields, so
         // afterwards Save sees no changes.
         SeqNum = _seqNum;
          
         Area = _area;
          
         CustSeqNum = _custSeqNum;
          
         ProductSeqNum = _productSeqNum;
          
         ColorSeqNum = _colorSeqNum;
          
         Description = _description;
          
         Date = _date;
          
         Time = _time;
          
         InsertedBy = _insertedBy;
          
         InsertedDateTime = _insertedDateTime;
          
         LastChangedBy = _lastChangedBy;
          
         LastChangedDateTime = _lastChangedDateTime;
          
      }

      /// <summary>
      /// Permanently remove the database record that corresponds to this instance.
      /// This object is not reset to the uninitialized state, and all property values
      /// are left as they existed before this method was called.  If you want to reuse
      /// this object, it is up to you to reset all properties.
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation=false)
      {
         // The list is created before the try block so that the catch block can always add the
         // exception to it; no PreSave call runs on this path.
         OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
         IDataValidator validator = null;
         try
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               if (!skipValidation)
               {
                  validator = GetDataValidator();
                  operationResponse.Validation = validator.Validate(ModelOperation.Delete);
               }

               if (!operationResponse.IsError)
               {
                  
                  cmd.CommandText = "DELETE FROM [dbo].[EDC_ErrorsOmmission] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                  SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                  operationResponse.AddResult("Delete", response);
                  // Runs after the statement whether or not it reported an error, but only when
                  // validation passed.
                  PostDelete(operationResponse);
                  if (!response.IsError)
                  {
                     // After a successful delete, the key and audit values are cleared in both
                     // property and snapshot. ExistsInDatabase then turns false, and a later Save
                     // would insert the remaining data as a new row.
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
            operationResponse.AddResult("Delete", e);
         }
         return operationResponse;
      }

      #endregion

      #region Object Friendly Methods
      public override String ToString()
      {
         return "EDC_ErrorsOmmission";
      }
      public override bool Equals(object obj)
      {
         if (obj == null)
            return false;
         if (!(obj is EDC_ErrorsOmmission))
            return false;
         // Identity is the key alone: objects with different data but the same SeqNum are equal,
         // and any two unsaved objects (SeqNum 0) are equal to each other.
         return ((EDC_ErrorsOmmission)obj).SeqNum == this.SeqNum;
      }
      public override int GetHashCode()
      {
         // Consistent with Equals; since Save and Delete change SeqNum, an object's hash changes
         // across those calls.
         return this.SeqNum.GetHashCode();
      }
      #endregion

      #endregion

      #region SQL Generation

      /// <summary>
      /// The column order here fixes the ordinals Init reads, from SeqNum at 0 through
      /// LastChangedDateTime at 11, and the trailing space lets callers append WHERE directly.
      /// WITH(NOLOCK) reads without taking shared locks, so a read may see uncommitted data.
      /// </summary>
      internal static string BASE_QUERY = "SELECT [EDC_ErrorsOmmission].[SeqNum],[EDC_ErrorsOmmission].[Area],[EDC_ErrorsOmmission].[CustSeqNum],[EDC_ErrorsOmmission].[ProductSeqNum],[EDC_ErrorsOmmission].[ColorSeqNum],[EDC_ErrorsOmmission].[Description],[EDC_ErrorsOmmission].[Date],[EDC_ErrorsOmmission].[Time],[EDC_ErrorsOmmission].[InsertedBy],[EDC_ErrorsOmmission].[InsertedDateTime],[EDC_ErrorsOmmission].[LastChangedBy],[EDC_ErrorsOmmission].[LastChangedDateTime] FROM [dbo].[EDC_ErrorsOmmission] WITH(NOLOCK) ";

      #endregion

   }
}
