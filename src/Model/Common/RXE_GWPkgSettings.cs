/*
 * Maps one row of the RXE_GWPkgSettings SQL Server table onto an object that keeps each column
 * twice: once in a public property the caller edits, and once in a private backing field holding
 * the value last loaded. The constructors and Init fill both copies together. Save compares each
 * property with its field to build an UPDATE of only the changed columns, or issues an INSERT when
 * SeqNum is 0, then calls Refresh so both copies agree again. Merge writes another instance's
 * values into the properties only, and ResetFromCached copies the fields back over the properties.
 * Save, Refresh, Get and Delete catch and log exceptions, folding them into their return value
 * instead of throwing.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	using static Utilities;
	/// <summary>
	/// Each instance stands for one row, keyed by the identity column SeqNum. A key of 0 means the
	/// row has not been inserted yet.
	/// </summary>
	public class RXE_GWPkgSettings :
		AbstractModel
	{
		/// <summary>
		/// Returned as the friendly name and by ToString. The SQL text in this class writes the
		/// table name out in full instead of using this constant.
		/// </summary>
		public static readonly string TABLE = "RXE_GWPkgSettings";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PackageNumber = "PackageNumber";
		public static readonly string CN_UpdateCost = "UpdateCost";
		public static readonly string CN_AddSize = "AddSize";
		public static readonly string CN_CopyBuySell = "CopyBuySell";
		public static readonly string CN_NoCostImport = "NoCostImport";
		public static readonly string CN_NewInActive = "NewInActive";
		public static readonly string CN_Supplementary = "Supplementary";
		public static readonly string CN_UpdateCollection = "UpdateCollection";
		public static readonly string CN_UpdateFiber = "UpdateFiber";
		public static readonly string CN_JobSchedule = "JobSchedule";
		public static readonly string CN_Active = "Active";
		public static readonly string CN_Delta = "Delta";
		public static readonly string CN_CCA_GUID = "CCA_GUID";
		public static readonly string CN_GuidSeqNum = "GuidSeqNum";
		public static readonly string CN_BuySellUpdate = "BuySellUpdate";
		public static readonly string CN_ManualCostUpdate = "ManualCostUpdate";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// PACKAGENUMBER_SIZE, JOBSCHEDULE_SIZE and CCA_GUID_SIZE set the VarChar parameter length
		/// that Save declares for those three string columns. The lengths match the ones noted on
		/// their properties.
		/// </summary>
		public static readonly int PACKAGENUMBER_SIZE = 255;
		public static readonly int JOBSCHEDULE_SIZE = 1024;
		public static readonly int CCA_GUID_SIZE = 100;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		/// <summary>
		/// The backing fields are the cached copy of the values last read or set by a constructor.
		/// Only the constructors, Init and a successful Delete write them. Save sends a column in
		/// an UPDATE only when its property differs from its field, and ResetFromCached restores
		/// the properties from them.
		/// </summary>
		private int _seqNum;
		private string _packageNumber;
		private bool _updateCost;
		private bool _addSize;
		private bool _copyBuySell;
		private bool _noCostImport;
		private bool _newInActive;
		private bool _supplementary;
		private bool _updateCollection;
		private bool _updateFiber;
		private string _jobSchedule;
		private bool _active;
		private bool _delta;
		private string _cCA_GUID;
		private int _guidSeqNum;
		private int _buySellUpdate;
		private int _manualCostUpdate;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// nlog logger
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_GWPkgSettings).FullName);

		/// <summary>
		/// Default constructor, allowing inherited classes to have a parameterless constructor.
		/// </summary>
		public RXE_GWPkgSettings()
			: base()
		{
			// Property and field get the same default, so a new object has no pending changes.
			// String columns start as empty strings, not null, and SeqNum 0 makes ExistsInDatabase
			// false so the first Save inserts. AddOnInit is passed true only here; every other
			// constructor and Merge pass false.
			SeqNum = _seqNum = 0;
			PackageNumber = _packageNumber = "";
			UpdateCost = _updateCost = false;
			AddSize = _addSize = false;
			CopyBuySell = _copyBuySell = false;
			NoCostImport = _noCostImport = false;
			NewInActive = _newInActive = false;
			Supplementary = _supplementary = false;
			UpdateCollection = _updateCollection = false;
			UpdateFiber = _updateFiber = false;
			JobSchedule = _jobSchedule = "";
			Active = _active = false;
			Delta = _delta = false;
			CCA_GUID = _cCA_GUID = "";
			GuidSeqNum = _guidSeqNum = 0;
			BuySellUpdate = _buySellUpdate = 0;
			ManualCostUpdate = _manualCostUpdate = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor that can clear the primary key. The primary key will cleared by default because
		/// it is primarily used for a creating a new item.
		/// </summary>
		public RXE_GWPkgSettings(RXE_GWPkgSettings rxe_gwpkgsettings, bool clearPrimaryKey = true)
			: this()
		{
			// With a null source the defaults from this() stand, and AddOnInit(false) is not
			// called, so only the AddOnInit(true) from the parameterless constructor has run.
			if (rxe_gwpkgsettings != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy
				// inserts a new row. With false the copy keeps the key, and saving it updates the
				// source's row.
				if (!clearPrimaryKey) { SeqNum = _seqNum = rxe_gwpkgsettings.SeqNum; }
				// Each value goes into both the property and the field, so copied values count as
				// unchanged. For example, a copy made with clearPrimaryKey false and saved without
				// edits finds no differences and runs no UPDATE.
				PackageNumber = _packageNumber = rxe_gwpkgsettings.PackageNumber;
				UpdateCost = _updateCost = rxe_gwpkgsettings.UpdateCost;
				AddSize = _addSize = rxe_gwpkgsettings.AddSize;
				CopyBuySell = _copyBuySell = rxe_gwpkgsettings.CopyBuySell;
				NoCostImport = _noCostImport = rxe_gwpkgsettings.NoCostImport;
				NewInActive = _newInActive = rxe_gwpkgsettings.NewInActive;
				Supplementary = _supplementary = rxe_gwpkgsettings.Supplementary;
				UpdateCollection = _updateCollection = rxe_gwpkgsettings.UpdateCollection;
				UpdateFiber = _updateFiber = rxe_gwpkgsettings.UpdateFiber;
				JobSchedule = _jobSchedule = rxe_gwpkgsettings.JobSchedule;
				Active = _active = rxe_gwpkgsettings.Active;
				Delta = _delta = rxe_gwpkgsettings.Delta;
				CCA_GUID = _cCA_GUID = rxe_gwpkgsettings.CCA_GUID;
				GuidSeqNum = _guidSeqNum = rxe_gwpkgsettings.GuidSeqNum;
				BuySellUpdate = _buySellUpdate = rxe_gwpkgsettings.BuySellUpdate;
				ManualCostUpdate = _manualCostUpdate = rxe_gwpkgsettings.ManualCostUpdate;
				InsertedBy = _insertedBy = rxe_gwpkgsettings.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_gwpkgsettings.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_gwpkgsettings.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_gwpkgsettings.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// This constructor is used when fetching data from the database.
		/// </summary>
		/// <param name="rs">Result set from a query using the BASE_QUERY</param>
		internal RXE_GWPkgSettings(SqlDataReader rs)
			: this()
		{
			// This runs after this(), so Init overwrites every default. The reader must already be
			// positioned on a row whose columns follow BASE_QUERY's order.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Base query to perform a get operation
		/// </summary>
		internal static string BASE_QUERY = "SELECT "
			+ "[RXE_GWPkgSettings].[SeqNum]"
			+ ",[RXE_GWPkgSettings].[PackageNumber]"
			+ ",[RXE_GWPkgSettings].[UpdateCost]"
			+ ",[RXE_GWPkgSettings].[AddSize]"
			+ ",[RXE_GWPkgSettings].[CopyBuySell]"
			+ ",[RXE_GWPkgSettings].[NoCostImport]"
			+ ",[RXE_GWPkgSettings].[NewInActive]"
			+ ",[RXE_GWPkgSettings].[Supplementary]"
			+ ",[RXE_GWPkgSettings].[UpdateCollection]"
			+ ",[RXE_GWPkgSettings].[UpdateFiber]"
			+ ",[RXE_GWPkgSettings].[JobSchedule]"
			+ ",[RXE_GWPkgSettings].[Active]"
			+ ",[RXE_GWPkgSettings].[Delta]"
			+ ",[RXE_GWPkgSettings].[CCA_GUID]"
			+ ",[RXE_GWPkgSettings].[GuidSeqNum]"
			+ ",[RXE_GWPkgSettings].[BuySellUpdate]"
			+ ",[RXE_GWPkgSettings].[ManualCostUpdate]"
			+ ",[RXE_GWPkgSettings].[InsertedBy]"
			+ ",[RXE_GWPkgSettings].[InsertedDateTime]"
			+ ",[RXE_GWPkgSettings].[LastChangedBy]"
			+ ",[RXE_GWPkgSettings].[LastChangedDateTime] "
			+ "FROM [dbo].[RXE_GWPkgSettings] WITH(NOLOCK) ";

		/// <summary>
		/// This private method is reusable utility method for the database constructor or the refresh.
		/// It is much cleaner to load all of the Init in a single method.
		/// </summary>
		/// <param name="rs">Result set from a query using the BASE_QUERY</param>
		private void Init(SqlDataReader rs)
		{
			// The ordinals 0 to 20 follow the column order of BASE_QUERY, so reordering either one
			// misreads columns. GetString and GetInt32 throw on a NULL column, whereas the two
			// date columns go through GetNullableDate and may come back null.
			SeqNum = _seqNum = rs.GetInt32(0);
			PackageNumber = _packageNumber = rs.GetString(1).EvalStringIgnoreTab();
			// The flag columns other than Active are tinyint. They are read as a byte and
			// converted to bool, matching the bool parameters Save sends for them.
			UpdateCost = _updateCost = rs.GetByte(2).ConvertType<bool>();
			AddSize = _addSize = rs.GetByte(3).ConvertType<bool>();
			CopyBuySell = _copyBuySell = rs.GetByte(4).ConvertType<bool>();
			NoCostImport = _noCostImport = rs.GetByte(5).ConvertType<bool>();
			NewInActive = _newInActive = rs.GetByte(6).ConvertType<bool>();
			Supplementary = _supplementary = rs.GetByte(7).ConvertType<bool>();
			UpdateCollection = _updateCollection = rs.GetByte(8).ConvertType<bool>();
			UpdateFiber = _updateFiber = rs.GetByte(9).ConvertType<bool>();
			JobSchedule = _jobSchedule = rs.GetString(10).EvalStringIgnoreTab();
			// Active is a bit column, so it is read with GetBoolean. Reading it with GetByte, as
			// the tinyint flags are, would throw an InvalidCastException.
			Active = _active = rs.GetBoolean(11);
			Delta = _delta = rs.GetByte(12).ConvertType<bool>();
			CCA_GUID = _cCA_GUID = rs.GetString(13).EvalStringIgnoreTab();
			GuidSeqNum = _guidSeqNum = rs.GetInt32(14);
			BuySellUpdate = _buySellUpdate = rs.GetInt32(15);
			ManualCostUpdate = _manualCostUpdate = rs.GetInt32(16);
			InsertedBy = _insertedBy = rs.GetString(17).EvalStringIgnoreTab();
			// A NULL InsertedDateTime or LastChangedDateTime stays null here. That null later
			// decides whether Save's WHERE clause uses IS NULL.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
			LastChangedBy = _lastChangedBy = rs.GetString(19).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
		}

		/// <summary>
		/// <see cref="AbstractBaseModel.Merge(IBaseModel)"/>.
		/// </summary>
		/// <param name="rxe_gwpkgsettings"><see cref="AbstractBaseModel.Merge(IBaseModel)"/></param>
		public void Merge(RXE_GWPkgSettings rxe_gwpkgsettings)
		{
			// Only the properties are written; the backing fields keep the loaded values. Every
			// merged value that differs therefore counts as a change, and the next Save writes it.
			// SeqNum is not copied, so the merged values are saved under this instance's key.
			if (rxe_gwpkgsettings != null)
			{
				PackageNumber = rxe_gwpkgsettings.PackageNumber;
				UpdateCost = rxe_gwpkgsettings.UpdateCost;
				AddSize = rxe_gwpkgsettings.AddSize;
				CopyBuySell = rxe_gwpkgsettings.CopyBuySell;
				NoCostImport = rxe_gwpkgsettings.NoCostImport;
				NewInActive = rxe_gwpkgsettings.NewInActive;
				Supplementary = rxe_gwpkgsettings.Supplementary;
				UpdateCollection = rxe_gwpkgsettings.UpdateCollection;
				UpdateFiber = rxe_gwpkgsettings.UpdateFiber;
				JobSchedule = rxe_gwpkgsettings.JobSchedule;
				Active = rxe_gwpkgsettings.Active;
				Delta = rxe_gwpkgsettings.Delta;
				CCA_GUID = rxe_gwpkgsettings.CCA_GUID;
				GuidSeqNum = rxe_gwpkgsettings.GuidSeqNum;
				BuySellUpdate = rxe_gwpkgsettings.BuySellUpdate;
				ManualCostUpdate = rxe_gwpkgsettings.ManualCostUpdate;
				InsertedBy = rxe_gwpkgsettings.InsertedBy;
				InsertedDateTime = rxe_gwpkgsettings.InsertedDateTime;
				LastChangedBy = rxe_gwpkgsettings.LastChangedBy;
				// The audit properties are copied as well, but Save never writes InsertedBy,
				// InsertedDateTime or LastChangedBy. LastChangedDateTime, taken from the other
				// instance, becomes the value the UPDATE's WHERE clause must match.
				LastChangedDateTime = rxe_gwpkgsettings.LastChangedDateTime;
			}
			// This runs even when the argument is null and nothing was merged.
			AddOnInit(false);
		}

		#region properties

		/// <summary>
		/// <see cref="RXE_GWPkgSettings.SeqNum"/>
		/// </summary>
		public int SeqNum { get; internal set; }											// integer

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.PackageNumber"/>
		/// </summary>
		public string PackageNumber { get; set; }											// length=255

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.UpdateCost"/>
		/// </summary>
		public bool UpdateCost { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.AddSize"/>
		/// </summary>
		public bool AddSize { get; set; }													// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.CopyBuySell"/>
		/// </summary>
		public bool CopyBuySell { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.NoCostImport"/>
		/// </summary>
		public bool NoCostImport { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.NewInActive"/>
		/// </summary>
		public bool NewInActive { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.Supplementary"/>
		/// </summary>
		public bool Supplementary { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.UpdateCollection"/>
		/// </summary>
		public bool UpdateCollection { get; set; }											// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.UpdateFiber"/>
		/// </summary>
		public bool UpdateFiber { get; set; }												// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.JobSchedule"/>
		/// </summary>
		public string JobSchedule { get; set; }												// length=1024

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.Active"/>
		/// </summary>
		public bool Active { get; set; }													// bit

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.Delta"/>
		/// </summary>
		public bool Delta { get; set; }														// tinyint

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.CCA_GUID"/>
		/// </summary>
		public string CCA_GUID { get; set; }												// length=100

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.GuidSeqNum"/>
		/// </summary>
		public int GuidSeqNum { get; set; }													// integer

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.BuySellUpdate"/>
		/// </summary>
		public int BuySellUpdate { get; set; }												// integer

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.ManualCostUpdate"/>
		/// </summary>
		public int ManualCostUpdate { get; set; }											// integer

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.InsertedBy"/>
		/// </summary>
		public string InsertedBy { get; internal set; }										// length=100

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.InsertedDateTime"/>
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }							// datetime

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.LastChangedBy"/>
		/// </summary>
		public string LastChangedBy { get; internal set; }									// length=100

		/// <summary>
		/// <see cref="Model.Common.RXE_GWPkgSettings.LastChangedDateTime"/>
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }							// datetime

		#endregion

		#region implementation for IBaseModel

		/// <summary>
		/// <see cref="AbstractBaseModel.ExistsInDatabase"/>
		/// </summary>
		public override bool ExistsInDatabase
		{
			// Any nonzero key counts as present, even if the row has since been deleted elsewhere;
			// Save then attempts an UPDATE that matches no row.
			get { return (SeqNum != 0); }
		}

		/// <summary>
		/// <see cref="AbstractBaseModel.IsInsert"/>
		/// </summary>
		public override bool IsInsert
		{
			// Save uses ExistsInDatabase directly, so this property and that one must stay exact
			// opposites.
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// <see cref="AbstractBaseModel.DefaultFriendlyIdentity"/>
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// An unsaved instance reports "0" here.
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// <see cref="AbstractBaseModel.DefaultFriendlyName"/>
		/// </summary>
		public override string DefaultFriendlyName
		{
			// Every instance reports the table name, whatever its key.
			get { return TABLE; }
		}

		/// <summary>
		/// <see cref="AbstractBaseModel.Save"/>
		/// </summary>
		/// <param name="skipValidation"><see cref="AbstractBaseModel.Save"/></param>
		/// <returns><see cref="AbstractBaseModel.Save"/></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// This stays null until a branch creates it. The catch block builds one if an
			// exception comes first, for example while the SqlCommand is obtained.
			OperationResponseList opResponses = null;
			IDataValidator validator = null;
			try
			{
				// The command is disposed when the using block ends, on every path out of Save.
				using (SqlCommand command = Database.DbLogon.SqlCommand)
				{
					// The branch is chosen by the key alone: a nonzero SeqNum updates and 0
					// inserts.
					if (ExistsInDatabase)
					{
						opResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// Second chance to modify the object before the base save.
						PreSave(opResponses, skipValidation);

						// If this fails, no reason to do anything else.
						if (!skipValidation)
						{
							// Validation runs after PreSave, so it checks any values PreSave
							// changed. It is skipped entirely when the caller passes true.
							validator = GetDataValidator();
							opResponses.Validation = validator.Validate(ModelOperation.Update);
						}

						// SQL is built and PostSave is called only while the response list reports
						// no error. A failure from PreSave or validation therefore skips both.
						if (!opResponses.IsError)
						{
							// first puts a comma before every SET item except the first.
							// For example, changing only AddSize and Delta gives "SET
							// [AddSize]=@AddSize,[Delta]=@Delta".
							bool first = true;
							// changed records whether any SET item was added. Without it, an
							// object with no edits would send "UPDATE ... SET  WHERE ...", which
							// is not valid SQL.
							bool changed = false;
							command.CommandText = "UPDATE [dbo].[RXE_GWPkgSettings] SET ";
							// String columns compare by value with !=, so assigning an equal
							// string is not a change. These three are sent as VarChar of their
							// declared size after EvalSqlString.
							if (PackageNumber != _packageNumber)
							{
								command.CommandText += ((!first) ? "," : "") + "[PackageNumber]=@PackageNumber";
								SqlHelper.AddWithValue(command, "@PackageNumber", System.Data.SqlDbType.VarChar, PACKAGENUMBER_SIZE, EvalSqlString(false, true, PackageNumber));
								changed = true;
								first = false;
							}
							// The bool and int columns go through the shorter AddWithValue
							// overload, with no explicit type or size.
							if (UpdateCost != _updateCost)
							{
								command.CommandText += ((!first) ? "," : "") + "[UpdateCost]=@UpdateCost";
								SqlHelper.AddWithValue(command, "@UpdateCost", UpdateCost);
								changed = true;
								first = false;
							}
							if (AddSize != _addSize)
							{
								command.CommandText += ((!first) ? "," : "") + "[AddSize]=@AddSize";
								SqlHelper.AddWithValue(command, "@AddSize", AddSize);
								changed = true;
								first = false;
							}
							if (CopyBuySell != _copyBuySell)
							{
								command.CommandText += ((!first) ? "," : "") + "[CopyBuySell]=@CopyBuySell";
								SqlHelper.AddWithValue(command, "@CopyBuySell", CopyBuySell);
								changed = true;
								first = false;
							}
							if (NoCostImport != _noCostImport)
							{
								command.CommandText += ((!first) ? "," : "") + "[NoCostImport]=@NoCostImport";
								SqlHelper.AddWithValue(command, "@NoCostImport", NoCostImport);
								changed = true;
								first = false;
							}
							if (NewInActive != _newInActive)
							{
								command.CommandText += ((!first) ? "," : "") + "[NewInActive]=@NewInActive";
								SqlHelper.AddWithValue(command, "@NewInActive", NewInActive);
								changed = true;
								first = false;
							}
							if (Supplementary != _supplementary)
							{
								command.CommandText += ((!first) ? "," : "") + "[Supplementary]=@Supplementary";
								SqlHelper.AddWithValue(command, "@Supplementary", Supplementary);
								changed = true;
								first = false;
							}
							if (UpdateCollection != _updateCollection)
							{
								command.CommandText += ((!first) ? "," : "") + "[UpdateCollection]=@UpdateCollection";
								SqlHelper.AddWithValue(command, "@UpdateCollection", UpdateCollection);
								changed = true;
								first = false;
							}
							if (UpdateFiber != _updateFiber)
							{
								command.CommandText += ((!first) ? "," : "") + "[UpdateFiber]=@UpdateFiber";
								SqlHelper.AddWithValue(command, "@UpdateFiber", UpdateFiber);
								changed = true;
								first = false;
							}
							if (JobSchedule != _jobSchedule)
							{
								command.CommandText += ((!first) ? "," : "") + "[JobSchedule]=@JobSchedule";
								SqlHelper.AddWithValue(command, "@JobSchedule", System.Data.SqlDbType.VarChar, JOBSCHEDULE_SIZE, EvalSqlString(false, true, JobSchedule));
								changed = true;
								first = false;
							}
							if (Active != _active)
							{
								command.CommandText += ((!first) ? "," : "") + "[Active]=@Active";
								SqlHelper.AddWithValue(command, "@Active", Active);
								changed = true;
								first = false;
							}
							if (Delta != _delta)
							{
								command.CommandText += ((!first) ? "," : "") + "[Delta]=@Delta";
								SqlHelper.AddWithValue(command, "@Delta", Delta);
								changed = true;
								first = false;
							}
							if (CCA_GUID != _cCA_GUID)
							{
								command.CommandText += ((!first) ? "," : "") + "[CCA_GUID]=@CCA_GUID";
								SqlHelper.AddWithValue(command, "@CCA_GUID", System.Data.SqlDbType.VarChar, CCA_GUID_SIZE, EvalSqlString(false, true, CCA_GUID));
								changed = true;
								first = false;
							}
							if (GuidSeqNum != _guidSeqNum)
							{
								command.CommandText += ((!first) ? "," : "") + "[GuidSeqNum]=@GuidSeqNum";
								SqlHelper.AddWithValue(command, "@GuidSeqNum", GuidSeqNum);
								changed = true;
								first = false;
							}
							if (BuySellUpdate != _buySellUpdate)
							{
								command.CommandText += ((!first) ? "," : "") + "[BuySellUpdate]=@BuySellUpdate";
								SqlHelper.AddWithValue(command, "@BuySellUpdate", BuySellUpdate);
								changed = true;
								first = false;
							}
							if (ManualCostUpdate != _manualCostUpdate)
							{
								command.CommandText += ((!first) ? "," : "") + "[ManualCostUpdate]=@ManualCostUpdate";
								SqlHelper.AddWithValue(command, "@ManualCostUpdate", ManualCostUpdate);
								changed = true;
								first = false;
							}
							// The key goes into the WHERE clause on every path. It is the only
							// identification of the row, and no SET clause ever includes SeqNum.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// The row is updated only if its LastChangedDateTime still equals the
							// value this object holds. If another writer has changed that column
							// since the load, no row matches. The IS NULL form is needed because
							// "= NULL" never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no changed column the command is never executed, but PostSave
							// below still runs.
							if (changed)
							{
								// The command is passed 1 along with the text, and the returned
								// SqlResponse reports any error.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								opResponses.AddResult(nameof(Save), response);
								if (!response.IsError)
								{
									// Refresh reloads both copies from the row. The properties
									// then match the fields, and the audit columns, which Save
									// never writes, show what is stored. Refresh's return value is
									// not checked.
									Refresh();
								}
							}

							// Last chance to modify the object before returning from the save method.
							PostSave(opResponses, skipValidation);
						}
					}
					else
					{
						opResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// Second chance to modify the object before the base save.
						PreSave(opResponses, skipValidation);

						// If this fails, no reason to do anything else.
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opResponses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!opResponses.IsError)
						{
							// SeqNum is left out because the database assigns it as the identity.
							// The four audit columns are also left out, so they take whatever the
							// table supplies.
							command.CommandText = "INSERT INTO [dbo].[RXE_GWPkgSettings] "
								+ "([PackageNumber],[UpdateCost],[AddSize],[CopyBuySell],[NoCostImport]"
								+ ",[NewInActive],[Supplementary],[UpdateCollection],[UpdateFiber],[JobSchedule]"
								+ ",[Active],[Delta],[CCA_GUID],[GuidSeqNum],[BuySellUpdate],[ManualCostUpdate])"
								+ " VALUES (@PackageNumber,@UpdateCost,@AddSize,@CopyBuySell,@NoCostImport"
								+ ",@NewInActive,@Supplementary,@UpdateCollection,@UpdateFiber,@JobSchedule"
								+ ",@Active,@Delta,@CCA_GUID,@GuidSeqNum,@BuySellUpdate,@ManualCostUpdate)";
							SqlHelper.AddWithValue(command, "@PackageNumber", System.Data.SqlDbType.VarChar, PACKAGENUMBER_SIZE, EvalSqlString(false, true, PackageNumber));
							SqlHelper.AddWithValue(command, "@UpdateCost", UpdateCost);
							SqlHelper.AddWithValue(command, "@AddSize", AddSize);
							SqlHelper.AddWithValue(command, "@CopyBuySell", CopyBuySell);
							SqlHelper.AddWithValue(command, "@NoCostImport", NoCostImport);
							SqlHelper.AddWithValue(command, "@NewInActive", NewInActive);
							SqlHelper.AddWithValue(command, "@Supplementary", Supplementary);
							SqlHelper.AddWithValue(command, "@UpdateCollection", UpdateCollection);
							SqlHelper.AddWithValue(command, "@UpdateFiber", UpdateFiber);
							SqlHelper.AddWithValue(command, "@JobSchedule", System.Data.SqlDbType.VarChar, JOBSCHEDULE_SIZE, EvalSqlString(false, true, JobSchedule));
							SqlHelper.AddWithValue(command, "@Active", Active);
							SqlHelper.AddWithValue(command, "@Delta", Delta);
							SqlHelper.AddWithValue(command, "@CCA_GUID", System.Data.SqlDbType.VarChar, CCA_GUID_SIZE, EvalSqlString(false, true, CCA_GUID));
							SqlHelper.AddWithValue(command, "@GuidSeqNum", GuidSeqNum);
							SqlHelper.AddWithValue(command, "@BuySellUpdate", BuySellUpdate);
							SqlHelper.AddWithValue(command, "@ManualCostUpdate", ManualCostUpdate);

							// The response carries the new identity value, which is read just
							// below.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							opResponses.AddResult(nameof(Save), response);
							if (!response.IsError)
							{
								// SeqNum must be set before Refresh, which looks the row up by
								// SeqNum. Init then copies it into _seqNum. If Refresh fails,
								// SeqNum holds the new key while _seqNum is still 0.
								SeqNum = response.Identity;
								Refresh();
							}

							// Last chance to modify the object before returning from the save method.
							PostSave(opResponses, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// ExistsInDatabase is checked again here, so an insert that failed after its
				// identity was assigned would be labelled an Update.
				if (opResponses == null) opResponses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResponses.AddResult("Save", ex);
			}

			return opResponses;
		}

		/// <summary>
		/// Refresh local copy of data with database values.
		/// </summary>
		/// <returns>true if refresh was successful.</returns>
		public override bool Refresh()
		{
			// Returns false, leaving every value as it was, when no row has this key or the query
			// throws. On success Init overwrites both copies, so any unsaved edits are lost.
			bool refreshed = false;
			try
			{
				using (SqlCommand command = Database.DbLogon.SqlCommand)
				{
					// The same BASE_QUERY is used here, so Init's ordinals line up.
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				refreshed = false;
			}

			return refreshed;
		}

		/// <summary>
		/// Gets instance of the object from the database.
		/// </summary>
		/// <param name="SeqNum"></param>
		/// <returns>Instance of object if found otherwise null.</returns>
		public static RXE_GWPkgSettings Get(int SeqNum)
		{
			// The result is null both when no row matches and when the query throws, and the
			// caller cannot tell the two apart.
			RXE_GWPkgSettings rxe_gwpkgsettings = null;
			try
			{
				using (SqlCommand command = Database.DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							// The SqlDataReader constructor runs Init and then AddOnInit(false) on
							// the current row.
							rxe_gwpkgsettings = new RXE_GWPkgSettings(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rxe_gwpkgsettings = null;
			}

			return rxe_gwpkgsettings;
		}

		/// <summary>
		/// Gets instance of the object from the database.
		/// </summary>
		/// <param name="SeqNum"></param>
		/// <returns>list of objects if found otherwise empty list.</returns>
		public static System.Collections.Generic.List<RXE_GWPkgSettings> Get(System.Collections.Generic.List<int> SeqNum)
		{
			// The result starts empty, so a query that matches nothing returns an empty list
			// rather than null.
			System.Collections.Generic.List<RXE_GWPkgSettings> lst = new System.Collections.Generic.List<RXE_GWPkgSettings>();
			try
			{
				using (SqlCommand command = Database.DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					// The text already ends in "WHERE ", so AddSqlInClause must append the
					// condition on SeqNum together with its parameters.
					SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							lst.Add(new RXE_GWPkgSettings(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any exception the result is replaced with a new empty list, dropping rows
				// that were already read.
				lst = new System.Collections.Generic.List<RXE_GWPkgSettings>();
			}

			return lst;
		}

		#endregion

		#region Cache methods

		/// <summary>
		/// Reset all of the values back to the cached value and clears any error that may have been in
		/// the state of the object. 
		/// <para>This method is generally used when a client edits a model object in a GUI and the changes need to be reverted.
		/// </para>
		/// </summary>
		public void ResetFromCached()
		{
			// SeqNum and the audit columns are restored too, so this also reverses a Merge. Edits
			// made to any property since the last load are discarded.
			SeqNum = _seqNum;
			PackageNumber = _packageNumber;
			UpdateCost = _updateCost;
			AddSize = _addSize;
			CopyBuySell = _copyBuySell;
			NoCostImport = _noCostImport;
			NewInActive = _newInActive;
			Supplementary = _supplementary;
			UpdateCollection = _updateCollection;
			UpdateFiber = _updateFiber;
			JobSchedule = _jobSchedule;
			Active = _active;
			Delta = _delta;
			CCA_GUID = _cCA_GUID;
			GuidSeqNum = _guidSeqNum;
			BuySellUpdate = _buySellUpdate;
			ManualCostUpdate = _manualCostUpdate;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion

		#region delete

		/// <summary>
		/// <see cref="IModel.Delete(bool)"/>
		/// </summary>
		/// <param name="skipValidation"><see cref="IModel.Delete(bool)"/></param>
		/// <returns><see cref="IModel.Delete(bool)"/></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is created before the try block so the catch can always add the
			// exception to it.
			OperationResponseList opResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = Database.DbLogon.SqlCommand)
				{
					// As in Save, validation is optional. When it runs, its outcome feeds the
					// IsError check that decides whether the DELETE is sent.
					if (!skipValidation)
					{
						validator = GetDataValidator();
						opResponses.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!opResponses.IsError)
					{
						// Unlike the UPDATE, this matches on SeqNum alone, with no
						// LastChangedDateTime condition. An unsaved instance sends WHERE
						// [SeqNum]=0.
						command.CommandText = "DELETE FROM [dbo].[RXE_GWPkgSettings] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						opResponses.AddResult(nameof(Delete), response);

						// PostDelete runs after the DELETE whether or not it reported an error.
						PostDelete(opResponses);

						if (!response.IsError)
						{
							// On success only the key and the audit columns are cleared, in both
							// copies. The settings values remain, so a later Save inserts a new
							// row holding the same settings.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				opResponses.AddResult(nameof(Delete), ex);
			}

			return opResponses;
		}

		#endregion

		public override string ToString()
		{
			// Returns the table name, not the key, so every instance prints the same text.
			return TABLE;
		}

		/// <summary>
		/// Returns whether the supplied object is an instance of <see cref="RXE_GWPkgSettings"/>
		/// and shares the same primary key.
		/// </summary>
		/// <param name="obj">Object to test.</param>
		/// <returns>Whether the objects share the same primary key.</returns>
		public override bool Equals(object obj)
		{
			// Equality rests on SeqNum alone. Two unsaved instances, both with key 0, are equal
			// whatever their other values, and the is check also accepts instances of derived
			// classes.
			return (obj != null
				&& obj is RXE_GWPkgSettings
				&& ((RXE_GWPkgSettings)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// Returns a hash code for the class that should be used in hash tables to
		/// uniquely locate the object in a bucket.
		/// 
		/// Since each object is uniquely identified by SeqNum, simply pass back
		/// its hashcode.
		/// </summary>
		/// <returns>int - Hashcode value for this object.</returns>
		public override int GetHashCode()
		{
			// This stays consistent with Equals by hashing the same key. The hash changes when an
			// insert assigns SeqNum or a successful Delete resets it to 0.
			return SeqNum.GetHashCode();
		}

	}
}
