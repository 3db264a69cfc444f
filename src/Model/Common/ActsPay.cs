/*
 * Maps one row of the ActsPay table, a payable keyed by its identity column SeqNum, to an object
 * and back. The static Get and List methods append a WHERE clause to BASE_QUERY and build each
 * instance through the SqlDataReader constructor, whose Init reads columns by position in
 * BASE_QUERY's order. Each property has a private underscore twin that holds the value last loaded
 * or saved. Save compares each property with its twin and updates only the changed columns, or
 * inserts every editable column when SeqNum is 0, and then reloads the row with Refresh. Updates
 * also match on LastChangedDateTime, so they do not overwrite a row that was changed after it was
 * loaded. Delete removes the row by SeqNum and resets the key to 0; the class also supplies lock,
 * comment and attachment keys built from SeqNum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;
using NLog;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// based upon the following table:
  /// CREATE TABLE [ActsPay](
  ///   [SeqNum]					    [int]     Identity(1,1) NOT NULL PRIMARY KEY,
  ///   [Tagged]						[bit] NOT NULL,
  ///   [Inv_Num]						[char](22) NOT NULL,
  ///   [Inv_Date]					[char](8) NOT NULL,
  ///   [Supplier]						[char](80) NOT NULL,
  ///   [Due_Date]					[char](8) NOT NULL,
  ///   [Disc_Rate]						[float] NOT NULL,
  ///   [Discountable]					[float] NOT NULL,
  ///   [Inv_Tot]						[float] NOT NULL,
  ///   [Non_Disc]						[float] NOT NULL,
  ///   [Date_Paid]					[char](8) NOT NULL,
  ///   [Chk_Num]						[char](6) NOT NULL,
  ///   [Status]						[char](1) NOT NULL,
  ///   [Chk_Act]						[char](6) NOT NULL,
  ///   [Trans_Date]					[char](8) NOT NULL,
  ///   [Source]						[bit] NOT NULL,
  ///   [ERRM]						    [bit] NOT NULL,
  ///   [Origin]						[int] NOT NULL,
  ///   [EditedAfterCosting]			[bit] NOT NULL,
  ///   [InsertedBy]					[nvarchar](100) NOT NULL,
  ///   [InsertedDateTime]			[datetime] NULL,
  ///   [LastChangedBy]				[nvarchar](100) NOT NULL,
  ///   [LastChangedDateTime]			[datetime] NULL,
  ///   [GSTIncluded]					[bit] NOT NULL,
  ///   [GSTTaxActCode]				[char](6) NOT NULL,
  ///   [GSTTaxRate]					[float] NOT NULL
  /// ) ON [PRIMARY]
  /// </summary>
  public class ActsPay : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
  {
    /// <summary>
    /// Shared logger for this class. The catch blocks in Get, Get(List&lt;int&gt;), Save, Refresh
    /// and Delete write caught exceptions here before returning null, an empty list, false or an
    /// error response.
    /// </summary>
    static private readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( ActsPay ).FullName );


    #region Table and Column Name Constants


    //============================================================
    //	Table Name & Columns Names & Size Constants
    //============================================================
    /// <summary> Table Name Constants</summary>
    public static readonly string TABLE				= "ActsPay";

    /// <summary> ActsPay.SeqNum</summary>
    public static readonly string CN_SeqNum					= "SeqNum";
    /// <summary> ActsPay.Tagged</summary>
    public static readonly string CN_Tagged					= "Tagged";
    /// <summary> ActsPay.Inv_Num</summary>
    public static readonly string CN_Inv_Num					= "Inv_Num";
    /// <summary> The size of database field ActsPay.Inv_Num </summary>
    public static readonly int INV_NUM_SIZE							= 22;
    /// <summary> ActsPay.Inv_Date</summary>
    public static readonly string CN_Inv_Date				= "Inv_Date";
    /// <summary> The size of database field ActsPay.Inv_Date </summary>
    public static readonly int INV_DATE_SIZE						= 8;
    /// <summary> ActsPay.Supplier</summary>
    public static readonly string CN_Supplier				= "Supplier";
    /// <summary> The size of database field ActsPay.Supplier </summary>
    public static readonly int SUPPLIER_SIZE						= 80;
    /// <summary> ActsPay.Due_Date</summary>
    public static readonly string CN_Due_Date				= "Due_Date";
    /// <summary> The size of database field ActsPay.Due_Date </summary>
    public static readonly int DUE_DATE_SIZE						= 8;
    /// <summary> ActsPay.Disc_Rate</summary>
    public static readonly string CN_Disc_Rate				= "Disc_Rate";
    /// <summary> ActsPay.Discountable</summary>
    public static readonly string CN_Discountable			= "Discountable";
    /// <summary> ActsPay.Inv_Tot</summary>
    public static readonly string CN_Inv_Tot				= "Inv_Tot";
    /// <summary> ActsPay.Non_Disc</summary>
    public static readonly string CN_Non_Disc				= "Non_Disc";
    /// <summary> ActsPay.Date_Paid</summary>
    public static readonly string CN_Date_Paid				= "Date_Paid";
    /// <summary> The size of database field ActsPay.Date_Paid </summary>
    public static readonly int DATE_PAID_SIZE						= 8;
    /// <summary> ActsPay.Chk_Num</summary>
    public static readonly string CN_Chk_Num				= "Chk_Num";
    /// <summary> The size of database field ActsPay.Chk_Num </summary>
    public static readonly int CHK_NUM_SIZE						= 6;
    /// <summary> ActsPay.Status</summary>
    public static readonly string CN_Status					= "Status";
    /// <summary> ActsPay.Chk_Act</summary>
    public static readonly string CN_Chk_Act				= "Chk_Act";
    /// <summary> The size of database field ActsPay.Chk_Act </summary>
    public static readonly int CHK_ACT_SIZE						= 6;
    /// <summary> ActsPay.Trans_Date</summary>
    public static readonly string CN_Trans_Date				= "Trans_Date";
    /// <summary> The size of database field ActsPay.Trans_Date </summary>
    public static readonly int TRANS_DATE_SIZE					= 8;
    /// <summary> ActsPay.Source</summary>
    public static readonly string CN_Source					= "Source";
    /// <summary> ActsPay.ERRM</summary>
    public static readonly string CN_ERRM					= "ERRM";
    /// <summary> ActsPay.Origin</summary>
    public static readonly string CN_Origin					= "Origin";
    /// <summary> ActsPay.EditedAfterCosting</summary>
    public static readonly string CN_EditedAfterCosting		= "EditedAfterCosting";
    /// <summary> ActsPay.InsertedBy</summary>
    public static readonly string CN_InsertedBy				= "InsertedBy";
    /// <summary> The size of database field ActsPay.InsertedBy </summary>
    public static readonly int INSERTEDBY_SIZE						= 100;
    /// <summary> ActsPay.InsertedDateTime</summary>
    public static readonly string CN_InsertedDateTime		= "InsertedDateTime";
    /// <summary> ActsPay.LastChangedBy</summary>
    public static readonly string CN_LastChangedBy			= "LastChangedBy";
    /// <summary> The size of database field ActsPay.LastChangedBy </summary>
    public static readonly int LASTCHANGEDBY_SIZE					= 100;
    /// <summary> ActsPay.LastChangedDateTime</summary>
    public static readonly string CN_LastChangedDateTime	= "LastChangedDateTime";
    /// <summary> ActsPay.GSTIncluded</summary>
    public static readonly string CN_GSTIncluded			= "GSTIncluded";
    /// <summary> ActsPay.GSTTaxActCode</summary>
    public static readonly string CN_GSTTaxActCode			= "GSTTaxActCode";
    /// <summary> The size of database field ActsPay.GSTTaxActCode </summary>
    public static readonly int GSTTAXACTCODE_SIZE					= 6;
    /// <summary> ActsPay.GSTTaxRate</summary>
    public static readonly string CN_GSTTaxRate				= "GSTTaxRate";


    #endregion Table and Column Name Constants



    #region Attachment/Comment Provider Implementation (ICommentRecSeqnumProvider, IAttachmentParameterProvider)



    /// <summary>
    /// Comments are keyed by SeqNum, so a record that has not been saved offers key 0.
    /// </summary>
    public int CommentRecordSeqNum { get { return SeqNum; } }
    public PictureGroups AttachmentPictureGroup { get { return PictureGroups.APPictures; } }
    /// <summary>
    /// Attachment parameters are valid only after the row has an identity. A new object with SeqNum
    /// 0 reports false, while a saved object with SeqNum 42 reports true and passes "42" as
    /// AttachmentParam1.
    /// </summary>
    public bool HasValidParams { get { return SeqNum > 0; } }
    public string AttachmentParam1 { get { return SeqNum.ToString(); } }
    /// <summary>
    /// Only the first attachment parameter carries a value; the second and third are always null.
    /// </summary>
    public string AttachmentParam2 { get { return null; } }
    public string AttachmentParam3 { get { return null; } }



    #endregion Attachment/Comment Provider Implementation (ICommentRecSeqnumProvider, IAttachmentParameterProvider)



    #region ILockable Implementation



    /// <summary>
    /// Locks use the AP lock type and are keyed by SeqNum alone; the second and third lock values
    /// are always null.
    /// </summary>
    public LockType LockType => LockType.AP;
    public object LockValue1 => SeqNum;
    public object LockValue2 => null;
    public object LockValue3 => null;


    #endregion ILockable Implementation



    #region Friends and Identity



    public override string FriendlyNameOverride => "Payable";
    /// <summary>
    /// Builds the display identity from supplier and invoice number joined by a colon. For example,
    /// Supplier "S1" and Inv_Num "INV7" give "S1:INV7".
    /// </summary>
    public override string FriendlyIdentityOverride => Supplier + ":" + Inv_Num;



    #endregion AbstractModel Overrides



    #region IAbstractModel Overrides




    public override IDataValidator GetDataValidator()
    {
      // Each call creates a new validator bound to this instance. Save and Delete call it once per
      // operation, and only when skipValidation is false.
      return new ActsPayValidator( this );
    }

    #endregion  IAbstractModel Overrides



    #region Flag Properties



    public PayableOrigin OriginFlag
    {
      // Converts between the stored int Origin and the PayableOrigin flag in both directions
      // through PayableOriginHelper.
      get => PayableOriginHelper.Get( Origin );
      set => Origin = PayableOriginHelper.Get( value );
    }

    public PayableStatus StatusFlag
    {
      // The status read here is derived from three fields: Status, Tagged and Date_Paid. The
      // setter writes only Status, so reading StatusFlag right after setting it can return a
      // different value when Tagged or Date_Paid also affect the result.
      get => PayableStatusHelper.Get( this.Status, this.Tagged, this.Date_Paid );
      set => Status = PayableStatusHelper.Get( value );
    }




    #endregion Flag Properties



    #region Static Methods



    /// <summary>
    /// Looks up the first row that matches one column. SearchParameter.PK filters on Supplier; any
    /// other parameter type filters on Inv_Num. If no row matches, it returns a new, unsaved
    /// ActsPay with SeqNum 0 rather than null. It returns null only when the query throws, after
    /// logging the exception.
    /// </summary>
    public static ActsPay Get( string parameter, SearchParameter parameterType )
    {
      ActsPay actspay = new ActsPay();

      string commandText;
      string parameterName;

      if( parameterType == SearchParameter.PK )
      {
        // BASE_QUERY ends with a space, so "WHERE" can be appended directly without a leading
        // space.
        commandText = BASE_QUERY +
                      "WHERE [Supplier]=@Supplier";
        parameterName = "@Supplier";
      }
      else
      {
        commandText = BASE_QUERY + "WHERE [Inv_Num]=@Inv_Num";
        parameterName = "@Inv_Num";
      }

      try
      { 
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
            cmd.CommandText = commandText;
            SqlHelper.AddWithValue( cmd, parameterName, parameter );

            using( SqlDataReader rs = cmd.ExecuteReader() )
            {
                // Only the first row is read. Any other rows that match the same Supplier or
                // Inv_Num are ignored.
                if( rs.Read() )
                {
                    actspay = new ActsPay( rs );
                }
            }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        actspay = null;
      }

      return actspay;
    }



    /// <summary>
    /// Looks up a payable by supplier and invoice number together. It returns null when nothing
    /// matches. This overload has no try/catch, so database exceptions reach the caller.
    /// </summary>
    public static ActsPay Get( string supplier, string invNum )
    {
      ActsPay actspay = null;

      using( SqlCommand cmd = DbLogon.SqlCommand )
      {
        cmd.CommandText = BASE_QUERY +
          " WHERE [Supplier]=@Supplier AND [Inv_Num]=@Inv_Num ";

        SqlHelper.AddWithValue( cmd, "@Supplier", supplier );
        SqlHelper.AddWithValue( cmd, "@Inv_Num", invNum );

        using( SqlDataReader rs = cmd.ExecuteReader() )
        {
          // Every matching row is loaded in turn, and each one replaces the previous result. If
          // the pair is duplicated, the last row the reader returns is the one kept.
          while( rs.Read() )
          {
            actspay = new ActsPay( rs );
          }
        }
      }

      return actspay;
    }



    /// <summary>
    ///  Returns a list of ActsPay for the SeqNums in the list
    /// </summary>
    /// <param name="inSeqNums"></param>
    /// <returns></returns>
    public static List<ActsPay> List( List<int> inSeqNums )
    {
      List<ActsPay> listActsPay = new List<ActsPay>();

      using( SqlCommand cmd = DbLogon.SqlCommand )
      {
        cmd.CommandText = BASE_QUERY +
          " WHERE";

        // AddSqlInClause appends the [SeqNum] IN condition to the text ending in " WHERE" and adds
        // the parameters, named from the "@P" prefix, for each id in inSeqNums.
        SqlHelper.AddSqlInClause<int>( cmd, 
                                          "@P", 
                                          "[SeqNum]", 
                                          inSeqNums, 
                                          false, 
                                          false );

        using( SqlDataReader rs = cmd.ExecuteReader() )
        {
          while( rs.Read() )
          {
            listActsPay.Add( new ActsPay( rs ) );
          }
        }
      }

      return listActsPay;
    }



    /// <summary>
    /// Returns a List<ActsPay> for any actspay object related to the given check
    /// </summary>
    /// <param name="check"></param>
    /// <returns></returns>
    public static List<ActsPay> List( Check check )
    {
      List<ActsPay> listActsPay = new List<ActsPay>();

      using( SqlCommand cmd = DbLogon.SqlCommand )
      {
        cmd.CommandText = BASE_QUERY + " WHERE ";

        if( check.OnlineAPSeqNum == 0 )
        {
          cmd.CommandText += "[Chk_Num]=@P1 AND [Chk_Act]=@P2";

          // The check number is formatted by Check.PadCheckNumber before it is compared with the
          // char(6) Chk_Num column. The raw CheckNumber is not used in the comparison.
          SqlHelper.AddWithValue( cmd, "@P1", Check.PadCheckNumber( check.CheckNumber ) );
          SqlHelper.AddWithValue( cmd, "@P2", check.AccountCode );
        }
        else
        {
          cmd.CommandText += "[SeqNum]=@P1";

          SqlHelper.AddWithValue( cmd, "@P1", check.OnlineAPSeqNum );
        }

        using( SqlDataReader rs = cmd.ExecuteReader() )
        {
          while( rs.Read() )
          {
            listActsPay.Add( new ActsPay( rs ) );
          }
        }
      }

      return listActsPay;
    }


    #endregion Static Helpers



    #region CTORs with inner load()



    /// <summary>
    /// Fresh, unsaved state: SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
    /// Every property is set equal to its cached twin, so nothing starts out as a pending change.
    /// The dates start out null and the strings start out empty.
    /// </summary>
    public ActsPay()
    {
      SeqNum = _seqNum = 0;

      Tagged = _tagged = false;
      Inv_Num = _inv_Num = "";
      Inv_Date = _inv_Date = null;
      Supplier = _supplier = "";
      Due_Date = _due_Date = null;
      Disc_Rate = _disc_Rate = 0;
      Discountable = _discountable = 0;
      Inv_Tot = _inv_Tot = 0;
      Non_Disc = _non_Disc = 0;
      Date_Paid = _date_Paid = null;
      Chk_Num = _chk_Num = "";
      Status = _status = "";
      Chk_Act = _chk_Act = "";
      Trans_Date = _trans_Date = null;
      Source = _source = false;
      ERRM = _eRRM = false;
      Origin = _origin = 0;
      EditedAfterCosting = _editedAfterCosting = false;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      GSTIncluded = _gSTIncluded = false;
      GSTTaxActCode = _gSTTaxActCode = "";
      GSTTaxRate = _gSTTaxRate = 0;

      // Every other constructor chains here, so AddOnInit(true) always runs first. The copy and
      // reader constructors then call AddOnInit(false) after they load their values.
      AddOnInit( true );
    }



    /// <summary>
    /// Copies another payable's values, including the audit columns, into both the properties and
    /// the cached fields, so the copy shows no pending changes. With the default clearPrimaryKey
    /// true, SeqNum stays 0 and saving the copy inserts a new row. Passing false keeps the source's
    /// SeqNum, so the copy updates the same row. A null source leaves the default state, and
    /// AddOnInit(false) is not called.
    /// </summary>
    public ActsPay( ActsPay actspay, 
                    bool clearPrimaryKey = true )
      : this()
    {
      if( actspay != null )
      {
        if( !clearPrimaryKey )
        {
          SeqNum = _seqNum = actspay.SeqNum;
        }
        Tagged = _tagged = actspay.Tagged;
        Inv_Num = _inv_Num = actspay.Inv_Num;
        Inv_Date = _inv_Date = actspay.Inv_Date;
        Supplier = _supplier = actspay.Supplier;
        Due_Date = _due_Date = actspay.Due_Date;
        Disc_Rate = _disc_Rate = actspay.Disc_Rate;
        Discountable = _discountable = actspay.Discountable;
        Inv_Tot = _inv_Tot = actspay.Inv_Tot;
        Non_Disc = _non_Disc = actspay.Non_Disc;
        Date_Paid = _date_Paid = actspay.Date_Paid;
        Chk_Num = _chk_Num = actspay.Chk_Num;
        Status = _status = actspay.Status;
        Chk_Act = _chk_Act = actspay.Chk_Act;
        Trans_Date = _trans_Date = actspay.Trans_Date;
        Source = _source = actspay.Source;
        ERRM = _eRRM = actspay.ERRM;
        Origin = _origin = actspay.Origin;
        EditedAfterCosting = _editedAfterCosting = actspay.EditedAfterCosting;
        InsertedBy = _insertedBy = actspay.InsertedBy;
        InsertedDateTime = _insertedDateTime = actspay.InsertedDateTime;
        LastChangedBy = _lastChangedBy = actspay.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = actspay.LastChangedDateTime;
        GSTIncluded = _gSTIncluded = actspay.GSTIncluded;
        GSTTaxActCode = _gSTTaxActCode = actspay.GSTTaxActCode;
        GSTTaxRate = _gSTTaxRate = actspay.GSTTaxRate;

        AddOnInit( false );
      }
    }



    /// <summary>
    /// Builds an instance from the current row of a reader positioned by the caller. The reader
    /// must come from a query that selects BASE_QUERY's columns in the same order.
    /// </summary>
    internal ActsPay( SqlDataReader rs )
      : this()
    {
      Init( rs );
      AddOnInit( false );
    }



    /// <summary>
    /// Reads the current row by column position, and the ordinals 0 through 25 follow the column
    /// list in BASE_QUERY. Adding, removing or reordering a column there requires the same change
    /// here. Each value is written to both the property and its cached field, which marks the
    /// object as matching the stored row. Refresh also depends on this to clear pending changes
    /// after a save.
    /// </summary>
    private void Init( SqlDataReader rs )
    {
      SeqNum = _seqNum = rs.GetInt32( 0 ); // -SeqNum
      Tagged = _tagged = Utility.Utilities.ConvertType<bool>( rs.GetByte( 1 ) ); // Tagged
      // String columns pass through EvalStringIgnoreTab before they are stored. The fixed-width
      // char columns come back from the database at full length.
      Inv_Num = _inv_Num = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) ); // Inv_Num
      Inv_Date = _inv_Date = Date.DateFromString( rs.GetString( 3 ) ); // Inv_Date
      Supplier = _supplier = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) ); // Supplier
      Due_Date = _due_Date = Date.DateFromString( rs.GetString( 5 ) ); // Due_Date
      Disc_Rate = _disc_Rate = rs.GetDouble( 6 ); // Disc_Rate
      Discountable = _discountable = rs.GetDouble( 7 ); // Discountable
      Inv_Tot = _inv_Tot = rs.GetDouble( 8 ); // Inv_Tot
      Non_Disc = _non_Disc = rs.GetDouble( 9 ); // Non_Disc
      Date_Paid = _date_Paid = Date.DateFromString( rs.GetString( 10 ) ); // Date_Paid
      Chk_Num = _chk_Num = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 11 ) ); // Chk_Num
      Status = _status = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 12 ) ); // Status
      Chk_Act = _chk_Act = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 13 ) ); // Chk_Act
      Trans_Date = _trans_Date = Date.DateFromString( rs.GetString( 14 ) ); // Trans_Date
      Source = _source = Utility.Utilities.ConvertType<bool>( rs.GetByte( 15 ) ); // Source
      ERRM = _eRRM = Utility.Utilities.ConvertType<bool>( rs.GetByte( 16 ) ); // ERRM
      Origin = _origin = rs.GetInt32( 17 ); // Origin
      EditedAfterCosting = _editedAfterCosting = Utility.Utilities.ConvertType<bool>( rs.GetByte( 18 ) ); // EditedAfterCosting
      InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 19 ) ); // InsertedBy
      // InsertedDateTime and LastChangedDateTime are nullable in the table, so they are read with
      // GetNullableDate. The char date columns are instead converted by Date.DateFromString.
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 20 ); // InsertedDateTime
      LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 21 ) ); // LastChangedBy
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 22 ); // LastChangedDateTime
      GSTIncluded = _gSTIncluded = Utility.Utilities.ConvertType<bool>( rs.GetByte( 23 ) ); // GSTIncluded
      GSTTaxActCode = _gSTTaxActCode = Utility.Utilities.EvalStringIgnoreTab( rs.GetString( 24 ) ); // GSTTaxActCode
      GSTTaxRate = _gSTTaxRate = rs.GetDouble( 25 ); // GSTTaxRate

      return;
    }



    /// <summary>
    /// Copies every value from another payable into the properties only. SeqNum and the cached
    /// fields are left alone, so the merged values count as changes against this object's own row
    /// on the next Save. AddOnInit(false) runs even when the argument is null.
    /// </summary>
    public void Merge( ActsPay actspay )
    {
      if( actspay != null )
      {
        Tagged = actspay.Tagged;
        Inv_Num = actspay.Inv_Num;
        Inv_Date = actspay.Inv_Date;
        Supplier = actspay.Supplier;
        Due_Date = actspay.Due_Date;
        Disc_Rate = actspay.Disc_Rate;
        Discountable = actspay.Discountable;
        Inv_Tot = actspay.Inv_Tot;
        Non_Disc = actspay.Non_Disc;
        Date_Paid = actspay.Date_Paid;
        Chk_Num = actspay.Chk_Num;
        Status = actspay.Status;
        Chk_Act = actspay.Chk_Act;
        Trans_Date = actspay.Trans_Date;
        Source = actspay.Source;
        ERRM = actspay.ERRM;
        Origin = actspay.Origin;
        EditedAfterCosting = actspay.EditedAfterCosting;
        InsertedBy = actspay.InsertedBy;
        InsertedDateTime = actspay.InsertedDateTime;
        LastChangedBy = actspay.LastChangedBy;
        LastChangedDateTime = actspay.LastChangedDateTime;
        GSTIncluded = actspay.GSTIncluded;
        GSTTaxActCode = actspay.GSTTaxActCode;
        GSTTaxRate = actspay.GSTTaxRate;
      }

      AddOnInit( false );
    }



    #endregion CTORs with inner load()



    #region Properties



    // SeqNum
    public int SeqNum { get; internal set; }
    /// <summary>
    /// This underscore field, like every one below it, holds the value last read from or written to
    /// the database. Save compares each property with its twin to choose the UPDATE columns, and
    /// ResetFromCached copies the twins back to throw away edits.
    /// </summary>
    private int _seqNum;

    // Tagged
    public bool Tagged { get; set; }
    private bool _tagged;

    // Inv_Num
    public string Inv_Num { get; set; }
    private string _inv_Num;

    // Inv_Date
    public Date Inv_Date { get; set; }
    private Date _inv_Date;

    // Supplier
    public string Supplier { get; set; }
    private string _supplier;

    // Due_Date
    public Date Due_Date { get; set; }
    private Date _due_Date;

    // Disc_Rate
    public double Disc_Rate { get; set; }
    private double _disc_Rate;

    // Discountable
    public double Discountable { get; set; }
    private double _discountable;

    // Inv_Tot
    public double Inv_Tot { get; set; }
    private double _inv_Tot;

    // Non_Disc
    public double Non_Disc { get; set; }
    private double _non_Disc;

    // Date_Paid
    public Date Date_Paid { get; set; }
    private Date _date_Paid;

    // Chk_Num
    public string Chk_Num { get; set; }
    private string _chk_Num;

    // Status
    public string Status { get; set; }
    private string _status;

    // Chk_Act
    public string Chk_Act { get; set; }
    private string _chk_Act;

    // Trans_Date
    public Date Trans_Date { get; set; }
    private Date _trans_Date;

    // Source
    public bool Source { get; set; }
    private bool _source;

    // ERRM
    public bool ERRM { get; set; }
    private bool _eRRM;

    // Origin
    public int Origin { get; set; }
    private int _origin;

    // EditedAfterCosting
    public bool EditedAfterCosting { get; set; }
    private bool _editedAfterCosting;

    // InsertedBy
    public string InsertedBy { get; internal set; }
    /// <summary>
    /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime appear in neither the
    /// INSERT nor the UPDATE statement built by Save. They change only through loading, copying,
    /// Merge, or the reset done by Delete.
    /// </summary>
    private string _insertedBy;

    // InsertedDateTime
    public DateTime? InsertedDateTime { get; internal set; }
    private DateTime? _insertedDateTime;

    // LastChangedBy
    public string LastChangedBy { get; internal set; }
    private string _lastChangedBy;

    // LastChangedDateTime
    public DateTime? LastChangedDateTime { get; internal set; }
    private DateTime? _lastChangedDateTime;

    // GSTIncluded
    public bool GSTIncluded { get; set; }
    private bool _gSTIncluded;

    // GSTTaxActCode
    public string GSTTaxActCode { get; set; }
    private string _gSTTaxActCode;

    // GSTTaxRate
    public double GSTTaxRate { get; set; }
    private double _gSTTaxRate;


    #endregion Properties



    public override bool ExistsInDatabase
    {
      // A row counts as stored whenever SeqNum is non-zero. The default constructor, the copy
      // constructor with clearPrimaryKey and a successful Delete all leave it at 0.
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
        return SeqNum.ToString();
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
    /// Writes the object to the database and returns the collected validation and SQL results. The
    /// order is PreSave, then validation unless skipped, then the statement, then PostSave. PreSave
    /// and PostSave run only after the response exists, and PostSave is skipped when validation
    /// already produced an error. On success the row is reloaded, so the properties and cached
    /// fields reflect what is stored.
    /// </summary>
    public override OperationResponseList Save( bool skipValidation = false )
    {
      OperationResponseList response = null;
      IDataValidator validator = null;

      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          if( this.ExistsInDatabase )
          {
            #region Update

            response = new OperationResponseList( ModelOperation.Update, skipValidation, this );

            // PreSave runs before validation, so whatever it changes is already in place when the
            // validator and the dirty-column checks read the properties.
            PreSave( response, skipValidation );

            if( !skipValidation )
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate( ModelOperation.Update );
            }

            if( !response.IsError )
            {
              bool first = true;

              #region set cmdtext and parms

              // Set when at least one property differs from its cached value. If nothing changed,
              // no UPDATE runs, yet PostSave is still called further down.
              bool saveThisObject = false;
              // first stays true until the first changed column is appended; every later column is
              // prefixed with a comma. With Tagged and Inv_Tot changed the text becomes "SET
              // [Tagged]=@Tagged,[Inv_Tot]=@Inv_Tot".
              cmd.CommandText = "UPDATE [dbo].[ActsPay] SET ";

              // Tagged
              if( this.Tagged != _tagged )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Tagged]=@Tagged";
                SqlHelper.AddWithValue( cmd, "@Tagged", Tagged );
                saveThisObject = true;
                first = false;
              }

              // Inv_Num
              if( this.Inv_Num != _inv_Num )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Inv_Num]=@Inv_Num";
                // String values go through EvalSqlString and are sent as VarChar sized to the
                // column. Chk_Num, Chk_Act, Supplier and GSTTaxActCode follow the same pattern
                // below.
                SqlHelper.AddWithValue( cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString( false, true, Inv_Num ) );
                saveThisObject = true;
                first = false;
              }

              // Inv_Date
              if( this.Inv_Date != _inv_Date )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Inv_Date]=@Inv_Date";
                SqlHelper.AddWithValue( cmd, "@Inv_Date", Inv_Date );
                saveThisObject = true;
                first = false;
              }

              // Supplier
              if( this.Supplier != _supplier )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Supplier]=@Supplier";
                SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString( false, true, Supplier ) );
                saveThisObject = true;
                first = false;
              }

              // Due_Date
              if( this.Due_Date != _due_Date )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Due_Date]=@Due_Date";
                SqlHelper.AddWithValue( cmd, "@Due_Date", Due_Date );
                saveThisObject = true;
                first = false;
              }

              // Disc_Rate
              if( this.Disc_Rate != _disc_Rate )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Disc_Rate]=@Disc_Rate";
                SqlHelper.AddWithValue( cmd, "@Disc_Rate", Disc_Rate );
                saveThisObject = true;
                first = false;
              }

              // Discountable
              if( this.Discountable != _discountable )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Discountable]=@Discountable";
                SqlHelper.AddWithValue( cmd, "@Discountable", Discountable );
                saveThisObject = true;
                first = false;
              }

              // Inv_Tot
              if( this.Inv_Tot != _inv_Tot )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Inv_Tot]=@Inv_Tot";
                SqlHelper.AddWithValue( cmd, "@Inv_Tot", Inv_Tot );
                saveThisObject = true;
                first = false;
              }

              // Non_Disc
              if( this.Non_Disc != _non_Disc )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Non_Disc]=@Non_Disc";
                SqlHelper.AddWithValue( cmd, "@Non_Disc", Non_Disc );
                saveThisObject = true;
                first = false;
              }

              // Date_Paid
              if( this.Date_Paid != _date_Paid )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Date_Paid]=@Date_Paid";
                SqlHelper.AddWithValue( cmd, "@Date_Paid", Date_Paid );
                saveThisObject = true;
                first = false;
              }

              // Chk_Num
              if( this.Chk_Num != _chk_Num )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Chk_Num]=@Chk_Num";
                SqlHelper.AddWithValue( cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString( false, true, Chk_Num ) );
                saveThisObject = true;
                first = false;
              }

              // Status
              if( this.Status != _status )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Status]=@Status";
                // Status is sent as a one-character Char, matching its char(1) column, rather than
                // using a size constant.
                SqlHelper.AddWithValue( cmd, "@Status", SqlDbType.Char, 1, EvalSqlString( false, true, Status ) );
                saveThisObject = true;
                first = false;
              }

              // Chk_Act
              if( this.Chk_Act != _chk_Act )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Chk_Act]=@Chk_Act";
                SqlHelper.AddWithValue( cmd, "@Chk_Act", SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString( false, true, Chk_Act ) );
                saveThisObject = true;
                first = false;
              }

              // Trans_Date
              if( this.Trans_Date != _trans_Date )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Trans_Date]=@Trans_Date";
                SqlHelper.AddWithValue( cmd, "@Trans_Date", Trans_Date );
                saveThisObject = true;
                first = false;
              }

              // Source
              if( this.Source != _source )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Source]=@Source";
                SqlHelper.AddWithValue( cmd, "@Source", Source );
                saveThisObject = true;
                first = false;
              }

              // ERRM
              if( this.ERRM != _eRRM )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[ERRM]=@ERRM";
                SqlHelper.AddWithValue( cmd, "@ERRM", ERRM );
                saveThisObject = true;
                first = false;
              }

              // Origin
              if( this.Origin != _origin )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[Origin]=@Origin";
                SqlHelper.AddWithValue( cmd, "@Origin", Origin );
                saveThisObject = true;
                first = false;
              }

              // EditedAfterCosting
              if( this.EditedAfterCosting != _editedAfterCosting )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[EditedAfterCosting]=@EditedAfterCosting";
                SqlHelper.AddWithValue( cmd, "@EditedAfterCosting", EditedAfterCosting );
                saveThisObject = true;
                first = false;
              }

              // GSTIncluded
              if( this.GSTIncluded != _gSTIncluded )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[GSTIncluded]=@GSTIncluded";
                SqlHelper.AddWithValue( cmd, "@GSTIncluded", GSTIncluded );
                saveThisObject = true;
                first = false;
              }

              // GSTTaxActCode
              if( this.GSTTaxActCode != _gSTTaxActCode )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[GSTTaxActCode]=@GSTTaxActCode";
                SqlHelper.AddWithValue( cmd, "@GSTTaxActCode", SqlDbType.VarChar, GSTTAXACTCODE_SIZE, EvalSqlString( false, true, GSTTaxActCode ) );
                saveThisObject = true;
                first = false;
              }

              // GSTTaxRate
              if( this.GSTTaxRate != _gSTTaxRate )
              {
                cmd.CommandText += ( !first ? "," : "" ) + "[GSTTaxRate]=@GSTTaxRate";
                SqlHelper.AddWithValue( cmd, "@GSTTaxRate", GSTTaxRate );
                saveThisObject = true;
                first = false;
              }


              // The row is matched by SeqNum and also by the LastChangedDateTime loaded with it. A
              // null loaded value must be tested with IS NULL, because "=" never matches NULL in
              // SQL. If another save changed the row in the meantime, the WHERE clause matches no
              // row.
              cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
              SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
              if( !LastChangedDateTime.HasValue )
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
              }

              #endregion end set cmdtext and parms


              if( saveThisObject )
              {
                // The second argument is 1. The outcome, including any error, is stored in the
                // response under "Save".
                SqlResponse rsp = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );

                response.AddResult( "Save", rsp );

                if( !rsp.IsError )
                {
                  // A successful update reloads the row through Init. That refreshes the cached
                  // fields, so the columns just written are no longer treated as changed.
                  Refresh();
                }
              }


              PostSave( response, skipValidation );
            }


            #endregion
          }
          else
          {
            #region Insert

            response = new OperationResponseList( ModelOperation.Insert, skipValidation, this );

            PreSave( response, skipValidation );

            if( !skipValidation )
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate( ModelOperation.Insert );
            }

            if( !response.IsError )
            {
              #region set cmdtext and parms

              // All editable columns are inserted, whether or not they changed. SeqNum comes from
              // the identity, and the four audit columns are not supplied by this statement.
              cmd.CommandText = "INSERT INTO [dbo].[ActsPay] ";
              cmd.CommandText += "([Tagged]";
              cmd.CommandText += ",[Inv_Num]";
              cmd.CommandText += ",[Inv_Date]";
              cmd.CommandText += ",[Supplier]";
              cmd.CommandText += ",[Due_Date]";
              cmd.CommandText += ",[Disc_Rate]";
              cmd.CommandText += ",[Discountable]";
              cmd.CommandText += ",[Inv_Tot]";
              cmd.CommandText += ",[Non_Disc]";
              cmd.CommandText += ",[Date_Paid]";
              cmd.CommandText += ",[Chk_Num]";
              cmd.CommandText += ",[Status]";
              cmd.CommandText += ",[Chk_Act]";
              cmd.CommandText += ",[Trans_Date]";
              cmd.CommandText += ",[Source]";
              cmd.CommandText += ",[ERRM]";
              cmd.CommandText += ",[Origin]";
              cmd.CommandText += ",[EditedAfterCosting]";
              cmd.CommandText += ",[GSTIncluded]";
              cmd.CommandText += ",[GSTTaxActCode]";
              cmd.CommandText += ",[GSTTaxRate])";
              cmd.CommandText += " VALUES ";
              cmd.CommandText += "(@Tagged";
              cmd.CommandText += ",@Inv_Num";
              cmd.CommandText += ",@Inv_Date";
              cmd.CommandText += ",@Supplier";
              cmd.CommandText += ",@Due_Date";
              cmd.CommandText += ",@Disc_Rate";
              cmd.CommandText += ",@Discountable";
              cmd.CommandText += ",@Inv_Tot";
              cmd.CommandText += ",@Non_Disc";
              cmd.CommandText += ",@Date_Paid";
              cmd.CommandText += ",@Chk_Num";
              cmd.CommandText += ",@Status";
              cmd.CommandText += ",@Chk_Act";
              cmd.CommandText += ",@Trans_Date";
              cmd.CommandText += ",@Source";
              cmd.CommandText += ",@ERRM";
              cmd.CommandText += ",@Origin";
              cmd.CommandText += ",@EditedAfterCosting";
              cmd.CommandText += ",@GSTIncluded";
              cmd.CommandText += ",@GSTTaxActCode";
              cmd.CommandText += ",@GSTTaxRate";
              cmd.CommandText += ")";
              SqlHelper.AddWithValue( cmd, "@Tagged", Tagged );
              SqlHelper.AddWithValue( cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString( false, true, Inv_Num ) );
              SqlHelper.AddWithValue( cmd, "@Inv_Date", Inv_Date );
              SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString( false, true, Supplier ) );
              SqlHelper.AddWithValue( cmd, "@Due_Date", Due_Date );
              SqlHelper.AddWithValue( cmd, "@Disc_Rate", Disc_Rate );
              SqlHelper.AddWithValue( cmd, "@Discountable", Discountable );
              SqlHelper.AddWithValue( cmd, "@Inv_Tot", Inv_Tot );
              SqlHelper.AddWithValue( cmd, "@Non_Disc", Non_Disc );
              SqlHelper.AddWithValue( cmd, "@Date_Paid", Date_Paid );
              SqlHelper.AddWithValue( cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString( false, true, Chk_Num ) );
              SqlHelper.AddWithValue( cmd, "@Status", SqlDbType.Char, 1, EvalSqlString( false, true, Status ) );
              SqlHelper.AddWithValue( cmd, "@Chk_Act", SqlDbType.VarChar, CHK_ACT_SIZE, EvalSqlString( false, true, Chk_Act ) );
              SqlHelper.AddWithValue( cmd, "@Trans_Date", Trans_Date );
              SqlHelper.AddWithValue( cmd, "@Source", Source );
              SqlHelper.AddWithValue( cmd, "@ERRM", ERRM );
              SqlHelper.AddWithValue( cmd, "@Origin", Origin );
              SqlHelper.AddWithValue( cmd, "@EditedAfterCosting", EditedAfterCosting );
              SqlHelper.AddWithValue( cmd, "@GSTIncluded", GSTIncluded );
              SqlHelper.AddWithValue( cmd, "@GSTTaxActCode", SqlDbType.VarChar, GSTTAXACTCODE_SIZE, EvalSqlString( false, true, GSTTaxActCode ) );
              SqlHelper.AddWithValue( cmd, "@GSTTaxRate", GSTTaxRate );


              #endregion end set cmdtext and parms

              // Runs the insert and returns the new identity value in rsp.Identity.
              SqlResponse rsp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );

              response.AddResult( "Save", rsp );

              if( !rsp.IsError )
              {
                // SeqNum must be set before Refresh, because Refresh selects by SeqNum. Without
                // it, the reload would look for row 0 and find nothing.
                SeqNum = rsp.Identity;
                Refresh();
              }

              PostSave( response, skipValidation );
            }

            #endregion
          }
        }
      }
      catch( Exception ex )
      {
        // The response is null here if the exception occurred before it was created, for example
        // while obtaining the command. In that case a new one is built to carry the exception. Its
        // Update or Insert type is chosen from the current SeqNum, so an insert that already set
        // SeqNum before failing in Refresh is reported as Update.
        LOG.Error( ex );
        response = response ?? new OperationResponseList( this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
        response.AddResult( "Save", ex );
      }

      return response;
    }



    /// <summary>
    /// Re-reads this object's row by SeqNum and overwrites every property and cached field. It
    /// returns false when no row matches or the query throws, and in that case the current values
    /// are left as they were. It does not call AddOnInit.
    /// </summary>
    public override bool Refresh()
    {
      bool success = false;

      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY +
                            "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            if( rs.Read() )
            {
              Init( rs );
              success = true;
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        success = false;
      }

      return success;
    }



    #region Static Get Methods



    // for PK get
    public static ActsPay Get( int SeqNum )
    {
      ActsPay o = null;

      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY +
                            "WHERE [SeqNum]=@SeqNum";
          SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            if( rs.Read() )
            {
              o = new ActsPay( rs );
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        o = null;
      }

      return o;
    }



    // for PK get
    public static List<ActsPay> Get( List<int> SeqNum )
    {
      List<ActsPay> list = new List<ActsPay>();

      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          cmd.CommandText = BASE_QUERY +
                            "WHERE ";

          SqlHelper.AddSqlInClause<int>( cmd, "@Param", "[SeqNum]", SeqNum, false, false );

          using( SqlDataReader rs = cmd.ExecuteReader() )
          {
            while( rs.Read() )
            {
              list.Add( new ActsPay( rs ) );
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        list = new List<ActsPay>();
      }

      return list;
    }


    #endregion Static Get Methods



    /// <summary>
    /// Undoes unsaved edits by copying each cached field back into its property, SeqNum included.
    /// Afterwards Save sees no changed columns.
    /// </summary>
    public void ResetFromCached()
    {
      SeqNum = _seqNum;
      Tagged = _tagged;
      Inv_Num = _inv_Num;
      Inv_Date = _inv_Date;
      Supplier = _supplier;
      Due_Date = _due_Date;
      Disc_Rate = _disc_Rate;
      Discountable = _discountable;
      Inv_Tot = _inv_Tot;
      Non_Disc = _non_Disc;
      Date_Paid = _date_Paid;
      Chk_Num = _chk_Num;
      Status = _status;
      Chk_Act = _chk_Act;
      Trans_Date = _trans_Date;
      Source = _source;
      ERRM = _eRRM;
      Origin = _origin;
      EditedAfterCosting = _editedAfterCosting;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
      GSTIncluded = _gSTIncluded;
      GSTTaxActCode = _gSTTaxActCode;
      GSTTaxRate = _gSTTaxRate;
    }



    /// <summary>
    /// Deletes the row by SeqNum after optional validation. PostDelete receives the response
    /// whether or not the delete succeeded. Only on success are SeqNum and the audit fields
    /// cleared. The other values stay, so a later Save inserts them as a new row.
    /// </summary>
    public override OperationResponseList Delete( bool skipValidation = false )
    {
      OperationResponseList response = new OperationResponseList( ModelOperation.Delete, skipValidation, this );

      IDataValidator validator = null;

      try
      {
        using( SqlCommand cmd = DbLogon.SqlCommand )
        {
          if( !skipValidation )
          {
            validator = GetDataValidator();
            response.Validation = validator.Validate( ModelOperation.Delete );
          }

          if( !response.IsError )
          {
            #region set cmdtext and parms

            cmd.CommandText = "DELETE FROM [dbo].[ActsPay] WHERE [SeqNum]=@SeqNum";
            SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

            #endregion


            SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );

            response.AddResult( "Delete", rsp );

            PostDelete( response );

            if( !rsp.IsError )
            {
              // Setting SeqNum to 0 makes ExistsInDatabase false and turns the next Save into an
              // insert.
              SeqNum = _seqNum = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      }
      catch( Exception ex )
      {
        LOG.Error( ex );
        response.AddResult( "Delete", ex );
      }

      return response;
    }



    #region Equals/Hashcode/ToString



    public override string ToString()
    {
      return "ActsPay";
    }



    /// <summary>
    /// Identity is by SeqNum alone. Two unsaved instances, both with SeqNum 0, compare as equal
    /// even when their other values differ, and GetHashCode follows the same rule.
    /// </summary>
    public override bool Equals( object obj )
    {
      return ( obj != null &&
               obj is ActsPay &&
               ( ( ActsPay )obj ).SeqNum == this.SeqNum );
    }



    public override int GetHashCode()
    {
      return this.SeqNum.GetHashCode();
    }



    #endregion Equals/Hashcode/ToString



    #region Misc Helpers and SELECT fields constant



    /// <summary>
    /// Every read in this class starts from this text. The column order fixes the ordinals that
    /// Init reads, and the trailing space lets callers append "WHERE" directly. The SQL Server
    /// NOLOCK table hint reads without taking shared locks, so it can return rows that are not yet
    /// committed.
    /// </summary>
    internal static string BASE_QUERY =
      "SELECT [ActsPay].[SeqNum]"+
      ",[ActsPay].[Tagged]"+
      ",[ActsPay].[Inv_Num]"+
      ",[ActsPay].[Inv_Date]"+
      ",[ActsPay].[Supplier]"+
      ",[ActsPay].[Due_Date]"+
      ",[ActsPay].[Disc_Rate]"+
      ",[ActsPay].[Discountable]"+
      ",[ActsPay].[Inv_Tot]"+
      ",[ActsPay].[Non_Disc]"+
      ",[ActsPay].[Date_Paid]"+
      ",[ActsPay].[Chk_Num]"+
      ",[ActsPay].[Status]"+
      ",[ActsPay].[Chk_Act]"+
      ",[ActsPay].[Trans_Date]"+
      ",[ActsPay].[Source]"+
      ",[ActsPay].[ERRM]"+
      ",[ActsPay].[Origin]"+
      ",[ActsPay].[EditedAfterCosting]"+
      ",[ActsPay].[InsertedBy]"+
      ",[ActsPay].[InsertedDateTime]"+
      ",[ActsPay].[LastChangedBy]"+
      ",[ActsPay].[LastChangedDateTime]"+
      ",[ActsPay].[GSTIncluded]"+
      ",[ActsPay].[GSTTaxActCode]"+
      ",[ActsPay].[GSTTaxRate]"+
      " FROM [dbo].[ActsPay] WITH(NOLOCK) ";




    #endregion Misc Helpers and SELECT fields constant



  } // end ActsPay
}
