using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{

/// <summary>
/// Model for the EDC_ProdDetail table
/// </summary>
public class EDC_ProdDetail : AbstractModel
{
	/// <summary>
	/// Each backing field holds the value last loaded or saved; Save compares the public properties
	/// against these to decide which columns go into the UPDATE, and ResetFromCached copies them
	/// back.
	/// </summary>
	private int _seqNum;
	private int _colorSeqNum;
	private string _eDC_SKU;
	private string _insertedBy;
	private DateTime? _insertedDateTime;
	private string _lastChangedBy;
	private DateTime? _lastChangedDateTime;

	/// <summary>
	/// Initialize a new instance of EDC_ProdDetail
	/// </summary>
	public EDC_ProdDetail()
	{
		// Property and backing field are set together so a fresh instance starts with nothing
		// marked as changed; SeqNum of 0 means the row is not yet in the database.
		SeqNum = _seqNum = 0;
		ColorSeqNum = _colorSeqNum = 0;
		EDC_SKU = _eDC_SKU = "";
		InsertedBy = _insertedBy = "";
		InsertedDateTime = _insertedDateTime = null;
		LastChangedBy = _lastChangedBy = "";
		LastChangedDateTime = _lastChangedDateTime = null;
		AddOnInit(true);
	}

	/// <summary>
	/// Initialize a new instance of EDC_ProdDetail based on an existing one
	/// </summary>
	public EDC_ProdDetail(EDC_ProdDetail edc_proddetail, bool clearPrimaryKey = true) : this()
	{
		if (edc_proddetail != null)
		{
			// With clearPrimaryKey left true the copy keeps SeqNum at 0, so saving it inserts a
			// new row instead of updating the source row.
			if (!clearPrimaryKey) SeqNum = _seqNum = edc_proddetail.SeqNum;
			ColorSeqNum = _colorSeqNum = edc_proddetail.ColorSeqNum;
			EDC_SKU = _eDC_SKU = edc_proddetail.EDC_SKU;
			InsertedBy = _insertedBy = edc_proddetail.InsertedBy;
			InsertedDateTime = _insertedDateTime = edc_proddetail.InsertedDateTime;
			LastChangedBy = _lastChangedBy = edc_proddetail.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = edc_proddetail.LastChangedDateTime;
			AddOnInit(false);
		}
	}

	/// <summary>
	/// Used by the Get methods; the reader must already be positioned on a row whose columns follow
	/// BASE_QUERY.
	/// </summary>
	internal EDC_ProdDetail(SqlDataReader rs) : this()
	{
		Init(rs);
		AddOnInit(false);
	}

	/// <summary>
	/// Column positions 0 to 6 must match the order of the columns in BASE_QUERY; reordering either
	/// one breaks this mapping.
	/// </summary>
	private void Init(SqlDataReader rs)
	{
		SeqNum = _seqNum = rs.GetInt32(0);
		ColorSeqNum = _colorSeqNum = rs.GetInt32(1);
		EDC_SKU = _eDC_SKU = Utilities.EvalStringIgnoreTab(rs.GetString(2));
		InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
		InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
		LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
		LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
	}

	/// <summary>
	/// Merge the properties from the specified instance
	/// </summary>
	public void Merge(EDC_ProdDetail edc_proddetail)
	{
		if (edc_proddetail != null)
		{
			// Only the public properties are changed and the cached fields are not, so merged
			// values count as edits on the next Save; SeqNum is never merged.
			ColorSeqNum = edc_proddetail.ColorSeqNum;
			EDC_SKU = edc_proddetail.EDC_SKU;
			InsertedBy = edc_proddetail.InsertedBy;
			InsertedDateTime = edc_proddetail.InsertedDateTime;
			LastChangedBy = edc_proddetail.LastChangedBy;
			LastChangedDateTime = edc_proddetail.LastChangedDateTime;
		}
		AddOnInit(false);
	}

	/// <summary>
	/// Gets or sets SeqNum (System.Int32)
	/// </summary>
	public int SeqNum { get; internal set; }

	/// <summary>
	/// Gets or sets ColorSeqNum (System.Int32)
	/// </summary>
	public int ColorSeqNum { get; set; }

	/// <summary>
	/// Gets or sets EDC_SKU (System.String)
	/// </summary>
	public string EDC_SKU { get; set; }

	/// <summary>
	/// Gets or sets InsertedBy (System.String)
	/// </summary>
	public string InsertedBy { get; internal set; }

	/// <summary>
	/// Gets or sets InsertedDateTime (System.DateTime)
	/// </summary>
	public DateTime? InsertedDateTime { get; internal set; }

	/// <summary>
	/// Gets or sets LastChangedBy (System.String)
	/// </summary>
	public string LastChangedBy { get; internal set; }

	/// <summary>
	/// Gets or sets LastChangedDateTime (System.DateTime)
	/// </summary>
	public DateTime? LastChangedDateTime { get; internal set; }

	/// <summary>
	/// Was this object loaded from the database
	/// </summary>
	public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

	/// <summary>
	/// Is this a new object that will be inserted on save
	/// </summary>
	public override bool IsInsert { get { return (!ExistsInDatabase); } }

	/// <summary>
	/// Gets the default friendly identity (not guaranteed to be unique)
	/// </summary>
	public override string DefaultFriendlyIdentity
	{
		get
		{
			return SeqNum.ToString();
		}
	}
	
	/// <summary>
	/// Gets the default friendly name
	/// </summary>
	public override string DefaultFriendlyName { get { return TABLE; } }

	/// <summary>
	/// Save the instance to the database
	/// </summary>
	public override OperationResponseList Save(bool skipValidation = false)
	{
		OperationResponseList response = null;
		IDataValidator validator = null;

		try
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// Update if this instance was loaded from the database. Otherwise insert.
				if (ExistsInDatabase)
				{
					response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
					PreSave(response, skipValidation);
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Update);
					}
					if (!response.IsError)
					{
						bool firstFlag = true;
						bool modified = false;

						// SeqNum: Finalized by the server

						cmd.CommandText = "UPDATE [dbo].[EDC_ProdDetail] SET ";

						// ColorSeqNum: Normal
						if (ColorSeqNum != _colorSeqNum)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[ColorSeqNum]=@ColorSeqNum";
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							modified = true;
							firstFlag = false;
						} // end if

						// EDC_SKU: Normal
						if (EDC_SKU != _eDC_SKU)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[EDC_SKU]=@EDC_SKU";
							SqlHelper.AddWithValue(cmd, "@EDC_SKU", SqlDbType.VarChar, EDC_SKU_SIZE, (object)EvalSqlString(false, true, EDC_SKU));
							modified = true;
							firstFlag = false;
						} // end if

						// These fields are managed by the DBMS
						// InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime

						cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						// Check the last save date time
						if (!LastChangedDateTime.HasValue)
							cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
						else
						{
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
						}

						// Only update if something changed, otherwise the timestamp will be modified
						if (modified)
						{
							// The expected row count of 1 means that when the WHERE clause matches
							// no row, because another save changed LastChangedDateTime or the row
							// was deleted, the result is reported as an error.
							SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
							response.AddResult("Save", result);

							// Load the last changed fields
							if (!result.IsError) Refresh();
						}

						PostSave(response, skipValidation);
					} // end if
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
						cmd.CommandText = "INSERT INTO [dbo].[EDC_ProdDetail] ([ColorSeqNum],[EDC_SKU])" +
							" VALUES " +
							"(@ColorSeqNum,@EDC_SKU)";
						SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
						SqlHelper.AddWithValue(cmd, "@EDC_SKU", SqlDbType.VarChar, EDC_SKU_SIZE, (object)EvalSqlString(false, true, EDC_SKU));

						// The new identity is read back so the instance switches to update mode;
						// Refresh then loads the server-managed audit columns.
						SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						response.AddResult("Save", result);

						// Load the new entry
						if (!result.IsError)
						{
							SeqNum = result.Identity;
							Refresh();
						}

						PostSave(response, skipValidation);
					} // end if
				} // end if
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			// The exception may occur before the response exists, so one is built here to hold the
			// error.
			if (response == null)
				response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
			response.AddResult("Save", e);
		} // end try

		return response;
	}

	/// <summary>
	/// Load the instance from the database without throwing a ModelNotFoundException
	/// </summary>
	public override bool Refresh()
	{
		bool exists = false;
		try
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					// No matching row leaves the instance unchanged and returns false, and errors
					// are logged and also return false, so callers cannot tell a missing row from
					// a failed query.
					if (rs.Read())
					{
						Init(rs);
						exists = true;
					} // end if
				} // end using
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			exists = false;
		} // end try

		return exists;
	}

	/// <summary>
	/// Get an instance based on a primary lookup
	/// </summary>
	public static EDC_ProdDetail Get(int SeqNum)
	{
		EDC_ProdDetail edc_proddetail = null;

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
						edc_proddetail = new EDC_ProdDetail(rs);
					} // end if
				} // end using
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			// Errors are logged and turned into null, the same result as a missing row.
			edc_proddetail = null;
		} // end try

		return edc_proddetail;
	}

	/// <summary>
	/// Get a list of instances based on a primary lookup
	/// </summary>
	public static List<EDC_ProdDetail> Get(List<int> SeqNum)
	{
		List<EDC_ProdDetail> list = new List<EDC_ProdDetail>();

		try
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE ";
				// The IN clause comes from the helper; any exception, including one from an empty
				// list, is logged and gives an empty list.
				SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						list.Add(new EDC_ProdDetail(rs));
					} // end while
				} // end using
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			list = new List<EDC_ProdDetail>();
		} // end try

		return list;
	}

	/// <summary>
	/// Resets the values to those that were last loaded from the database
	/// </summary>
	public void ResetFromCached()
	{
		SeqNum = _seqNum;
		ColorSeqNum = _colorSeqNum;
		EDC_SKU = _eDC_SKU;
		InsertedBy = _insertedBy;
		InsertedDateTime = _insertedDateTime;
		LastChangedBy = _lastChangedBy;
		LastChangedDateTime = _lastChangedDateTime;
	}

	/// <summary>
	/// Delete the current record from the database
	/// </summary>
	public override OperationResponseList Delete(bool skipValidation = false)
	{
		OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
		IDataValidator validator = null;

		try
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				if (!skipValidation)
				{
					validator = GetDataValidator();
					response.Validation = validator.Validate(ModelOperation.Delete);
				}
				if (!response.IsError)
				{
					cmd.CommandText = "DELETE FROM [dbo].[EDC_ProdDetail] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					response.AddResult("Delete", result);
					// PostDelete runs before the key is cleared, so it still sees the deleted
					// row's SeqNum.
					PostDelete(response);
					if (!result.IsError)
					{
						// Clearing SeqNum makes ExistsInDatabase false, so a later Save inserts a
						// new row with the current ColorSeqNum and EDC_SKU.
						SeqNum = _seqNum = 0;
						InsertedBy = _insertedBy = "";
						InsertedDateTime = _insertedDateTime = null;
						LastChangedBy = _lastChangedBy = "";
						LastChangedDateTime = _lastChangedDateTime = null;
					} // end if
				} // end if
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			response.AddResult("Delete", e);
		} // end try

		return response;
	}

	/// <summary>
	/// Returns a String that represents the current instance
	/// </summary>
	public override string ToString()
	{
		return "EDC_ProdDetail";
	}

	/// <summary>
	/// Determines whether the specified object is equal to the current instance.
	/// </summary>
	public override bool Equals(object obj)
	{
		// Identity is SeqNum alone, so every unsaved instance (SeqNum 0) is equal to every other
		// one.
		return (obj != null && obj is EDC_ProdDetail && ((EDC_ProdDetail)obj).SeqNum == SeqNum);
	}

	/// <summary>
	/// Returns a hash code for this instance.
	/// </summary>
	public override int GetHashCode()
	{
		return SeqNum.GetHashCode();
	}


	/// <summary>
	/// Logger for this class
	/// </summary>
	private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_ProdDetail).FullName);

	// Table name
	public static readonly string TABLE = "EDC_ProdDetail";

	// Column names
	public static readonly string CN_SeqNum = "SeqNum";
	public static readonly string CN_ColorSeqNum = "ColorSeqNum";
	public static readonly string CN_EDC_SKU = "EDC_SKU";
	public static readonly string CN_InsertedBy = "InsertedBy";
	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	public static readonly string CN_LastChangedBy = "LastChangedBy";
	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

	// Length of EDC_SKU
	public static readonly int EDC_SKU_SIZE = 48;
	// Length of InsertedBy
	public static readonly int INSERTEDBY_SIZE = 100;
	// Length of LastChangedBy
	public static readonly int LASTCHANGEDBY_SIZE = 100;

	// Base query to load an instance
	internal static string BASE_QUERY = "SELECT [EDC_ProdDetail].[SeqNum],[EDC_ProdDetail].[ColorSeqNum],[EDC_ProdDetail].[EDC_SKU],[EDC_ProdDetail].[InsertedBy],[EDC_ProdDetail].[InsertedDateTime],[EDC_ProdDetail].[LastChangedBy],[EDC_ProdDetail].[LastChangedDateTime] FROM [dbo].[EDC_ProdDetail] WITH(NOLOCK) ";
}

} // end namespace
