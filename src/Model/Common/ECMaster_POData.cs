using Zenlavo.Database;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Represents the Model of the ECMaster_POData Table.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ECMaster_POData : AbstractModel
	{
		
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ECMaster_POData).FullName);

		/// <summary>
		/// These underscore fields hold the values as last loaded or saved. Save compares the
		/// properties against them to find changed columns, and ResetFromCached restores from them.
		/// </summary>
		private int _seqNum;
		private string _senderID;
		private string _receiverID;
		private string _acctNum;
		private string _pONum;
		private int _poLine;
		private float _qtyOrdered;
		private string _unit;
		private float _unitPrice;
		private string _sKU;
		private string _prodType;
		private DateTime? _insertDT;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ECMaster_POData"/> class.
		/// </summary>		
		public ECMaster_POData():base()
		{
			// Property and cached field are set together, so a fresh instance has no pending
			// changes.
			SeqNum = _seqNum = 0;
			SenderID = _senderID = "";
			ReceiverID = _receiverID = "";
			AcctNum = _acctNum = "";
			PONum = _pONum = "";
			PoLine = _poLine = 0;
			QtyOrdered = _qtyOrdered = 0F;
			Unit = _unit = "";
			UnitPrice = _unitPrice = 0F;
			SKU = _sKU = "";
			ProdType = _prodType = "";
			InsertDT = _insertDT = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ECMaster_POData"/> class.
		/// This initializer just needs any instance of ECMaster_POData as input
		/// This type of initialization of itself.
		/// </summary>
		public ECMaster_POData(ECMaster_POData ecmaster_podata, bool clearPrimaryKey = true) : this()
		{
			// ReSharper disable CompareOfFloatsByEqualityOperator
			if (ecmaster_podata != null)
			{
				// With clearPrimaryKey true, SeqNum stays 0, so the copy counts as not in the
				// database and its Save inserts a new row.
				if (!clearPrimaryKey) SeqNum = _seqNum = ecmaster_podata.SeqNum;
				SenderID = _senderID = ecmaster_podata.SenderID;
				ReceiverID = _receiverID = ecmaster_podata.ReceiverID;
				AcctNum = _acctNum = ecmaster_podata.AcctNum;
				PONum = _pONum = ecmaster_podata.PONum;
				PoLine = _poLine = ecmaster_podata.PoLine;
				QtyOrdered = _qtyOrdered = ecmaster_podata.QtyOrdered;
				Unit = _unit = ecmaster_podata.Unit;
				UnitPrice = _unitPrice = ecmaster_podata.UnitPrice;
				SKU = _sKU = ecmaster_podata.SKU;
				ProdType = _prodType = ecmaster_podata.ProdType;
				InsertDT = _insertDT = ecmaster_podata.InsertDT;
				InsertedBy = _insertedBy = ecmaster_podata.InsertedBy;
				InsertedDateTime = _insertedDateTime = ecmaster_podata.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ecmaster_podata.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ecmaster_podata.LastChangedDateTime;
				// Cached fields are copied along with the properties, so the copy reports the same
				// pending changes as the source.
				AddOnInit(false);
			}
			// ReSharper restore CompareOfFloatsByEqualityOperator
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ECMaster_POData"/> class.
		/// This initializer expects that your query construction adhered to the BASE_QUERY.
		/// </summary>
		/// <param name="rs">The open SqlDataReader that is on a valid record</param>
		internal ECMaster_POData(SqlDataReader rs):this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		private void Init(SqlDataReader rs)
		{
			// The ordinals 0 to 15 must follow the column order of BASE_QUERY. Reordering either
			// one shifts every field.
			SeqNum = _seqNum = rs.GetInt32(0);
			// GetString expects a non-null column value. Only the three date columns go through
			// the nullable helper.
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ReceiverID = _receiverID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			AcctNum = _acctNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			PONum = _pONum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			PoLine = _poLine = rs.GetInt32(5);
			QtyOrdered = _qtyOrdered = rs.GetFloat(6);
			Unit = _unit = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			UnitPrice = _unitPrice = rs.GetFloat(8);
			SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			ProdType = _prodType = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertDT = _insertDT = SqlHelper.GetNullableDate(rs,11);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,13);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,15);
		}
		
		/// <summary>
		/// Simple merging of this ECMaster_POData with another ECMaster_POData.
		/// If the supplied data is null, there's no effect.
		/// </summary>
		/// <param name="ecmaster_podata">The ECMaster_POData from which to copy.</param>
		/// <returns>Nothing.</returns>
		public void Merge(ECMaster_POData ecmaster_podata)
		{
			// ReSharper disable CompareOfFloatsByEqualityOperator
			if (ecmaster_podata != null)
			{
				// Only the properties are set, not the cached fields, so merged values that differ
				// count as changes on the next Save. SeqNum is not copied, so the row being
				// updated stays the same.
				SenderID = ecmaster_podata.SenderID;
				ReceiverID = ecmaster_podata.ReceiverID;
				AcctNum = ecmaster_podata.AcctNum;
				PONum = ecmaster_podata.PONum;
				PoLine = ecmaster_podata.PoLine;
				QtyOrdered = ecmaster_podata.QtyOrdered;
				Unit = ecmaster_podata.Unit;
				UnitPrice = ecmaster_podata.UnitPrice;
				SKU = ecmaster_podata.SKU;
				ProdType = ecmaster_podata.ProdType;
				InsertDT = ecmaster_podata.InsertDT;
				InsertedBy = ecmaster_podata.InsertedBy;
				InsertedDateTime = ecmaster_podata.InsertedDateTime;
				LastChangedBy = ecmaster_podata.LastChangedBy;
				LastChangedDateTime = ecmaster_podata.LastChangedDateTime;
			}
			// ReSharper restore CompareOfFloatsByEqualityOperator
			AddOnInit(false);
		}
		#endregion Constructors

		#region Members
		/// <summary>
		/// The name of the Table.
		/// </summary>
		public static readonly string TABLE = "ECMaster_POData";

		/// <summary>
		/// The column name for the SeqNum value.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		/// The column name for the SenderID value.
		/// </summary>
		public static readonly string CN_SenderID = "SenderID";

		/// <summary>
		/// The column name for the ReceiverID value.
		/// </summary>
		public static readonly string CN_ReceiverID = "ReceiverID";

		/// <summary>
		/// The column name for the AcctNum value.
		/// </summary>
		public static readonly string CN_AcctNum = "AcctNum";

		/// <summary>
		/// The column name for the PONum value.
		/// </summary>
		public static readonly string CN_PONum = "PONum";

		/// <summary>
		/// The column name for the PoLine value.
		/// </summary>
		public static readonly string CN_PoLine = "PoLine";

		/// <summary>
		/// The column name for the QtyOrdered value.
		/// </summary>
		public static readonly string CN_QtyOrdered = "QtyOrdered";

		/// <summary>
		/// The column name for the Unit value.
		/// </summary>
		public static readonly string CN_Unit = "Unit";

		/// <summary>
		/// The column name for the UnitPrice value.
		/// </summary>
		public static readonly string CN_UnitPrice = "UnitPrice";

		/// <summary>
		/// The column name for the SKU value.
		/// </summary>
		public static readonly string CN_SKU = "SKU";

		/// <summary>
		/// The column name for the ProdType value.
		/// </summary>
		public static readonly string CN_ProdType = "ProdType";

		/// <summary>
		/// The column name for the InsertDT value.
		/// </summary>
		public static readonly string CN_InsertDT = "InsertDT";

		/// <summary>
		/// The column name for the InsertedBy value.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		/// The column name for the InsertedDateTime value.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		/// The column name for the LastChangedBy value.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		/// The column name for the LastChangedDateTime value.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The column length in the database of the SenderID value.
		/// </summary>
		public static readonly int SENDERID_SIZE = 15;

		/// <summary>
		/// The column length in the database of the ReceiverID value.
		/// </summary>
		public static readonly int RECEIVERID_SIZE = 15;

		/// <summary>
		/// The column length in the database of the AcctNum value.
		/// </summary>
		public static readonly int ACCTNUM_SIZE = 30;

		/// <summary>
		/// The column length in the database of the PONum value.
		/// </summary>
		public static readonly int PONUM_SIZE = 22;

		/// <summary>
		/// The column length in the database of the Unit value.
		/// </summary>
		public static readonly int UNIT_SIZE = 2;

		/// <summary>
		/// The column length in the database of the SKU value.
		/// </summary>
		public static readonly int SKU_SIZE = 48;

		/// <summary>
		/// The column length in the database of the ProdType value.
		/// </summary>
		public static readonly int PRODTYPE_SIZE = 1;

		/// <summary>
		/// The column length in the database of the InsertedBy value.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// The column length in the database of the LastChangedBy value.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The base SELECT query returning all columns in the order expected by Init.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ECMaster_POData].[SeqNum],[ECMaster_POData].[SenderID],[ECMaster_POData].[ReceiverID],[ECMaster_POData].[AcctNum],[ECMaster_POData].[PONum],[ECMaster_POData].[PoLine],[ECMaster_POData].[QtyOrdered],[ECMaster_POData].[Unit],[ECMaster_POData].[UnitPrice],[ECMaster_POData].[SKU],[ECMaster_POData].[ProdType],[ECMaster_POData].[InsertDT],[ECMaster_POData].[InsertedBy],[ECMaster_POData].[InsertedDateTime],[ECMaster_POData].[LastChangedBy],[ECMaster_POData].[LastChangedDateTime] FROM [dbo].[ECMaster_POData] WITH(NOLOCK) ";
		#endregion Members
		
		#region Properties

		#region Writable Properties
		/// <summary>
		/// Gets or Sets the SeqNum of the ECMaster_POData object.
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Gets or Sets the SenderID of the ECMaster_POData object.
		/// </summary>
		public string SenderID { get; set; }

		/// <summary>
		/// Gets or Sets the ReceiverID of the ECMaster_POData object.
		/// </summary>
		public string ReceiverID { get; set; }

		/// <summary>
		/// Gets or Sets the AcctNum of the ECMaster_POData object.
		/// </summary>
		public string AcctNum { get; set; }

		/// <summary>
		/// Gets or Sets the PONum of the ECMaster_POData object.
		/// </summary>
		public string PONum { get; set; }

		/// <summary>
		/// Gets or Sets the PoLine of the ECMaster_POData object.
		/// </summary>
		public int PoLine { get; set; }

		/// <summary>
		/// Gets or Sets the QtyOrdered of the ECMaster_POData object.
		/// </summary>
		public float QtyOrdered { get; set; }

		/// <summary>
		/// Gets or Sets the Unit of the ECMaster_POData object.
		/// </summary>
		public string Unit { get; set; }

		/// <summary>
		/// Gets or Sets the UnitPrice of the ECMaster_POData object.
		/// </summary>
		public float UnitPrice { get; set; }

		/// <summary>
		/// Gets or Sets the SKU of the ECMaster_POData object.
		/// </summary>
		public string SKU { get; set; }

		/// <summary>
		/// Gets or Sets the ProdType of the ECMaster_POData object.
		/// </summary>
		public string ProdType { get; set; }

		/// <summary>
		/// Gets or Sets the InsertDT of the ECMaster_POData object.
		/// </summary>
		public DateTime? InsertDT { get; set; }

		/// <summary>
		/// Gets or Sets the InsertedBy of the ECMaster_POData object.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Gets or Sets the InsertedDateTime of the ECMaster_POData object.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Gets or Sets the LastChangedBy of the ECMaster_POData object.
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Gets or Sets the LastChangedDateTime of the ECMaster_POData object.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion Writable Properties

		#region Read-Only Properties

		/// <summary>
		/// Returns whether or not this instance is previously saved in the database.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;

		/// <summary>
		/// Returns true if a save action on this instance would result in a database INSERT.
		/// </summary>
		public override bool IsInsert => !ExistsInDatabase;

		/// <summary>
		/// Returns the default friendly name for this Model.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return "ECMAster_POData";
			}
		}

		/// <summary>
		/// Returns the default friendly identity for this Model.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The key alone identifies the row, and it is "0" before the first insert.
				return SeqNum.ToString();
			}
		}
		#endregion Read-Only Properties

		#endregion Properties

		#region Save
		/// <summary>
		/// Persists to the database.
		/// </summary>
		/// <param name="skipValidation">Set this to true if you want to disable validation.</param>
		/// <returns>OperationResponseList of the outcome of this operation.</returns>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			
			try
			{
				// A new command is created and disposed for each Save, so parameters never carry
				// over between calls.
				using (var cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it changes is validated and
						// saved.
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							// A validation error makes response.IsError true, which skips the
							// update and PostSave.
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						// if we have no validation errors proceed with the database update
						if (!response.IsError)
						{
							// first starts true, and here true means "leave out the comma".
							// The first changed column adds no comma and then sets it to false, so
							// later columns add one. With SenderID and Unit changed, the text
							// becomes "SET [SenderID]=@SenderID,[Unit]=@Unit".
							bool first = true;
							bool sqlUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[ECMaster_POData] SET ";
							// Each column is compared with the value it had when loaded. Only
							// columns that differ go into the SET list and get a parameter.
							if (SenderID != _senderID)
							{
								cmd.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
								sqlUpdate = true;
								first = false;
							}
							if (ReceiverID != _receiverID)
							{
								cmd.CommandText += (first ? "" : ",") + "[ReceiverID]=@ReceiverID";
								SqlHelper.AddWithValue(cmd, "@ReceiverID", System.Data.SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
								sqlUpdate = true;
								first = false;
							}
							if (AcctNum != _acctNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[AcctNum]=@AcctNum";
								SqlHelper.AddWithValue(cmd, "@AcctNum", System.Data.SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
								sqlUpdate = true;
								first = false;
							}
							if (PONum != _pONum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PONum]=@PONum";
								SqlHelper.AddWithValue(cmd, "@PONum", System.Data.SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
								sqlUpdate = true;
								first = false;
							}
							if (PoLine != _poLine)
							{
								cmd.CommandText += (first ? "" : ",") + "[PoLine]=@PoLine";
								SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
								sqlUpdate = true;
								first = false;
							}
							// ReSharper disable once CompareOfFloatsByEqualityOperator
							if (QtyOrdered != _qtyOrdered)
							{
								cmd.CommandText += (first ? "" : ",") + "[QtyOrdered]=@QtyOrdered";
								SqlHelper.AddWithValue(cmd, "@QtyOrdered", QtyOrdered);
								sqlUpdate = true;
								first = false;
							}
							if (Unit != _unit)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unit]=@Unit";
								SqlHelper.AddWithValue(cmd, "@Unit", System.Data.SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
								sqlUpdate = true;
								first = false;
							}
							// ReSharper disable once CompareOfFloatsByEqualityOperator
							if (UnitPrice != _unitPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[UnitPrice]=@UnitPrice";
								SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
								sqlUpdate = true;
								first = false;
							}
							if (SKU != _sKU)
							{
								cmd.CommandText += (first ? "" : ",") + "[SKU]=@SKU";
								SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
								sqlUpdate = true;
								first = false;
							}
							if (ProdType != _prodType)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdType]=@ProdType";
								SqlHelper.AddWithValue(cmd, "@ProdType", System.Data.SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType));
								sqlUpdate = true;
								first = false;
							}

							if (InsertDT != _insertDT)
							{
								cmd.CommandText += (first ? "" : ",") + "[InsertDT]=@InsertDT";
								SqlHelper.AddWithValue(cmd, "@InsertDT", InsertDT);
								sqlUpdate = true;
								first = false;
							}
							// The key filter goes after the SET list, so it must be appended once
							// every changed column has been added.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// The update also matches on LastChangedDateTime as it was last
							// loaded, so a row changed by someone else since then is not
							// overwritten. A null value needs IS NULL, because "= NULL" never
							// matches a row in SQL.
							if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// The statement runs only when at least one column differs from its
							// loaded value. PostSave below still runs either way.
							if (sqlUpdate)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
								response.AddResult("Save", sqlResponse);
								// Reloading after a successful update makes the cached fields
								// match the stored row again, including the new
								// LastChangedDateTime. Without it, the next Save would send an
								// outdated concurrency value.
								if (!sqlResponse.IsError) Refresh();
							}
							PostSave(response, skipValidation);
						}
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
						// if we have no validation errors proceed with the database insert
						if (!response.IsError)
						{
							// SeqNum is left out because its value comes back from the insert as
							// the identity. The audit columns are not written here.
							cmd.CommandText = "INSERT INTO [dbo].[ECMaster_POData] ([SenderID],[ReceiverID],[AcctNum],[PONum],[PoLine],[QtyOrdered],[Unit],[UnitPrice],[SKU],[ProdType],[InsertDT]) VALUES (@SenderID,@ReceiverID,@AcctNum,@PONum,@PoLine,@QtyOrdered,@Unit,@UnitPrice,@SKU,@ProdType,@InsertDT)";
							SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@ReceiverID", System.Data.SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
							SqlHelper.AddWithValue(cmd, "@AcctNum", System.Data.SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
							SqlHelper.AddWithValue(cmd, "@PONum", System.Data.SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
							SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
							SqlHelper.AddWithValue(cmd, "@QtyOrdered", QtyOrdered);
							SqlHelper.AddWithValue(cmd, "@Unit", System.Data.SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
							SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
							SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
							SqlHelper.AddWithValue(cmd, "@ProdType", System.Data.SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType));
							SqlHelper.AddWithValue(cmd, "@InsertDT", InsertDT);

							// The insert result carries the new identity, which is read only when
							// no error was reported.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError) 
							{
								// The new identity is assigned before Refresh because Refresh only
								// queries when SeqNum is greater than zero. Refresh also brings
								// back the audit columns, which the insert does not write.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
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
		#endregion Save

		#region Custom Methods

		/// <summary>
		/// Refreshes this instance's data from what is in the database.
		/// </summary>
		/// <returns>True if the refresh was successful.</returns>
		public override bool Refresh()
		{
			bool found = false;
			// A zero or negative SeqNum skips the query and returns false, leaving the instance
			// unchanged.
			if (SeqNum > 0)
			{
				try
				{
					using (var cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				
						using(var dr = cmd.ExecuteReader())
						{
							if (dr.Read())
							{
								// Init overwrites both the properties and the cached fields, so
								// any unsaved edits are lost.
								Init(dr);
								found = true;
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					// A database error is logged and reported the same way as a missing row.
					found = false;
				}
			}
			return found;
		}
				
		/// <summary>
		/// Gets an initialized instance of the ECMaster_POData based on its Primary Key.
		/// </summary>
		/// <param name="SeqNum">SeqNum of the ECMaster_POData instance</param>
		/// <returns>Initialized ECMaster_POData instance if SeqNum found, or null if no match</returns>
		
		public static ECMaster_POData Get(int SeqNum)
		{
			ECMaster_POData obj = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (var dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							obj = new ECMaster_POData(dr);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Both a missing row and a database error return null.
				obj = null;
			}
			return obj;
		}

		/// <summary>
		/// Gets an initialized instance of the ECMaster_POData based on its Primary Key.
		/// </summary>
		/// <param name="SeqNum">List of SeqNum values to retrieve.</param>
		/// <returns>List of initialized ECMaster_POData instances.</returns>
		
		public static List<ECMaster_POData> Get(List<int> SeqNum)
		{
			List<ECMaster_POData> objs = new List<ECMaster_POData>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The helper appends the IN condition after "WHERE " and adds one parameter
					// per value.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
				
					using(var dr = cmd.ExecuteReader())
					{
						while (dr.Read())
						{
							objs.Add(new ECMaster_POData(dr));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On any error, the whole result is replaced by an empty list, so callers never
				// get a partial set.
				objs = new List<ECMaster_POData>();
			}
			return objs;
		}
		/// <summary>
		/// Resets this instance to the byte for byte values
		/// that it was initialized with from the database.  This is a way
		/// to rollback if changes are unwanted without having to re-query
		/// the database.
		/// </summary>
		/// <returns>Nothing.</returns>
		public void ResetFromCached()
		{
			// SeqNum is restored too, so an instance whose key was cleared by Delete gets its old
			// key back.
			SeqNum = _seqNum;
			SenderID = _senderID;
			ReceiverID = _receiverID;
			AcctNum = _acctNum;
			PONum = _pONum;
			PoLine = _poLine;
			QtyOrdered = _qtyOrdered;
			Unit = _unit;
			UnitPrice = _unitPrice;
			SKU = _sKU;
			ProdType = _prodType;
			InsertDT = _insertDT;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion Custom Methods

		#region Delete
		/// <summary>
		/// Removes this instance from the database.
		/// </summary>
		/// <param name="skipValidation">True to skip data validation.</param>
		/// <returns>OperationResponseList of the outcome of this operation.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			// An instance never saved has no row to delete. It returns the response with no result
			// added.
			if (SeqNum != 0)
			{
				try
				{
					using (var cmd = DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Delete);
						}
						// if we have no validation errors proceed
						if (!response.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[ECMaster_POData] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							
							// The delete runs only if validation passed or was skipped.
							SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							response.AddResult("Delete", sqlResponse);
							// PostDelete runs whether or not the delete succeeded.
							PostDelete(response);
							if (!sqlResponse.IsError)
							{
								// Clearing the key makes ExistsInDatabase false, so a later Save
								// inserts the data again as a new row. The data fields and their
								// cached values are kept.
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
			}
			return response;
		}
		#endregion Delete

		#region Overridden

		#region ToString
		/// <summary>
		/// Returns a string representation of this ECMaster_POData instance.
		/// </summary>
		/// <returns>A human readable string, not guaranteed to be unique for all instances 
		/// with different data.</returns>
		public override string ToString()
		{
			return "ECMaster_POData";
		}
		#endregion ToString
		
		#region Equals
		/// <summary>
		/// Returns TRUE if the Primary Keys of both the passed in object and this 
		/// instance of ECMaster_POData match.
		/// </summary>
		/// <param name="obj">a ECMaster_POData to compare with this ECMaster_POData for equality.</param>
		/// <returns>true if both items are not null and the SeqNum for both objects are the same.</returns>
		public override bool Equals(object obj)
		{
			// Equality looks only at SeqNum, so any two unsaved instances (SeqNum 0) compare
			// equal.
			return obj != null && obj is ECMaster_POData && ((ECMaster_POData)obj).SeqNum == SeqNum;
		}
		#endregion Equals
		
		#region GetHashCode
		/// <summary>
		/// Returns a consistent hashcode based on this instance's primary key value.
		/// </summary>
		/// <returns>Hashcode of the primary key field.</returns>
		public override int GetHashCode()
		{
			// The hash changes when an insert assigns SeqNum or a delete clears it. An instance
			// kept in a hashed collection across either step can no longer be found.
			return SeqNum.GetHashCode();
		}
		#endregion GetHashCode
		#endregion Overridden

	}
}
