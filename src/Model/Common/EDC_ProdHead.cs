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
/// Model for the EDC_ProdHead table
/// </summary>
public class EDC_ProdHead : AbstractModel
{
	/// <summary>
	/// Cached values from the last load or save; Save builds its UPDATE only from the properties
	/// that differ from these.
	/// </summary>
	private int _seqNum;
	private int _pricelistSeqNum;
	private string _materClass;
	private string _materSClass;
	private string _materResCom;
	private string _fOBPoint;
	private string _insertedBy;
	private DateTime? _insertedDateTime;
	private string _lastChangedBy;
	private DateTime? _lastChangedDateTime;

	/// <summary>
	/// Initialize a new instance of EDC_ProdHead
	/// </summary>
	public EDC_ProdHead()
	{
		// Setting property and field together means nothing starts out as changed; SeqNum of 0
		// marks an unsaved row.
		SeqNum = _seqNum = 0;
		PricelistSeqNum = _pricelistSeqNum = 0;
		MaterClass = _materClass = "";
		MaterSClass = _materSClass = "";
		MaterResCom = _materResCom = "";
		FOBPoint = _fOBPoint = "";
		InsertedBy = _insertedBy = "";
		InsertedDateTime = _insertedDateTime = null;
		LastChangedBy = _lastChangedBy = "";
		LastChangedDateTime = _lastChangedDateTime = null;
		AddOnInit(true);
	}

	/// <summary>
	/// Initialize a new instance of EDC_ProdHead based on an existing one
	/// </summary>
	public EDC_ProdHead(EDC_ProdHead edc_prodhead, bool clearPrimaryKey = true) : this()
	{
		if (edc_prodhead != null)
		{
			// By default the primary key is not copied, so saving the copy inserts a new row.
			if (!clearPrimaryKey) SeqNum = _seqNum = edc_prodhead.SeqNum;
			PricelistSeqNum = _pricelistSeqNum = edc_prodhead.PricelistSeqNum;
			MaterClass = _materClass = edc_prodhead.MaterClass;
			MaterSClass = _materSClass = edc_prodhead.MaterSClass;
			MaterResCom = _materResCom = edc_prodhead.MaterResCom;
			FOBPoint = _fOBPoint = edc_prodhead.FOBPoint;
			InsertedBy = _insertedBy = edc_prodhead.InsertedBy;
			InsertedDateTime = _insertedDateTime = edc_prodhead.InsertedDateTime;
			LastChangedBy = _lastChangedBy = edc_prodhead.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = edc_prodhead.LastChangedDateTime;
			AddOnInit(false);
		}
	}

	/// <summary>
	/// Used by the Get methods; the reader must sit on a row shaped like BASE_QUERY.
	/// </summary>
	internal EDC_ProdHead(SqlDataReader rs) : this()
	{
		Init(rs);
		AddOnInit(false);
	}

	/// <summary>
	/// Positions 0 to 9 follow the column order in BASE_QUERY, and the two must change together.
	/// </summary>
	private void Init(SqlDataReader rs)
	{
		SeqNum = _seqNum = rs.GetInt32(0);
		PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(1);
		MaterClass = _materClass = Utilities.EvalStringIgnoreTab(rs.GetString(2));
		MaterSClass = _materSClass = Utilities.EvalStringIgnoreTab(rs.GetString(3));
		MaterResCom = _materResCom = Utilities.EvalStringIgnoreTab(rs.GetString(4));
		FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(5));
		InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
		InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
		LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
		LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
	}

	/// <summary>
	/// Merge the properties from the specified instance
	/// </summary>
	public void Merge(EDC_ProdHead edc_prodhead)
	{
		if (edc_prodhead != null)
		{
			// Cached fields are left as they were, so merged values are treated as edits on the
			// next Save; SeqNum is not merged.
			PricelistSeqNum = edc_prodhead.PricelistSeqNum;
			MaterClass = edc_prodhead.MaterClass;
			MaterSClass = edc_prodhead.MaterSClass;
			MaterResCom = edc_prodhead.MaterResCom;
			FOBPoint = edc_prodhead.FOBPoint;
			InsertedBy = edc_prodhead.InsertedBy;
			InsertedDateTime = edc_prodhead.InsertedDateTime;
			LastChangedBy = edc_prodhead.LastChangedBy;
			LastChangedDateTime = edc_prodhead.LastChangedDateTime;
		}
		AddOnInit(false);
	}

	/// <summary>
	/// Gets or sets SeqNum (System.Int32)
	/// </summary>
	public int SeqNum { get; internal set; }

	/// <summary>
	/// Gets or sets PricelistSeqNum (System.Int32)
	/// </summary>
	public int PricelistSeqNum { get; set; }

	/// <summary>
	/// Gets or sets MaterClass (System.String)
	/// </summary>
	public string MaterClass { get; set; }

	/// <summary>
	/// Gets or sets MaterSClass (System.String)
	/// </summary>
	public string MaterSClass { get; set; }

	/// <summary>
	/// Gets or sets MaterResCom (System.String)
	/// </summary>
	public string MaterResCom { get; set; }

	/// <summary>
	/// Gets or sets FOBPoint (System.String)
	/// </summary>
	public string FOBPoint { get; set; }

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

						cmd.CommandText = "UPDATE [dbo].[EDC_ProdHead] SET ";

						// PricelistSeqNum: Normal
						if (PricelistSeqNum != _pricelistSeqNum)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[PricelistSeqNum]=@PricelistSeqNum";
							SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
							modified = true;
							firstFlag = false;
						} // end if

						// MaterClass: Normal
						if (MaterClass != _materClass)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[MaterClass]=@MaterClass";
							SqlHelper.AddWithValue(cmd, "@MaterClass", SqlDbType.VarChar, MATERCLASS_SIZE, (object)EvalSqlString(false, true, MaterClass));
							modified = true;
							firstFlag = false;
						} // end if

						// MaterSClass: Normal
						if (MaterSClass != _materSClass)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[MaterSClass]=@MaterSClass";
							SqlHelper.AddWithValue(cmd, "@MaterSClass", SqlDbType.VarChar, MATERSCLASS_SIZE, (object)EvalSqlString(false, true, MaterSClass));
							modified = true;
							firstFlag = false;
						} // end if

						// MaterResCom: Normal
						if (MaterResCom != _materResCom)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[MaterResCom]=@MaterResCom";
							SqlHelper.AddWithValue(cmd, "@MaterResCom", SqlDbType.VarChar, MATERRESCOM_SIZE, (object)EvalSqlString(false, true, MaterResCom));
							modified = true;
							firstFlag = false;
						} // end if

						// FOBPoint: Normal
						if (FOBPoint != _fOBPoint)
						{
							cmd.CommandText +=
								(!firstFlag ? "," : "") +
								"[FOBPoint]=@FOBPoint";
							SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, (object)EvalSqlString(false, true, FOBPoint));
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
							// An expected count of 1 turns a concurrent change or a missing row,
							// where zero rows match, into an error result.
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
						cmd.CommandText = "INSERT INTO [dbo].[EDC_ProdHead] ([PricelistSeqNum],[MaterClass],[MaterSClass],[MaterResCom],[FOBPoint])" +
							" VALUES " +
							"(@PricelistSeqNum,@MaterClass,@MaterSClass,@MaterResCom,@FOBPoint)";
						SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
						SqlHelper.AddWithValue(cmd, "@MaterClass", SqlDbType.VarChar, MATERCLASS_SIZE, (object)EvalSqlString(false, true, MaterClass));
						SqlHelper.AddWithValue(cmd, "@MaterSClass", SqlDbType.VarChar, MATERSCLASS_SIZE, (object)EvalSqlString(false, true, MaterSClass));
						SqlHelper.AddWithValue(cmd, "@MaterResCom", SqlDbType.VarChar, MATERRESCOM_SIZE, (object)EvalSqlString(false, true, MaterResCom));
						SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, (object)EvalSqlString(false, true, FOBPoint));

						SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						response.AddResult("Save", result);

						// Load the new entry
						if (!result.IsError)
						{
							// Setting SeqNum from the returned identity makes the instance an
							// existing row, and Refresh fills in the audit columns.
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
			// The response is still null if the failure came before either branch created it.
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
					// A missing row leaves the fields as they were and returns false; query errors
					// are logged and also return false.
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
	public static EDC_ProdHead Get(int SeqNum)
	{
		EDC_ProdHead edc_prodhead = null;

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
						edc_prodhead = new EDC_ProdHead(rs);
					} // end if
				} // end using
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			edc_prodhead = null;
		} // end try

		return edc_prodhead;
	}

	/// <summary>
	/// Get a list of instances based on a primary lookup
	/// </summary>
	public static List<EDC_ProdHead> Get(List<int> SeqNum)
	{
		List<EDC_ProdHead> list = new List<EDC_ProdHead>();

		try
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE ";
				// The IN list for the keys comes from the helper; on any exception the result is
				// logged and becomes an empty list.
				SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						list.Add(new EDC_ProdHead(rs));
					} // end while
				} // end using
			} // end using
		}
		catch (Exception e)
		{
			LOG.Error(e);
			list = new List<EDC_ProdHead>();
		} // end try

		return list;
	}

	/// <summary>
	/// Resets the values to those that were last loaded from the database
	/// </summary>
	public void ResetFromCached()
	{
		SeqNum = _seqNum;
		PricelistSeqNum = _pricelistSeqNum;
		MaterClass = _materClass;
		MaterSClass = _materSClass;
		MaterResCom = _materResCom;
		FOBPoint = _fOBPoint;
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
					cmd.CommandText = "DELETE FROM [dbo].[EDC_ProdHead] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					response.AddResult("Delete", result);
					// PostDelete sees the old SeqNum because the key is cleared only afterwards.
					PostDelete(response);
					if (!result.IsError)
					{
						// With SeqNum back at 0 the instance counts as new, and saving it again
						// inserts a fresh row.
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
		return "EDC_ProdHead";
	}

	/// <summary>
	/// Determines whether the specified object is equal to the current instance.
	/// </summary>
	public override bool Equals(object obj)
	{
		// Equality uses SeqNum only, so all unsaved instances compare equal to one another.
		return (obj != null && obj is EDC_ProdHead && ((EDC_ProdHead)obj).SeqNum == SeqNum);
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
	private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_ProdHead).FullName);

	// Table name
	public static readonly string TABLE = "EDC_ProdHead";

	// Column names
	public static readonly string CN_SeqNum = "SeqNum";
	public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
	public static readonly string CN_MaterClass = "MaterClass";
	public static readonly string CN_MaterSClass = "MaterSClass";
	public static readonly string CN_MaterResCom = "MaterResCom";
	public static readonly string CN_FOBPoint = "FOBPoint";
	public static readonly string CN_InsertedBy = "InsertedBy";
	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	public static readonly string CN_LastChangedBy = "LastChangedBy";
	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

	// Length of MaterClass
	public static readonly int MATERCLASS_SIZE = 3;
	// Length of MaterSClass
	public static readonly int MATERSCLASS_SIZE = 3;
	// Length of MaterResCom
	public static readonly int MATERRESCOM_SIZE = 1;
	// Length of FOBPoint
	public static readonly int FOBPOINT_SIZE = 80;
	// Length of InsertedBy
	public static readonly int INSERTEDBY_SIZE = 100;
	// Length of LastChangedBy
	public static readonly int LASTCHANGEDBY_SIZE = 100;

	// Base query to load an instance
	internal static string BASE_QUERY = "SELECT [EDC_ProdHead].[SeqNum],[EDC_ProdHead].[PricelistSeqNum],[EDC_ProdHead].[MaterClass],[EDC_ProdHead].[MaterSClass],[EDC_ProdHead].[MaterResCom],[EDC_ProdHead].[FOBPoint],[EDC_ProdHead].[InsertedBy],[EDC_ProdHead].[InsertedDateTime],[EDC_ProdHead].[LastChangedBy],[EDC_ProdHead].[LastChangedDateTime] FROM [dbo].[EDC_ProdHead] WITH(NOLOCK) ";
}

} // end namespace
