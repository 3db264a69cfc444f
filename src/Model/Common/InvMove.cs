/*
 * Maps one row of the dbo.InvMove table to an object and back. Every constructor and Init set both
 * a public property and a private snapshot field. Save compares the two to send an UPDATE with
 * only the changed columns, or an INSERT when FileSeqNum is 0. After a successful write, Refresh
 * re-reads the row by FileSeqNum, which resets the snapshot and the database-filled audit values.
 * Get loads one or many rows by FileSeqNum, Delete removes the row, and the two InTransit methods
 * test the BCOE and Status flags.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Text;

	using NLog;

	using Zenlavo.Database;
	using Zenlavo.Model.Validation;
	using Zenlavo.Utility;

	using Types = Zenlavo.Model.Types;

	public class InvMove : AbstractModel
	{
		/// <summary>
		/// Used by the catch blocks in Save, Refresh, both Get overloads and Delete; the InTransit
		/// query swallows its errors without logging.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(InvMove).FullName);

		/// <summary>
		/// Also returned by DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "InvMove";

		/// <summary>
		/// Column-name constants for callers; the SQL text in this class spells the bracketed names
		/// out directly, so renaming a column means changing both.
		/// </summary>
		public static readonly string CN_Trans_Num = "Trans_Num";
		public static readonly string CN_Prod_Code = "Prod_Code";
		public static readonly string CN_ItemNum = "ItemNum";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Width = "Width";
		public static readonly string CN_Length = "Length";
		public static readonly string CN_Quantity = "Quantity";
		public static readonly string CN_Move_Date = "Move_Date";
		public static readonly string CN_Receive_Date = "Receive_Date";
		public static readonly string CN_From_Loc = "From_Loc";
		public static readonly string CN_To_Loc = "To_Loc";
		public static readonly string CN_Style_Name = "Style_Name";
		public static readonly string CN_Color_Desc = "Color_Desc";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Note = "Note";
		public static readonly string CN_Rcvd_By = "Rcvd_By";
		public static readonly string CN_Extra = "Extra";
		public static readonly string CN_FileSeqNum = "FileSeqNum";
		public static readonly string CN_From_Store = "From_Store";
		public static readonly string CN_To_Store = "To_Store";
		public static readonly string CN_BCOE = "BCOE";
		public static readonly string CN_EstDelDate = "EstDelDate";
		public static readonly string CN_TruckSeqNum = "TruckSeqNum";
		public static readonly string CN_CustLineSeqNum = "CustLineSeqNum";
		public static readonly string CN_Tagged = "Tagged";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Several of these are passed as parameter lengths for VarChar columns in Save; ItemNum
		/// and Color_Desc are sent as Char with the literal lengths 48 and 80 instead.
		/// </summary>
		public static readonly int PROD_CODE_SIZE = 2;
		public static readonly int FROM_LOC_SIZE = 20;
		public static readonly int TO_LOC_SIZE = 20;
		public static readonly int STYLE_NAME_SIZE = 80;
		public static readonly int UNITS_SIZE = 5;
		public static readonly int NOTE_SIZE = 150;
		public static readonly int RCVD_BY_SIZE = 20;
		public static readonly int EXTRA_SIZE = 60;
		public static readonly int ESTDELDATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here fixes the ordinals Init reads, from 0 for Trans_Num to 29 for
		/// LastChangedDateTime, so adding or moving a column means changing Init as well. The text
		/// ends in a space so callers can append a WHERE clause, and the NOLOCK hint lets reads
		/// skip row locks, so they may see uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[InvMove].[Trans_Num],[InvMove].[Prod_Code],[InvMove].[ItemNum],[InvMove].[SeqNum],[InvMove].[Width],[InvMove].[Length],[InvMove].[Quantity],[InvMove].[Move_Date],[InvMove].[Receive_Date],[InvMove].[From_Loc],[InvMove].[To_Loc],[InvMove].[Style_Name],[InvMove].[Color_Desc],[InvMove].[Units],[InvMove].[Status],[InvMove].[Note],[InvMove].[Rcvd_By],[InvMove].[Extra],[InvMove].[FileSeqNum],[InvMove].[From_Store],[InvMove].[To_Store],[InvMove].[BCOE],[InvMove].[EstDelDate],[InvMove].[TruckSeqNum],[InvMove].[CustLineSeqNum],[InvMove].[Tagged],[InvMove].[InsertedBy],[InvMove].[InsertedDateTime],[InvMove].[LastChangedBy],[InvMove].[LastChangedDateTime] " +
			"FROM [dbo].[InvMove] WITH(NOLOCK) " +
			"";

		#region Instance Variables
		/// <summary>
		/// Snapshot of the values last loaded, copied or reset by a constructor or Init. Save
		/// treats a property that differs from its field as changed, and ResetFromCached copies
		/// these back over the properties.
		/// </summary>
		private int _trans_Num;
		private string _prod_Code;
		private string _itemNum;
		private int _seqNum;
		private double _width;
		private double _length;
		private double _quantity;
		private int _move_Date;
		private int _receive_Date;
		private string _from_Loc;
		private string _to_Loc;
		private string _style_Name;
		private string _color_Desc;
		private string _units;
		private bool _status;
		private string _note;
		private string _rcvd_By;
		private string _extra;
		private int _fileSeqNum;
		private int _from_Store;
		private int _to_Store;
		private bool _bCOE;
		private Types.Date _estDelDate;
		private int _truckSeqNum;
		private int _custLineSeqNum;
		private int _tagged;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructors
		/// <summary>
		/// Starts a record that is not yet stored: FileSeqNum is 0, so ExistsInDatabase is false
		/// and Save takes the insert path. Units, EstDelDate and both timestamps start as null and
		/// the other text fields as empty strings.
		/// </summary>
		public InvMove()
			: base()
		{
			this.Trans_Num = _trans_Num = 0;
			this.Prod_Code = _prod_Code = "";
			this.ItemNum = _itemNum = "";
			this.SeqNum = _seqNum = 0;
			this.Width = _width = 0;
			this.Length = _length = 0;
			this.Quantity = _quantity = 0;
			this.Move_Date = _move_Date = 0;
			this.Receive_Date = _receive_Date = 0;
			this.From_Loc = _from_Loc = "";
			this.To_Loc = _to_Loc = "";
			this.Style_Name = _style_Name = "";
			this.Color_Desc = _color_Desc = "";
			this.Units = _units = null;
			this.Status = _status = false;
			this.Note = _note = "";
			this.Rcvd_By = _rcvd_By = "";
			this.Extra = _extra = "";
			this.FileSeqNum = _fileSeqNum = 0;
			this.From_Store = _from_Store = 0;
			this.To_Store = _to_Store = 0;
			this.BCOE = _bCOE = false;
			this.EstDelDate = _estDelDate = null;
			this.TruckSeqNum = _truckSeqNum = 0;
			this.CustLineSeqNum = _custLineSeqNum = 0;
			this.Tagged = _tagged = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			// Only this constructor passes true; the copy and reader constructors and Merge pass
			// false after their own assignments.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every value into both the property and the snapshot, so the copy starts with no
		/// pending changes. By default FileSeqNum stays 0 and saving the copy inserts a new row;
		/// with clearPrimaryKey false, copying row 512 keeps FileSeqNum 512, so Save updates that
		/// same row. A null source leaves the defaults from the parameterless constructor, and
		/// AddOnInit(false) is skipped.
		/// </summary>
		public InvMove(InvMove invmove, bool clearPrimaryKey = true)
			: this()
		{
			if (invmove != null)
			{
				this.Trans_Num = _trans_Num = invmove.Trans_Num;
				this.Prod_Code = _prod_Code = invmove.Prod_Code;
				this.ItemNum = _itemNum = invmove.ItemNum;
				this.SeqNum = _seqNum = invmove.SeqNum;
				this.Width = _width = invmove.Width;
				this.Length = _length = invmove.Length;
				this.Quantity = _quantity = invmove.Quantity;
				this.Move_Date = _move_Date = invmove.Move_Date;
				this.Receive_Date = _receive_Date = invmove.Receive_Date;
				this.From_Loc = _from_Loc = invmove.From_Loc;
				this.To_Loc = _to_Loc = invmove.To_Loc;
				this.Style_Name = _style_Name = invmove.Style_Name;
				this.Color_Desc = _color_Desc = invmove.Color_Desc;
				this.Units = _units = invmove.Units;
				this.Status = _status = invmove.Status;
				this.Note = _note = invmove.Note;
				this.Rcvd_By = _rcvd_By = invmove.Rcvd_By;
				this.Extra = _extra = invmove.Extra;
				if (!clearPrimaryKey)
				{
					this.FileSeqNum = _fileSeqNum = invmove.FileSeqNum;
				}
				this.From_Store = _from_Store = invmove.From_Store;
				this.To_Store = _to_Store = invmove.To_Store;
				this.BCOE = _bCOE = invmove.BCOE;
				this.EstDelDate = _estDelDate = invmove.EstDelDate;
				this.TruckSeqNum = _truckSeqNum = invmove.TruckSeqNum;
				this.CustLineSeqNum = _custLineSeqNum = invmove.CustLineSeqNum;
				this.Tagged = _tagged = invmove.Tagged;
				this.InsertedBy = _insertedBy = invmove.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = invmove.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = invmove.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = invmove.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by both Get overloads; the reader must already be positioned on a row produced by
		/// BASE_QUERY, because Init reads by ordinal.
		/// </summary>
		internal InvMove(SqlDataReader rs)
			: this()
		{
            Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Fills properties and snapshot from the current reader row, overwriting any unsaved
		/// edits. Only Units and the two DateTime columns go through the nullable helpers; the
		/// direct Get calls on the other columns throw on a database NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.Trans_Num = _trans_Num = rs.GetInt32(0);
			this.Prod_Code = _prod_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.ItemNum = _itemNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.SeqNum = _seqNum = rs.GetInt32(3);
			this.Width = _width = rs.GetDouble(4);
			this.Length = _length = rs.GetDouble(5);
			this.Quantity = _quantity = rs.GetDouble(6);
			this.Move_Date = _move_Date = rs.GetInt32(7);
			this.Receive_Date = _receive_Date = rs.GetInt32(8);
			this.From_Loc = _from_Loc = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.To_Loc = _to_Loc = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.Style_Name = _style_Name = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.Color_Desc = _color_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.Units = _units = SqlHelper.GetNullableString(rs, 13);
			// Status is read as a byte and converted to bool, with false as the fallback argument;
			// BCOE below is handled the same way, and InTransit reads the same two columns as raw
			// bytes.
			this.Status = _status = Utilities.ConvertType<Boolean>(rs.GetByte(14), false);
			this.Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.Rcvd_By = _rcvd_By = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.Extra = _extra = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.FileSeqNum = _fileSeqNum = rs.GetInt32(18);
			this.From_Store = _from_Store = rs.GetInt32(19);
			this.To_Store = _to_Store = rs.GetInt32(20);
			this.BCOE = _bCOE = Utilities.ConvertType<Boolean>(rs.GetByte(21), false);
			// EstDelDate is stored as a string column and parsed into Types.Date here.
			this.EstDelDate = _estDelDate = Types.Date.DateFromString(rs.GetString(22));
			this.TruckSeqNum = _truckSeqNum = rs.GetInt32(23);
			this.CustLineSeqNum = _custLineSeqNum = rs.GetInt32(24);
			this.Tagged = _tagged = rs.GetInt32(25);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 27);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 29);
		}
				
		/// <summary>
		/// Copies values into the properties only, not the snapshot, so a later Save sees every
		/// differing value as a change and writes it. FileSeqNum is not copied, so the target keeps
		/// its own row. LastChangedDateTime is copied, which changes the timestamp the UPDATE's
		/// WHERE clause expects to find.
		/// </summary>
		public void Merge(InvMove invmove)
		{
			if (invmove != null)
			{
				this.Trans_Num = invmove.Trans_Num;
				this.Prod_Code = invmove.Prod_Code;
				this.ItemNum = invmove.ItemNum;
				this.SeqNum = invmove.SeqNum;
				this.Width = invmove.Width;
				this.Length = invmove.Length;
				this.Quantity = invmove.Quantity;
				this.Move_Date = invmove.Move_Date;
				this.Receive_Date = invmove.Receive_Date;
				this.From_Loc = invmove.From_Loc;
				this.To_Loc = invmove.To_Loc;
				this.Style_Name = invmove.Style_Name;
				this.Color_Desc = invmove.Color_Desc;
				this.Units = invmove.Units;
				this.Status = invmove.Status;
				this.Note = invmove.Note;
				this.Rcvd_By = invmove.Rcvd_By;
				this.Extra = invmove.Extra;
				this.From_Store = invmove.From_Store;
				this.To_Store = invmove.To_Store;
				this.BCOE = invmove.BCOE;
				this.EstDelDate = invmove.EstDelDate;
				this.TruckSeqNum = invmove.TruckSeqNum;
				this.CustLineSeqNum = invmove.CustLineSeqNum;
				this.Tagged = invmove.Tagged;
				this.InsertedBy = invmove.InsertedBy;
				this.InsertedDateTime = invmove.InsertedDateTime;
				this.LastChangedBy = invmove.LastChangedBy;
				this.LastChangedDateTime = invmove.LastChangedDateTime;
			}

			// Runs even when the argument is null and nothing was merged.
			AddOnInit(false);
		}
		#endregion

		#region Properties
		public int Trans_Num { get; set; }
		public string Prod_Code { get; set; }
		public string ItemNum { get; set; }
		public int SeqNum { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public double Quantity { get; set; }
		public int Move_Date { get; set; }
		public int Receive_Date { get; set; }
		public string From_Loc { get; set; }
		public string To_Loc { get; set; }
		public string Style_Name { get; set; }
		public string Color_Desc { get; set; }
		public string Units { get; set; }
		public bool Status { get; set; }
		public string Note { get; set; }
		public string Rcvd_By { get; set; }
		public string Extra { get; set; }
		/// <summary>
		/// Identity key of the row; 0 means not stored. Only this assembly can set it, through
		/// Save, Init, Delete and ResetFromCached.
		/// </summary>
		public int FileSeqNum { get; internal set; }
		public int From_Store { get; set; }
		public int To_Store { get; set; }
		public bool BCOE { get; set; }
		public Types.Date EstDelDate { get; set; }
		public int TruckSeqNum { get; set; }
		public int CustLineSeqNum { get; set; }
		public int Tagged { get; set; }
		/// <summary>
		/// These audit values are filled from the database by Init and are never written by Save's
		/// INSERT or UPDATE.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region AbstractModel Members
		/// <summary>
		/// Any nonzero FileSeqNum counts as stored; Save uses this to choose between UPDATE and
		/// INSERT.
		/// </summary>
		public override Boolean ExistsInDatabase
		{
			get
			{
				return this.FileSeqNum != 0;
			}
		}

		public override Boolean IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		public override String DefaultFriendlyIdentity
		{
			get
			{
				// The key as text, for example "512", or "0" for an unsaved record.
				return this.FileSeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Each path runs PreSave, then validation unless skipped, and writes SQL only if no error
		/// has been recorded by then; PostSave runs only after that check passes. Exceptions are
		/// logged and added to the returned list instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			OperationResponseList operationResponses = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						operationResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(operationResponses, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponses.Validation = validator.Validate(ModelOperation.Update);
						}

						// If PreSave or validation recorded an error, nothing is written and
						// PostSave is not called.
						if (!operationResponses.IsError)
						{
							// first decides whether a comma is needed, and changes records whether
							// any column differs. For example, if only Width and Note differ, the
							// text becomes UPDATE [dbo].[InvMove] SET [Width]=@Width,[Note]=@Note
							// followed by the WHERE clause.
							bool first = true;
							bool changes = false;
							command.CommandText = "UPDATE [dbo].[InvMove] SET ";
							if (this.Trans_Num != _trans_Num)
							{
								command.CommandText += (first ? "" : ",") + "[Trans_Num]=@Trans_Num";
								SqlHelper.AddWithValue(command, "@Trans_Num", this.Trans_Num);
								changes = true;
								first = false;
							}
							// String comparisons here are by value, so assigning an equal string
							// does not count as a change.
							if (Prod_Code != _prod_Code)
							{
								command.CommandText += (first ? "" : ",") + "[Prod_Code]=@Prod_Code";
								// Text parameters are sized with the *_SIZE constants, so longer
								// values are cut to fit the column. For example, a 25-character
								// From_Loc is sent as its first 20 characters.
								SqlHelper.AddWithValue(command, "@Prod_Code", System.Data.SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
								changes = true;
								first = false;
							}
							if (ItemNum != _itemNum)
							{
								command.CommandText += (first ? "" : ",") + "[ItemNum]=@ItemNum";
								// ItemNum is sent as fixed-length Char of 48, unlike the VarChar
								// fields that use the size constants.
								SqlHelper.AddWithValue(command, "@ItemNum", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, ItemNum));
								changes = true;
								first = false;
							}
							if (this.SeqNum != _seqNum)
							{
								command.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
								SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
								changes = true;
								first = false;
							}
							if (this.Width != _width)
							{
								command.CommandText += (first ? "" : ",") + "[Width]=@Width";
								SqlHelper.AddWithValue(command, "@Width", this.Width);
								changes = true;
								first = false;
							}
							if (this.Length != _length)
							{
								command.CommandText += (first ? "" : ",") + "[Length]=@Length";
								SqlHelper.AddWithValue(command, "@Length", this.Length);
								changes = true;
								first = false;
							}
							if (this.Quantity != _quantity)
							{
								command.CommandText += (first ? "" : ",") + "[Quantity]=@Quantity";
								SqlHelper.AddWithValue(command, "@Quantity", this.Quantity);
								changes = true;
								first = false;
							}
							if (this.Move_Date != _move_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Move_Date]=@Move_Date";
								SqlHelper.AddWithValue(command, "@Move_Date", this.Move_Date);
								changes = true;
								first = false;
							}
							if (this.Receive_Date != _receive_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Receive_Date]=@Receive_Date";
								SqlHelper.AddWithValue(command, "@Receive_Date", this.Receive_Date);
								changes = true;
								first = false;
							}
							if (From_Loc != _from_Loc)
							{
								command.CommandText += (first ? "" : ",") + "[From_Loc]=@From_Loc";
								SqlHelper.AddWithValue(command, "@From_Loc", System.Data.SqlDbType.VarChar, FROM_LOC_SIZE, EvalSqlString(false, true, From_Loc));
								changes = true;
								first = false;
							}
							if (To_Loc != _to_Loc)
							{
								command.CommandText += (first ? "" : ",") + "[To_Loc]=@To_Loc";
								SqlHelper.AddWithValue(command, "@To_Loc", System.Data.SqlDbType.VarChar, TO_LOC_SIZE, EvalSqlString(false, true, To_Loc));
								changes = true;
								first = false;
							}
							if (Style_Name != _style_Name)
							{
								command.CommandText += (first ? "" : ",") + "[Style_Name]=@Style_Name";
								SqlHelper.AddWithValue(command, "@Style_Name", System.Data.SqlDbType.VarChar, STYLE_NAME_SIZE, EvalSqlString(false, true, Style_Name));
								changes = true;
								first = false;
							}
							if (Color_Desc != _color_Desc)
							{
								command.CommandText += (first ? "" : ",") + "[Color_Desc]=@Color_Desc";
								SqlHelper.AddWithValue(command, "@Color_Desc", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Color_Desc));
								changes = true;
								first = false;
							}
							if (Units != _units)
							{
								command.CommandText += (first ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(command, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(true, true, Units));
								changes = true;
								first = false;
							}
							if (this.Status != _status)
							{
								command.CommandText += (first ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(command, "@Status", this.Status);
								changes = true;
								first = false;
							}
							if (Note != _note)
							{
								command.CommandText += (first ? "" : ",") + "[Note]=@Note";
								SqlHelper.AddWithValue(command, "@Note", System.Data.SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
								changes = true;
								first = false;
							}
							if (Rcvd_By != _rcvd_By)
							{
								command.CommandText += (first ? "" : ",") + "[Rcvd_By]=@Rcvd_By";
								SqlHelper.AddWithValue(command, "@Rcvd_By", System.Data.SqlDbType.VarChar, RCVD_BY_SIZE, EvalSqlString(false, true, Rcvd_By));
								changes = true;
								first = false;
							}
							if (Extra != _extra)
							{
								command.CommandText += (first ? "" : ",") + "[Extra]=@Extra";
								SqlHelper.AddWithValue(command, "@Extra", System.Data.SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
								changes = true;
								first = false;
							}
							if (this.From_Store != _from_Store)
							{
								command.CommandText += (first ? "" : ",") + "[From_Store]=@From_Store";
								SqlHelper.AddWithValue(command, "@From_Store", this.From_Store);
								changes = true;
								first = false;
							}
							if (this.To_Store != _to_Store)
							{
								command.CommandText += (first ? "" : ",") + "[To_Store]=@To_Store";
								SqlHelper.AddWithValue(command, "@To_Store", this.To_Store);
								changes = true;
								first = false;
							}
							if (this.BCOE != _bCOE)
							{
								command.CommandText += (first ? "" : ",") + "[BCOE]=@BCOE";
								SqlHelper.AddWithValue(command, "@BCOE", this.BCOE);
								changes = true;
								first = false;
							}
							if (this.EstDelDate != _estDelDate)
							{
								command.CommandText += (first ? "" : ",") + "[EstDelDate]=@EstDelDate";
								SqlHelper.AddWithValue(command, "@EstDelDate", this.EstDelDate);
								changes = true;
								first = false;
							}
							if (this.TruckSeqNum != _truckSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[TruckSeqNum]=@TruckSeqNum";
								SqlHelper.AddWithValue(command, "@TruckSeqNum", this.TruckSeqNum);
								changes = true;
								first = false;
							}
							if (this.CustLineSeqNum != _custLineSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[CustLineSeqNum]=@CustLineSeqNum";
								SqlHelper.AddWithValue(command, "@CustLineSeqNum", this.CustLineSeqNum);
								changes = true;
								first = false;
							}
							if (this.Tagged != _tagged)
							{
								command.CommandText += (first ? "" : ",") + "[Tagged]=@Tagged";
								SqlHelper.AddWithValue(command, "@Tagged", this.Tagged);
								changes = true;
								first = false;
							}
							// The row is matched by its key and by the LastChangedDateTime loaded
							// with it. If the stored timestamp differs from the loaded one, the
							// row does not match.
							command.CommandText += " WHERE [FileSeqNum]=@FileSeqNum ";
							SqlHelper.AddWithValue(command, "@FileSeqNum", this.FileSeqNum);
							// A NULL stored time needs IS NULL, because comparing with = NULL
							// never matches in SQL.
							if (!this.LastChangedDateTime.HasValue)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, no statement runs and no Save result is added,
							// but PostSave still runs below.
							if (changes)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								operationResponses.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads so the snapshot matches what was stored and the
									// audit values come from the database; the boolean result of
									// Refresh is not checked.
									this.Refresh();
								}
							}

							PostSave(operationResponses, skipValidation);
						}
					}
					else
					{
						operationResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(operationResponses, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!operationResponses.IsError)
						{
							// Lists 25 columns; FileSeqNum and the four audit columns are left
							// out, and the new FileSeqNum comes back from the insert call.
							command.CommandText = "INSERT INTO [dbo].[InvMove] " +
								"([Trans_Num],[Prod_Code],[ItemNum],[SeqNum],[Width],[Length],[Quantity],[Move_Date],[Receive_Date],[From_Loc],[To_Loc],[Style_Name],[Color_Desc],[Units],[Status],[Note],[Rcvd_By],[Extra],[From_Store],[To_Store],[BCOE],[EstDelDate],[TruckSeqNum],[CustLineSeqNum],[Tagged]) " +
								"VALUES " +
								"(@Trans_Num,@Prod_Code,@ItemNum,@SeqNum,@Width,@Length,@Quantity,@Move_Date,@Receive_Date,@From_Loc,@To_Loc,@Style_Name,@Color_Desc,@Units,@Status,@Note,@Rcvd_By,@Extra,@From_Store,@To_Store,@BCOE,@EstDelDate,@TruckSeqNum,@CustLineSeqNum,@Tagged)";
							SqlHelper.AddWithValue(command, "@Trans_Num", this.Trans_Num);
							SqlHelper.AddWithValue(command, "@Prod_Code", System.Data.SqlDbType.VarChar, PROD_CODE_SIZE, EvalSqlString(false, true, Prod_Code));
							SqlHelper.AddWithValue(command, "@ItemNum", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, ItemNum));
							SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
							SqlHelper.AddWithValue(command, "@Width", this.Width);
							SqlHelper.AddWithValue(command, "@Length", this.Length);
							SqlHelper.AddWithValue(command, "@Quantity", this.Quantity);
							SqlHelper.AddWithValue(command, "@Move_Date", this.Move_Date);
							SqlHelper.AddWithValue(command, "@Receive_Date", this.Receive_Date);
							SqlHelper.AddWithValue(command, "@From_Loc", System.Data.SqlDbType.VarChar, FROM_LOC_SIZE, EvalSqlString(false, true, From_Loc));
							SqlHelper.AddWithValue(command, "@To_Loc", System.Data.SqlDbType.VarChar, TO_LOC_SIZE, EvalSqlString(false, true, To_Loc));
							SqlHelper.AddWithValue(command, "@Style_Name", System.Data.SqlDbType.VarChar, STYLE_NAME_SIZE, EvalSqlString(false, true, Style_Name));
							SqlHelper.AddWithValue(command, "@Color_Desc", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, Color_Desc));
							SqlHelper.AddWithValue(command, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(true, true, Units));
							SqlHelper.AddWithValue(command, "@Status", this.Status);
							SqlHelper.AddWithValue(command, "@Note", System.Data.SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
							SqlHelper.AddWithValue(command, "@Rcvd_By", System.Data.SqlDbType.VarChar, RCVD_BY_SIZE, EvalSqlString(false, true, Rcvd_By));
							SqlHelper.AddWithValue(command, "@Extra", System.Data.SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
							SqlHelper.AddWithValue(command, "@From_Store", this.From_Store);
							SqlHelper.AddWithValue(command, "@To_Store", this.To_Store);
							SqlHelper.AddWithValue(command, "@BCOE", this.BCOE);
							SqlHelper.AddWithValue(command, "@EstDelDate", this.EstDelDate);
							SqlHelper.AddWithValue(command, "@TruckSeqNum", this.TruckSeqNum);
							SqlHelper.AddWithValue(command, "@CustLineSeqNum", this.CustLineSeqNum);
							SqlHelper.AddWithValue(command, "@Tagged", this.Tagged);

							// The identity is assigned before Refresh because Refresh selects by
							// FileSeqNum; with 0 it would not find the new row.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							operationResponses.AddResult("Save", response);
							if (!response.IsError)
							{
								FileSeqNum = response.Identity;
								this.Refresh();
							}

							PostSave(operationResponses, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Covers an exception thrown before the list was created, such as while getting
				// the command. The operation type is then chosen from ExistsInDatabase at that
				// moment.
				if (operationResponses == null) operationResponses = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponses.AddResult("Save", ex);
			}
			return operationResponses;
		}

		/// <summary>
		/// Reloads this object from the row with its FileSeqNum. It returns false, and leaves the
		/// object unchanged, when no row matches (for example FileSeqNum 0 or a deleted row) or
		/// when an exception is logged. A found row overwrites every unsaved edit.
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean refreshed = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [FileSeqNum]=@FileSeqNum";
					SqlHelper.AddWithValue(command, "@FileSeqNum", this.FileSeqNum);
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
		/// Returns null both when no row matches and when an error is logged, so callers cannot
		/// tell the two apart.
		/// </summary>
		public static InvMove Get(int FileSeqNum)
		{
			InvMove invmove = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [FileSeqNum]=@FileSeqNum";
					SqlHelper.AddWithValue(command, "@FileSeqNum", FileSeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							invmove = new InvMove(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				invmove = null;
			}
			return invmove;
		}

		/// <summary>
		/// Builds an IN clause on FileSeqNum from the list through AddSqlInClause. Rows come back
		/// in whatever order the server returns, since there is no ORDER BY, and any error yields
		/// an empty list.
		/// </summary>
		public static List<InvMove> Get(List<int> FileSeqNum)
		{
			List<InvMove> invmoves = new List<InvMove>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<Int32>(command, "@Param", "[FileSeqNum]", FileSeqNum, false, false);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							invmoves.Add(new InvMove(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				invmoves = new List<InvMove>();
			}
			return invmoves;
		}

		/// <summary>
		/// Discards unsaved edits by copying the snapshot back into every property, including
		/// FileSeqNum and the audit values.
		/// </summary>
		public void ResetFromCached()
		{
			this.Trans_Num = _trans_Num;
			this.Prod_Code = _prod_Code;
			this.ItemNum = _itemNum;
			this.SeqNum = _seqNum;
			this.Width = _width;
			this.Length = _length;
			this.Quantity = _quantity;
			this.Move_Date = _move_Date;
			this.Receive_Date = _receive_Date;
			this.From_Loc = _from_Loc;
			this.To_Loc = _to_Loc;
			this.Style_Name = _style_Name;
			this.Color_Desc = _color_Desc;
			this.Units = _units;
			this.Status = _status;
			this.Note = _note;
			this.Rcvd_By = _rcvd_By;
			this.Extra = _extra;
			this.FileSeqNum = _fileSeqNum;
			this.From_Store = _from_Store;
			this.To_Store = _to_Store;
			this.BCOE = _bCOE;
			this.EstDelDate = _estDelDate;
			this.TruckSeqNum = _truckSeqNum;
			this.CustLineSeqNum = _custLineSeqNum;
			this.Tagged = _tagged;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Runs validation unless skipped, then deletes by FileSeqNum. PostDelete runs whether or
		/// not the delete reported an error. On success the key and audit values are cleared while
		/// the other fields stay, so ExistsInDatabase becomes false and a later Save inserts the
		/// record again.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			OperationResponseList operationResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						operationResponses.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!operationResponses.IsError)
					{
						command.CommandText = "DELETE FROM [dbo].[InvMove] WHERE [FileSeqNum]=@FileSeqNum";
						SqlHelper.AddWithValue(command, "@FileSeqNum", this.FileSeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						operationResponses.AddResult("Delete", response);

						PostDelete(operationResponses);

						if (!response.IsError)
						{
							this.FileSeqNum = _fileSeqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				operationResponses.AddResult("Delete", ex);
			}
			return operationResponses;
		}

		public override string ToString()
		{
			return "InvMove";
		}

		/// <summary>
		/// Equality and the hash code depend only on FileSeqNum, so any two unsaved records (both
		/// 0) compare equal and hash alike, whatever their other values.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is InvMove
				&& ((InvMove)obj).FileSeqNum == this.FileSeqNum;
		}

		public override int GetHashCode()
		{
			return this.FileSeqNum.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Returns true if any row for this product code, item number and sequence has BCOE 0 and
		/// Status 1, which is the same test as the byte overload below. It returns false when no
		/// row matches and when an error occurs, and errors are not logged.
		/// </summary>
		public static bool InTransit(String prodcode, String rollItemNum, Int32 seqnum)
		{
			bool intransit = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT [BCOE],[Status] FROM [dbo].[InvMove] WITH(NOLOCK) WHERE [Prod_Code]=@PrCode AND [ItemNum]=@ItemNum AND [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@PrCode", prodcode);
					SqlHelper.AddWithValue(command, "@ItemNum", rollItemNum);
					SqlHelper.AddWithValue(command, "@SeqNum", seqnum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							// The columns are read as raw bytes, so only the exact values 0 and 1
							// match.
							if ((rs.GetByte(0) == 0) && (rs.GetByte(1) == 1))
							{
								intransit = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				intransit = false;
			}
			return intransit;
		}

		/// <summary>
		/// Examples: (0, 1) gives true, while (1, 1) and (0, 0) give false.
		/// </summary>
		public static bool InTransit(Byte bcoe, Byte status)
		{
			if ((bcoe == 0) && (status == 1))
			{
				return true;
			}
			return false;
		}
	}
}
