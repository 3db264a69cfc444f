/*
 * Maps one row of the CMLINES table to an object and does its reads, inserts, updates and deletes
 * through DbLogon and SqlHelper. Each column has a public property that callers edit and a private
 * field that holds the value as last loaded or saved. Save compares the two and sends only the
 * changed columns in its UPDATE. After a successful write it calls Refresh, which reloads the row
 * through Init and brings the fields back in line with the database. The LastChangedDateTime value
 * read at load time guards each update, so an update made after another writer changed the row
 * matches no row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// One instance per row, keyed by LineID. A LineID of 0 marks an object that has not been stored
  /// yet, so its next Save runs an INSERT.
  /// </summary>
  public class CMLINES : AbstractModel
  {
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMLINES).FullName);

    /// <summary>
    /// Table and column names used by callers. The SQL in this class writes the same names out in
    /// its own strings, so a rename has to be made in both places.
    /// </summary>
    public static readonly string TABLE = "CMLINES";
    public static readonly string CN_LineID = "LineID";
    public static readonly string CN_DateCreated = "DateCreated";
    public static readonly string CN_CreatedBy = "CreatedBy";
    public static readonly string CN_DateEdited = "DateEdited";
    public static readonly string CN_EditedBy = "EditedBy";
    public static readonly string CN_RelatedTable = "RelatedTable";
    public static readonly string CN_RelatedTableID = "RelatedTableID";
    public static readonly string CN_Type = "Type";
    public static readonly string CN_Number = "Number";
    public static readonly string CN_Date = "Date";
    public static readonly string CN_Description = "Description";
    public static readonly string CN_Remarks = "Remarks";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    public static readonly int DATECREATED_SIZE = 8;
    /// <summary>
    /// Lengths passed as the parameter size for the VarChar columns in Save: CreatedBy and EditedBy
    /// 100, Type 25, Description and Remarks 500.
    /// </summary>
    public static readonly int CREATEDBY_SIZE = 100;
    public static readonly int DATEEDITED_SIZE = 8;
    public static readonly int EDITEDBY_SIZE = 100;
    public static readonly int TYPE_SIZE = 25;
    public static readonly int DATE_SIZE = 8;
    public static readonly int DESCRIPTION_SIZE = 500;
    public static readonly int REMARKS_SIZE = 500;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// The underscore fields below hold the row as last read or written. Save compares each
    /// property with its field to find the changed columns, and ResetFromCached copies them back
    /// into the properties.
    /// </summary>
    private string _createdBy;
    private Zenlavo.Model.Types.Date _dateCreated;
    private Zenlavo.Model.Types.Date _dateEdited;
    private string _description;
    private string _editedBy;
    /// <summary>
    /// The column is read as a byte in Init and held here as a bool.
    /// </summary>
    private bool _number;
    private string _remarks;
    private byte _relatedTable;
    private int _relatedTableID;
    private string _type;
    private Zenlavo.Model.Types.Date _date;
    private int _lineID;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Gives each property and its field the same default, so a new object has no pending changes,
    /// and its LineID of 0 makes its first Save an insert.
    /// </summary>
    public CMLINES()
    {
      LineID = _lineID = 0;
      DateCreated = _dateCreated = null;
      CreatedBy = _createdBy = "";
      DateEdited = _dateEdited = null;
      EditedBy = _editedBy = "";
      RelatedTable = _relatedTable = 0;
      RelatedTableID = _relatedTableID = 0;
      Type = _type = "";
      Number = _number = false;
      Date = _date = null;
      Description = _description = "";
      Remarks = _remarks = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit(true);
    }

    /// <summary>
    /// With the default clearPrimaryKey of true, LineID stays 0, so saving the copy inserts a new
    /// row instead of updating the source row. With false, the copy points at the same row and,
    /// because its fields are copied too, starts with no pending changes. A null source leaves the
    /// defaults set by this().
    /// </summary>
    public CMLINES( CMLINES cmlines, bool clearPrimaryKey = true ) : this()
    {
      if( cmlines != null )
      {
        if( !clearPrimaryKey )
        {
          LineID = _lineID = cmlines.LineID;
        }
        DateCreated = _dateCreated = cmlines.DateCreated;
        CreatedBy = _createdBy = cmlines.CreatedBy;
        DateEdited = _dateEdited = cmlines.DateEdited;
        EditedBy = _editedBy = cmlines.EditedBy;
        RelatedTable = _relatedTable = cmlines.RelatedTable;
        RelatedTableID = _relatedTableID = cmlines.RelatedTableID;
        Type = _type = cmlines.Type;
        Number = _number = cmlines.Number;
        Date = _date = cmlines.Date;
        Description = _description = cmlines.Description;
        Remarks = _remarks = cmlines.Remarks;
        InsertedBy = _insertedBy = cmlines.InsertedBy;
        InsertedDateTime = _insertedDateTime = cmlines.InsertedDateTime;
        LastChangedBy = _lastChangedBy = cmlines.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = cmlines.LastChangedDateTime;
        AddOnInit( false );
      }
    }

    /// <summary>
    /// Builds an object from the current row of a reader whose columns are in BASE_QUERY order.
    /// </summary>
    internal CMLINES(SqlDataReader rs) : this()
    {
      Init( rs );
      AddOnInit( false );
    }

    /// <summary>
    /// Reads by ordinal, so ordinals 0 to 15 must stay in the same order as the columns in
    /// BASE_QUERY. Each value goes into both the property and its field, so after a load or
    /// Refresh, Save sees no changes.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      LineID = _lineID = rs.GetInt32( 0 );
      DateCreated = _dateCreated = Zenlavo.Model.Types.Date.DateFromString( rs.GetString( 1 ) );
      CreatedBy = _createdBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
      DateEdited = _dateEdited = Zenlavo.Model.Types.Date.DateFromString( rs.GetString( 3 ) );
      EditedBy = _editedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
      RelatedTable = _relatedTable = rs.GetByte( 5 );
      RelatedTableID = _relatedTableID = rs.GetInt32( 6 );
      Type = _type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );
      // A stored 0 becomes false, and false is also the fallback passed to ConvertType.
      Number = _number = Zenlavo.Utility.Utilities.ConvertType<bool>( rs.GetByte( 8 ), false );
      Date = _date = Zenlavo.Model.Types.Date.DateFromString( rs.GetString( 9 ) );
      Description = _description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 10 ) );
      Remarks = _remarks = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 11 ) );
      InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 12 ) );
      // The two audit timestamps are nullable and are read through GetNullableDate, unlike the
      // other columns.
      InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate( rs, 13 );
      LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 14 ) );
      LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate( rs, 15 );
    }

    /// <summary>
    /// Copies only the properties, not the fields, so each copied value that differs from the
    /// loaded row is written by the next Save. LineID and the underscore fields stay as they are,
    /// so the target keeps its own row identity.
    /// </summary>
    public void Merge( CMLINES cmlines )
    {
      if( cmlines != null )
      {
        DateCreated = cmlines.DateCreated;
        CreatedBy = cmlines.CreatedBy;
        DateEdited = cmlines.DateEdited;
        EditedBy = cmlines.EditedBy;
        RelatedTable = cmlines.RelatedTable;
        RelatedTableID = cmlines.RelatedTableID;
        Type = cmlines.Type;
        Number = cmlines.Number;
        Date = cmlines.Date;
        Description = cmlines.Description;
        Remarks = cmlines.Remarks;
        InsertedBy = cmlines.InsertedBy;
        InsertedDateTime = cmlines.InsertedDateTime;
        LastChangedBy = cmlines.LastChangedBy;
        LastChangedDateTime = cmlines.LastChangedDateTime;
      }
      AddOnInit( false );
    }

    /// <summary>
    /// Set internally: Save assigns it from the insert identity and Delete resets it to 0.
    /// </summary>
    public int LineID { get; internal set; }

    public Zenlavo.Model.Types.Date DateCreated { get; set; }

    public string CreatedBy { get; set; }

    public Zenlavo.Model.Types.Date DateEdited { get; set; }

    public string EditedBy { get; set; }

    public byte RelatedTable { get; set; }

    public int RelatedTableID { get; set; }

    public string Type { get; set; }

    public bool Number { get; set; }

    public Zenlavo.Model.Types.Date Date { get; set; }

    public string Description { get; set; }

    public string Remarks { get; set; }

    /// <summary>
    /// The four audit properties below never appear in the INSERT or UPDATE text. They are only
    /// filled from the database by Init.
    /// </summary>
    public string InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public string LastChangedBy { get; internal set; }

    /// <summary>
    /// Also used as the concurrency check in the WHERE clause of Save.
    /// </summary>
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// True as soon as LineID is nonzero, which happens after Get, Refresh or a successful insert.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {
        return LineID != 0;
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
        return LineID.ToString();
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
    /// Returns an OperationResponseList that holds the validation result and the "Save" result, or
    /// the caught exception. Errors are reported in that list rather than thrown.
    /// </summary>
    public override OperationResponseList Save( bool skipValidation = false )
    {
      OperationResponseList operationResponseList = null;
      IDataValidator validator = null;
      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          // The branch is chosen by LineID: for example, a LineID of 42 takes the UPDATE path and
          // a LineID of 0 takes the INSERT path.
          if( ExistsInDatabase )
          {
            operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this );

            // PreSave runs before the change comparison, so the editor name and edit date it
            // stamps are compared and written along with the user's changes.
            PreSave( operationResponseList, skipValidation );
            if( !skipValidation )
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate( ModelOperation.Update );
            }

            // A validation error stops the branch here, so no SQL runs and PostSave is not called.
            if( !operationResponseList.IsError )
            {
              // first decides whether a comma goes before the next assignment. For example, if
              // only Type and Remarks changed, the text becomes "SET
              // [Type]=@Type,[Remarks]=@Remarks WHERE ...".
              bool first = true;
              bool updateNeeded = false;
              cmd.CommandText = "UPDATE [dbo].[CMLINES] SET ";
              if( DateCreated != _dateCreated )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[DateCreated]=@" + "DateCreated";
                SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );
                updateNeeded = true;
                first = false;
              }
              if( CreatedBy != _createdBy )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[CreatedBy]=@" + "CreatedBy";
                SqlHelper.AddWithValue( cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( false, true, CreatedBy ) );
                updateNeeded = true;
                first = false;
              }
              if( DateEdited != _dateEdited )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[DateEdited]=@" + "DateEdited";
                SqlHelper.AddWithValue( cmd, "@DateEdited", DateEdited );
                updateNeeded = true;
                first = false;
              }
              if( EditedBy != _editedBy )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[EditedBy]=@" + "EditedBy";
                SqlHelper.AddWithValue( cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( false, true, EditedBy ) );
                updateNeeded = true;
                first = false;
              }
              if( RelatedTable != _relatedTable )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[RelatedTable]=@" + "RelatedTable";
                SqlHelper.AddWithValue( cmd, "@RelatedTable", RelatedTable );
                updateNeeded = true;
                first = false;
              }
              if( RelatedTableID != _relatedTableID )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[RelatedTableID]=@" + "RelatedTableID";
                SqlHelper.AddWithValue( cmd, "@RelatedTableID", RelatedTableID );
                updateNeeded = true;
                first = false;
              }
              if( Type != _type )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[Type]=@" + "Type";
                SqlHelper.AddWithValue( cmd, "@Type", System.Data.SqlDbType.VarChar, TYPE_SIZE, EvalSqlString( false, true, Type ) );
                updateNeeded = true;
                first = false;
              }
              if( Number != _number )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[Number]=@" + "Number";
                SqlHelper.AddWithValue( cmd, "@Number", Number );
                updateNeeded = true;
                first = false;
              }
              if( Date != _date )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[Date]=@" + "Date";
                SqlHelper.AddWithValue( cmd, "@Date", Date );
                updateNeeded = true;
                first = false;
              }
              if( Description != _description )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[Description]=@" + "Description";
                SqlHelper.AddWithValue( cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString( false, true, Description ) );
                updateNeeded = true;
                first = false;
              }
              if( Remarks != _remarks )
              {
                cmd.CommandText += ( ( first )? "" : "," ) + "[Remarks]=@" + "Remarks";
                SqlHelper.AddWithValue( cmd, "@Remarks", System.Data.SqlDbType.VarChar, REMARKS_SIZE, EvalSqlString( false, true, Remarks ) );
                updateNeeded = true;
                first = false;
              }
              // The WHERE clause also matches the LastChangedDateTime loaded earlier. If another
              // writer changed the row since then, the stored value differs, no row matches, and
              // this object's edits are not written.
              cmd.CommandText += " WHERE [LineID]=@LineID ";
              SqlHelper.AddWithValue( cmd, "@LineID", LineID );
              // A null stamp needs IS NULL, because an equality test against NULL never matches in
              // SQL.
              if( LastChangedDateTime == null )
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
              }
              
              // If no column changed, the statement is never run and no "Save" result is added,
              // but PostSave still runs.
              if( updateNeeded )
              {
                Zenlavo.Utility.SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
                operationResponseList.AddResult( "Save", sr );
                if( !sr.IsError )
                {
                  // The reload brings in the audit columns set on the database side and resets the
                  // fields, so a second Save with no edits in between finds only PreSave's stamps
                  // as changes.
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
            if( !skipValidation )
            {
              validator = GetDataValidator();
              operationResponseList.Validation = validator.Validate( ModelOperation.Insert );
            }

            if( !operationResponseList.IsError )
            {
              // Eleven data columns are written. LineID comes from the identity, and the audit
              // columns are left to the database and read back by Refresh.
              cmd.CommandText = "INSERT INTO [dbo].[CMLINES] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[RelatedTable],[RelatedTableID],[Type],[Number],[Date],[Description],[Remarks]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@RelatedTable,@RelatedTableID,@Type,@Number,@Date,@Description,@Remarks)";
              SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );
              SqlHelper.AddWithValue( cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( false, true, CreatedBy ) );
              SqlHelper.AddWithValue( cmd, "@DateEdited", DateEdited );
              SqlHelper.AddWithValue( cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( false, true, EditedBy ) );
              SqlHelper.AddWithValue( cmd, "@RelatedTable", RelatedTable );
              SqlHelper.AddWithValue( cmd, "@RelatedTableID", RelatedTableID );
              SqlHelper.AddWithValue( cmd, "@Type", System.Data.SqlDbType.VarChar, TYPE_SIZE, EvalSqlString( false, true, Type ) );
              SqlHelper.AddWithValue( cmd, "@Number", Number );
              SqlHelper.AddWithValue( cmd, "@Date", Date );
              SqlHelper.AddWithValue( cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString( false, true, Description ) );
              SqlHelper.AddWithValue( cmd, "@Remarks", System.Data.SqlDbType.VarChar, REMARKS_SIZE, EvalSqlString( false, true, Remarks ) );
              Zenlavo.Utility.SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
              operationResponseList.AddResult( "Save", sr );
              if( !sr.IsError )
              {
                // LineID must be set before Refresh, because Refresh looks the row up by LineID.
                LineID = sr.Identity;
                Refresh();
              }
              PostSave( operationResponseList, skipValidation );
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error(ex);
        if( operationResponseList == null )
        {
          // If the exception came before the list was built, a new list is made so that the caller
          // still gets the error. Its operation is chosen from ExistsInDatabase at the time of the
          // catch.
          operationResponseList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
        }
        operationResponseList.AddResult("Save", ex);
      }
      return operationResponseList;
    }

    /// <summary>
    /// Returns true only when a row with this LineID was found and loaded. If no row is found or
    /// the query fails, the object is left as it was and false is returned.
    /// </summary>
    public override bool Refresh()
    {
      bool value = false;
      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY + "WHERE [LineID]=@LineID";
          SqlHelper.AddWithValue( cmd, "@LineID", LineID );
          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            if( rs.Read() )
            {
              // Init overwrites both the properties and the fields, so any unsaved edits are lost.
              Init( rs );
              value = true;
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        value = false;
      }
      return value;
    }

    /// <summary>
    /// Returns null both when no row has this LineID and when the query throws, so a caller cannot
    /// tell the two cases apart from the result.
    /// </summary>
    public static CMLINES Get( int LineID )
    {
      CMLINES item = null;
      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY + "WHERE [LineID]=@LineID";
          SqlHelper.AddWithValue( cmd, "@LineID", LineID );
          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            if( rs.Read() )
            {
              item = new CMLINES( rs );
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        item = null;
      }
      return item;
    }

    /// <summary>
    /// IDs with no matching row are simply left out. With no ORDER BY, the result order is whatever
    /// the database returns, not the order of the input list.
    /// </summary>
    public static List<CMLINES> Get( List<int> LineID )
    {
      List<CMLINES> cmlinesList = new List<CMLINES>();
      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          // AddSqlInClause appends the IN condition on [LineID] to the text after "WHERE ", with
          // parameter names built from "@Param".
          SqlHelper.AddSqlInClause( cmd, "@Param", "[LineID]", LineID );
          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            while( rs.Read() )
            {
              cmlinesList.Add( new CMLINES(rs) );
            } 
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        // On any error, rows read before the failure are dropped and an empty list is returned.
        cmlinesList = new List<CMLINES>();
      }
      return cmlinesList;
    }

    /// <summary>
    /// Discards unsaved edits by copying the last loaded or saved values, LineID included, back
    /// into the properties. It does not touch the database.
    /// </summary>
    public void ResetFromCached()
    {
      LineID = this._lineID;
      DateCreated = this._dateCreated;
      CreatedBy = this._createdBy;
      DateEdited = this._dateEdited;
      EditedBy = this._editedBy;
      RelatedTable = this._relatedTable;
      RelatedTableID = this._relatedTableID;
      Type = this._type;
      Number = this._number;
      Date = this._date;
      Description = this._description;
      Remarks = this._remarks;
      InsertedBy = this._insertedBy;
      InsertedDateTime = this._insertedDateTime;
      LastChangedBy = this._lastChangedBy;
      LastChangedDateTime = this._lastChangedDateTime;
    }

    /// <summary>
    /// Unlike Save, this does not check ExistsInDatabase first. It does not call a pre-delete step
    /// either, only PostDelete after the statement.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
          }

          if (!operationResponseList.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[CMLINES] WHERE [LineID]=@LineID";
            SqlHelper.AddWithValue( cmd, "@LineID", LineID );

            Zenlavo.Utility.SqlResponse sr = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
            operationResponseList.AddResult( "Delete", sr );

            // Runs whether the delete succeeded or failed, so PostDelete has to check the results
            // in the list itself.
            PostDelete( operationResponseList );

            if (!sr.IsError)
            {
              // After a successful delete, LineID and the audit values are cleared, so the object
              // counts as new again. The data properties are kept, so a later Save would insert
              // them as a new row with a new LineID.
              LineID = this._lineID = 0;
              _insertedBy = "";
              InsertedBy = _insertedBy;
              _insertedDateTime = null;
              InsertedDateTime = _insertedDateTime;
              _lastChangedBy = "";
              LastChangedBy = _lastChangedBy;
              _lastChangedDateTime = null;
              LastChangedDateTime = _lastChangedDateTime;
            }
          }
        }
      }
      catch ( Exception ex )
      {
        LOG.Error(ex);
        operationResponseList.AddResult("Delete", ex);
      }
      return operationResponseList;
    }

    public override string ToString()
    {
      return "CMLINES";
    }

    /// <summary>
    /// Equality depends only on LineID, so any two unsaved objects, both with LineID 0, count as
    /// equal.
    /// </summary>
    public override bool Equals( object obj )
    {
      bool value = false;
      if( obj != null && obj is CMLINES && ( ( CMLINES ) obj ).LineID == LineID )
      {
        value = true;
      }
      return value;
    }

    /// <summary>
    /// The hash matches Equals. Because Save and Delete change LineID, an object's hash changes
    /// when it is inserted or deleted, which matters if it is held as a key in a hashed collection.
    /// </summary>
    public override int GetHashCode()
    {
      return LineID.GetHashCode();
    }
    
    /// <summary>
    /// The column order here defines the ordinals Init reads. The trailing space lets callers
    /// append "WHERE ..." directly. NOLOCK lets reads see rows from transactions that have not yet
    /// committed.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [CMLINES].[LineID],[CMLINES].[DateCreated],[CMLINES].[CreatedBy],[CMLINES].[DateEdited],[CMLINES].[EditedBy],[CMLINES].[RelatedTable],[CMLINES].[RelatedTableID],[CMLINES].[Type],[CMLINES].[Number],[CMLINES].[Date],[CMLINES].[Description],[CMLINES].[Remarks],[CMLINES].[InsertedBy],[CMLINES].[InsertedDateTime],[CMLINES].[LastChangedBy],[CMLINES].[LastChangedDateTime] FROM [dbo].[CMLINES] WITH(NOLOCK) ";

    /// <summary>
    /// Stamps the current login name and date as the editor on every save, and also as the creator
    /// when the row is new, before validation and SQL building run.
    /// </summary>
    protected override void PreSave( OperationResponseList operationResponseList, bool skipValidation )
    {
      EditedBy = Zenlavo.Database.DbLogon.Username;
      DateEdited = Zenlavo.Model.Types.Date.Now;
      if( !ExistsInDatabase )
      {
        CreatedBy = EditedBy;
        DateCreated = DateEdited;
      }
    }
  }
}
