/*
 * Maps rows of the EC_IMP_SKU table to objects and writes them back. Each instance holds every
 * column twice: the public properties that callers edit, and private underscore fields that keep
 * the values last loaded or saved. Save compares the two sets so that an update writes only the
 * changed columns, and Init (through Refresh) brings both sets back in step after a write. Static
 * methods create, drop and bulk-fill the table from EC_832Color joined to Sku and ColorAdd, and
 * load one or many rows by SeqNum. A SeqNum of zero marks an object not yet inserted, and it
 * decides whether Save inserts or updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	public class EC_IMP_SKU : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete log the exceptions they catch here instead
		/// of letting them escape.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_IMP_SKU).FullName);

		/// <summary>
		/// Table and column names as constants; apart from DropTable, the SQL strings in this class
		/// write the names out literally, so renaming a column means editing those strings as well.
		/// </summary>
		public static readonly string TABLE = "EC_IMP_SKU";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_EC832ColorSeqNum = "EC832ColorSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_DLUPC = "DLUPC";
		public static readonly string CN_ManufPartNum = "ManufPartNum";
		public static readonly string CN_UPC = "UPC";
		public static readonly string CN_Manf_SKU = "Manf_SKU";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// These sizes match the VARCHAR widths in CreateTable; Save passes the four 48-character
		/// sizes as parameter lengths for the string columns.
		/// </summary>
		public static readonly int DLUPC_SIZE = 48;
		public static readonly int MANUFPARTNUM_SIZE = 48;
		public static readonly int UPC_SIZE = 48;
		public static readonly int MANF_SKU_SIZE = 48;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Cached copies of the values last read from or written to the database; Save compares
		/// each property against its field to find changed columns, and ResetFromCached copies them
		/// back to discard edits.
		/// </summary>
		private int _seqNum;
		private int _eC832ColorSeqNum;
		private int _colorSeqNum;
		private string _dLUPC;
		private string _manufPartNum;
		private string _uPC;
		private string _manf_SKU;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region CreateTable
		/// <summary>
		/// SeqNum is an identity column starting at 1, so no stored row ever has SeqNum 0, which
		/// ExistsInDatabase relies on; audit columns default to empty text and UTC now. SQL Server
		/// rejects CREATE TABLE when the table already exists, so call DropTable first when
		/// rebuilding.
		/// </summary>
		public static void CreateTable()
		{
			using (SqlCommand com = DbLogon.SqlCommand)
			{
				com.CommandText = "CREATE TABLE EC_IMP_SKU ( [SeqNum] INT NOT NULL IDENTITY(1,1), [EC832ColorSeqNum] INT NOT NULL, [ColorSeqNum] INT NOT NULL DEFAULT(0), [DLUPC] VARCHAR(48) NOT NULL, [ManufPartNum] VARCHAR(48) NOT NULL,[UPC] VARCHAR(48) NOT NULL DEFAULT(''), [Manf_SKU] VARCHAR(48) NOT NULL DEFAULT(''), [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) );";
				com.ExecuteNonQuery();
			}
		}
		#endregion CreateTable

		#region DropTable
		/// <summary>
		/// The OBJECT_ID check makes this do nothing when the table is absent instead of failing.
		/// </summary>
		public static void DropTable()
		{
			using (SqlCommand com = DbLogon.SqlCommand)
			{
				com.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
				com.ExecuteNonQuery();
			}
		}
		#endregion DropTable

		#region GenerateRecords
		/// <summary>
		/// Appends one row per EC_832Color entry of product dlSeqNum whose UPC or ManufPartNum
		/// differs from the matching Sku row's UPC or Manf_SKU, limited to colors on price list
		/// prdSeqNum; existing rows are not removed first. A.SeqNum is stored as EC832ColorSeqNum
		/// and A.UPC as DLUPC. Although the joins are outer, the WHERE conditions on B and C drop
		/// unmatched rows, since comparisons with NULL are never true. Example: A.UPC 'X1', C.UPC
		/// 'X1', A.ManufPartNum 'P2', C.Manf_SKU 'P3' inserts a row because the part numbers
		/// differ. Several matching Sku or ColorAdd rows insert one row per combination.
		/// </summary>
		public static void GenerateRecords(int dlSeqNum, int prdSeqNum)
		{
			using (SqlCommand com = DbLogon.SqlCommand)
			{
				com.CommandText =
					"INSERT INTO dbo.EC_IMP_SKU " +
						"([DLUPC],[ManufPartNum],[EC832ColorSeqNum],[UPC],[Manf_SKU],[ColorSeqNum]) " +
						"SELECT A.[UPC] AS [DLUPC], A.[ManufPartNum], A.[SeqNum], C.[UPC], C.[Manf_SKU], C.[ColorSeqNum] FROM EC_832Color A WITH (NOLOCK) " +
						"LEFT OUTER JOIN Sku C WITH (NOLOCK) ON (C.[SKU] = A.[SKU]) " +
						"LEFT OUTER JOIN ColorAdd B WITH (NOLOCK) ON (B.[ColorSeqNum] = C.[ColorSeqNum]) " +
						"WHERE A.[ProdSeqNum] = @DlSeqNum AND B.[PriceListSeqNum] = @PrdSeqNum AND (A.[UPC] <> C.[UPC] OR A.[ManufPartNum] <> C.[Manf_SKU]) ";

				SqlHelper.AddWithValue(com, "@DlSeqNum", dlSeqNum);
				SqlHelper.AddWithValue(com, "@PrdSeqNum", prdSeqNum);

				com.ExecuteNonQuery();
			}
		}
		#endregion GenerateRecords

		#region Constructor(s)
		/// <summary>
		/// Property and cached field get the same value, so a fresh object has no pending changes,
		/// and SeqNum 0 marks it as new.
		/// </summary>
		public EC_IMP_SKU() : base()
		{
			this.SeqNum = this._seqNum = 0;
			this.EC832ColorSeqNum = this._eC832ColorSeqNum = 0;
			this.ColorSeqNum = this._colorSeqNum = 0;
			this.DLUPC = this._dLUPC = "";
			this.ManufPartNum = this._manufPartNum = "";
			this.UPC = this._uPC = "";
			this.Manf_SKU = this._manf_SKU = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// By default SeqNum stays 0, so saving the copy inserts a new row; pass clearPrimaryKey
		/// false to keep SeqNum and update the same row. The source's current properties become the
		/// copy's cached values, so any unsaved edits on the source do not count as changes on the
		/// copy. A null source gives a default object.
		/// </summary>
		public EC_IMP_SKU(EC_IMP_SKU ec_imp_sku, bool clearPrimaryKey = true) : this()
		{
			if (ec_imp_sku != null)
			{
				if (!clearPrimaryKey)
				{
					this.SeqNum = this._seqNum = ec_imp_sku.SeqNum;
				}
				this.EC832ColorSeqNum = this._eC832ColorSeqNum = ec_imp_sku.EC832ColorSeqNum;
				this.ColorSeqNum = this._colorSeqNum = ec_imp_sku.ColorSeqNum;
				this.DLUPC = this._dLUPC = ec_imp_sku.DLUPC;
				this.ManufPartNum = this._manufPartNum = ec_imp_sku.ManufPartNum;
				this.UPC = this._uPC = ec_imp_sku.UPC;
				this.Manf_SKU = this._manf_SKU = ec_imp_sku.Manf_SKU;
				this.InsertedBy = this._insertedBy = ec_imp_sku.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_imp_sku.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_imp_sku.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_imp_sku.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns come in BASE_QUERY order.
		/// </summary>
		internal EC_IMP_SKU(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}
		#endregion Constructor(s)

		/// <summary>
		/// The column order here fixes the ordinals Init reads, and the trailing space lets callers
		/// append WHERE directly; NOLOCK lets reads see uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_IMP_SKU].[SeqNum],[EC_IMP_SKU].[EC832ColorSeqNum],[EC_IMP_SKU].[ColorSeqNum],[EC_IMP_SKU].[DLUPC],[EC_IMP_SKU].[ManufPartNum],[EC_IMP_SKU].[UPC],[EC_IMP_SKU].[Manf_SKU],[EC_IMP_SKU].[InsertedBy],[EC_IMP_SKU].[InsertedDateTime],[EC_IMP_SKU].[LastChangedBy],[EC_IMP_SKU].[LastChangedDateTime] FROM [dbo].[EC_IMP_SKU] WITH(NOLOCK) ";

		/// <summary>
		/// Sets each property and its cached field together, so after a load or Refresh nothing
		/// counts as changed. GetString throws on NULL, which the string columns cannot hold under
		/// CreateTable; only the two date columns are nullable and are read through
		/// GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.EC832ColorSeqNum = this._eC832ColorSeqNum = rs.GetInt32(1);
			this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(2);
			this.DLUPC = this._dLUPC = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.ManufPartNum = this._manufPartNum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.UPC = this._uPC = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Manf_SKU = this._manf_SKU = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}
		/// <summary>
		/// Copies everything except SeqNum into the properties only, leaving the cached fields
		/// alone, so the merged values count as changes on the next Save. The merged
		/// LastChangedDateTime also becomes the value Save's WHERE clause matches against.
		/// </summary>
		public void Merge(EC_IMP_SKU ec_imp_sku)
		{
			if (ec_imp_sku != null)
			{
				this.EC832ColorSeqNum = ec_imp_sku.EC832ColorSeqNum;
				this.ColorSeqNum = ec_imp_sku.ColorSeqNum;
				this.DLUPC = ec_imp_sku.DLUPC;
				this.ManufPartNum = ec_imp_sku.ManufPartNum;
				this.UPC = ec_imp_sku.UPC;
				this.Manf_SKU = ec_imp_sku.Manf_SKU;
				this.InsertedBy = ec_imp_sku.InsertedBy;
				this.InsertedDateTime = ec_imp_sku.InsertedDateTime;
				this.LastChangedBy = ec_imp_sku.LastChangedBy;
				this.LastChangedDateTime = ec_imp_sku.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		#region Public Properties
		public int SeqNum { get; internal set; }
		public int EC832ColorSeqNum { get; set; }
		public int ColorSeqNum { get; set; }
		public string DLUPC { get; set; }
		public string ManufPartNum { get; set; }
		public string UPC { get; set; }
		public string Manf_SKU { get; set; }
		/// <summary>
		/// Save never writes the audit columns; an insert leaves them to the table defaults, and
		/// Refresh loads them back into these properties.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Relies on the identity column never producing 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return this.SeqNum != 0; }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}
		#endregion Public Properties

		#region Save
		/// <summary>
		/// Updates when SeqNum is nonzero, sending only the changed data columns, and inserts
		/// otherwise. Validation and statement results go into the returned list; exceptions inside
		/// the try are logged and added to the list instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opResponseList = null;
			Validation.IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand com = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						opResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(opResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						// On a validation error nothing is written and PostSave is not called.
						if (!opResponseList.IsError)
						{
							// first stays true until the first column is appended, so no comma
							// goes before the first SET item. For example, a changed UPC and
							// Manf_SKU give "SET [UPC]=@UPC,[Manf_SKU]=@Manf_SKU".
							bool first = true;
							// bChange records whether any SET item was added; without it an
							// unchanged object would run "UPDATE ... SET  WHERE ...", which is not
							// valid SQL.
							bool bChange = false;

							com.CommandText = "UPDATE [dbo].[EC_IMP_SKU] SET ";

							if (this.EC832ColorSeqNum != this._eC832ColorSeqNum)
							{
								com.CommandText += (!first ? "," : "") + "[EC832ColorSeqNum]=@EC832ColorSeqNum";
								SqlHelper.AddWithValue(com, "@EC832ColorSeqNum", this.EC832ColorSeqNum);
								bChange = true;
								first = false;
							}

							if (this.ColorSeqNum != this._colorSeqNum)
							{
								com.CommandText += (!first ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(com, "@ColorSeqNum", this.ColorSeqNum);
								bChange = true;
								first = false;
							}

							// Strings are compared with ordinal ==, so a change only in letter
							// case still counts as a change.
							if (this.DLUPC != this._dLUPC)
							{
								com.CommandText += (!first ? "," : "") + "[DLUPC]=@DLUPC";
								SqlHelper.AddWithValue(com, "@DLUPC", SqlDbType.VarChar, DLUPC_SIZE, EvalSqlString(false, true, this.DLUPC));
								bChange = true;
								first = false;
							}

							if (this.ManufPartNum != this._manufPartNum)
							{
								com.CommandText += (!first ? "," : "") + "[ManufPartNum]=@ManufPartNum";
								SqlHelper.AddWithValue(com, "@ManufPartNum", SqlDbType.VarChar, MANUFPARTNUM_SIZE, EvalSqlString(false, true, this.ManufPartNum));
								bChange = true;
								first = false;
							}

							if (this.UPC != this._uPC)
							{
								com.CommandText += (!first ? "," : "") + "[UPC]=@UPC";
								SqlHelper.AddWithValue(com, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, this.UPC));
								bChange = true;
								first = false;
							}

							if (this.Manf_SKU != this._manf_SKU)
							{
								com.CommandText += (!first ? "," : "") + "[Manf_SKU]=@Manf_SKU";
								SqlHelper.AddWithValue(com, "@Manf_SKU", SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(false, true, this.Manf_SKU));
								bChange = true;
								first = false;
							}

							// Matching on LastChangedDateTime as well as SeqNum makes this an
							// optimistic check: if the row's timestamp differs from the one this
							// object holds, no row is updated.
							com.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(com, "@SeqNum", this.SeqNum);

							// NULL needs IS NULL because "= NULL" never matches any row.
							if (this.LastChangedDateTime == null)
							{
								com.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								com.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(com, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// With no changed columns, no SQL runs and no Save result is added,
							// but PostSave still runs.
							if (bChange)
							{
								var rs = SqlHelper.ExecuteUpdateWithErrorReporting(com, 1);
								opResponseList.AddResult("Save", rs);

								if (!rs.IsError)
								{
									// Reloading makes the cached fields match the database, so the
									// next Save sees no changes.
									Refresh();
								}
							}
							PostSave(opResponseList, skipValidation);
						}
					}
					else
					{
						opResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(opResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!opResponseList.IsError)
						{
							// Only the six data columns are listed; SeqNum comes from the identity
							// and the audit columns take their defaults.
							com.CommandText = "INSERT INTO [dbo].[EC_IMP_SKU] ([EC832ColorSeqNum],[ColorSeqNum],[DLUPC],[ManufPartNum],[UPC],[Manf_SKU]) VALUES (@EC832ColorSeqNum,@ColorSeqNum,@DLUPC,@ManufPartNum,@UPC,@Manf_SKU)";
							SqlHelper.AddWithValue(com, "@EC832ColorSeqNum", this.EC832ColorSeqNum);
							SqlHelper.AddWithValue(com, "@ColorSeqNum", this.ColorSeqNum);
							SqlHelper.AddWithValue(com, "@DLUPC", SqlDbType.VarChar, DLUPC_SIZE, EvalSqlString(false, true, this.DLUPC));
							SqlHelper.AddWithValue(com, "@ManufPartNum", SqlDbType.VarChar, MANUFPARTNUM_SIZE, EvalSqlString(false, true, this.ManufPartNum));
							SqlHelper.AddWithValue(com, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, this.UPC));
							SqlHelper.AddWithValue(com, "@Manf_SKU", SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(false, true, this.Manf_SKU));

							var rs = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(com);
							opResponseList.AddResult("Save", rs);

							if (!rs.IsError)
							{
								// SeqNum must be set before Refresh, which queries by SeqNum; with
								// 0 it would find no row.
								this.SeqNum = rs.Identity;
								Refresh();
							}
							PostSave(opResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// An exception thrown before the list exists, for example while getting the
				// command, still returns a list holding the error.
				if (opResponseList == null) opResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResponseList.AddResult("Save", ex);
			}
			return opResponseList;
		}
		#endregion Save

		#region Refresh
		/// <summary>
		/// Returns false when no row has this SeqNum (for example SeqNum 0 or a deleted row) or
		/// when an error occurs; the properties then keep their current values.
		/// </summary>
		public override bool Refresh()
		{
			bool bRetVal = false;
			try
			{
				using (SqlCommand com = DbLogon.SqlCommand)
				{
					com.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(com, "@SeqNum", SeqNum);

					using (var rs = com.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							bRetVal = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				bRetVal = false;
			}
			return bRetVal;
		}
		#endregion Refresh

		#region Get Static
		
		#region Get(SeqNum)
		/// <summary>
		/// Returns null both when no row matches and on error, so callers cannot tell the two
		/// apart.
		/// </summary>
		public static EC_IMP_SKU Get(int SeqNum)
		{
			EC_IMP_SKU ec_imp_sku = null;
			try
			{
				using (SqlCommand com = DbLogon.SqlCommand)
				{
					com.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(com, "@SeqNum", SeqNum);

					using (var rs = com.ExecuteReader())
					{
						if (rs.Read())
						{
							ec_imp_sku = new EC_IMP_SKU(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ec_imp_sku = null;
			}
			return ec_imp_sku;
		}
		#endregion Get(SeqNum)
		
		#region Get(...)
		/// <summary>
		/// The command ends with "WHERE ", so the helper call must supply the condition over
		/// [SeqNum]. Returns an empty list when nothing matches or on error.
		/// </summary>
		public static List<EC_IMP_SKU> Get(List<int> SeqNum)
		{
			List<EC_IMP_SKU> list = new List<EC_IMP_SKU>();
			try
			{
				using (SqlCommand com = DbLogon.SqlCommand)
				{
					com.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(com, "@Param", "[SeqNum]", SeqNum);

					using (var rs = com.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EC_IMP_SKU(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				list = new List<EC_IMP_SKU>();
			}
			return list;
		}
		#endregion Get(...)

		#endregion Get Static

		#region ResetFromCached
		/// <summary>
		/// Discards unsaved edits, SeqNum included, by restoring the values last loaded or saved.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
			this.EC832ColorSeqNum = this._eC832ColorSeqNum;
			this.ColorSeqNum = this._colorSeqNum;
			this.DLUPC = this._dLUPC;
			this.ManufPartNum = this._manufPartNum;
			this.UPC = this._uPC;
			this.Manf_SKU = this._manf_SKU;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}
		#endregion ResetFromCached

		#region Delete
		/// <summary>
		/// Deletes by SeqNum; with SeqNum 0 no row matches. PostDelete runs whether or not the
		/// delete failed, and runs before the local reset. After a successful delete, SeqNum is 0
		/// while the data properties are kept, so a later Save inserts them as a new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList opResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand com = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						opResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!opResponseList.IsError)
					{
						com.CommandText = "DELETE FROM [dbo].[EC_IMP_SKU] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(com, "@SeqNum", SeqNum);
						var rs = SqlHelper.ExecuteDeleteWithErrorReporting(com);
						opResponseList.AddResult("Delete", rs);
						PostDelete(opResponseList);

						if (!rs.IsError)
						{
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				opResponseList.AddResult("Delete", ex);
			}
			return opResponseList;
		}
		#endregion Delete

		#region ToString
		/// <summary>
		/// Returns only the table name, not any of the row's values.
		/// </summary>
		public override string ToString()
		{
			return "EC_IMP_SKU";
		}
		#endregion ToString

		#region Equals
		/// <summary>
		/// Equality uses SeqNum alone, so any two unsaved objects (SeqNum 0) are equal, and a
		/// deleted object equals any new one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is EC_IMP_SKU && ((EC_IMP_SKU)obj).SeqNum == this.SeqNum;
		}
		#endregion Equals

		#region GetHashCode
		/// <summary>
		/// Consistent with Equals, but the hash changes when an insert assigns SeqNum, so an object
		/// put into a hash set before saving cannot be found there afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion GetHashCode
	}
}
