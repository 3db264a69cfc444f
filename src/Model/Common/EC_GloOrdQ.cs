/*
 * Maps rows of the EC_GloOrdQ table to objects that can be loaded, edited, saved and deleted.
 * Every column has a public property and a private shadow field holding the value last read from
 * or written to the database. Save compares each property with its shadow to build an UPDATE of
 * only the changed columns, or INSERTs when SysID is 0, and then calls Refresh so that Init
 * overwrites both properties and shadows with the stored row. Get and Refresh fill instances
 * through Init, which reads columns by position from BASE_QUERY, so the two must stay in the same
 * column order.
 */
#pragma warning disable CS1591
#region Using Directives

using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
#endregion

namespace Zenlavo.Model.Common
{
	// Table Name: EC_GloOrdQ
  public class EC_GloOrdQ : AbstractModel
	{
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_GloOrdQ).FullName);
    // FieldInfo
    public static readonly string TABLE = "EC_GloOrdQ";
		public static readonly string CN_SysID = "SysID";
		public static readonly string CN_InvNum = "InvNum";
		public static readonly string CN_LineNum = "LineNum";
		public static readonly string CN_ItemNum = "ItemNum";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_CutDed = "CutDed";
		public static readonly string CN_QSeq = "QSeq";
		public static readonly string CN_AmtOrd = "AmtOrd";
		public static readonly string CN_AmtRec = "AmtRec";
		public static readonly string CN_AP_InvNum = "AP_InvNum";
		public static readonly string CN_AP_Supplier = "AP_Supplier";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// Column order here fixes the ordinals Init reads (SysID at 0 through LastChangedDateTime at
    /// 14); adding or moving a column means changing Init to match. WITH(NOLOCK) lets reads run
    /// without taking shared locks on the table.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [EC_GloOrdQ].[SysID],[EC_GloOrdQ].[InvNum],[EC_GloOrdQ].[LineNum],[EC_GloOrdQ].[ItemNum],[EC_GloOrdQ].[SeqNum],[EC_GloOrdQ].[CutDed],[EC_GloOrdQ].[QSeq],[EC_GloOrdQ].[AmtOrd],[EC_GloOrdQ].[AmtRec],[EC_GloOrdQ].[AP_InvNum],[EC_GloOrdQ].[AP_Supplier],[EC_GloOrdQ].[InsertedBy],[EC_GloOrdQ].[InsertedDateTime],[EC_GloOrdQ].[LastChangedBy],[EC_GloOrdQ].[LastChangedDateTime] FROM [dbo].[EC_GloOrdQ] WITH(NOLOCK) ";

		#region Model
    /// <summary>
    /// Properties and shadows start equal, with SysID 0, so ExistsInDatabase is false and a first
    /// Save inserts.
    /// </summary>
    public EC_GloOrdQ()
    {
      SysID = _sysID = 0;
      InvNum = _invNum = "";
      LineNum = _lineNum = 0;
      ItemNum = _itemNum = "";
      SeqNum = _seqNum = 0;
      CutDed = _cutDed = false;
      QSeq = _qSeq = 0;
      AmtOrd = _amtOrd = 0;
      AmtRec = _amtRec = 0;
      AP_InvNum = _aP_InvNum = "";
      AP_Supplier = _aP_Supplier = "";
      InsertedBy = _insertedBy = "";
      InsertedDateTime = _insertedDateTime = null;
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

    /// <summary>
    /// With the default clearPrimaryKey of true, SysID stays 0, so saving the copy inserts a new
    /// row rather than updating the source's row. Shadows are set from the source's current
    /// property values, not from its shadows, so edits the source had not yet saved count as
    /// unchanged in the copy. A null source leaves the defaults from the chained constructor in
    /// place.
    /// </summary>
    public EC_GloOrdQ(EC_GloOrdQ ec_gloordq, bool clearPrimaryKey = true)
        :  this()
    {
    if (ec_gloordq != null)
    {
      if (!clearPrimaryKey)
      {
        SysID = _sysID = ec_gloordq.SysID;
      }
      InvNum = _invNum = ec_gloordq.InvNum;
      LineNum = _lineNum = ec_gloordq.LineNum;
      ItemNum = _itemNum = ec_gloordq.ItemNum;
      SeqNum = _seqNum = ec_gloordq.SeqNum;
      CutDed = _cutDed = ec_gloordq.CutDed;
      QSeq = _qSeq = ec_gloordq.QSeq;
      AmtOrd = _amtOrd = ec_gloordq.AmtOrd;
      AmtRec = _amtRec = ec_gloordq.AmtRec;
      AP_InvNum = _aP_InvNum = ec_gloordq.AP_InvNum;
      AP_Supplier = _aP_Supplier = ec_gloordq.AP_Supplier;
      InsertedBy = _insertedBy = ec_gloordq.InsertedBy;
      InsertedDateTime = _insertedDateTime = ec_gloordq.InsertedDateTime;
      LastChangedBy = _lastChangedBy = ec_gloordq.LastChangedBy;
      LastChangedDateTime = _lastChangedDateTime = ec_gloordq.LastChangedDateTime;
      AddOnInit(false);
    }    }

    #region Init
    /// <summary>
    /// Expects a reader already positioned on a row by Read(); used by both Get overloads.
    /// </summary>
    internal EC_GloOrdQ(SqlDataReader rs)
        : this()
    {
      Init(rs);
      AddOnInit(false);
    }
    /// <summary>
    /// Reads by ordinal, so it relies on the reader coming from BASE_QUERY. Each value goes into
    /// both the property and the shadow, which is what clears pending changes after Refresh.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      SysID = _sysID = rs.GetInt32(0);
      InvNum = _invNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
      LineNum = _lineNum = rs.GetInt32(2);
      ItemNum = _itemNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      SeqNum = _seqNum = rs.GetInt32(4);
      // CutDed is read as a byte and converted to bool, with false as the fallback passed to the
      // converter.
      CutDed = _cutDed = Utilities.ConvertType<bool>(rs.GetByte(5), false);
      QSeq = _qSeq = rs.GetInt32(6);
      AmtOrd = _amtOrd = rs.GetDouble(7);
      AmtRec = _amtRec = rs.GetDouble(8);
      AP_InvNum = _aP_InvNum = Utilities.EvalStringIgnoreTab(rs.GetString(9));
      AP_Supplier = _aP_Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(10));
      InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
      // The two audit dates go through a nullable helper, while the string columns are read with
      // GetString directly.
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
      LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
    }
    /// <summary>
    /// Copies every column except SysID, including the audit fields, into the properties only.
    /// Shadows keep their old values, so merged differences in the data columns are written by the
    /// next Save as an UPDATE of this instance's own row. AddOnInit(false) runs even when the
    /// argument is null.
    /// </summary>
    public void Merge(EC_GloOrdQ ec_gloordq)
    {
    if (ec_gloordq != null)
    {
      InvNum = ec_gloordq.InvNum;
      LineNum = ec_gloordq.LineNum;
      ItemNum = ec_gloordq.ItemNum;
      SeqNum = ec_gloordq.SeqNum;
      CutDed = ec_gloordq.CutDed;
      QSeq = ec_gloordq.QSeq;
      AmtOrd = ec_gloordq.AmtOrd;
      AmtRec = ec_gloordq.AmtRec;
      AP_InvNum = ec_gloordq.AP_InvNum;
      AP_Supplier = ec_gloordq.AP_Supplier;
      InsertedBy = ec_gloordq.InsertedBy;
      InsertedDateTime = ec_gloordq.InsertedDateTime;
      LastChangedBy = ec_gloordq.LastChangedBy;
      LastChangedDateTime = ec_gloordq.LastChangedDateTime;
    }      AddOnInit(false);
    }
    #endregion Init
		#region Helpers

    /// <summary>
    /// Set by Init, by Save after an insert (from the returned identity) and by Delete (back to 0);
    /// 0 means the row has not been stored.
    /// </summary>
    public int SysID { get; internal set; }
    public string InvNum { get; set; }
    public int LineNum { get; set; }
    public string ItemNum { get; set; }
    public int SeqNum { get; set; }
    public bool CutDed { get; set; }
    public int QSeq { get; set; }
    public double AmtOrd { get; set; }
    public double AmtRec { get; set; }
    public string AP_InvNum { get; set; }
    public string AP_Supplier { get; set; }
    /// <summary>
    /// The audit columns have internal setters and are never written by Save; they change here only
    /// when Init reloads the row.
    /// </summary>
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Keys every insert-or-update choice in Save; SysID 0 means not stored.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get
      {       
        return SysID != 0;
      }
    }

    public override bool IsInsert
    {
      get
      {
        return !(ExistsInDatabase);
      }
    }

    
    /// <summary>
    /// Gives "0" for an instance that has not been inserted yet.
    /// </summary>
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
        return TABLE;
      }
    }
    #endregion Helpers
		#region Save
    
		/// <summary>
		/// Returns a response list that carries validation and database results instead of
		/// throwing. PreSave runs before validation, and PostSave runs only when validation did not
		/// mark the response as an error. Passing skipValidation as true skips GetDataValidator
		/// entirely.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList retVal = null;
			IDataValidator dataValidation = null;
      try
      {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// The branch is chosen from SysID alone; the database is not checked for
					// whether the row still exists.
					if (ExistsInDatabase)
					{
						#region Update
            retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(retVal, skipValidation);
            if(!skipValidation)
            {
              dataValidation = GetDataValidator();
              retVal.Validation = dataValidation.Validate(ModelOperation.Update);
            }            

            // A validation error stops before any SQL is built, so PostSave does not run for that
            // save.
            if(!retVal.IsError)
            {
              // firstCol decides whether a comma goes before each SET item; needsUpdated records
              // whether any column differs from its shadow.
              bool firstCol = true;
              bool needsUpdated = false;
              cmd.CommandText = "UPDATE [dbo].[EC_GloOrdQ] SET ";
              
              #region Setup Update
              // Each column is compared with its shadow. For example, if only AmtRec changed from
              // 5 to 7, the text becomes "UPDATE [dbo].[EC_GloOrdQ] SET [AmtRec]=@AmtRec WHERE
              // [SysID]=@SysID AND [LastChangedDateTime]=@LastChangedDateTime".
              if(InvNum != _invNum)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[InvNum]=@InvNum";
                // String columns are sent as fixed-length Char parameters with the widths shown: 8
                // here, 48 for ItemNum, 12 for AP_InvNum and 80 for AP_Supplier.
                SqlHelper.AddWithValue(cmd,"@InvNum", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, InvNum)); 
                needsUpdated = true;
                firstCol = false;
              }
              if(LineNum != _lineNum)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[LineNum]=@LineNum";
                SqlHelper.AddWithValue(cmd,"@LineNum", LineNum); 
                needsUpdated = true;
                firstCol = false;
              }
              if(ItemNum != _itemNum)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[ItemNum]=@ItemNum";
                SqlHelper.AddWithValue(cmd,"@ItemNum", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, ItemNum)); 
                needsUpdated = true;
                firstCol = false;
              }
              if(SeqNum != _seqNum)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum); 
                needsUpdated = true;
                firstCol = false;
              }
              if(CutDed != _cutDed)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[CutDed]=@CutDed";
                SqlHelper.AddWithValue(cmd,"@CutDed", CutDed); 
                needsUpdated = true;
                firstCol = false;
              }
              if(QSeq != _qSeq)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[QSeq]=@QSeq";
                SqlHelper.AddWithValue(cmd,"@QSeq", QSeq); 
                needsUpdated = true;
                firstCol = false;
              }
              // Doubles are compared exactly, so any difference in the stored value counts as a
              // change.
              if(AmtOrd != _amtOrd)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[AmtOrd]=@AmtOrd";
                SqlHelper.AddWithValue(cmd,"@AmtOrd", AmtOrd); 
                needsUpdated = true;
                firstCol = false;
              }
              if(AmtRec != _amtRec)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[AmtRec]=@AmtRec";
                SqlHelper.AddWithValue(cmd,"@AmtRec", AmtRec); 
                needsUpdated = true;
                firstCol = false;
              }
              if(AP_InvNum != _aP_InvNum)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[AP_InvNum]=@AP_InvNum";
                SqlHelper.AddWithValue(cmd,"@AP_InvNum", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, AP_InvNum)); 
                needsUpdated = true;
                firstCol = false;
              }
              if(AP_Supplier != _aP_Supplier)
					    {
					      cmd.CommandText += (firstCol ? "" : ",") + "[AP_Supplier]=@AP_Supplier";
                SqlHelper.AddWithValue(cmd,"@AP_Supplier", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, AP_Supplier)); 
                needsUpdated = true;
                firstCol = false;
              }

              #endregion

              // The WHERE clause is appended even when nothing changed; such text is never run
              // because execution depends on needsUpdated.
              cmd.CommandText += " WHERE [SysID]=@SysID ";
              SqlHelper.AddWithValue(cmd,"@SysID", SysID);

              // Adding the loaded LastChangedDateTime to the match means the row is only updated
              // if that column still holds the value this instance read; SQL equality never
              // matches NULL, so the null case needs IS NULL instead.
              if(!LastChangedDateTime.HasValue)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd,"@LastChangedDateTime", LastChangedDateTime.Value);
              }

              // With no changed columns, no SQL runs and no Save result is added, but PostSave
              // still runs below.
              if(needsUpdated)
              {
                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                retVal.AddResult("Save", response);
                if(!response.IsError)
                {
                  // Reloading pulls in the columns set by the database, such as the audit fields,
                  // and resets every shadow, so a second Save without edits changes nothing.
                  Refresh();
                }
              }
              
              // Runs whether or not the UPDATE reported an error.
              PostSave(retVal, skipValidation);
            }
						#endregion
					}
					else
					{
						#region Insert
            retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(retVal, skipValidation);
            if(!skipValidation)
            {
              dataValidation = GetDataValidator();
              retVal.Validation = dataValidation.Validate(ModelOperation.Insert);
            }            
            if(!retVal.IsError)
            {
              // SysID and the four audit columns are left out, so the database supplies them;
              // Refresh after the insert reads them back.
              cmd.CommandText = "INSERT INTO [dbo].[EC_GloOrdQ] ([InvNum],[LineNum],[ItemNum],[SeqNum],[CutDed],[QSeq],[AmtOrd],[AmtRec],[AP_InvNum],[AP_Supplier]) VALUES (@InvNum,@LineNum,@ItemNum,@SeqNum,@CutDed,@QSeq,@AmtOrd,@AmtRec,@AP_InvNum,@AP_Supplier)";
              SqlHelper.AddWithValue(cmd,"@InvNum", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, InvNum));
              SqlHelper.AddWithValue(cmd,"@LineNum", LineNum);
              SqlHelper.AddWithValue(cmd,"@ItemNum", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, ItemNum));
              SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);
              SqlHelper.AddWithValue(cmd,"@CutDed", CutDed);
              SqlHelper.AddWithValue(cmd,"@QSeq", QSeq);
              SqlHelper.AddWithValue(cmd,"@AmtOrd", AmtOrd);
              SqlHelper.AddWithValue(cmd,"@AmtRec", AmtRec);
              SqlHelper.AddWithValue(cmd,"@AP_InvNum", System.Data.SqlDbType.Char, 12, EvalSqlString(false, true, AP_InvNum));
              SqlHelper.AddWithValue(cmd,"@AP_Supplier", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, AP_Supplier));

              SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              retVal.AddResult("Save", response);
              
              if(!response.IsError)
              {
                // The new identity must be set before Refresh, which looks the row up by SysID.
                SysID = response.Identity;
                Refresh();
              }
              PostSave(retVal, skipValidation);
            }
						#endregion
					}
						
					
        }
				
      }
      catch (Exception ex)
      {
				LOG.Error(ex);
        // The response list is still null if the exception came before either branch created it,
        // for example while getting the command; one is built so the exception can be recorded.
        if (retVal == null)
          retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        retVal.AddResult("Save", ex);
				
      }
			return retVal;
		}
		#endregion Save
    /// <summary>
    /// Returns true only when a row with the current SysID was found. When none exists, or an
    /// exception is logged, it returns false and leaves every property and shadow unchanged.
    /// </summary>
    public override bool Refresh()
    {
      bool retVal = false;
      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
          SqlHelper.AddWithValue(cmd,"@SysID", SysID);
          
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

    #region Get logic    
    /// <summary>
    /// Returns null both when no row has this SysID and when the query throws, so callers cannot
    /// tell the two apart from the result.
    /// </summary>
    public static EC_GloOrdQ Get(int SysID)
    {
      EC_GloOrdQ ret = null;
      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
          SqlHelper.AddWithValue(cmd,"@SysID", SysID);
          
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              ret = new EC_GloOrdQ(rs);
            }
          }
        }
      }
      catch (Exception ex)
      {
				LOG.Error(ex);
        ret = null;
      }
      return ret;
    }

        public static List<EC_GloOrdQ> Get(List<int> SysID)
    {
      List<EC_GloOrdQ> ret = new List<EC_GloOrdQ>();
      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SysID]", SysID);
          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              ret.Add(new EC_GloOrdQ(rs));
            }
          }
        }
      }
      catch (Exception ex)
      {
				LOG.Error(ex);
        // On an exception, rows read before the failure are discarded and an empty list is
        // returned.
        ret = new List<EC_GloOrdQ>();
      }
      return ret;
    }
    #endregion Get logic

    #region ICacheable
    /// <summary>
    /// Shadow copies of the last loaded or saved values, compared by Save and restored by
    /// ResetFromCached.
    /// </summary>
    private int _sysID;
    private string _invNum;
    private int _lineNum;
    private string _itemNum;
    private int _seqNum;
    private bool _cutDed;
    private int _qSeq;
    private double _amtOrd;
    private double _amtRec;
    private string _aP_InvNum;
    private string _aP_Supplier;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// Drops unsaved edits by copying the shadows back into the properties; no database access
    /// happens.
    /// </summary>
    public void ResetFromCached()
    {
      SysID = _sysID;
      InvNum = _invNum;
      LineNum = _lineNum;
      ItemNum = _itemNum;
      SeqNum = _seqNum;
      CutDed = _cutDed;
      QSeq = _qSeq;
      AmtOrd = _amtOrd;
      AmtRec = _amtRec;
      AP_InvNum = _aP_InvNum;
      AP_Supplier = _aP_Supplier;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }
    #endregion ICacheable


		#region Delete
    /// <summary>
    /// The response list is created before the try block, so an exception is always recorded in it.
    /// Validation failure leaves the row in place and skips PostDelete.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
		{
      OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator dataValidation = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
          if(!skipValidation)
          {
            dataValidation = GetDataValidator();
            retVal.Validation = dataValidation.Validate(ModelOperation.Delete);
          }            
          if(!retVal.IsError)
          {
            cmd.CommandText = @"DELETE FROM [dbo].[EC_GloOrdQ] WHERE [SysID]=@SysID";
            SqlHelper.AddWithValue(cmd, "@SysID", SysID);


            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            retVal.AddResult("Delete", response);
            // PostDelete runs after the DELETE whether or not it reported an error.
            PostDelete(retVal);
            if(!response.IsError)
            {
              // Only the key and audit fields are reset, so the data columns remain and a later
              // Save inserts them as a new row with a new SysID.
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
        retVal.AddResult("Delete", ex);

			}
			return retVal;
		}

		#endregion Delete
    
    #region AbstractModel Overrides
    public override string ToString()
    {
      return "EC_GloOrdQ";
    }

    /// <summary>
    /// Equality is by SysID alone, so any two instances not yet inserted (both SysID 0) are equal,
    /// even with different data.
    /// </summary>
    public override bool Equals(object obj)
    { 
      return ( (obj != null) && (obj is EC_GloOrdQ) && ( ((EC_GloOrdQ)obj).SysID == SysID) );
    }

    /// <summary>
    /// The hash follows SysID, which changes on insert and on delete, so an instance placed in a
    /// hashed collection before either call is stored under its old hash.
    /// </summary>
    public override int GetHashCode()
    {
      return SysID.GetHashCode();
    }
    #endregion AbstractModel Overrides
		#endregion Model
	}

}
#pragma warning restore CS1591
