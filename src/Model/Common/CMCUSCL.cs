/*
 * Maps one row of the CMCUSCL table to an object and reads, inserts, updates and deletes that row
 * through ADO.NET commands. Each column has a public property and a private field: the fields hold
 * the values as last loaded or saved, and the properties hold the current edits. Save compares the
 * two so that an update writes only the columns that differ. Refresh and the static Get methods
 * fill both from BASE_QUERY rows through Init. Whether Save inserts or updates, and which row
 * Refresh and Delete use, depends only on CustListID being zero or not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// Represents a CMCUSCL record.
  /// </summary>
  public class CMCUSCL : AbstractModel
  {
    /// <summary>
    /// Errors caught in Save, Refresh, Get and Delete are logged here and not rethrown; callers see
    /// them only through the returned response list, a false result, null or an empty list.
    /// </summary>
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCUSCL).FullName);

    #region Constants and Fields

    public static readonly string TABLE                       = "CMCUSCL";
    public static readonly string CN_CustListID               = "CustListID";
    public static readonly string CN_DateCreated              = "DateCreated";
    public static readonly string CN_CreatedBy                = "CreatedBy";
    public static readonly string CN_DateEdited               = "DateEdited";
    public static readonly string CN_EditedBy                 = "EditedBy";
    public static readonly string CN_RelatedTable             = "RelatedTable";
    public static readonly string CN_RelatedTableID           = "RelatedTableID";
    public static readonly string CN_Item                     = "Item";
    public static readonly string CN_AssignedTo               = "AssignedTo";
    public static readonly string CN_Status                   = "Status";
    public static readonly string CN_Details                  = "Details";
    public static readonly string CN_InsertedBy               = "InsertedBy";
    public static readonly string CN_InsertedDateTime         = "InsertedDateTime";
    public static readonly string CN_LastChangedBy            = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime      = "LastChangedDateTime";

    /// <summary>
    /// These lengths match the VarChar sizes given to the parameters in Save. For example, Item is
    /// sent as VarChar(50).
    /// </summary>
    public static readonly int DATECREATED_SIZE    =   8;
    public static readonly int CREATEDBY_SIZE      = 100;
    public static readonly int DATEEDITED_SIZE     =   8;
    public static readonly int EDITEDBY_SIZE       = 100;
    public static readonly int ITEM_SIZE           =  50;
    public static readonly int ASSIGNEDTO_SIZE     = 100;
    public static readonly int DETAILS_SIZE        = 100;
    public static readonly int INSERTEDBY_SIZE     = 100;
    public static readonly int LASTCHANGEDBY_SIZE  = 100;

    /// <summary>
    /// The column order here must match the ordinals read in Init, 0 to 14. The trailing space lets
    /// callers append a WHERE clause directly. WITH(NOLOCK) lets these reads go ahead without
    /// waiting on locks, so they can return rows that are not yet committed.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [CMCUSCL].[CustListID],[CMCUSCL].[DateCreated],[CMCUSCL].[CreatedBy],[CMCUSCL].[DateEdited],[CMCUSCL].[EditedBy],[CMCUSCL].[RelatedTable],[CMCUSCL].[RelatedTableID],[CMCUSCL].[Item],[CMCUSCL].[AssignedTo],[CMCUSCL].[Status],[CMCUSCL].[Details],[CMCUSCL].[InsertedBy],[CMCUSCL].[InsertedDateTime],[CMCUSCL].[LastChangedBy],[CMCUSCL].[LastChangedDateTime] FROM [dbo].[CMCUSCL] WITH(NOLOCK) ";

    /// <summary>
    /// These fields are the snapshot of the last loaded or saved values. The update branch of Save
    /// compares each property with its field to decide whether that column goes into the SET list,
    /// and ResetFromCached copies them back into the properties.
    /// </summary>
    private Int32 _custListID;
    private Date _dateCreated;
    private String _createdBy;
    private Date _dateEdited;
    private String _editedBy;
    private byte _relatedTable;
    private Int32 _relatedTableID;
    private String _item;
    private String _assignedTo;
    private bool _status;
    private String _details;
    private String _insertedBy;
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion

    public CMCUSCL() : base()
    {
      // Each value is set on both the property and its field, so a new instance starts with no
      // pending changes. A CustListID of 0 marks the object as not yet stored.
      CustListID = _custListID = 0;

      DateCreated = _dateCreated = null;
      CreatedBy = _createdBy = "";
      DateEdited = _dateEdited = null;
      EditedBy = _editedBy = "";
      RelatedTable = _relatedTable = 0;
      RelatedTableID = _relatedTableID = 0;
      Item = _item = "";
      AssignedTo = _assignedTo = "";
      Status = _status = false;
      Details = _details = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit( true );
    }

    /// <summary>
    /// With the default clearPrimaryKey of true the copy keeps CustListID 0, so saving it inserts a
    /// new row. With a null source the instance keeps only the defaults set by this().
    /// </summary>
    public CMCUSCL(CMCUSCL cmcuscl, bool clearPrimaryKey = true) : this()
    {
      if ( cmcuscl != null )
      {
        if ( !clearPrimaryKey )
        {
          CustListID = _custListID = cmcuscl.CustListID;
        }

        // The source's current property values become both the current values and the snapshot of
        // the copy, so edits the source had not saved count as unchanged in the copy.
        DateCreated = _dateCreated = cmcuscl.DateCreated;
        CreatedBy = _createdBy = cmcuscl.CreatedBy;
        DateEdited = _dateEdited = cmcuscl.DateEdited;
        EditedBy = _editedBy = cmcuscl.EditedBy;
        RelatedTable = _relatedTable = cmcuscl.RelatedTable;
        RelatedTableID = _relatedTableID = cmcuscl.RelatedTableID;
        Item = _item = cmcuscl.Item;
        AssignedTo = _assignedTo = cmcuscl.AssignedTo;
        Status = _status = cmcuscl.Status;
        Details = _details = cmcuscl.Details;
        InsertedBy = _insertedBy = cmcuscl.InsertedBy;
        InsertedDateTime = _insertedDateTime = cmcuscl.InsertedDateTime;
        LastChangedBy = _lastChangedBy = cmcuscl.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = cmcuscl.LastChangedDateTime;

        AddOnInit( false );
      }
    }

    /// <summary>
    /// Expects a reader already positioned on a row whose columns follow the BASE_QUERY order.
    /// </summary>
    internal CMCUSCL(SqlDataReader rs) : this()
    {
      Init( rs );

      AddOnInit( false );
    }

    /// <summary>
    /// Overwrites both the properties and the snapshot fields, so any unsaved edits are discarded.
    /// GetInt32, GetString and GetByte throw on a NULL value, so every column except 12 and 14 must
    /// be non-null; those two are read through GetNullableDate.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      CustListID = _custListID = rs.GetInt32( 0 );

      DateCreated = _dateCreated = Date.DateFromString( rs.GetString( 1 ) );
      CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
      DateEdited = _dateEdited = Date.DateFromString( rs.GetString( 3 ) );
      EditedBy = _editedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
      RelatedTable = _relatedTable = rs.GetByte( 5 );
      RelatedTableID = _relatedTableID = rs.GetInt32( 6 );
      Item = _item = Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );
      AssignedTo = _assignedTo = Utilities.EvalStringIgnoreTab( rs.GetString( 8 ) );
      // Status is stored as a byte column and turned into a bool, with false as the fallback value
      // given to ConvertType.
      Status = _status = Utilities.ConvertType<bool>( rs.GetByte( 9 ), false );
      Details = _details = Utilities.EvalStringIgnoreTab( rs.GetString( 10 ) );
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 11 ) );
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 12 );
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 13 ) );
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 14 );
    }

    /// <summary>
    /// Copies the property values only, not the snapshot fields and not CustListID. The merged
    /// values therefore count as changes on the next Save of this object's own row. A null argument
    /// leaves every property as it was.
    /// </summary>
    public void Merge(CMCUSCL cmcuscl)
    {
      if ( cmcuscl != null )
      {
        DateCreated = cmcuscl.DateCreated;
        CreatedBy = cmcuscl.CreatedBy;
        DateEdited = cmcuscl.DateEdited;
        EditedBy = cmcuscl.EditedBy;
        RelatedTable = cmcuscl.RelatedTable;
        RelatedTableID = cmcuscl.RelatedTableID;
        Item = cmcuscl.Item;
        AssignedTo = cmcuscl.AssignedTo;
        Status = cmcuscl.Status;
        Details = cmcuscl.Details;
        InsertedBy = cmcuscl.InsertedBy;
        InsertedDateTime = cmcuscl.InsertedDateTime;
        LastChangedBy = cmcuscl.LastChangedBy;
        LastChangedDateTime = cmcuscl.LastChangedDateTime;
      }

      AddOnInit( false );
    }

    #region Saving

    /// <summary>
    /// Returns the list of validation and SQL results. Exceptions are caught and added to that list
    /// instead of being thrown. When validation fails, no SQL runs and PostSave is not called.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = null;

      IDataValidator dataValidator = null;

      try
      {
        using ( SqlCommand sqlCommand = DbLogon.SqlCommand )
        {
          if ( ExistsInDatabase )
          {
            operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this );
            // PreSave runs before validation, so the edit and creation stamps it sets are
            // validated and saved with the rest.
            PreSave( operationResponseList, skipValidation );

            if ( !skipValidation )
            {
              dataValidator = GetDataValidator();
              operationResponseList.Validation = dataValidator.Validate( ModelOperation.Update );
            }

            if ( !operationResponseList.IsError )
            {
              bool first = true;
              bool anythingChanged = false;

              // Builds SET from only the properties that differ from their snapshot field, with
              // the first flag suppressing the leading comma. For example, if only Item and Status
              // changed and LastChangedDateTime is null, the text becomes "UPDATE [dbo].[CMCUSCL]
              // SET [Item]=@Item,[Status]=@Status WHERE [CustListID]=@CustListID AND
              // [LastChangedDateTime] IS NULL". The four audit columns are never written here.
              sqlCommand.CommandText = "UPDATE [dbo].[CMCUSCL] SET ";
              if ( DateCreated != _dateCreated ) { sqlCommand.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated"; SqlHelper.AddWithValue( sqlCommand, "@DateCreated", DateCreated ); anythingChanged = true; first = false; }
              if ( CreatedBy != _createdBy ) { sqlCommand.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy"; SqlHelper.AddWithValue( sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( false, true, CreatedBy ) ); anythingChanged = true; first = false; }
              if ( DateEdited != _dateEdited ) { sqlCommand.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited"; SqlHelper.AddWithValue( sqlCommand, "@DateEdited", DateEdited ); anythingChanged = true; first = false; }
              if ( EditedBy != _editedBy ) { sqlCommand.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy"; SqlHelper.AddWithValue( sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( false, true, EditedBy ) ); anythingChanged = true; first = false; }
              if ( RelatedTable != _relatedTable ) { sqlCommand.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable"; SqlHelper.AddWithValue( sqlCommand, "@RelatedTable", RelatedTable ); anythingChanged = true; first = false; }
              if ( RelatedTableID != _relatedTableID ) { sqlCommand.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID"; SqlHelper.AddWithValue( sqlCommand, "@RelatedTableID", RelatedTableID ); anythingChanged = true; first = false; }
              if ( Item != _item ) { sqlCommand.CommandText += (first ? "" : ",") + "[Item]=@Item"; SqlHelper.AddWithValue( sqlCommand, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString( false, true, Item ) ); anythingChanged = true; first = false; }
              if ( AssignedTo != _assignedTo ) { sqlCommand.CommandText += (first ? "" : ",") + "[AssignedTo]=@AssignedTo"; SqlHelper.AddWithValue( sqlCommand, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString( false, true, AssignedTo ) ); anythingChanged = true; first = false; }
              if ( Status != _status ) { sqlCommand.CommandText += (first ? "" : ",") + "[Status]=@Status"; SqlHelper.AddWithValue( sqlCommand, "@Status", Status ); anythingChanged = true; first = false; }
              if ( Details != _details ) { sqlCommand.CommandText += (first ? "" : ",") + "[Details]=@Details"; SqlHelper.AddWithValue( sqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString( false, true, Details ) ); anythingChanged = true; first = false; }

              sqlCommand.CommandText += " WHERE [CustListID]=@CustListID ";
              SqlHelper.AddWithValue( sqlCommand, "@CustListID", CustListID );

              // The update also matches on the LastChangedDateTime loaded with the object. If the
              // row was changed after it was read, the WHERE clause matches no row. SQL's = never
              // matches NULL, so a null value needs IS NULL instead.
              if ( LastChangedDateTime == null )
              {
                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue( sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value );
              }

              // When no column differs, no SQL runs and no result is added, but PostSave below is
              // still called.
              if ( anythingChanged )
              {
                SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting( sqlCommand, 1 );
                operationResponseList.AddResult( "Save", updateResult );
                // Refresh runs only on success. After an error, the snapshot fields keep their old
                // values and the edits stay pending for a retry or for ResetFromCached.
                if ( !updateResult.IsError )
                {
                  // Reloading resets the snapshot to what was stored and brings in the new
                  // LastChangedDateTime that the next update must match.
                  Refresh();
                }
              }

              PostSave( operationResponseList, skipValidation );
            }
          }
          else
          {
            operationResponseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
            PreSave( operationResponseList, skipValidation );

            if ( !skipValidation )
            {
              dataValidator = GetDataValidator();
              operationResponseList.Validation = dataValidator.Validate( ModelOperation.Insert );
            }

            if ( !operationResponseList.IsError )
            {
              // The four audit columns are not in the column list. Their values come back only
              // through the Refresh that follows a successful insert.
              sqlCommand.CommandText = "INSERT INTO [dbo].[CMCUSCL] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[RelatedTable],[RelatedTableID],[Item],[AssignedTo],[Status],[Details]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@RelatedTable,@RelatedTableID,@Item,@AssignedTo,@Status,@Details)";
              SqlHelper.AddWithValue( sqlCommand, "@DateCreated", DateCreated );
              SqlHelper.AddWithValue( sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( false, true, CreatedBy ) );
              SqlHelper.AddWithValue( sqlCommand, "@DateEdited", DateEdited );
              SqlHelper.AddWithValue( sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( false, true, EditedBy ) );
              SqlHelper.AddWithValue( sqlCommand, "@RelatedTable", RelatedTable );
              SqlHelper.AddWithValue( sqlCommand, "@RelatedTableID", RelatedTableID );
              SqlHelper.AddWithValue( sqlCommand, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString( false, true, Item ) );
              SqlHelper.AddWithValue( sqlCommand, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString( false, true, AssignedTo ) );
              SqlHelper.AddWithValue( sqlCommand, "@Status", Status );
              SqlHelper.AddWithValue( sqlCommand, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString( false, true, Details ) );

              SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( sqlCommand );
              operationResponseList.AddResult( "Save", insertResult );
              if ( !insertResult.IsError )
              {
                // Setting the new identity makes ExistsInDatabase true, so Refresh can load the
                // row by its key and a later Save takes the update branch.
                CustListID = insertResult.Identity;
                Refresh();
              }

              PostSave( operationResponseList, skipValidation );
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error( e );
        // The list is still null when the exception came before either branch built it, for
        // example while getting the command. The operation is then chosen again from
        // ExistsInDatabase.
        if ( operationResponseList == null )
        {
          operationResponseList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
        }
        operationResponseList.AddResult( "Save", e );
      }

      return operationResponseList;
    }

    #endregion

    #region Refreshing

    /// <summary>
    /// Returns false when no row has this CustListID or the query throws. When no row matches, the
    /// properties and snapshot are left as they were.
    /// </summary>
    public override bool Refresh()
    {
      bool success = false;

      try
      {
        using ( SqlCommand sqlCommand = DbLogon.SqlCommand )
        {
          sqlCommand.CommandText = BASE_QUERY + "WHERE [CustListID]=@CustListID";

          SqlHelper.AddWithValue( sqlCommand, "@CustListID", CustListID );

          using ( SqlDataReader rs = sqlCommand.ExecuteReader() )
          {
            if ( rs.Read() )
            {
              Init( rs );

              success = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error( e );
        success = false;
      }

      return success;
    }

    #endregion

    #region Retrieving

    /// <summary>
    /// Returns null both when no row has the given key and when the query fails, so callers cannot
    /// tell the two cases apart.
    /// </summary>
    public static CMCUSCL Get( int CustListID)
    {
      CMCUSCL result = null;

      try
      {
        using ( SqlCommand sqlCommand = DbLogon.SqlCommand )
        {
          sqlCommand.CommandText = BASE_QUERY + "WHERE [CustListID]=@CustListID";

          SqlHelper.AddWithValue( sqlCommand, "@CustListID", CustListID );

          using ( SqlDataReader rs = sqlCommand.ExecuteReader() )
          {
            if ( rs.Read() )
            {
              result = new CMCUSCL( rs );
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error( e );
        result = null;
      }

      return result;
    }

    /// <summary>
    /// The IN clause over the given keys is appended after "WHERE ". Rows come back in whatever
    /// order the database returns them, and keys with no row are simply missing. On any exception
    /// the result is an empty list, even if some rows had already been read.
    /// </summary>
    public static List<CMCUSCL> Get(List<Int32> CustListID)
    {
      List<CMCUSCL> result = new List<CMCUSCL>();

      try
      {
        using ( SqlCommand sqlCommand = DbLogon.SqlCommand )
        {
          sqlCommand.CommandText = BASE_QUERY +"WHERE ";

          SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[CustListID]", CustListID, false, false);

          using ( SqlDataReader rs = sqlCommand.ExecuteReader() )
          {
            while( rs.Read() )
            {
              result.Add( new CMCUSCL( rs ) );
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error( e );
        result = new List<CMCUSCL>();
      }

      return result;
    }

    #endregion

    #region Factory Reset

    /// <summary>
    /// Undoes unsaved edits by copying the snapshot fields back into the properties. This includes
    /// CustListID, so an identity set after a failed insert is reverted as well.
    /// </summary>
    public void ResetFromCached()
    {
      CustListID = _custListID;

      DateCreated = _dateCreated;
      CreatedBy = _createdBy;
      DateEdited = _dateEdited;
      EditedBy = _editedBy;
      RelatedTable = _relatedTable;
      RelatedTableID = _relatedTableID;
      Item = _item;
      AssignedTo = _assignedTo;
      Status = _status;
      Details = _details;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    #endregion

    #region Deleting

    /// <summary>
    /// Deletes the row matching the current CustListID after optional validation. Errors are
    /// reported through the returned list.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = new OperationResponseList( ModelOperation.Delete, skipValidation, this );

      IDataValidator dataValidator = null;

      try
      {
        using ( SqlCommand sqlCommand = DbLogon.SqlCommand )
        {
          if ( !skipValidation )
          {
            dataValidator = GetDataValidator();
            operationResponseList.Validation = dataValidator.Validate( ModelOperation.Delete );
          }

          if ( !operationResponseList.IsError )
          {
            sqlCommand.CommandText = "DELETE FROM [dbo].[CMCUSCL] WHERE [CustListID]=@CustListID";

            SqlHelper.AddWithValue( sqlCommand, "@CustListID", CustListID );

            SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting( sqlCommand );
            operationResponseList.AddResult( "Delete", deleteResult );

            // PostDelete is called before the key is cleared and whether or not the delete
            // reported an error.
            PostDelete( operationResponseList );

            if ( !deleteResult.IsError )
            {
              // Clearing the key makes ExistsInDatabase false, so saving this object again inserts
              // a new row. The user-editable properties and their snapshot fields keep their
              // values.
              CustListID = _custListID = 0;

              _insertedBy = InsertedBy = "";
              _insertedDateTime = InsertedDateTime = null;
              _lastChangedBy = LastChangedBy = "";
              _lastChangedDateTime = LastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception e)
      {
        LOG.Error( e );
        operationResponseList.AddResult( "Delete", e );
      }
      
      return operationResponseList;
    }

    #endregion

    #region Utility

    public override string ToString()
    {
      return "CMCUSCL";
    }
    
    /// <summary>
    /// Identity is by CustListID alone, so two unsaved instances, both with key 0, compare equal.
    /// </summary>
    public override bool Equals(Object obj)
    {
      return obj != null &&
              obj is CMCUSCL &&
              ((CMCUSCL)obj).CustListID == this.CustListID;
    }
    
    /// <summary>
    /// Uses the same key as Equals, so equal objects hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return CustListID.GetHashCode();
    }

    #endregion

    /// <summary>
    /// Zero means the object has no stored row. Save, Refresh and Delete all act on this value.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get { return CustListID != 0; }
    }

    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return CustListID.ToString();
      }
    }

    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }

    /// <summary>
    /// Stamps the current logon user and date on every save. Only on an insert are the creation
    /// fields set as well, copied from those same values, so CreatedBy and DateCreated stay
    /// unchanged on later updates.
    /// </summary>
    protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
    {
      EditedBy = DbLogon.Username;
      DateEdited = Model.Types.Date.Now;

      if ( !ExistsInDatabase )
      {
        CreatedBy = EditedBy;
        DateCreated = DateEdited;
      }
    }

    #region Column(s)

    /// <summary>
    /// The setter is internal so that only this assembly can assign the key, as Save does with the
    /// identity of a new row.
    /// </summary>
    public Int32 CustListID { get; internal set; }
    public Date DateCreated { get; set; }
    public String CreatedBy { get; set; }
    public Date DateEdited { get; set; }
    public String EditedBy { get; set; }
    public byte RelatedTable { get; set; }
    public Int32 RelatedTableID { get; set; }
    public String Item { get; set; }
    public String AssignedTo { get; set; }
    public bool Status { get; set; }
    public String Details { get; set; }
    /// <summary>
    /// These audit values can be set only inside this assembly. This class fills them from reads
    /// and clears them after a delete, and never includes them in its INSERT or UPDATE.
    /// </summary>
    public String InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public String LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    #endregion
  }
}
