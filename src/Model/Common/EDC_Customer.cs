/*
 * Maps one row of the EDC_Customer table to an object and reads, inserts, updates and deletes it
 * with parameterized SQL. Each value is kept twice: in a public property that callers edit, and in
 * a private field that holds the value last read from or written to the row. The constructors,
 * Init and Refresh set both copies together. Save compares the two to choose between an INSERT
 * (when SeqNum is 0) and an UPDATE that lists only the changed columns and is guarded by
 * LastChangedDateTime, then calls Refresh so both copies match the row again. ResetFromCached
 * copies the private values back over the properties, and the static Get overloads build instances
 * from BASE_QUERY results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{	
	/// <summary>
	/// Equality, hashing and the choice between insert and update all depend on SeqNum, where 0
	/// means the instance has no row yet.
	/// </summary>
	public class EDC_Customer : AbstractModel
	{
		#region FIELDS

		/// <summary>
		/// Each private field is the baseline for its property. Save writes a column only when the
		/// property differs from this value, and ResetFromCached copies it back. Only the
		/// constructors, Init and Delete assign these fields.
		/// </summary>
		private int _seqNum;
		private int _zenlaVoCustSeqNum;
		private String _accountNum;
		private String _senderID;
		private String _senderIDQualifier;
		private String _fTPFolder;
		private String _ftpUserName;
		private String _ftpPassword;
		private int _rollCost;
		private int _cutCost;
		private int _itemCost;
		private bool _prodCatalogDoc;
		private bool _purOrderDoc;
		private bool _advShipDoc;
		private bool _invoiceDoc;
		private int _controlNum832;
		private int _controlNum810;
		private int _controlNum856;
		private bool _flagFull832;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region PROPERTIES
		
		/// <summary>
		/// SeqNum can be set only inside the assembly. Init sets it from the row, Save sets it from
		/// the new identity, Delete resets it to 0, and the constructors and ResetFromCached also
		/// assign it.
		/// </summary>
		public int SeqNum { get; internal set; }

		public int ZENLAVOCustSeqNum { get; set; }

		public String AccountNum { get; set; }

		public String SenderID { get; set; }

		public String SenderIDQualifier { get; set; }

		public String FTPFolder { get; set; }

		public String FtpUserName { get; set; }

		public String FtpPassword { get; set; }

		public int RollCost { get; set; }

		public int CutCost { get; set; }

		public int ItemCost { get; set; }

		public bool ProdCatalogDoc { get; set; }

		public bool PurOrderDoc { get; set; }

		public bool AdvShipDoc { get; set; }

		public bool InvoiceDoc { get; set; }

		public int ControlNum832 { get; set; }

		public int ControlNum810 { get; set; }

		public int ControlNum856 { get; set; }

		public bool FlagFull832 { get; set; }

		/// <summary>
		/// Save never sends these four values to the database. They are filled in when a row is
		/// read, and LastChangedDateTime is also the concurrency value in the WHERE clause of
		/// Save's UPDATE.
		/// </summary>
		public String InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public String LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region COLUMNS

		/// <summary>
		/// DefaultFriendlyName returns this table name.
		/// </summary>
		public static readonly String TABLE = "EDC_Customer";

		public static readonly String CN_SeqNum = "SeqNum";

		public static readonly String CN_ZENLAVOCustSeqNum = "ZENLAVOCustSeqNum";

		public static readonly String CN_AccountNum = "AccountNum";

		public static readonly String CN_SenderID = "SenderID";

		public static readonly String CN_SenderIDQualifier = "SenderIDQualifier";

		public static readonly String CN_FTPFolder = "FTPFolder";

		public static readonly String CN_FtpUserName = "FtpUserName";

		public static readonly String CN_FtpPassword = "FtpPassword";

		public static readonly String CN_RollCost = "RollCost";

		public static readonly String CN_CutCost = "CutCost";

		public static readonly String CN_ItemCost = "ItemCost";

		public static readonly String CN_ProdCatalogDoc = "ProdCatalogDoc";

		public static readonly String CN_PurOrderDoc = "PurOrderDoc";

		public static readonly String CN_AdvShipDoc = "AdvShipDoc";

		public static readonly String CN_InvoiceDoc = "InvoiceDoc";

		public static readonly String CN_ControlNum832 = "ControlNum832";

		public static readonly String CN_ControlNum810 = "ControlNum810";

		public static readonly String CN_ControlNum856 = "ControlNum856";

		public static readonly String CN_FlagFull832 = "FlagFull832";

		public static readonly String CN_InsertedBy = "InsertedBy";

		public static readonly String CN_InsertedDateTime = "InsertedDateTime";

		public static readonly String CN_LastChangedBy = "LastChangedBy";

		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion

		#region SIZES

		/// <summary>
		/// Save uses these sizes as the declared lengths of the VarChar parameters for the matching
		/// string columns.
		/// </summary>
		public static readonly int ACCOUNTNUM_SIZE = 30;

		public static readonly int SENDERID_SIZE = 15;

		public static readonly int SENDERIDQUALIFIER_SIZE = 2;

		public static readonly int FTPFOLDER_SIZE = 250;

		public static readonly int FTPUSERNAME_SIZE = 45;

		public static readonly int FTPPASSWORD_SIZE = 45;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion
		
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_Customer).FullName);

		/// <summary>
		/// The column order must match the ordinals read in Init; for example, ordinal 11 must be
		/// ProdCatalogDoc. WITH(NOLOCK) reads without shared locks, so uncommitted changes from
		/// other transactions can appear. The trailing space lets callers append a WHERE clause
		/// directly.
		/// </summary>
		internal static String BASE_QUERY = 
			"SELECT [EDC_Customer].[SeqNum],[EDC_Customer].[ZENLAVOCustSeqNum],[EDC_Customer].[AccountNum],[EDC_Customer].[SenderID],[EDC_Customer].[SenderIDQualifier],[EDC_Customer].[FTPFolder],[EDC_Customer].[FtpUserName],[EDC_Customer].[FtpPassword],[EDC_Customer].[RollCost],[EDC_Customer].[CutCost],[EDC_Customer].[ItemCost],[EDC_Customer].[ProdCatalogDoc],[EDC_Customer].[PurOrderDoc],[EDC_Customer].[AdvShipDoc],[EDC_Customer].[InvoiceDoc],[EDC_Customer].[ControlNum832],[EDC_Customer].[ControlNum810],[EDC_Customer].[ControlNum856],[EDC_Customer].[FlagFull832],[EDC_Customer].[InsertedBy],[EDC_Customer].[InsertedDateTime],[EDC_Customer].[LastChangedBy],[EDC_Customer].[LastChangedDateTime] " +
			"FROM [dbo].[EDC_Customer] WITH(NOLOCK) ";

		/// <summary>
		/// Creates a new "empty" instance of the EDC_Customer class
		/// </summary>
		public EDC_Customer() 
		{ 
			// Setting the property and the private field to the same value means a new instance
			// starts with no pending changes. SeqNum 0 makes its first Save an INSERT.
			SeqNum = _seqNum = 0;
			ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = 0;
			AccountNum = _accountNum = "";
			SenderID = _senderID = "";
			SenderIDQualifier = _senderIDQualifier = "";
			FTPFolder = _fTPFolder = "";
			FtpUserName = _ftpUserName = "";
			FtpPassword = _ftpPassword = "";
			RollCost = _rollCost = 0;
			CutCost = _cutCost = 0;
			ItemCost = _itemCost = 0;
			ProdCatalogDoc = _prodCatalogDoc = false;
			PurOrderDoc = _purOrderDoc = false;
			AdvShipDoc = _advShipDoc = false;
			InvoiceDoc = _invoiceDoc = false;
			ControlNum832 = _controlNum832 = 0;
			ControlNum810 = _controlNum810 = 0;
			ControlNum856 = _controlNum856 = 0;
			FlagFull832 = _flagFull832 = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// The empty constructor passes true here. Every other constructor chains to this one,
			// so AddOnInit(true) runs before their own AddOnInit(false) call.
			AddOnInit(true);
		}

		/// <summary>
		/// Creates a new instance of the EDC_Customer class from another EDC_Customer instance
		/// </summary>
		/// <param name="edc_customer">Instance of EDC_Customer to copy</param>
		/// <param name="clearPrimaryKey">True or False to clear the primary key</param>
		public EDC_Customer(EDC_Customer edc_customer, bool clearPrimaryKey = true) : this()
		{
			if (edc_customer != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0 and the copy's Save
				// inserts a new row. With false, the copy points at the source's row.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = edc_customer.SeqNum;
				}
				// Both the property and the baseline take the source's current property values.
				// Any unsaved edits on the source therefore become the copy's baseline, and an
				// UPDATE from the copy will not send them.
				ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = edc_customer.ZENLAVOCustSeqNum;
				AccountNum = _accountNum = edc_customer.AccountNum;
				SenderID = _senderID = edc_customer.SenderID;
				SenderIDQualifier = _senderIDQualifier = edc_customer.SenderIDQualifier;
				FTPFolder = _fTPFolder = edc_customer.FTPFolder;
				FtpUserName = _ftpUserName = edc_customer.FtpUserName;
				FtpPassword = _ftpPassword = edc_customer.FtpPassword;
				RollCost = _rollCost = edc_customer.RollCost;
				CutCost = _cutCost = edc_customer.CutCost;
				ItemCost = _itemCost = edc_customer.ItemCost;
				ProdCatalogDoc = _prodCatalogDoc = edc_customer.ProdCatalogDoc;
				PurOrderDoc = _purOrderDoc = edc_customer.PurOrderDoc;
				AdvShipDoc = _advShipDoc = edc_customer.AdvShipDoc;
				InvoiceDoc = _invoiceDoc = edc_customer.InvoiceDoc;
				ControlNum832 = _controlNum832 = edc_customer.ControlNum832;
				ControlNum810 = _controlNum810 = edc_customer.ControlNum810;
				ControlNum856 = _controlNum856 = edc_customer.ControlNum856;
				FlagFull832 = _flagFull832 = edc_customer.FlagFull832;
				InsertedBy = _insertedBy = edc_customer.InsertedBy;
				InsertedDateTime = _insertedDateTime = edc_customer.InsertedDateTime;
				LastChangedBy = _lastChangedBy = edc_customer.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = edc_customer.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Get uses this constructor with a reader already positioned on a row whose columns follow
		/// BASE_QUERY's order.
		/// </summary>
		internal EDC_Customer(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Fills the properties and the baseline fields from the current reader row by column
		/// ordinal. This leaves no pending changes, which is why Save and Refresh rely on it after
		/// a write.
		/// </summary>
		void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ZENLAVOCustSeqNum = _zenlaVoCustSeqNum = rs.GetInt32(1);
			// GetString throws on a database NULL, so these text columns are expected to hold
			// values. Each value goes through Utilities.EvalStringIgnoreTab before it is stored.
			AccountNum = _accountNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			SenderIDQualifier = _senderIDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			FTPFolder = _fTPFolder = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			FtpUserName = _ftpUserName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			FtpPassword = _ftpPassword = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			RollCost = _rollCost = rs.GetInt32(8);
			CutCost = _cutCost = rs.GetInt32(9);
			ItemCost = _itemCost = rs.GetInt32(10);
			// The flag columns are read with GetByte, so they must hold one-byte integers. Each is
			// converted through Utilities.ConvertType<Boolean> with false passed as the default.
			ProdCatalogDoc = _prodCatalogDoc = Utilities.ConvertType<Boolean>(rs.GetByte(11), false);
			PurOrderDoc = _purOrderDoc = Utilities.ConvertType<Boolean>(rs.GetByte(12), false);
			AdvShipDoc = _advShipDoc = Utilities.ConvertType<Boolean>(rs.GetByte(13), false);
			InvoiceDoc = _invoiceDoc = Utilities.ConvertType<Boolean>(rs.GetByte(14), false);
			ControlNum832 = _controlNum832 = rs.GetInt32(15);
			ControlNum810 = _controlNum810 = rs.GetInt32(16);
			ControlNum856 = _controlNum856 = rs.GetInt32(17);
			FlagFull832 = _flagFull832 = Utilities.ConvertType<Boolean>(rs.GetByte(18), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			// SqlHelper.GetNullableDate fills the DateTime? audit values. Both stay null on a new
			// instance.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 20);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 22);
		}

		/// <summary>
		/// Replaces values in this instance with the respective values in an instance of another EDC_Customer
		/// </summary>
		/// <param name="edc_customer">Instance of EDC_Customer to copy</param>
		public void Merge(EDC_Customer edc_customer)
		{
			// When the argument is null, nothing is copied.
			if (edc_customer != null)
			{
				// Only the properties are assigned, not the baseline fields, so every merged value
				// that differs from the baseline is written by the next Save UPDATE. SeqNum is not
				// copied, so the merge always targets this instance's own row. LastChangedDateTime
				// is copied, so it becomes the value Save's WHERE clause checks.
				ZENLAVOCustSeqNum = edc_customer.ZENLAVOCustSeqNum;
				AccountNum = edc_customer.AccountNum;
				SenderID = edc_customer.SenderID;
				SenderIDQualifier = edc_customer.SenderIDQualifier;
				FTPFolder = edc_customer.FTPFolder;
				FtpUserName = edc_customer.FtpUserName;
				FtpPassword = edc_customer.FtpPassword;
				RollCost = edc_customer.RollCost;
				CutCost = edc_customer.CutCost;
				ItemCost = edc_customer.ItemCost;
				ProdCatalogDoc = edc_customer.ProdCatalogDoc;
				PurOrderDoc = edc_customer.PurOrderDoc;
				AdvShipDoc = edc_customer.AdvShipDoc;
				InvoiceDoc = edc_customer.InvoiceDoc;
				ControlNum832 = edc_customer.ControlNum832;
				ControlNum810 = edc_customer.ControlNum810;
				ControlNum856 = edc_customer.ControlNum856;
				FlagFull832 = edc_customer.FlagFull832;
				InsertedBy = edc_customer.InsertedBy;
				InsertedDateTime = edc_customer.InsertedDateTime;
				LastChangedBy = edc_customer.LastChangedBy;
				LastChangedDateTime = edc_customer.LastChangedDateTime;
			}

			// This runs even when the argument is null.
			AddOnInit(false);
		}

		/// <returns>True if a matching row exists in the database, otherwise False</returns>
		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

		/// <summary>
		/// True exactly when SeqNum is 0, which is what sends Save down its INSERT path.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <returns>A friendly identifier for this object.</returns>
		public override String DefaultFriendlyIdentity
		{
			get
			{
				// Before the row is inserted this returns "0".
				return SeqNum.ToString();
			}
		}

		/// <returns>A friendly name for this class of object.</returns>
		public override String DefaultFriendlyName { get { return (TABLE); } }

		/// <summary>
		/// Saves the current instance, performing an INSERT or UPDATE as needed
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// resultList stays null until one of the branches creates it. The catch block covers a
			// failure that happens before that point.
			OperationResponseList resultList = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation in both branches. With skipValidation
						// set, no validator is created and only PreSave's additions to resultList
						// can stop the write.
						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Update);
						}
						// If validation or PreSave reported an error, nothing is written and
						// PostSave is not called.
						if (!resultList.IsError)
						{
							// isFirstColumn decides whether a comma goes before the next
							// assignment. doUpdate records whether any column changed at all.
							bool isFirstColumn = true;
							bool doUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[EDC_Customer] SET ";

							// Example: if only RollCost and CutCost differ from their baselines,
							// the text becomes "UPDATE [dbo].[EDC_Customer] SET
							// [RollCost]=@RollCost,[CutCost]=@CutCost", followed by the WHERE
							// clause below.
							if (ZENLAVOCustSeqNum != _zenlaVoCustSeqNum)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ZENLAVOCustSeqNum]=@ZENLAVOCustSeqNum";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOCustSeqNum", ZENLAVOCustSeqNum);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (AccountNum != _accountNum)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AccountNum]=@AccountNum";
								// String values pass through EvalSqlString and are sent as VarChar
								// with the column's declared size from the SIZES region.
								SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (SenderID != _senderID)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (SenderIDQualifier != _senderIDQualifier)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[SenderIDQualifier]=@SenderIDQualifier";
								SqlHelper.AddWithValue(cmd, "@SenderIDQualifier", SqlDbType.VarChar, SENDERIDQUALIFIER_SIZE, EvalSqlString(false, true, SenderIDQualifier));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (FTPFolder != _fTPFolder)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[FTPFolder]=@FTPFolder";
								SqlHelper.AddWithValue(cmd, "@FTPFolder", SqlDbType.VarChar, FTPFOLDER_SIZE, EvalSqlString(false, true, FTPFolder));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (FtpUserName != _ftpUserName)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[FtpUserName]=@FtpUserName";
								SqlHelper.AddWithValue(cmd, "@FtpUserName", SqlDbType.VarChar, FTPUSERNAME_SIZE, EvalSqlString(false, true, FtpUserName));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (FtpPassword != _ftpPassword)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[FtpPassword]=@FtpPassword";
								SqlHelper.AddWithValue(cmd, "@FtpPassword", SqlDbType.VarChar, FTPPASSWORD_SIZE, EvalSqlString(false, true, FtpPassword));
								doUpdate = true;
								isFirstColumn = false;
							}
							if (RollCost != _rollCost)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[RollCost]=@RollCost";
								SqlHelper.AddWithValue(cmd, "@RollCost", RollCost);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (CutCost != _cutCost)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[CutCost]=@CutCost";
								SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (ItemCost != _itemCost)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ItemCost]=@ItemCost";
								SqlHelper.AddWithValue(cmd, "@ItemCost", ItemCost);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (ProdCatalogDoc != _prodCatalogDoc)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ProdCatalogDoc]=@ProdCatalogDoc";
								SqlHelper.AddWithValue(cmd, "@ProdCatalogDoc", ProdCatalogDoc);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (PurOrderDoc != _purOrderDoc)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[PurOrderDoc]=@PurOrderDoc";
								SqlHelper.AddWithValue(cmd, "@PurOrderDoc", PurOrderDoc);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (AdvShipDoc != _advShipDoc)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AdvShipDoc]=@AdvShipDoc";
								SqlHelper.AddWithValue(cmd, "@AdvShipDoc", AdvShipDoc);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (InvoiceDoc != _invoiceDoc)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[InvoiceDoc]=@InvoiceDoc";
								SqlHelper.AddWithValue(cmd, "@InvoiceDoc", InvoiceDoc);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (ControlNum832 != _controlNum832)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ControlNum832]=@ControlNum832";
								SqlHelper.AddWithValue(cmd, "@ControlNum832", ControlNum832);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (ControlNum810 != _controlNum810)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ControlNum810]=@ControlNum810";
								SqlHelper.AddWithValue(cmd, "@ControlNum810", ControlNum810);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (ControlNum856 != _controlNum856)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ControlNum856]=@ControlNum856";
								SqlHelper.AddWithValue(cmd, "@ControlNum856", ControlNum856);
								doUpdate = true;
								isFirstColumn = false;
							}
							if (FlagFull832 != _flagFull832)
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[FlagFull832]=@FlagFull832";
								SqlHelper.AddWithValue(cmd, "@FlagFull832", FlagFull832);
								doUpdate = true;
								isFirstColumn = false;
							}

							// The SeqNum and LastChangedDateTime conditions are added after every
							// changed column has been appended. The row matches only if its
							// LastChangedDateTime still equals the value this instance holds.
							cmd.CommandText +=
								" WHERE [SeqNum]=@SeqNum " +
								"AND ";
							// In SQL, a comparison with NULL using = never matches, so a null
							// timestamp must be tested with IS NULL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "[LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "[LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// When no column changed, no SQL runs and no "Save" result is added,
							// but PostSave is still called.
							if (doUpdate)
							{
								// The 1 passed here goes to SqlHelper with the command. On
								// success, Refresh reloads the row, so the properties and
								// baselines match the database and a repeated Save finds nothing
								// to send.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resultList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									Refresh();
								}
							}
							PostSave(resultList, skipValidation);
						}
					}
					else
					{
						// The INSERT path follows the same PreSave, validation and PostSave order
						// as the UPDATE path.
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!resultList.IsError)
						{
							// All 18 editable columns are written. SeqNum and the four audit
							// columns are left to the database.
							cmd.CommandText =
								"INSERT INTO [dbo].[EDC_Customer] ([ZENLAVOCustSeqNum],[AccountNum],[SenderID],[SenderIDQualifier],[FTPFolder],[FtpUserName],[FtpPassword],[RollCost],[CutCost],[ItemCost],[ProdCatalogDoc],[PurOrderDoc],[AdvShipDoc],[InvoiceDoc],[ControlNum832],[ControlNum810],[ControlNum856],[FlagFull832]) " +
								"VALUES (@ZENLAVOCustSeqNum,@AccountNum,@SenderID,@SenderIDQualifier,@FTPFolder,@FtpUserName,@FtpPassword,@RollCost,@CutCost,@ItemCost,@ProdCatalogDoc,@PurOrderDoc,@AdvShipDoc,@InvoiceDoc,@ControlNum832,@ControlNum810,@ControlNum856,@FlagFull832)";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOCustSeqNum", ZENLAVOCustSeqNum);
							SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@SenderIDQualifier", SqlDbType.VarChar, SENDERIDQUALIFIER_SIZE, EvalSqlString(false, true, SenderIDQualifier));
							SqlHelper.AddWithValue(cmd, "@FTPFolder", SqlDbType.VarChar, FTPFOLDER_SIZE, EvalSqlString(false, true, FTPFolder));
							SqlHelper.AddWithValue(cmd, "@FtpUserName", SqlDbType.VarChar, FTPUSERNAME_SIZE, EvalSqlString(false, true, FtpUserName));
							SqlHelper.AddWithValue(cmd, "@FtpPassword", SqlDbType.VarChar, FTPPASSWORD_SIZE, EvalSqlString(false, true, FtpPassword));
							SqlHelper.AddWithValue(cmd, "@RollCost", RollCost);
							SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
							SqlHelper.AddWithValue(cmd, "@ItemCost", ItemCost);
							SqlHelper.AddWithValue(cmd, "@ProdCatalogDoc", ProdCatalogDoc);
							SqlHelper.AddWithValue(cmd, "@PurOrderDoc", PurOrderDoc);
							SqlHelper.AddWithValue(cmd, "@AdvShipDoc", AdvShipDoc);
							SqlHelper.AddWithValue(cmd, "@InvoiceDoc", InvoiceDoc);
							SqlHelper.AddWithValue(cmd, "@ControlNum832", ControlNum832);
							SqlHelper.AddWithValue(cmd, "@ControlNum810", ControlNum810);
							SqlHelper.AddWithValue(cmd, "@ControlNum856", ControlNum856);
							SqlHelper.AddWithValue(cmd, "@FlagFull832", FlagFull832);

							// The identity generated for the new row comes back in
							// sqlResponse.Identity.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resultList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SeqNum must be assigned before Refresh, because Refresh selects
								// the row by SeqNum.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(resultList, skipValidation);
						}
					}
				}
			}
			catch (Exception oEx)
			{
				LOG.Error(oEx);
				// If the failure happened before a branch created resultList, one is built here.
				// Its operation type is chosen from ExistsInDatabase, so the caller always gets a
				// list with the exception added.
				if (resultList == null) resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				resultList.AddResult("Save", oEx);
			}
			return resultList;
		}

		/// <summary>
		/// Updates all values in this instance from the database
		/// </summary>
		public override bool Refresh()
		{
			// Returns true only when a row with this SeqNum was found and loaded.
			bool result = false;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row matches, the method returns false and leaves the properties
						// and baselines unchanged. A database error is logged and also gives
						// false.
						if (rs.Read())
						{
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch(Exception oEx)
			{
				LOG.Error(oEx);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns a fully loaded instance, or null when no row has this SeqNum or the query fails.
		/// </summary>
		public static EDC_Customer Get(int SeqNum)
		{
			EDC_Customer result = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText =
						EDC_Customer.BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new EDC_Customer(rs);
						}
					}
				}
			}
			catch (Exception oEx)
			{
				LOG.Error(oEx);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Loads every row whose SeqNum appears in the list. SqlHelper.AddSqlInClause appends the
		/// condition after "WHERE ".
		/// </summary>
		public static List<EDC_Customer> Get(List<int> SeqNum)
		{
			List<EDC_Customer> results = new List<EDC_Customer>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText =
						EDC_Customer.BASE_QUERY +
						"WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							results.Add(new EDC_Customer(rs));
						}
					}
				}
			}
			catch (Exception oEx)
			{
				LOG.Error(oEx);
				// On any error, rows already read are discarded and an empty list is returned. A
				// failure therefore looks the same as finding no rows.
				results = new List<EDC_Customer>();
			}
			return results;
		}
		
		/// <summary>
		/// Resets all values in this instance from the last execution of Refresh()
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits by copying every baseline field back into its property,
			// including SeqNum and the audit values. After this, Save finds no changed columns.
			SeqNum = _seqNum;
			ZENLAVOCustSeqNum = _zenlaVoCustSeqNum;
			AccountNum = _accountNum;
			SenderID = _senderID;
			SenderIDQualifier = _senderIDQualifier;
			FTPFolder = _fTPFolder;
			FtpUserName = _ftpUserName;
			FtpPassword = _ftpPassword;
			RollCost = _rollCost;
			CutCost = _cutCost;
			ItemCost = _itemCost;
			ProdCatalogDoc = _prodCatalogDoc;
			PurOrderDoc = _purOrderDoc;
			AdvShipDoc = _advShipDoc;
			InvoiceDoc = _invoiceDoc;
			ControlNum832 = _controlNum832;
			ControlNum810 = _controlNum810;
			ControlNum856 = _controlNum856;
			FlagFull832 = _flagFull832;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the current instance
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// resultList is created before the try block, so the catch can always add to it.
			// Unlike Save, there is no pre-step before validation.
			OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						resultList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!resultList.IsError)
					{
						cmd.CommandText =
							"DELETE FROM [dbo].[EDC_Customer] " +
							"WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						// The DELETE is keyed on SeqNum alone. Unlike Save's UPDATE, it does not
						// check LastChangedDateTime.
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						resultList.AddResult("Delete", sqlResponse);

						// PostDelete runs whether or not the DELETE reported an error.
						PostDelete(resultList);

						if (!sqlResponse.IsError)
						{
							// After a successful delete, the key and audit values are cleared in
							// both copies, so ExistsInDatabase turns false. The other values stay,
							// so a later Save inserts a new row with them.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception oEx)
			{
				LOG.Error(oEx);
				resultList.AddResult("Delete", oEx);
			}
			return resultList;
		}

		public override String ToString()
		{
			return "EDC_Customer";
		}

		public override bool Equals(object obj)
		{
			// Instances compare equal by SeqNum alone, so any two instances that have not yet been
			// inserted (both with SeqNum 0) are equal.
			return (obj != null && obj is EDC_Customer && ((EDC_Customer) obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode() 
		{
			// The hash code uses the same SeqNum as Equals, so equal instances hash alike.
			// Changing SeqNum through Save or Delete changes the hash of an instance already
			// stored in a hashed collection.
			return SeqNum.GetHashCode();
		}
	}
}
