#pragma warning disable CS1591
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This object represents a record in the PO_Cuts table
	/// </summary>
	[Serializable()]
	public class PO_Cuts : AbstractModel
	{
		//logger
	  	private static readonly Logger LOG = LogManager.GetLogger(typeof(PO_Cuts).FullName);

		//table
		public static readonly string TABLE = "PO_Cuts";

		//constants with column name
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PoNum = "PoNum";
		public static readonly string CN_PoLine = "PoLine";
		public static readonly string CN_Width = "Width";
		public static readonly string CN_Length = "Length";
		public static readonly string CN_Comments = "Comments";
		public static readonly string CN_Xtra = "Xtra";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//constants with column size
		public static readonly int PONUM_SIZE = 8;
		public static readonly int COMMENTS_SIZE = 34;
		public static readonly int XTRA_SIZE = 199;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		//query
		internal static string BASE_QUERY = "SELECT " +
			"[PO_Cuts].[SeqNum]," +
			"[PO_Cuts].[PoNum]," +
			"[PO_Cuts].[PoLine]," +
			"[PO_Cuts].[Width]," +
			"[PO_Cuts].[Length]," +
			"[PO_Cuts].[Comments]," +
			"[PO_Cuts].[Xtra]," +
			"[PO_Cuts].[InsertedBy]," +
			"[PO_Cuts].[InsertedDateTime]," +
			"[PO_Cuts].[LastChangedBy]," +
			"[PO_Cuts].[LastChangedDateTime] " +
			"FROM [dbo].[PO_Cuts] WITH(NOLOCK) ";

		//cached values from the last load
		private int _seqNum;
		private string _poNum;
		private int _poLine;
		private double _width;
		private double _length;
		private string _comments;
		private string _xtra;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Create a default PO_Cuts
		/// </summary>
		public PO_Cuts() : base()
		{
			//primary key
			SeqNum = _seqNum = 0;
			PoNum = _poNum = "";
			PoLine = _poLine = 0;
			Width = _width = 0;
			Length = _length = 0;
			Comments = _comments = "";
			Xtra = _xtra = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// Only the default constructor passes true. The copy and reader constructors run this
			// once more with false after filling the fields.
			AddOnInit(true);
		}

		/// <summary>
		/// BO copy constructor
		/// </summary>
		/// <param name="po_cuts"></param>
		public PO_Cuts(PO_Cuts po_cuts, bool clearPrimaryKey = true)
			: this()
		{
			if (po_cuts != null)
			{
				// By default the copy keeps SeqNum at 0, so saving it inserts a new row rather
				// than updating the source row.
				if (!clearPrimaryKey)
					SeqNum = _seqNum = po_cuts.SeqNum;
				PoNum = _poNum = po_cuts.PoNum;
				PoLine = _poLine = po_cuts.PoLine;
				Width = _width = po_cuts.Width;
				Length = _length = po_cuts.Length;
				Comments = _comments = po_cuts.Comments;
				Xtra = _xtra = po_cuts.Xtra;
				InsertedBy = _insertedBy = po_cuts.InsertedBy;
				InsertedDateTime = _insertedDateTime = po_cuts.InsertedDateTime;
				LastChangedBy = _lastChangedBy = po_cuts.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = po_cuts.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Constructor build instance from data reader current record
		/// </summary>
		internal PO_Cuts(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		private void Init(SqlDataReader rs)
		{
			// These ordinals follow the column order in BASE_QUERY, so the two must change
			// together.
			SeqNum = _seqNum = rs.GetInt32(0);
			PoNum = _poNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			PoLine = _poLine = rs.GetInt32(2);
			Width = _width = rs.GetDouble(3);
			Length = _length = rs.GetDouble(4);
			Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(10);
		}

		/// <summary>
		/// Conditionally overwrite the local properties with those of the argument if argument is not null
		/// </summary>
		/// <param name="po_cuts"></param>
		public void Merge(PO_Cuts po_cuts)
		{
			if (po_cuts != null)
			{
				// SeqNum and the cached values are left as they were, so merged values count as
				// edits on the next Save. Merging LastChangedDateTime also changes which row
				// version the concurrency check expects.
				PoNum = po_cuts.PoNum;
				PoLine = po_cuts.PoLine;
				Width = po_cuts.Width;
				Length = po_cuts.Length;
				Comments = po_cuts.Comments;
				Xtra = po_cuts.Xtra;
				InsertedBy = po_cuts.InsertedBy;
				InsertedDateTime = po_cuts.InsertedDateTime;
				LastChangedBy = po_cuts.LastChangedBy;
				LastChangedDateTime = po_cuts.LastChangedDateTime;
			}
			// This runs even when the argument is null.
			AddOnInit(false);
		}

		//seqnum
		public int SeqNum
		{
			get;
			internal set;
		}

		public string PoNum
		{
			get;
			set;
		}

		public int PoLine
		{
			get;
			set;
		}

		public double Width
		{
			get;
			set;
		}

		public double Length
		{
			get;
			set;
		}

		public string Comments
		{
			get;
			set;
		}

		public string Xtra
		{
			get;
			set;
		}

		public string InsertedBy
		{
			get;
			internal set;
		}

		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public string LastChangedBy
		{
			get;
			internal set;
		}

		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// Returns true if this Model object was loaded(or saved) from the database
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		public override bool ExistsInDatabase
		{
			// A SeqNum of 0 marks an object that was never saved or was deleted, so Save inserts
			// it.
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// Returns true if this Model object will be inserted on save
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Returns the object's identity via the IDs used in the database query. This is for human use, and assists in debugging
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns the name of the Model object's object type, for human use, and assists in debugging
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Saves the Model object to the persistance layer (database) within a transaction
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						//prepare update response
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						//prepare pre save operations
						PreSave(response, skipValidation);

						//validate update
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!response.IsError)
						{
							//perform update

							//update SQL statement initial
							bool first = true;
							bool changed = false;
							cmd.CommandText = "UPDATE [dbo].[PO_Cuts] SET ";

							// Each column is compared with the value cached at the last load, so
							// only edited columns go into the SET list. The first flag keeps a
							// leading comma out of the statement.
							if (PoNum != _poNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PoNum]=@PoNum";
								SqlHelper.AddWithValue(cmd, "@PoNum", System.Data.SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PoNum));
								changed = true;
								first = false;
							}
							if (PoLine != _poLine)
							{
								cmd.CommandText += (first ? "" : ",") + "[PoLine]=@PoLine";
								SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
								changed = true;
								first = false;
							}
							if (Width != _width)
							{
								cmd.CommandText += (first ? "" : ",") + "[Width]=@Width";
								SqlHelper.AddWithValue(cmd, "@Width", Width);
								changed = true;
								first = false;
							}
							if (Length != _length)
							{
								cmd.CommandText += (first ? "" : ",") + "[Length]=@Length";
								SqlHelper.AddWithValue(cmd, "@Length", Length);
								changed = true;
								first = false;
							}
							if (Comments != _comments)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comments]=@Comments";
								SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
								changed = true;
								first = false;
							}
							if (Xtra != _xtra)
							{
								cmd.CommandText += (first ? "" : ",") + "[Xtra]=@Xtra";
								SqlHelper.AddWithValue(cmd, "@Xtra", System.Data.SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra));
								changed = true;
								first = false;
							}

							//update SQL statement final
							cmd.CommandText += " " +
								"WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The WHERE clause also matches the LastChangedDateTime this object
							// holds, so the UPDATE hits no row if the row was changed since it was
							// loaded. A null value has to be tested with IS NULL, because "= NULL"
							// never matches in SQL.
							if (!LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}

							//execute the sql if anything was changed
							if (changed)
							{
								// The 1 passed here is the row count this update is expected to
								// affect. A concurrent edit, or a deleted row, leaves the count at
								// 0.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								// Reloading replaces the cached values with the stored row, so the
								// next Save compares against it and carries its current
								// LastChangedDateTime.
								if (!sqlResponse.IsError)
									Refresh();

							}

							//prepare post save operations
							PostSave(response, skipValidation);
						}
					}
					else
					{
						//prepare insert response
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						//prepare pre save operations
						PreSave(response, skipValidation);

						//validate insert
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{

							//perform insert (with identity select)
							cmd.CommandText = "INSERT INTO [dbo].[PO_Cuts] (" +
								"[PoNum]" +
								",[PoLine]" +
								",[Width]" +
								",[Length]" +
								",[Comments]" +
								",[Xtra]" +
								") VALUES (" +
								"@PoNum" +
								",@PoLine" +
								",@Width" +
								",@Length" +
								",@Comments" +
								",@Xtra" +
								")";

							// Audit columns and SeqNum are not inserted. The new row's values for
							// them are read back through Refresh.
							SqlHelper.AddWithValue(cmd, "@PoNum", System.Data.SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PoNum));
							SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
							SqlHelper.AddWithValue(cmd, "@Width", Width);
							SqlHelper.AddWithValue(cmd, "@Length", Length);
							SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
							SqlHelper.AddWithValue(cmd, "@Xtra", System.Data.SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra));

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The identity must be set before Refresh, because Refresh looks
								// the row up by SeqNum.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							//prepare post save operations
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}

			return response;
		}

		/// <summary>
		/// Refreshes the persistant data into this BO
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			bool retval = false;

			try
			{
				//populate from db
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//fill
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row matches, the current values and cache stay as they were and
						// the method returns false.
						if (rs.Read())
						{
							Init(rs);
							retval = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);

				retval = false;
			}

			return retval;
		}
		
		/// <summary>
		/// Static getter method for single object
		/// </summary>
		/// <returns></returns>
		public static PO_Cuts Get(int SeqNum)
		{
			PO_Cuts m = null;

			try
			{
				//populate from db
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//fill
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
							m = new PO_Cuts(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);

				// A null result means either no row or a failed query; the error goes only to the
				// log.
				m = null;
			}

			return m;
		}
		
		/// <summary>
		/// Static getter method for a list of PO Cuts
		/// </summary>
		/// <returns></returns>
		public static List<PO_Cuts> Get(List<int> SeqNum)
		{
			List<PO_Cuts> ret = new List<PO_Cuts>();

			try
			{
				//populate from db
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//fill
					cmd.CommandText = BASE_QUERY +
						"WHERE ";

					// The IN clause on SeqNum is appended after the "WHERE " already in the text.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							ret.Add(new PO_Cuts(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);

				// On any error the caller gets an empty list, which looks the same as no matches.
				ret = new List<PO_Cuts>();
			}

			return ret;
		}
		

		/// <summary>
		/// Reset all data to what is cached from the last refresh
		/// </summary>
		public void ResetFromCached()
		{
			// This puts back every field as of the last load, including SeqNum, and discards
			// unsaved edits.
			SeqNum = _seqNum;
			PoNum = _poNum;
			PoLine = _poLine;
			Width = _width;
			Length = _length;
			Comments = _comments;
			Xtra = _xtra;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the Model object from the persistance layer (database)
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			//prepare delete response
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//validate delete
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						response.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						//perform delete
						cmd.CommandText = "DELETE FROM [dbo].[PO_Cuts] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);

						//if delete succeeded, reset object identity
						PostDelete(response);
						if (!sqlResponse.IsError)
						{
							// Only identity and audit fields are cleared, and only on success. The
							// business fields remain, so a later Save inserts them as a new row.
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

				response.AddResult("Delete", e);
			}

			return response;
		}

		/// <summary>
		/// Returns a string describing the PO_Cuts object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "PO_Cuts";
		}

		/// <summary>
		/// Returns true if this object equals the argument object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Objects compare only by SeqNum, so all unsaved objects (SeqNum 0) are equal to one
			// another and share one hash code.
			return (obj != null && obj is PO_Cuts && ((PO_Cuts)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// Get the hashcode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
