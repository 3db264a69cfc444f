using Zenlavo.Model.Validation;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using System.Data;
using static Zenlavo.Database.DbLogon;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    /// <summary>A simple data model mapping to a row of the InvLinkTable table
    /// in the database and all its data (by virtue of inheriting from AbstractModel.)</summary>
    /// <see cref="AbstractModel"/>
  public class InvLinkTable: AbstractModel
  {

    /// <summary>The Logger for this Model.</summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(InvLinkTable).FullName);

    /// <summary>The underlying database table name.</summary>
    public static readonly string TABLE = "InvLinkTable";


    /// <summary>The column name of the SeqNum field.</summary>
    public static readonly string CN_SeqNum = "SeqNum";
    /// <summary>The column name of the ProdType field.</summary>
    public static readonly string CN_ProdType = "ProdType";
    /// <summary>The column name of the Parent field.</summary>
    public static readonly string CN_Parent = "Parent";
    /// <summary>The column name of the Child field.</summary>
    public static readonly string CN_Child = "Child";
    /// <summary>The column name of the InsertedBy field.</summary>
    public static readonly string CN_InsertedBy = "InsertedBy";
    /// <summary>The column name of the InsertedDateTime field.</summary>
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    /// <summary>The column name of the LastChangedBy field.</summary>
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    /// <summary>The column name of the LastChangedDateTime field.</summary>
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


    /// <summary>The length of the InsertedBy field in characters.</summary>
    /// <see cref="InsertedBy" />
    public static readonly int INSERTEDBY_SIZE = 100;

    /// <summary>The length of the LastChangedBy field in characters.</summary>
    /// <see cref="LastChangedBy" />
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    


    #region Private variables

    /// <summary>The cached value for the SeqNum field.</summary>
    private int _seqNum;
    /// <summary>The cached value for the ProdType field.</summary>
    private string _prodType;
    /// <summary>The cached value for the Parent field.</summary>
    private int _parent;
    /// <summary>The cached value for the Child field.</summary>
    private int _child;
    /// <summary>The cached value for the InsertedBy field.</summary>
    private string _insertedBy;
    /// <summary>The cached value for the InsertedDateTime field.</summary>
    private DateTime? _insertedDateTime;
    /// <summary>The cached value for the LastChangedBy field.</summary>
    private string _lastChangedBy;
    /// <summary>The cached value for the LastChangedDateTime field.</summary>
    private DateTime? _lastChangedDateTime;

    #endregion

    #region Queries
    /// <summary>The base query to query all fields in the InvLinkTable table.</summary>
    internal static string BASE_QUERY = "SELECT [InvLinkTable].[SeqNum],[InvLinkTable].[ProdType],[InvLinkTable].[Parent],[InvLinkTable].[Child],[InvLinkTable].[InsertedBy],[InvLinkTable].[InsertedDateTime],[InvLinkTable].[LastChangedBy],[InvLinkTable].[LastChangedDateTime] FROM [dbo].[InvLinkTable] WITH(NOLOCK) ";
    #endregion

    #region Constructors
    
    /// <summary>Initializes a new instance of the InvLinkTable class.</summary>
    public InvLinkTable()
    {
      // Each property and its cached field start equal, so ResetFromCached and the change checks
      // in Save see no pending edits on a new instance.
      SeqNum = _seqNum = 0;
      ProdType = _prodType = "";
      Parent = _parent = 0;
      Child = _child = 0;
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }
    
    /// <summary>Initializes a new instance of the InvLinkTable class.</summary>
    public InvLinkTable(InvLinkTable invlinktable, bool clearPrimaryKey = true): this()
    {
      // With a null source the instance keeps the defaults from this() and AddOnInit(false) is not
      // called.
      if (invlinktable != null){
      // By default the key is cleared, so the copy has SeqNum 0 and its Save inserts a new row
      // instead of updating the source row.
      if (!clearPrimaryKey){
        SeqNum = _seqNum = invlinktable.SeqNum;
      }
      ProdType = _prodType = invlinktable.ProdType;
      Parent = _parent = invlinktable.Parent;
      Child = _child = invlinktable.Child;
      InsertedBy = _insertedBy = invlinktable.InsertedBy;
      InsertedDateTime = _insertedDateTime = invlinktable.InsertedDateTime;
      LastChangedBy = _lastChangedBy = invlinktable.LastChangedBy;
      LastChangedDateTime = _lastChangedDateTime = invlinktable.LastChangedDateTime;
      AddOnInit(false);
      }
    }
    
    /// <summary>Initializes a new instance of the InvLinkTable class.</summary>
    internal InvLinkTable(SqlDataReader rs): this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>Initialize the data members in the class with the reader (internal constructor use.)</summary>
    /// <param name="rs">The query results from our query.</param>
    private void Init(SqlDataReader rs)
    {
      // Column ordinals follow the column order of BASE_QUERY; changing that query means changing
      // these indexes too.
      SeqNum = _seqNum = rs.GetInt32(0);
      ProdType = _prodType = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      Parent = _parent = rs.GetInt32(2);
      Child = _child = rs.GetInt32(3);
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      InsertedDateTime = _insertedDateTime = rs.GetNullableDate(5);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
      LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(7);
    }
    /// <summary>Merges the specified invlinktable into this one (its
    /// settings win out).</summary>
    /// <param name="invlinktable">The InvLinkTable we're merging with this one.</param>
    public void Merge(InvLinkTable invlinktable)
    {
      // Only the properties change here, not the cached fields, so after a merge Save sees the
      // merged values as edits against the loaded row. SeqNum is never taken from the source.
      if (invlinktable != null){
      ProdType = invlinktable.ProdType;
      Parent = invlinktable.Parent;
      Child = invlinktable.Child;
      InsertedBy = invlinktable.InsertedBy;
      InsertedDateTime = invlinktable.InsertedDateTime;
      LastChangedBy = invlinktable.LastChangedBy;
      LastChangedDateTime = invlinktable.LastChangedDateTime;
      }
      // This runs even when the source is null.
      AddOnInit(false);
    }
    #endregion

    #region Public Properties
    /// <summary>Gets the SeqNum for this instance.</summary>
    /// <value>The SeqNum.</value>
    public int SeqNum { get; internal set; }
    /// <summary>Gets or sets the ProdType for this instance.</summary>
    /// <value>The ProdType.</value>
    public string ProdType { get; set; }
    /// <summary>Gets or sets the Parent for this instance.</summary>
    /// <value>The Parent.</value>
    public int Parent { get; set; }
    /// <summary>Gets or sets the Child for this instance.</summary>
    /// <value>The Child.</value>
    public int Child { get; set; }
    /// <summary>Gets the InsertedBy for this instance.</summary>
    /// <value>The InsertedBy.</value>
    public string InsertedBy { get; internal set; }
    /// <summary>Gets the InsertedDateTime for this instance.</summary>
    /// <value>The InsertedDateTime.</value>
    public DateTime? InsertedDateTime { get; internal set; }
    /// <summary>Gets the LastChangedBy for this instance.</summary>
    /// <value>The LastChangedBy.</value>
    public string LastChangedBy { get; internal set; }
    /// <summary>Gets the LastChangedDateTime for this instance.</summary>
    /// <value>The LastChangedDateTime.</value>
    public DateTime? LastChangedDateTime { get; internal set; }
    #endregion

    #region OverrideMethods
    /// <summary>returns true if the instance exists in the Database.</summary>
    /// <value>true if SeqNum Exists.</value>
    public override bool ExistsInDatabase {
      get {
        // A SeqNum of 0 means the row has not been inserted yet (or was deleted), since the
        // database assigns the key on insert.
        return SeqNum != 0;
      }
    }

    /// <summary>Returns true if a query save will cause an insert.</summary>
    /// <value>True for insert, false for update.</value>
    /// <see cref="AbstractModel.Save"/>
    public override bool IsInsert {
      get {
        return !ExistsInDatabase;
      }
    }

    /// <summary>Gets the default name to use when looking up this object.</summary>
    /// <value>The suggested i18n lookup for this instance.</value>
    public override string DefaultFriendlyIdentity {
      get {
        return SeqNum.ToString();
      }
    }

    /// <summary>Gets the default name to use when looking up this object's type.</summary>
    /// <value>The suggested i18n type lookup for this instance.</value>
    public override string DefaultFriendlyName {
      get {
        return TABLE;
      }
    }

    /// <summary>Saves this instance (and all of its member objects) to the database.</summary>
    /// <param name="skipValidation">if set to <c>true</c> skip validation.</param>
    /// <returns>OperationResponseList.</returns>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList ret = null;
      IDataValidator validator = null;
      try{
       using (SqlCommand cmd = DbLogon.SqlCommand)
       {
       if (ExistsInDatabase){
        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
        PreSave(ret, skipValidation);
        if (!skipValidation){
          validator = GetDataValidator();
          ret.Validation = validator.Validate(ModelOperation.Update);
        }
        if (!ret.IsError){
        bool first = true;
        bool needsUpdate = false;
        cmd.CommandText = "UPDATE [dbo].[InvLinkTable] SET ";
      // Only fields that differ from the cached values loaded from the database go into the SET
      // list; InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are never
      // written here.
      if (ProdType != _prodType)
      {
        cmd.CommandText += (first? "": ",") + "[ProdType]=@ProdType";
          cmd.AddWithValue("@ProdType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, ProdType));
        needsUpdate = true;
        first = false;
      }
      if (Parent != _parent)
      {
        cmd.CommandText += (first? "": ",") + "[Parent]=@Parent";
          cmd.AddWithValue("@Parent", Parent);
        needsUpdate = true;
        first = false;
      }
      if (Child != _child)
      {
        cmd.CommandText += (first? "": ",") + "[Child]=@Child";
          cmd.AddWithValue("@Child", Child);
        needsUpdate = true;
        first = false;
      }

        // The WHERE clause also matches the LastChangedDateTime value loaded with this instance,
        // so the update only touches the row if nobody changed it since it was read;
        // ExecuteUpdateWithErrorReporting is told to expect exactly 1 affected row.
        cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
        cmd.AddWithValue("@SeqNum", SeqNum);
        // A NULL column never equals a parameter in SQL, so a never-changed row has to be matched
        // with IS NULL instead of =@LastChangedDateTime.
        if (LastChangedDateTime == null)
        {
          cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
        }
        else
        {
          cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
          cmd.AddWithValue("@LastChangedDateTime", (DateTime) LastChangedDateTime);
        }
        // If no editable field differs from its cached value, no statement is sent and no Refresh
        // happens, although PostSave still runs.
        if (needsUpdate){
          SqlResponse updateResponse = cmd.ExecuteUpdateWithErrorReporting(1);
          ret.AddResult("Save", updateResponse);
          if (!updateResponse.IsError){
    // Reloading picks up the new LastChangedDateTime and resets the cached values, so the next
    // Save compares against this saved state and not the old one.
    Refresh();
          }
        }
        PostSave(ret, skipValidation);
        }
      }else{ // Else if(ExistsInDatabase)
        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
        PreSave(ret, skipValidation);
        if (!skipValidation){
          validator = GetDataValidator();
          ret.Validation = validator.Validate(ModelOperation.Insert);
        }
        if (!ret.IsError){
      // SeqNum and the audit columns are left out of the insert and filled in by the database,
      // then read back by Refresh.
      cmd.CommandText = "INSERT INTO [dbo].[InvLinkTable] ([ProdType],[Parent],[Child])" +
      " VALUES (@ProdType,@Parent,@Child)";
      cmd.AddWithValue("@ProdType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, ProdType));
      cmd.AddWithValue("@Parent", Parent);
      cmd.AddWithValue("@Child", Child);

        SqlResponse insertResponse = cmd.ExecuteInsertWithIdentityWithErrorReporting();
        ret.AddResult("Save", insertResponse);
        if (!insertResponse.IsError){
        // The new identity must be set before Refresh, which loads the row by SeqNum; with SeqNum
        // still 0 nothing would be found.
        SeqNum = insertResponse.Identity;
          Refresh();
        }
        PostSave(ret, skipValidation);
        }
      } // End else Insert
      } // end sqlcommand usage
      } catch(Exception ex){
        LOG.Error(ex);
        // If the exception is thrown before ret is assigned, a list is created here to
        // carry it.
        if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        ret.AddResult("Save", ex);
      }
      return ret;
    }

    /// <summary>Refresh all data from the database for this instance.</summary>
    /// <returns>true if data is found for this instance.</returns>
    public override bool Refresh()
    {
      bool ret = false;
      try{
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {

        // The loaded row overwrites both properties and cached values, discarding unsaved edits.
        // If no row matches, nothing is changed and false is returned.
        cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
        cmd.AddWithValue("@SeqNum", SeqNum);
        using (SqlDataReader rs = cmd.ExecuteReader())
        {
          if (rs.Read()){
            Init(rs);
            ret = true;
          }
        }
      } 
      }catch(Exception exc){
        LOG.Error(exc);
        // Errors are logged and reported as "not found", so callers cannot tell a missing row from
        // a failed query.
        ret = false;
      }
      return ret;
    }

    #region Static Getters
    /// <summary>Returns an object bound to row requested in the underlying
    /// database based on the SeqNum query.</summary>
    /// <param name="SeqNum">The requested SeqNum.</param>
    public static InvLinkTable Get(int SeqNum)
    {
      InvLinkTable ret = null;
      try{
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {

        cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
        cmd.AddWithValue("@SeqNum", SeqNum);
        using (SqlDataReader rs = cmd.ExecuteReader())
        {
          if (rs.Read())
          {
            ret = new InvLinkTable(rs);
          }
        }
      } 
      }catch(Exception exc){
        LOG.Error(exc);
        // A failed query and a missing row both give null.
        ret = null;
      }
      return ret;
    }


    /// <summary>Returns all the instances that exist in the underlying database query.</summary>
    /// <returns>A List of InvLinkTable objects.</returns>
    public static List<InvLinkTable> Get(List<int> SeqNum)
    {
      List<InvLinkTable> ret = new List<InvLinkTable>();
      try{
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {

        cmd.CommandText = BASE_QUERY + "WHERE " ;
        // This appends the IN list over SeqNum to the WHERE text, one parameter per value.
        cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
      using (SqlDataReader rs = cmd.ExecuteReader())
      {

      while (rs.Read())
      {
        ret.Add(new InvLinkTable(rs));
      }
      }
      }
      }catch(Exception exc){
        LOG.Error(exc);
        // On any error the partial result is dropped and an empty list returned.
        ret = new List<InvLinkTable>();
      }
      return ret;
    }
    #endregion
    /// <summary>Resets the data in this object with the values originally
    /// contained in it when constructed or last loaded.</summary>
    public void ResetFromCached()
    {
      // The cached values are those from construction, the last Init or the last Delete, not from
      // Merge.
      SeqNum = _seqNum;
      ProdType = _prodType;
      Parent = _parent;
      Child = _child;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }
    /// <summary>Deletes the instance and all member objects from the database.</summary>
    /// <param name="skipValidation">Whether to skip data validation.</param>
    /// <returns>OperationResponseList.</returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try{
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        if (!skipValidation){
          validator = GetDataValidator();
          ret.Validation = validator.Validate(ModelOperation.Delete);
        }
        if (!ret.IsError){
        cmd.CommandText = "DELETE FROM [dbo].[InvLinkTable] WHERE [SeqNum]=@SeqNum";
        cmd.AddWithValue("@SeqNum", SeqNum);

        SqlResponse deleteResponse = cmd.ExecuteDeleteWithErrorReporting();
        ret.AddResult("Delete", deleteResponse);
        // PostDelete runs whether or not the delete itself reported an error.
        PostDelete(ret);
        // After a successful delete SeqNum is 0, so ExistsInDatabase is false and a later Save
        // would insert the remaining ProdType, Parent and Child as a new row.
        if (!deleteResponse.IsError){
       
        //Clear PK and other db populated vars!
        SeqNum = _seqNum = 0;
        InsertedBy = _insertedBy = "";
        InsertedDateTime = _insertedDateTime = null;
        LastChangedBy = _lastChangedBy = "";
        LastChangedDateTime = _lastChangedDateTime = null;
        }
        }
      }
      }catch(Exception exc){
        LOG.Error(exc);
        ret.AddResult("Delete", exc);
      }
      return ret;
    }

    /// <summary>Returns the name of this type.</summary>
    /// <returns>The type name.</returns>
    public override string ToString()
    {
      return "InvLinkTable";
    }
    
    public override bool Equals(object obj)
    {
      // Equality is by SeqNum alone, so all unsaved instances (SeqNum 0) are equal to each other.
      return obj != null && obj is InvLinkTable && ((InvLinkTable)obj).SeqNum == SeqNum;
    }
    
    public override int GetHashCode()
    {
      // Matches Equals, which compares only SeqNum; changing SeqNum while the instance is a key in
      // a hash set or dictionary loses it there.
      return SeqNum.GetHashCode();
    }
    #endregion


  }

}
