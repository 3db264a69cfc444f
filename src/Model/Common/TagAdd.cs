using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using NLog;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
  public class TagAdd : AbstractModel
  {
    private static readonly Logger LOG = LogManager.GetLogger(typeof(TagAdd).FullName);
    public static readonly string TABLE = "TagAdd";
    public static readonly string CN_SysID = "SysID";
    public static readonly string CN_InvNum = "InvNum";
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_MSRP = "MSRP";
    public static readonly string CN_Retail = "Retail";
    public static readonly string CN_DotColor = "DotColor";
    public static readonly string CN_CTN_EA = "CTN_EA";
    public static readonly string CN_CTN_SF = "CTN_SF";
    public static readonly string CN_CTN_SellPrice = "CTN_SellPrice";
    public static readonly string CN_SpecialMessage = "SpecialMessage";
    public static readonly string CN_Extra = "Extra";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    //
    //Column size variables.
    //
    public static readonly int EXTRA_SIZE = 198; //varchar 198
    public static readonly int INSERTEDBY_SIZE = 100; //char 100
    public static readonly int LASTCHANGEDBY_SIZE = 100; //char 100

    /// <summary>
    /// WITH(NOLOCK) reads may see uncommitted data; every query in this class appends its WHERE
    /// clause after the trailing space.
    /// </summary>
    internal static string BASE_QUERY = "SELECT " +
      "[TagAdd].[SysID]," +
      "[TagAdd].[InvNum]," +
      "[TagAdd].[SeqNum]," +
      "[TagAdd].[MSRP]," +
      "[TagAdd].[Retail]," +
      "[TagAdd].[DotColor]," +
      "[TagAdd].[CTN_EA]," +
      "[TagAdd].[CTN_SF]," +
      "[TagAdd].[CTN_SellPrice]," +
      "[TagAdd].[SpecialMessage]," +
      "[TagAdd].[Extra]," +
      "[TagAdd].[InsertedBy]," +
      "[TagAdd].[InsertedDateTime]," +
      "[TagAdd].[LastChangedBy]," +
      "[TagAdd].[LastChangedDateTime] " +
      "FROM [dbo].[TagAdd] WITH(NOLOCK) ";

    //
    // Primary Keys.
    //
    private int _sysID = 0; //  [PK: int]

    //
    // Define column member variables.
    //
    private string _invNum;   // [char(12)]
    private int _seqNum = 0;   // [int]
    private double _mSRP = 0;   // [float]
    private double _retail = 0;   // [float]
    private bool _dotColor = false;   // [bit]
    private string _cTN_EA;   // [char(15)]
    private string _cTN_SF;   // [char(15)]
    private double _cTN_SellPrice = 0;   // [float]
    private bool _specialMessage = false;   // [bit]
    private string _extra;   // [varchar(198)]
    private string _insertedBy;   // [char(100)]
    private DateTime? _insertedDateTime;   // [datetime]
    private string _lastChangedBy;   // [char(100)]
    private DateTime? _lastChangedDateTime;   // [datetime]

    // Construct an empty object.
    public TagAdd()
    {
      //
      // Initialize Primary Key(s).
      //
      SysID = _sysID = 0;

      //
      // Initialize Column variables.
      //
      InvNum = _invNum = "";
      SeqNum = _seqNum = 0;
      MSRP = _mSRP = 0;
      Retail = _retail = 0;
      DotColor = _dotColor = false;
      CTN_EA = _cTN_EA = "";
      CTN_SF = _cTN_SF = "";
      CTN_SellPrice = _cTN_SellPrice = 0;
      SpecialMessage = _specialMessage = false;
      Extra = _extra = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;

      AddOnInit(true);
    }

    // Copy Constructor
    public TagAdd(TagAdd tagadd, bool clearPrimaryKey = true)
        : this()
    {
      if (tagadd != null)
      {
        //
        // Don't copy the primary key if the clearPrimaryKey flag is set.
        //
        if (clearPrimaryKey == false)
        {
          // With the default clearPrimaryKey of true, SysID stays 0, so the copy reports
          // ExistsInDatabase as false and Save inserts it as a new row.
          SysID = _sysID = tagadd.SysID;
        }

        InvNum = _invNum = tagadd.InvNum;
        SeqNum = _seqNum = tagadd.SeqNum;
        MSRP = _mSRP = tagadd.MSRP;
        Retail = _retail = tagadd.Retail;
        DotColor = _dotColor = tagadd.DotColor;
        CTN_EA = _cTN_EA = tagadd.CTN_EA;
        CTN_SF = _cTN_SF = tagadd.CTN_SF;
        CTN_SellPrice = _cTN_SellPrice = tagadd.CTN_SellPrice;
        SpecialMessage = _specialMessage = tagadd.SpecialMessage;
        Extra = _extra = tagadd.Extra;
        InsertedBy = _insertedBy = tagadd.InsertedBy;
        InsertedDateTime = _insertedDateTime = tagadd.InsertedDateTime;
        LastChangedBy = _lastChangedBy = tagadd.LastChangedBy;
        LastChangedDateTime = _lastChangedDateTime = tagadd.LastChangedDateTime;

        // AddOnInit(true) has already run through this(); a non-null source then triggers it a
        // second time with false.
        AddOnInit(false);
      }
    }

    // Internal constructor for making the Model from a SqlDataReader (ResultSet)
    internal TagAdd(SqlDataReader rs)
        : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    private void Init(SqlDataReader rs)
    {
      // The ordinals 0 to 14 follow the column order of BASE_QUERY; adding or reordering a column
      // there means shifting every index here.
      SysID = _sysID = rs.GetInt32(0);
      InvNum = _invNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      SeqNum = _seqNum = rs.GetInt32(2);
      MSRP = _mSRP = rs.GetDouble(3);
      Retail = _retail = rs.GetDouble(4);
      // The bit columns are read with GetBoolean.
      DotColor = _dotColor = rs.GetBoolean(5);
      CTN_EA = _cTN_EA = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      CTN_SF = _cTN_SF = Utilities.EvalStringIgnoreTab(rs.GetString(7));
      CTN_SellPrice = _cTN_SellPrice = rs.GetDouble(8);
      SpecialMessage = _specialMessage = rs.GetBoolean(9);
      Extra = _extra = Utilities.EvalStringIgnoreTab(rs.GetString(10));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
      // The datetime columns can be NULL, so they go through a nullable read instead of
      // GetDateTime.
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
    }

    /*
         Method: ResetFromCached()
                 Reset member variables from cached variables.  This is used
                 to discard changes to public properties and reset them to
                 to the values of an item cached in memory, during a Refresh().
      */
    public void ResetFromCached()
    {
      // Each property is set from its cached field, which holds the value last loaded from or
      // written to the database; edits made since then are discarded.
      SysID = _sysID;
      InvNum = _invNum;
      SeqNum = _seqNum;
      MSRP = _mSRP;
      Retail = _retail;
      DotColor = _dotColor;
      CTN_EA = _cTN_EA;
      CTN_SF = _cTN_SF;
      CTN_SellPrice = _cTN_SellPrice;
      SpecialMessage = _specialMessage;
      Extra = _extra;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    /*
         Method: Merge(item)
                 Copies an item (does not include primary key as key fields should not change).

                 This will copy only the public properties and apply them to a found item.
      */
    public void Merge(TagAdd tagadd)
    {
      // Only the public properties change; the cached fields stay as they were, so the next Save
      // sees every differing column as a change and includes it in the UPDATE.
      if (tagadd != null)
      {
        InvNum = tagadd.InvNum;
        SeqNum = tagadd.SeqNum;
        MSRP = tagadd.MSRP;
        Retail = tagadd.Retail;
        DotColor = tagadd.DotColor;
        CTN_EA = tagadd.CTN_EA;
        CTN_SF = tagadd.CTN_SF;
        CTN_SellPrice = tagadd.CTN_SellPrice;
        SpecialMessage = tagadd.SpecialMessage;
        Extra = tagadd.Extra;
        InsertedBy = tagadd.InsertedBy;
        InsertedDateTime = tagadd.InsertedDateTime;
        LastChangedBy = tagadd.LastChangedBy;
        LastChangedDateTime = tagadd.LastChangedDateTime;
      }

      // AddOnInit(false) runs even when tagadd is null.
      AddOnInit(false);
    }

    //
    // Define Public Properties.
    //
    public int SysID { get; internal set; }   // PK [int] 
    public string InvNum { get; set; }   // [char(12)] 
    public int SeqNum { get; set; }   // [int] 
    public double MSRP { get; set; }   // [float] 
    public double Retail { get; set; }   // [float] 
    public bool DotColor { get; set; }   // [bit] 
    public string CTN_EA { get; set; }   // [char(15)] 
    public string CTN_SF { get; set; }   // [char(15)] 
    public double CTN_SellPrice { get; set; }   // [float] 
    public bool SpecialMessage { get; set; }   // [bit] 
    public string Extra { get; set; }   // [varchar(198)] 
    public string InsertedBy { get; internal set; }   // [char(100)] 
    public DateTime? InsertedDateTime { get; internal set; }   // [datetime] 
    public string LastChangedBy { get; internal set; }   // [char(100)] 
    public DateTime? LastChangedDateTime { get; internal set; }   // [datetime] 

    /*
         Property: ExistsInDatabase()
                   Returns true if the item exists in the database (gets set
                   to true for a successful Refresh() or Save()).
      */
    public override bool ExistsInDatabase
    {
      // A SysID of 0 is the marker for "not yet saved"; the constructors start at 0 and a
      // successful Delete resets it to 0.
      get
      {
        //
        // Exists if all the primary key fields are filled in.
        //
        return SysID != 0;
      }
    }

    /*
         Property: IsInsert()
                   Returns true if this item is not ExistsInDatabase
                   (i.e., will use an Insert instead of an Update in Save)
                   for certain operations.
      */
    public override bool IsInsert
    {
      get
      {
        return ExistsInDatabase == false;
      }
    }

    /*
         Function: Save()
                   UPSERT - If ExistsInDatabase, then perform UPDATE-LOGIC
                   otherwise, perform INSERT-LOGIC. If a validator exists
                   perform validation for insert and do not insert unless
                   IsValid.

                   Also, this function will not update if all the primary key columns
                   are not filled in.
      */
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList response = null;
      IDataValidator validator = null;

      try
      {
        using (SqlCommand DbCmd = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase) // Update
          {
            response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(response, skipValidation);
            //
            // Perform Validation.
            //
            if (skipValidation == false)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Update);
            }

            if (response.IsError == false)
            {
              // Only columns whose property differs from the cached field are written, so
              // concurrent edits to other columns are not overwritten and an unchanged record
              // costs no database call.
              bool firstSetting = true;
              bool dataChanging = false;
              //
              // Initialize the SQL Statement.
              //
              DbCmd.CommandText = "UPDATE [dbo].[TagAdd] SET ";

              //
              // Check each column for change, if so, then issue an update for the change.
              //
              if (InvNum != _invNum)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[InvNum]=@InvNum";
                SqlHelper.AddWithValue(DbCmd, "@InvNum", SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, InvNum));
                dataChanging = true;
                firstSetting = false;
              }
              if (SeqNum != _seqNum)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(DbCmd, "@SeqNum", SeqNum);
                dataChanging = true;
                firstSetting = false;
              }
              if (MSRP != _mSRP)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[MSRP]=@MSRP";
                SqlHelper.AddWithValue(DbCmd, "@MSRP", MSRP);
                dataChanging = true;
                firstSetting = false;
              }
              if (Retail != _retail)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[Retail]=@Retail";
                SqlHelper.AddWithValue(DbCmd, "@Retail", Retail);
                dataChanging = true;
                firstSetting = false;
              }
              if (DotColor != _dotColor)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[DotColor]=@DotColor";
                SqlHelper.AddWithValue(DbCmd, "@DotColor", DotColor);
                dataChanging = true;
                firstSetting = false;
              }
              if (CTN_EA != _cTN_EA)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[CTN_EA]=@CTN_EA";
                SqlHelper.AddWithValue(DbCmd, "@CTN_EA", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, CTN_EA));
                dataChanging = true;
                firstSetting = false;
              }
              if (CTN_SF != _cTN_SF)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[CTN_SF]=@CTN_SF";
                SqlHelper.AddWithValue(DbCmd, "@CTN_SF", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, CTN_SF));
                dataChanging = true;
                firstSetting = false;
              }
              if (CTN_SellPrice != _cTN_SellPrice)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[CTN_SellPrice]=@CTN_SellPrice";
                SqlHelper.AddWithValue(DbCmd, "@CTN_SellPrice", CTN_SellPrice);
                dataChanging = true;
                firstSetting = false;
              }
              if (SpecialMessage != _specialMessage)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[SpecialMessage]=@SpecialMessage";
                SqlHelper.AddWithValue(DbCmd, "@SpecialMessage", SpecialMessage);
                dataChanging = true;
                firstSetting = false;
              }
              // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are never
              // written here; their values come back from the database through Refresh().
              if (Extra != _extra)
              {
                DbCmd.CommandText += (firstSetting == false ? "," : "") + "[Extra]=@Extra";
                SqlHelper.AddWithValue(DbCmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Extra));
                dataChanging = true;
                firstSetting = false;
              }
              //
              // If there is any changes, then finish the SQL and execute.
              //
              DbCmd.CommandText += " WHERE [SysID]=@SysID ";
              SqlHelper.AddWithValue(DbCmd, "@SysID", SysID);
              if (LastChangedDateTime == null)
              {
                DbCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                DbCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(DbCmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // When no tracked column differs, the command text is left as "UPDATE ... SET  WHERE
              // ..." and is never executed; PostSave still runs, so callers see a successful save
              // with no "Save" result.
              if (dataChanging == true)
              {
                // The 1 is passed as the expected row count, so a concurrent change that makes the
                // WHERE clause match nothing is reported through the response rather than silently
                // ignored.
                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(DbCmd, 1);
                response.AddResult("Save", sqlResponse);

                if (sqlResponse.IsError == false)
                {
                  //
                  // Refresh Data.
                  //
                  Refresh();
                }
              }

              PostSave(response, skipValidation);
            }
          }
          else // Insert
          {
            //
            // Perform Pre-Save Processing.
            //
            response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(response, skipValidation);
            //
            // Perform Validation.
            //
            if (skipValidation == false)
            {
              validator = GetDataValidator();
              response.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (response.IsError == false)
            {
              //
              // Perform the INSERT.
              //
              DbCmd.CommandText = "INSERT INTO " +
                "[dbo].[TagAdd] (" +
                "[InvNum]," +
                "[SeqNum]," +
                "[MSRP]," +
                "[Retail]," +
                "[DotColor]," +
                "[CTN_EA]," +
                "[CTN_SF]," +
                "[CTN_SellPrice]," +
                "[SpecialMessage]," +
                "[Extra]" +
                ") VALUES " +
                "(@InvNum,@SeqNum,@MSRP,@Retail,@DotColor,@CTN_EA,@CTN_SF,@CTN_SellPrice,@SpecialMessage,@Extra)";
              SqlHelper.AddWithValue(DbCmd, "@InvNum", SqlDbType.Char, 12, AbstractBaseModel.EvalSqlString(false, true, InvNum));
              SqlHelper.AddWithValue(DbCmd, "@SeqNum", SeqNum);
              SqlHelper.AddWithValue(DbCmd, "@MSRP", MSRP);
              SqlHelper.AddWithValue(DbCmd, "@Retail", Retail);
              SqlHelper.AddWithValue(DbCmd, "@DotColor", DotColor);
              SqlHelper.AddWithValue(DbCmd, "@CTN_EA", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, CTN_EA));
              SqlHelper.AddWithValue(DbCmd, "@CTN_SF", SqlDbType.Char, 15, AbstractBaseModel.EvalSqlString(false, true, CTN_SF));
              SqlHelper.AddWithValue(DbCmd, "@CTN_SellPrice", CTN_SellPrice);
              SqlHelper.AddWithValue(DbCmd, "@SpecialMessage", SpecialMessage);
              SqlHelper.AddWithValue(DbCmd, "@Extra", SqlDbType.VarChar, EXTRA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Extra));

              SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(DbCmd);
              response.AddResult("Save", sqlResponse);

              if (sqlResponse.IsError == false)
              {
                // The identity must be set before Refresh(), which queries by SysID; while it is
                // still 0 no row would be found.
                SysID = sqlResponse.Identity;
                //
                // Refresh Data.
                //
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
        // If the exception is thrown before the OperationResponseList is created, for
        // example while obtaining the command, a list is created here to carry it.
        if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        response.AddResult("Save", ex);
      }

      return response;
    }

    //
    //Function: Refresh()
    //          Re-Queries the database, populating all member variables.
    //          Returns true if database read is successful.
    //
    // Note: Do not clear existing items in list as this is called after updates.
    //
    public override bool Refresh()
    {
      bool retVal = false;

      try
      {
        //
        // Get a dbCommand
        //
        using (SqlCommand DbCmd = DbLogon.SqlCommand)
        {
          //
          // Perform the Query.
          //
          DbCmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
          SqlHelper.AddWithValue(DbCmd, "@SysID", SysID);

          //
          // Execute.
          //
          using (SqlDataReader sqlReader = DbCmd.ExecuteReader())
          {
            // When no row matches, the object is left unchanged and false is returned; a database
            // error also returns false after logging.
            if (sqlReader.Read())
            {
              //
              // Load the member variables from the database.
              //
              Init(sqlReader);

              //
              // Unconditionally set the return to TRUE.
              //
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

    /*
         Function: Get()
                   Returns one item populated from the database.

                   Returns Null if not found of a database error occurs.
      */
    public static TagAdd Get(int SysID)
    {
      TagAdd retVal = null;

      try
      {
        using (SqlCommand DbCmd = DbLogon.SqlCommand)
        {
          DbCmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
          SqlHelper.AddWithValue(DbCmd, "@SysID", SysID);

          using (SqlDataReader sqlReader = DbCmd.ExecuteReader())
          {
            // A missing row and a database error both give null, so callers cannot tell them apart
            // from the return value.
            if (sqlReader.Read())
            {
              retVal = new TagAdd(sqlReader);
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

    /*
         Function: Get()
                   Returns a list of items populated from the database.
      */
    public static List<TagAdd> Get(List<int> SysID)
    {
      List<TagAdd> retVal = new List<TagAdd>();

      try
      {
        using (SqlCommand DbCmd = DbLogon.SqlCommand)
        {
          DbCmd.CommandText = BASE_QUERY + "WHERE ";
          // The IN clause is built from the supplied list; rows missing from the table are simply
          // absent from the result, and on error an empty list is returned rather than null.
          SqlHelper.AddSqlInClause(DbCmd, "@Param", "[SysID]", SysID, false);

          using (SqlDataReader sqlReader = DbCmd.ExecuteReader())
          {
            while (sqlReader.Read())
            {
              retVal.Add(new TagAdd(sqlReader));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new List<TagAdd>();
      }

      return retVal;
    }

    /*
         Function: Delete()
                   Deletes the current item from the database based on
                   the primary key(s).

                   Returns an OperationResponseList, with the results from the operation.
   
                   Note that you must check ExistsOnDatabase after, to see if a row was
                   actually deleted.
      */
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      //
      // Prepare to collect results.
      //
      OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

      IDataValidator validator = null;

      try
      {
        using (SqlCommand DbCmd = DbLogon.SqlCommand)
        {
          //
          // Perform Validation.
          //
          if (skipValidation == false)
          {
            validator = GetDataValidator();
            response.Validation = validator.Validate(ModelOperation.Delete);
          }

          if (response.IsError == false)
          {

            //
            // Prepare the database statement.
            //
            DbCmd.CommandText = "DELETE FROM [dbo].[TagAdd] WHERE [SysID]=@SysID";
            SqlHelper.AddWithValue(DbCmd, "@SysID", SysID);

            //
            // Execute.
            //
            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(DbCmd);
            response.AddResult("Delete", sqlResponse);

            //
            // Post-Delete Logic
            //
            PostDelete(response);

            if (sqlResponse.IsError == false)
            {
              // Only the key and the audit fields are cleared, so the remaining values can be
              // saved again as a new row, which Save will insert because SysID is now 0.
              SysID = _sysID = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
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

    public override string ToString()
    {
      return TABLE;
    }

    public override bool Equals(object obj)
    {
      // Equality and the hash code depend on SysID alone, so all unsaved records (SysID 0) compare
      // equal and share one hash; saving changes the hash of an object already placed in a set or
      // dictionary.
      return obj != null && obj is TagAdd && ((TagAdd)obj).SysID == SysID;
    }

    public override int GetHashCode()
    {
      return SysID.GetHashCode();
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        return SysID.ToString();
      }
    }

    public override string DefaultFriendlyName
    {
      get
      {
        return TagAdd.TABLE;
      }
    }

    /// <summary>
    /// Only the public properties are set, so the cached fields keep their empty defaults; this
    /// does not matter for the first Save, which is an insert.
    /// </summary>
    public TagAdd(ItemTag itemTag)
      : this()
    {
      InvNum = itemTag.Item_Num;
      SeqNum = itemTag.SeqNum;
      Extra = "";
    }

    public TagAdd(RollTag rollTag)
  : this()
    {
      InvNum = rollTag.Roll_Num;
      // Roll tags always take sequence number 0.
      SeqNum = 0;
      Extra = "";
    }
  }
}
