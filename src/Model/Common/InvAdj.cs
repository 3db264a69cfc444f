using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
		/// <summary>
		/// Table-backed model for one row of [dbo].[InvAdj]. Each column has a public property
		/// holding the working value and a private field holding the value last loaded or saved.
		/// Save compares the two to build an UPDATE that writes only the changed columns.
		/// </summary>
		public class InvAdj : AbstractModel
		{
				private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(InvAdj).FullName);

				/// <summary>
				/// This is table-backed model.
				/// </summary>
				public static readonly string TABLE = "InvAdj";

				/// <summary>
				/// The name of the primary key: SeqNum
				/// </summary>
				public static readonly string CN_SeqNum = "SeqNum";
				/// <summary>
				/// Max size of the Pr_Code column: 2
				/// </summary>
				public static readonly int PR_CODE_SIZE = 2;
				/// <summary>
				/// The name of the column: Pr_Code
				/// </summary>
				public static readonly string CN_Pr_Code = "Pr_Code";
				/// <summary>
				/// Max size of the Invent_Num column: 48
				/// </summary>
				public static readonly int INVENT_NUM_SIZE = 48;
				/// <summary>
				/// The name of the column: Invent_Num
				/// </summary>
				public static readonly string CN_Invent_Num = "Invent_Num";
				/// <summary>
				/// The name of the column: ItemSeqNum
				/// </summary>
				public static readonly string CN_ItemSeqNum = "ItemSeqNum";
				/// <summary>
				/// Max size of the Supplier column: 80
				/// </summary>
				public static readonly int SUPPLIER_SIZE = 80;
				/// <summary>
				/// The name of the column: Supplier
				/// </summary>
				public static readonly string CN_Supplier = "Supplier";
				/// <summary>
				/// Max size of the StyleItem column: 80
				/// </summary>
				public static readonly int STYLEITEM_SIZE = 80;
				/// <summary>
				/// The name of the column: StyleItem
				/// </summary>
				public static readonly string CN_StyleItem = "StyleItem";
				/// <summary>
				/// Max size of the ColorDesc column: 80
				/// </summary>
				public static readonly int COLORDESC_SIZE = 80;
				/// <summary>
				/// The name of the column: ColorDesc
				/// </summary>
				public static readonly string CN_ColorDesc = "ColorDesc";
				/// <summary>
				/// Max size of the AP_Invoice_Num column: 22
				/// </summary>
				public static readonly int AP_INVOICE_NUM_SIZE = 22;
				/// <summary>
				/// The name of the column: AP_Invoice_Num
				/// </summary>
				public static readonly string CN_AP_Invoice_Num = "AP_Invoice_Num";
				/// <summary>
				/// Max size of the Invent_Rcvd_Date column: 9
				/// </summary>
				public static readonly int INVENT_RCVD_DATE_SIZE = 9;
				/// <summary>
				/// The name of the column: Invent_Rcvd_Date
				/// </summary>
				public static readonly string CN_Invent_Rcvd_Date = "Invent_Rcvd_Date";
				/// <summary>
				/// Max size of the Adj_Date column: 9
				/// </summary>
				public static readonly int ADJ_DATE_SIZE = 9;
				/// <summary>
				/// The name of the column: Adj_Date
				/// </summary>
				public static readonly string CN_Adj_Date = "Adj_Date";
				/// <summary>
				/// Max size of the Adj_Desc column: 20
				/// </summary>
				public static readonly int ADJ_DESC_SIZE = 20;
				/// <summary>
				/// The name of the column: Adj_Desc
				/// </summary>
				public static readonly string CN_Adj_Desc = "Adj_Desc";
				/// <summary>
				/// The name of the column: Adj_Amt
				/// </summary>
				public static readonly string CN_Adj_Amt = "Adj_Amt";
				/// <summary>
				/// The name of the column: GrossMat
				/// </summary>
				public static readonly string CN_GrossMat = "GrossMat";
				/// <summary>
				/// The name of the column: Unit_Cost
				/// </summary>
				public static readonly string CN_Unit_Cost = "Unit_Cost";
				/// <summary>
				/// The name of the column: OldUnitCost
				/// </summary>
				public static readonly string CN_OldUnitCost = "OldUnitCost";
				/// <summary>
				/// The name of the column: Store_Loc
				/// </summary>
				public static readonly string CN_Store_Loc = "Store_Loc";
				/// <summary>
				/// The name of the column: PostatJournalClose
				/// </summary>
				public static readonly string CN_PostatJournalClose = "PostatJournalClose";
				/// <summary>
				/// The name of the column: LogicalDelete
				/// </summary>
				public static readonly string CN_LogicalDelete = "LogicalDelete";
				/// <summary>
				/// The name of the column: BatchNum
				/// </summary>
				public static readonly string CN_BatchNum = "BatchNum";
				/// <summary>
				/// The name of the column: AdjustmentID
				/// </summary>
				public static readonly string CN_AdjustmentID = "AdjustmentID";
				/// <summary>
				/// Max size of the InsertedBy column: 100
				/// </summary>
				public static readonly int INSERTEDBY_SIZE = 100;
				/// <summary>
				/// The name of the column: InsertedBy
				/// </summary>
				public static readonly string CN_InsertedBy = "InsertedBy";
				/// <summary>
				/// The name of the column: InsertedDateTime
				/// </summary>
				public static readonly string CN_InsertedDateTime = "InsertedDateTime";
				/// <summary>
				/// Max size of the LastChangedBy column: 100
				/// </summary>
				public static readonly int LASTCHANGEDBY_SIZE = 100;
				/// <summary>
				/// The name of the column: LastChangedBy
				/// </summary>
				public static readonly string CN_LastChangedBy = "LastChangedBy";
				/// <summary>
				/// The name of the column: LastChangedDateTime
				/// </summary>
				public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

				/// <summary>
				/// The basic query of the table for a SELECT.
				/// </summary>
				internal static string BASE_QUERY = @"SELECT [InvAdj].[SeqNum],[InvAdj].[Pr_Code],[InvAdj].[Invent_Num],[InvAdj].[ItemSeqNum],[InvAdj].[Supplier],[InvAdj].[StyleItem],[InvAdj].[ColorDesc],[InvAdj].[AP_Invoice_Num],[InvAdj].[Invent_Rcvd_Date],[InvAdj].[Adj_Date],[InvAdj].[Adj_Desc],[InvAdj].[Adj_Amt],[InvAdj].[GrossMat],[InvAdj].[Unit_Cost],[InvAdj].[OldUnitCost],[InvAdj].[Store_Loc],[InvAdj].[PostatJournalClose],[InvAdj].[LogicalDelete],[InvAdj].[BatchNum],[InvAdj].[AdjustmentID],[InvAdj].[InsertedBy],[InvAdj].[InsertedDateTime],[InvAdj].[LastChangedBy],[InvAdj].[LastChangedDateTime] FROM [dbo].[InvAdj] WITH(NOLOCK) ";

				#region Original values.
				/// <summary>
				/// Snapshot of the row as last read or written. Only the constructors, Init, Delete
				/// and ResetFromCached assign these fields; plain property setters and Merge leave
				/// them alone, so any property that differs from its field counts as a pending
				/// change.
				/// </summary>
				private int _seqNum;
				private string _pr_Code;
				private string _invent_Num;
				private int _itemSeqNum;
				private string _supplier;
				private string _styleItem;
				private string _colorDesc;
				private string _aP_Invoice_Num;
				private Date _invent_Rcvd_Date;
				private Date _adj_Date;
				private string _adj_Desc;
				private double _adj_Amt;
				private double _grossMat;
				private double _unit_Cost;
				private double _oldUnitCost;
				private int _store_Loc;
				private bool _postatJournalClose;
				private bool _logicalDelete;
				private int _batchNum;
				private int _adjustmentID;
				private string _insertedBy;
				private DateTime? _insertedDateTime;
				private string _lastChangedBy;
				private DateTime? _lastChangedDateTime;
				#endregion // Original values.

				#region Constructors
				/// <summary>
				/// Default empty constructor.
				/// </summary>
				public InvAdj()
						: base()
				{

						// Start with all private fields initialized to the default field values, then recopy overtop to get copies.
						SeqNum = _seqNum = 0;
						Pr_Code = _pr_Code = "";

						Invent_Num = _invent_Num = "";
						ItemSeqNum = _itemSeqNum = 0;
						Supplier = _supplier = "";

						StyleItem = _styleItem = "";
						ColorDesc = _colorDesc = "";

						AP_Invoice_Num = _aP_Invoice_Num = "";
						Invent_Rcvd_Date = _invent_Rcvd_Date = null;

						Adj_Date = _adj_Date = null;
						Adj_Desc = _adj_Desc = "";
						Adj_Amt = _adj_Amt = 0.0;
						GrossMat = _grossMat = 0.0;
						Unit_Cost = _unit_Cost = 0.0;
						OldUnitCost = _oldUnitCost = 0.0;

						Store_Loc = _store_Loc = 0;
						PostatJournalClose = _postatJournalClose = false;
						LogicalDelete = _logicalDelete = false;
						BatchNum = _batchNum = 0;
						AdjustmentID = _adjustmentID = 0;
						InsertedBy = _insertedBy = "";
						InsertedDateTime = _insertedDateTime = null;
						LastChangedBy = _lastChangedBy = "";
						LastChangedDateTime = _lastChangedDateTime = null;
						AddOnInit(true);
				}

				/// <summary>
				/// Copy constructor that performs a deep copy
				/// </summary>
				/// <param name="invadj">InvAdj to copy</param>
				public InvAdj(InvAdj invadj, bool clearPrimaryKey = true)
						: this()
				{
						if (invadj != null)
						{
								// By default the copy keeps SeqNum at 0, so saving it inserts a
								// new row rather than updating the source row. Pass false to keep
								// the source's key.
								if (!clearPrimaryKey)
								{
										SeqNum = _seqNum = invadj.SeqNum;
								}
								Pr_Code = _pr_Code = invadj.Pr_Code;

								Invent_Num = _invent_Num = invadj.Invent_Num;
								ItemSeqNum = _itemSeqNum = invadj.ItemSeqNum;
								Supplier = _supplier = invadj.Supplier;

								StyleItem = _styleItem = invadj.StyleItem;
								ColorDesc = _colorDesc = invadj.ColorDesc;

								AP_Invoice_Num = _aP_Invoice_Num = invadj.AP_Invoice_Num;
								Invent_Rcvd_Date = _invent_Rcvd_Date = invadj.Invent_Rcvd_Date;

								Adj_Date = _adj_Date = invadj.Adj_Date;
								Adj_Desc = _adj_Desc = invadj.Adj_Desc;
								Adj_Amt = _adj_Amt = invadj.Adj_Amt;
								GrossMat = _grossMat = invadj.GrossMat;
								Unit_Cost = _unit_Cost = invadj.Unit_Cost;
								OldUnitCost = _oldUnitCost = invadj.OldUnitCost;

								Store_Loc = _store_Loc = invadj.Store_Loc;
								PostatJournalClose = _postatJournalClose = invadj.PostatJournalClose;
								LogicalDelete = _logicalDelete = invadj.LogicalDelete;
								BatchNum = _batchNum = invadj.BatchNum;
								AdjustmentID = _adjustmentID = invadj.AdjustmentID;
								InsertedBy = _insertedBy = invadj.InsertedBy;
								InsertedDateTime = _insertedDateTime = invadj.InsertedDateTime;
								LastChangedBy = _lastChangedBy = invadj.LastChangedBy;
								LastChangedDateTime = _lastChangedDateTime = invadj.LastChangedDateTime;
								// AddOnInit(false) runs only when a source was given. With null,
								// the instance stays as the default constructor left it, and
								// AddOnInit(true) has already run.
								AddOnInit(false);
						}
				}

				/// <summary>
				/// Deep-copy merge, basically
				/// </summary>
				/// <param name="invadj"></param>
				public void Merge(InvAdj invadj)
				{
						// Merge copies every column except SeqNum into the properties only, not
						// the snapshot fields. The merged values therefore show up as changes on
						// the next update Save. A null argument changes nothing, but
						// AddOnInit(false) still runs.
						if (invadj != null)
						{
								Pr_Code = invadj.Pr_Code;

								Invent_Num = invadj.Invent_Num;
								ItemSeqNum = invadj.ItemSeqNum;
								Supplier = invadj.Supplier;

								StyleItem = invadj.StyleItem;
								ColorDesc = invadj.ColorDesc;

								AP_Invoice_Num = invadj.AP_Invoice_Num;
								Invent_Rcvd_Date = invadj.Invent_Rcvd_Date;

								Adj_Date = invadj.Adj_Date;
								Adj_Desc = invadj.Adj_Desc;
								Adj_Amt = invadj.Adj_Amt;
								GrossMat = invadj.GrossMat;
								Unit_Cost = invadj.Unit_Cost;
								OldUnitCost = invadj.OldUnitCost;

								Store_Loc = invadj.Store_Loc;
								PostatJournalClose = invadj.PostatJournalClose;
								LogicalDelete = invadj.LogicalDelete;
								BatchNum = invadj.BatchNum;
								AdjustmentID = invadj.AdjustmentID;
								// The audit properties are copied here, but Save never writes
								// them, so the copied values last only until the next Refresh.
								InsertedBy = invadj.InsertedBy;
								InsertedDateTime = invadj.InsertedDateTime;
								LastChangedBy = invadj.LastChangedBy;
								LastChangedDateTime = invadj.LastChangedDateTime;
						}
						AddOnInit(false);
				}

				/// <summary>
				/// Create a InvAdj from a reader.
				/// </summary>
				/// <param name="rs">SqlDataReader to parse.</param>
				internal InvAdj(SqlDataReader rs)
						: this()
				{
						// Init sets both the properties and the snapshot fields, so a freshly read
						// instance has no pending changes.
						Init(rs);
						AddOnInit(false);
				}

				/// <summary>
				/// Initialize this InvAdj from the reader.
				/// </summary>
				/// <param name="rs">The <see cref="System.Data.SqlClient.SqlDataReader"/> to read from.</param>
				private void Init(SqlDataReader rs)
				{
						// Column ordinals follow the exact column order of BASE_QUERY; reordering
						// or adding columns there requires matching changes here. GetString and
						// GetInt32 throw on a database NULL, so only columns 21 and 23 go through
						// the nullable helper.
						SeqNum = _seqNum = rs.GetInt32(0);
						Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));

						Invent_Num = _invent_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
						ItemSeqNum = _itemSeqNum = rs.GetInt32(3);
						Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(4));

						StyleItem = _styleItem = Utilities.EvalStringIgnoreTab(rs.GetString(5));
						ColorDesc = _colorDesc = Utilities.EvalStringIgnoreTab(rs.GetString(6));

						AP_Invoice_Num = _aP_Invoice_Num = Utilities.EvalStringIgnoreTab(rs.GetString(7));
						Invent_Rcvd_Date = _invent_Rcvd_Date = Date.DateFromString(rs.GetString(8));

						Adj_Date = _adj_Date = Date.DateFromString(rs.GetString(9));
						Adj_Desc = _adj_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(10));
						Adj_Amt = _adj_Amt = rs.GetDouble(11);
						GrossMat = _grossMat = rs.GetDouble(12);
						Unit_Cost = _unit_Cost = rs.GetDouble(13);
						OldUnitCost = _oldUnitCost = rs.GetDouble(14);

						Store_Loc = _store_Loc = rs.GetInt32(15);
						// Columns 16 and 17 are read as bytes and converted to bool, with false as
						// the fallback.
						PostatJournalClose = _postatJournalClose = Utilities.ConvertType<bool>(rs.GetByte(16), false);
						LogicalDelete = _logicalDelete = Utilities.ConvertType<bool>(rs.GetByte(17), false);
						BatchNum = _batchNum = rs.GetInt32(18);
						AdjustmentID = _adjustmentID = rs.GetInt32(19);
						InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
						InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);
						LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
						LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
				}
				#endregion

				#region Constructor data.

				/// <summary>
				/// SeqNum.
				/// </summary>
				public int SeqNum
				{
						get;
						internal set;
				}

				/// <summary>
				/// Pr_Code.
				/// </summary>
				public string Pr_Code
				{
						get;
						set;
				}

				/// <summary>
				/// Invent_Num.
				/// </summary>
				public string Invent_Num
				{
						get;
						set;
				}

				/// <summary>
				/// ItemSeqNum.
				/// </summary>
				public int ItemSeqNum
				{
						get;
						set;
				}

				/// <summary>
				/// Supplier.
				/// </summary>
				public string Supplier
				{
						get;
						set;
				}

				/// <summary>
				/// StyleItem.
				/// </summary>
				public string StyleItem
				{
						get;
						set;
				}

				/// <summary>
				/// ColorDesc.
				/// </summary>
				public string ColorDesc
				{
						get;
						set;
				}

				/// <summary>
				/// AP_Invoice_Num.
				/// </summary>
				public string AP_Invoice_Num
				{
						get;
						set;
				}

				/// <summary>
				/// Invent_Rcvd_Date.
				/// </summary>
				public Date Invent_Rcvd_Date
				{
						get;
						set;
				}

				/// <summary>
				/// Adj_Date.
				/// </summary>
				public Date Adj_Date
				{
						get;
						set;
				}

				/// <summary>
				/// Adj_Desc.
				/// </summary>
				public string Adj_Desc
				{
						get;
						set;
				}

				/// <summary>
				/// Adj_Amt.
				/// </summary>
				public double Adj_Amt
				{
						get;
						set;
				}

				/// <summary>
				/// GrossMat.
				/// </summary>
				public double GrossMat
				{
						get;
						set;
				}

				/// <summary>
				/// Unit_Cost.
				/// </summary>
				public double Unit_Cost
				{
						get;
						set;
				}

				/// <summary>
				/// OldUnitCost.
				/// </summary>
				public double OldUnitCost
				{
						get;
						set;
				}

				/// <summary>
				/// Store_Loc.
				/// </summary>
				public int Store_Loc
				{
						get;
						set;
				}

				/// <summary>
				/// PostatJournalClose.
				/// </summary>
				public bool PostatJournalClose
				{
						get;
						set;
				}

				/// <summary>
				/// LogicalDelete.
				/// </summary>
				public bool LogicalDelete
				{
						get;
						set;
				}

				/// <summary>
				/// BatchNum.
				/// </summary>
				public int BatchNum
				{
						get;
						set;
				}

				/// <summary>
				/// AdjustmentID.
				/// </summary>
				public int AdjustmentID
				{
						get;
						set;
				}

				/// <summary>
				/// InsertedBy.
				/// </summary>
				public string InsertedBy
				{
						get;
						internal set;
				}

				/// <summary>
				/// InsertedDateTime.
				/// </summary>
				public DateTime? InsertedDateTime
				{
						get;
						internal set;
				}

				/// <summary>
				/// LastChangedBy.
				/// </summary>
				public string LastChangedBy
				{
						get;
						internal set;
				}

				/// <summary>
				/// LastChangedDateTime.
				/// </summary>
				public DateTime? LastChangedDateTime
				{
						get;
						internal set;
				}

				#endregion // Constructor data.

				#region Cached data.
				/// <summary>
				/// Indicates this model's data loaded from the database.
				/// During GET routines, the model is constructed and then populated. 
				/// When this value is true, the data was populated from the database and is in a sense locked from being 
				/// populated again. We still allow updates, but only to some fields that might be missing from the original Ctor.
				///	This guarantees that the minimal possible values are changed on the database record, because we don't attempt
				/// to update columns not populated.
				/// </summary>
				public override bool ExistsInDatabase
				{
						// SeqNum 0 marks an unsaved instance. This relies on the table's identity
						// never issuing 0; any non-zero key is taken as an existing row.
						get { return SeqNum != 0; }
				}

				/// <summary>
				/// Indicates whether this is an insert, or the Entity does not yet exist in the database. Inverse of <see cref="InvAdj.ExistsInDatabase"/>.
				/// </summary>
				public override bool IsInsert
				{
						get { return !ExistsInDatabase; }
				}

				/// <summary>
				/// A default, friendly identity - may not be unique - useful for displaying message about this model.
				/// </summary>
				public override string DefaultFriendlyIdentity
				{
						get
						{
								// Uses the key alone, so every unsaved instance shows "0".
								return SeqNum.ToString();
						}
				}

				/// <summary>
				/// A default, friendly name - useful for displaying a message about this model.
				/// </summary>
				public override string DefaultFriendlyName
				{
						get { return InvAdj.TABLE; }
				}




				#endregion // Cached data.

				#region Database CRUD

				/// <summary>
				/// Save this InvAdj. Inserts if the ID is not populated, else updates.
				/// </summary>
				/// <returns>The results of the validation and of the insert or update.</returns>
				public override OperationResponseList Save(bool skipValidation = false)
				{
						OperationResponseList response = null;
						IDataValidator validator = null;
						try
						{
								using (var cmd = DbLogon.SqlCommand)
								{
										if (this.ExistsInDatabase)
										{
												response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

												// PreSave handles all validation.
												PreSave(response, skipValidation);

												// No Data Validation.
												if (!skipValidation)
												{
														validator = GetDataValidator();
														response.Validation = validator.Validate(ModelOperation.Update);
												}

												// No errors so far. Proceed.
												if (!response.IsError)
												{
														bool first = true;
														bool changed = false;

														// Starts the SET list. The first/"," logic puts a
														// comma before every column except the first one
														// added. Example: if only Supplier and Adj_Amt
														// changed, the result is "SET
														// [Supplier]=@Supplier,[Adj_Amt]=@Adj_Amt".
														cmd.CommandText = "UPDATE [dbo].[InvAdj] SET ";
														// Each string parameter uses the same VarChar length
														// as its matching *_SIZE constant. Keep the two in
														// step if a column is resized.
														if (Pr_Code != _pr_Code)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Pr_Code]=@Pr_Code";
																cmd.AddWithValue("@Pr_Code", System.Data.SqlDbType.VarChar, 2, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
																changed = true;
																first = false;
														}
														if (Invent_Num != _invent_Num)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Invent_Num]=@Invent_Num";
																cmd.AddWithValue("@Invent_Num", System.Data.SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, Invent_Num));
																changed = true;
																first = false;
														}
														if (ItemSeqNum != _itemSeqNum)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
																cmd.AddWithValue("@ItemSeqNum", ItemSeqNum);
																changed = true;
																first = false;
														}
														if (Supplier != _supplier)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Supplier]=@Supplier";
																cmd.AddWithValue("@Supplier", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Supplier));
																changed = true;
																first = false;
														}
														if (StyleItem != _styleItem)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[StyleItem]=@StyleItem";
																cmd.AddWithValue("@StyleItem", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, StyleItem));
																changed = true;
																first = false;
														}
														if (ColorDesc != _colorDesc)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[ColorDesc]=@ColorDesc";
																cmd.AddWithValue("@ColorDesc", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorDesc));
																changed = true;
																first = false;
														}
														if (AP_Invoice_Num != _aP_Invoice_Num)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[AP_Invoice_Num]=@AP_Invoice_Num";
																cmd.AddWithValue("@AP_Invoice_Num", System.Data.SqlDbType.VarChar, 22, AbstractBaseModel.EvalSqlString(false, true, AP_Invoice_Num));
																changed = true;
																first = false;
														}
														if (Invent_Rcvd_Date != _invent_Rcvd_Date)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Invent_Rcvd_Date]=@Invent_Rcvd_Date";
																cmd.AddWithValue("@Invent_Rcvd_Date", Invent_Rcvd_Date);
																changed = true;
																first = false;
														}
														if (Adj_Date != _adj_Date)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Adj_Date]=@Adj_Date";
																cmd.AddWithValue("@Adj_Date", Adj_Date);
																changed = true;
																first = false;
														}
														if (Adj_Desc != _adj_Desc)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Adj_Desc]=@Adj_Desc";
																cmd.AddWithValue("@Adj_Desc", System.Data.SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(false, true, Adj_Desc));
																changed = true;
																first = false;
														}
														if (Adj_Amt != _adj_Amt)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Adj_Amt]=@Adj_Amt";
																cmd.AddWithValue("@Adj_Amt", Adj_Amt);
																changed = true;
																first = false;
														}
														if (GrossMat != _grossMat)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[GrossMat]=@GrossMat";
																cmd.AddWithValue("@GrossMat", GrossMat);
																changed = true;
																first = false;
														}
														if (Unit_Cost != _unit_Cost)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Unit_Cost]=@Unit_Cost";
																cmd.AddWithValue("@Unit_Cost", Unit_Cost);
																changed = true;
																first = false;
														}
														if (OldUnitCost != _oldUnitCost)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[OldUnitCost]=@OldUnitCost";
																cmd.AddWithValue("@OldUnitCost", OldUnitCost);
																changed = true;
																first = false;
														}
														if (Store_Loc != _store_Loc)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[Store_Loc]=@Store_Loc";
																cmd.AddWithValue("@Store_Loc", Store_Loc);
																changed = true;
																first = false;
														}
														if (PostatJournalClose != _postatJournalClose)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[PostatJournalClose]=@PostatJournalClose";
																cmd.AddWithValue("@PostatJournalClose", PostatJournalClose);
																changed = true;
																first = false;
														}
														if (LogicalDelete != _logicalDelete)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[LogicalDelete]=@LogicalDelete";
																cmd.AddWithValue("@LogicalDelete", LogicalDelete);
																changed = true;
																first = false;
														}
														if (BatchNum != _batchNum)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[BatchNum]=@BatchNum";
																cmd.AddWithValue("@BatchNum", BatchNum);
																changed = true;
																first = false;
														}
														if (AdjustmentID != _adjustmentID)
														{
																cmd.CommandText += ((first) ? "" : ",") + "[AdjustmentID]=@AdjustmentID";
																cmd.AddWithValue("@AdjustmentID", AdjustmentID);
																// SeqNum and the audit columns never appear in the
																// SET list, so changing them locally is never
																// written by an update.
																changed = true;
																first = false;
														}


														// Always add the WHERE clause.
														cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
														cmd.AddWithValue("@SeqNum", SeqNum);
														// Optimistic concurrency check: the UPDATE matches
														// only if LastChangedDateTime still equals the value
														// this instance loaded. If another writer changed
														// the row since then, no row matches and nothing is
														// written. A null stamp has to be matched with IS
														// NULL, because "= NULL" never matches in SQL.
														if (!LastChangedDateTime.HasValue)
														{
																cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
														}
														else
														{
																cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
																cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
														}

														// Only go if there is at least one change.
														if (changed)
														{
																// SeqNum is the key, so the WHERE clause can match
																// at most one row; the 1 is passed through to the
																// helper unchanged.
																SqlResponse updateResponse = cmd.ExecuteUpdateWithErrorReporting(1);
																response.AddResult("Save", updateResponse);

																// Refresh.
																if (!updateResponse.IsError)
																{
																		// Re-reads the row so the snapshot fields match what
																		// was written and LastChangedDateTime picks up the
																		// stored stamp. Without this, a second Save would
																		// resend the same columns and would fail the
																		// concurrency check against its old stamp.
																		Refresh();
																}
														}

														// Post Save - also pass in all validation for context.
														PostSave(response, skipValidation);
												}
										}
										else
										{
												response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

												// PreSave handles all validation.
												PreSave(response, skipValidation);

												// No Data Validation.
												if (!skipValidation)
												{
														validator = GetDataValidator();
														response.Validation = validator.Validate(ModelOperation.Insert);
												}

												// No errors so far. Proceed.
												if (!response.IsError)
												{
														// SeqNum and the four audit columns (InsertedBy,
														// InsertedDateTime, LastChangedBy,
														// LastChangedDateTime) are not written here. Their
														// stored values reach this instance only through the
														// Refresh after a successful insert.
														cmd.CommandText = "INSERT INTO [dbo].[InvAdj] ([Pr_Code],[Invent_Num],[ItemSeqNum],[Supplier],[StyleItem],[ColorDesc],[AP_Invoice_Num],[Invent_Rcvd_Date],[Adj_Date],[Adj_Desc],[Adj_Amt],[GrossMat],[Unit_Cost],[OldUnitCost],[Store_Loc],[PostatJournalClose],[LogicalDelete],[BatchNum],[AdjustmentID]) VALUES (@Pr_Code,@Invent_Num,@ItemSeqNum,@Supplier,@StyleItem,@ColorDesc,@AP_Invoice_Num,@Invent_Rcvd_Date,@Adj_Date,@Adj_Desc,@Adj_Amt,@GrossMat,@Unit_Cost,@OldUnitCost,@Store_Loc,@PostatJournalClose,@LogicalDelete,@BatchNum,@AdjustmentID)";
														cmd.AddWithValue("@Pr_Code", System.Data.SqlDbType.VarChar, 2, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
														cmd.AddWithValue("@Invent_Num", System.Data.SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, Invent_Num));
														cmd.AddWithValue("@ItemSeqNum", ItemSeqNum);
														cmd.AddWithValue("@Supplier", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Supplier));
														cmd.AddWithValue("@StyleItem", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, StyleItem));
														cmd.AddWithValue("@ColorDesc", System.Data.SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorDesc));
														cmd.AddWithValue("@AP_Invoice_Num", System.Data.SqlDbType.VarChar, 22, AbstractBaseModel.EvalSqlString(false, true, AP_Invoice_Num));
														cmd.AddWithValue("@Invent_Rcvd_Date", Invent_Rcvd_Date);
														cmd.AddWithValue("@Adj_Date", Adj_Date);
														cmd.AddWithValue("@Adj_Desc", System.Data.SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(false, true, Adj_Desc));
														cmd.AddWithValue("@Adj_Amt", Adj_Amt);
														cmd.AddWithValue("@GrossMat", GrossMat);
														cmd.AddWithValue("@Unit_Cost", Unit_Cost);
														cmd.AddWithValue("@OldUnitCost", OldUnitCost);
														cmd.AddWithValue("@Store_Loc", Store_Loc);
														cmd.AddWithValue("@PostatJournalClose", PostatJournalClose);
														cmd.AddWithValue("@LogicalDelete", LogicalDelete);
														cmd.AddWithValue("@BatchNum", BatchNum);
														cmd.AddWithValue("@AdjustmentID", AdjustmentID);

														SqlResponse insertResponse = cmd.ExecuteInsertWithIdentityWithErrorReporting();
														response.AddResult("Save", insertResponse);
														if (!insertResponse.IsError)
														{
																// Read the row to get the identity.
																SeqNum = insertResponse.Identity;

																// Refresh.
																Refresh();
														}

														// Post Save - also pass in all validation for context.
														PostSave(response, skipValidation);
												}
										}
								}
						}
						catch (Exception e)
						{
								LOG.Error(e);
								if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
								response.AddResult("Save", e);
						}
						return response;
				}

				/// <summary>
				/// Reload this InvAdj's data from the database, discarding local modifications.
				/// </summary>
				/// <returns><code>true</code> if the model was loaded successfully, else <code>false</code>.</returns>
				public override bool Refresh()
				{
						bool loaded = false;
						try
						{
								using (var cmd = DbLogon.SqlCommand)
								{
										// If no row has this SeqNum, for example after a delete or
										// when SeqNum is 0, the properties stay unchanged and the
										// method returns false.
										cmd.CommandText = InvAdj.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
										cmd.AddWithValue("@SeqNum", SeqNum);
										using (var rs = cmd.ExecuteReader())
										{
												if (rs.Read())
												{
														Init(rs);
														loaded = true;
												}
										}
								}
						}
						catch (Exception e)
						{
								LOG.Error(e);
								loaded = false;
						}
						return loaded;
				}

				/// <summary>
				/// Retrieve a InvAdj from the database.
				/// </summary>
				/// <param name="SeqNum">SeqNum.</param>
				/// <returns>A InvAdj if exactly one InvAdj is found, else null.</returns>
				public static InvAdj Get(int SeqNum)
				{
						InvAdj invadj = null;
						try
						{
								using (var cmd = DbLogon.SqlCommand)
								{
										cmd.CommandText = InvAdj.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
										cmd.AddWithValue("@SeqNum", SeqNum);
										using (var rs = cmd.ExecuteReader())
										{
												// Only the first row is used; SeqNum is the key, so
												// at most one row can match.
												if (rs.Read())
												{
														invadj = new InvAdj(rs);
												}
										}
								}
						}
						catch (Exception e)
						{
								LOG.Error(e);
								invadj = null;
						}
						return invadj;
				}

				/// <summary>
				/// Retrieve InvAdj from the database.
				/// </summary>
				/// <param name="SeqNum">A list of SeqNum.</param>
				/// <returns>A list of InvAdj matching the input criteria. This routine always returns a list - never null. </returns>
				public static List<InvAdj> Get(List<int> SeqNum)
				{
						// On any exception the method returns an empty list rather than a partial
						// one.
						List<InvAdj> invadjs = new List<InvAdj>();
						try
						{
								using (var cmd = DbLogon.SqlCommand)
								{
										cmd.CommandText = InvAdj.BASE_QUERY + "WHERE ";
										SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
										using (SqlDataReader rs = cmd.ExecuteReader())
										{
												while (rs.Read())
												{
														invadjs.Add(new InvAdj(rs));
												}
										}
								}
						}
						catch (Exception e)
						{
								LOG.Error(e);
								invadjs = new List<InvAdj>();
						}
						return invadjs;

				}

				/// <summary>
				/// Discard any local changes, reverting back to the original cached value.
				/// </summary>
				public void ResetFromCached()
				{
						// Restores every property, SeqNum included, from the snapshot. After a
						// Delete the snapshot key is 0, so this cannot bring back the deleted
						// row's key.
						SeqNum = _seqNum;
						Pr_Code = _pr_Code;
						Invent_Num = _invent_Num;
						ItemSeqNum = _itemSeqNum;
						Supplier = _supplier;
						StyleItem = _styleItem;
						ColorDesc = _colorDesc;
						AP_Invoice_Num = _aP_Invoice_Num;
						Invent_Rcvd_Date = _invent_Rcvd_Date;
						Adj_Date = _adj_Date;
						Adj_Desc = _adj_Desc;
						Adj_Amt = _adj_Amt;
						GrossMat = _grossMat;
						Unit_Cost = _unit_Cost;
						OldUnitCost = _oldUnitCost;
						Store_Loc = _store_Loc;
						PostatJournalClose = _postatJournalClose;
						LogicalDelete = _logicalDelete;
						BatchNum = _batchNum;
						AdjustmentID = _adjustmentID;
						InsertedBy = _insertedBy;
						InsertedDateTime = _insertedDateTime;
						LastChangedBy = _lastChangedBy;
						LastChangedDateTime = _lastChangedDateTime;
				}

				/// <summary>
				/// Standard record deletion. Clears this model's primary key afterwards, allowing it to be saved anew so use discretion after performing a deletion.
				/// </summary>
				/// <returns>The results of the validation and of the deletion.</returns>
				public override OperationResponseList Delete(bool skipValidation = false)
				{
						var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
						IDataValidator validator = null;
						try
						{
								using (var cmd = DbLogon.SqlCommand)
								{
										// No Data Validation.
										if (!skipValidation)
										{
												validator = GetDataValidator();
												response.Validation = validator.Validate(ModelOperation.Delete);
										}

										// No errors so far. Proceed.
										if (!response.IsError)
										{
												cmd.CommandText = "DELETE FROM [dbo].[InvAdj] WHERE [SeqNum]=@SeqNum";
												cmd.AddWithValue("@SeqNum", SeqNum);
												SqlResponse deleteResponse = cmd.ExecuteDeleteWithErrorReporting();
												response.AddResult("Delete", deleteResponse);
												// PostDelete runs whether or not the delete reported
												// an error.
												PostDelete(response);

												if (!deleteResponse.IsError)
												{
														// Only the key and audit values are cleared, so
														// ExistsInDatabase becomes false. The other columns
														// keep their values and their snapshots, so a later
														// Save inserts them as a new row.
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

				#endregion // Database CRUD

				#region Object overrides.

				public override string ToString()
				{
						return TABLE;
				}

				/// <summary>
				/// Equality and the hash code use only SeqNum, so any two unsaved instances (both
				/// with SeqNum 0) are equal. Saving changes the hash code, which matters for
				/// instances already held in hash-based collections.
				/// </summary>
				public override bool Equals(object obj)
				{
						bool equals = false;
						if (obj != null)
						{
								if (obj is InvAdj)
								{
										// Compare the primary keys.
										equals = ((InvAdj)obj).SeqNum == SeqNum;
								}
						}
						return equals;
				}
				public override int GetHashCode()
				{
						return SeqNum.GetHashCode();
				}

				#endregion // Object overrides.

				#region AbstractModel Members

				/// <summary>
				/// isDefaultConstructor is true only when called from the parameterless
				/// constructor; the copy constructor, the reader constructor and Merge pass false.
				/// </summary>
				protected override void AddOnInit(bool isDefaultConstructor)
				{
						// No-op here - override in derived class if necessary.
				}
				#endregion

				#region Additional Getters


				/// <summary>
				/// Retrieve InvAdj from the database.
				/// </summary>
				/// <param name="inInvent_Num"></param>
				/// <returns></returns>
				public static List<InvAdj> Get(string inInvent_Num, int inSeqNum = 0)
				{
						// Unlike the other getters, this one has no try/catch, so database errors
						// reach the caller.
						List<InvAdj> invadjs = new List<InvAdj>();
						using (var cmd = DbLogon.SqlCommand)
						{
								cmd.CommandText = InvAdj.BASE_QUERY + " WHERE [Invent_Num]=@P1";
								cmd.AddWithValue("@P1", inInvent_Num);

								// inSeqNum filters on ItemSeqNum, not on the SeqNum key. A value
								// of 0 means no ItemSeqNum filter.
								if (inSeqNum != 0)
								{
										cmd.CommandText += "  AND [ItemSeqNum]=@P2";
										cmd.AddWithValue("@P2", inSeqNum);
								}
								cmd.CommandText += " ORDER BY SeqNum";

								using (SqlDataReader rs = cmd.ExecuteReader())
								{
										while (rs.Read())
										{
												invadjs.Add(new InvAdj(rs));
										}
								}
						}
						return invadjs;
				}
				#endregion

				#region AbstractModel Overrides

				protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation)
				{
				}
				#endregion

		}
}
