/*
 * Maps one row of the CustomerPickUpDetail table to an object and reads, inserts, updates and
 * deletes it through a SqlCommand taken from DbLogon for each call. Each column is held twice: in
 * a public property that callers edit, and in a private underscore field that caches the value
 * last loaded from or written to the database. Save compares each property with its cache so that
 * an UPDATE sets only the changed columns, guarded by SeqNum and LastChangedDateTime. Refresh then
 * reloads the row through Init so cache and properties agree again. ResetFromCached copies the
 * cache back over the properties, which discards unsaved edits.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using Zenlavo.Utility;
	using NLog;
	using Zenlavo.Model.Validation;
	public class CustomerPickUpDetail : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CustomerPickUpDetail).FullName);
		public static readonly String TABLE ="CustomerPickUpDetail";
		public static readonly String CN_SeqNum ="SeqNum";
		public static readonly String CN_PickupHeaderSeqNum ="PickupHeaderSeqNum";
		public static readonly String CN_Line_Num ="Line_Num";
		public static readonly String CN_Style ="Style";
		public static readonly String CN_Color ="Color";
		public static readonly String CN_Roll_Num ="Roll_Num";
		public static readonly String CN_ItemSeqNum ="ItemSeqNum";
		public static readonly String CN_Qty ="Qty";
		public static readonly String CN_Units ="Units";
		public static readonly String CN_InsertedBy ="InsertedBy";
		public static readonly String CN_InsertedDateTime ="InsertedDateTime";
		public static readonly String CN_LastChangedBy ="LastChangedBy";
		public static readonly String CN_LastChangedDateTime ="LastChangedDateTime";
		public static readonly String CN_Location ="Location";
		/// <summary>
		/// The lengths below are the same values that Save passes as literal sizes for the VarChar
		/// parameters of Style, Color, Roll_Num, Units and Location.
		/// </summary>
		public static readonly Int32 STYLE_SIZE = 80;
		public static readonly Int32 COLOR_SIZE = 80;
		public static readonly Int32 ROLL_NUM_SIZE = 48;
		public static readonly Int32 UNITS_SIZE = 5;
		public static readonly Int32 INSERTEDBY_SIZE = 100;
		public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
		public static readonly Int32 LOCATION_SIZE = 80;
		/// <summary>
		/// Init reads the result by ordinal 0 to 13, so the column order here must match it
		/// exactly. The trailing space lets callers append a WHERE clause directly. WITH(NOLOCK)
		/// lets SQL Server return rows from uncommitted transactions.
		/// </summary>
		internal static String BASE_QUERY = "SELECT "+
 "[CustomerPickUpDetail].[SeqNum],"+
 "[CustomerPickUpDetail].[PickupHeaderSeqNum],"+
 "[CustomerPickUpDetail].[Line_Num],"+
 "[CustomerPickUpDetail].[Style],"+
 "[CustomerPickUpDetail].[Color],"+
 "[CustomerPickUpDetail].[Roll_Num],"+
 "[CustomerPickUpDetail].[ItemSeqNum],"+
 "[CustomerPickUpDetail].[Qty],"+
 "[CustomerPickUpDetail].[Units],"+
 "[CustomerPickUpDetail].[InsertedBy],"+
 "[CustomerPickUpDetail].[InsertedDateTime],"+
 "[CustomerPickUpDetail].[LastChangedBy],"+
 "[CustomerPickUpDetail].[LastChangedDateTime],"+
 "[CustomerPickUpDetail].[Location] FROM [dbo].[CustomerPickUpDetail] WITH(NOLOCK) ";
		/// <summary>
		/// Cache of the last database values; Save diffs the properties against these, and only
		/// Init, the constructors, Delete and ResetFromCached touch them.
		/// </summary>
		private Int32 _seqNum;
		private Int32 _pickupHeaderSeqNum;
		private Int32 _line_Num;
		private String _style;
		private String _color;
		private String _roll_Num;
		private Int32 _itemSeqNum;
		private Double _qty;
		private String _units;
		private String _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private String _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;
		private String _location;
		/// <summary>
		/// A zero SeqNum makes ExistsInDatabase false, so the first Save on a new object takes the
		/// INSERT path. Strings start as "" rather than null, and AddOnInit receives true here but
		/// false in the other constructors and in Merge.
		/// </summary>
		public CustomerPickUpDetail()
		{
			this.SeqNum = _seqNum =  0;
			this.PickupHeaderSeqNum = _pickupHeaderSeqNum =  0;
			this.Line_Num = _line_Num =  0;
			Style = _style = Color = _color = Roll_Num = _roll_Num = Units = _units = InsertedBy = _insertedBy = LastChangedBy = _lastChangedBy = Location = _location = "";
			this.ItemSeqNum = _itemSeqNum =  0;
			Qty = _qty =  0;
			InsertedDateTime = _insertedDateTime = LastChangedDateTime = _lastChangedDateTime = null; 
			AddOnInit(true);
		}
		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row. With false, the cache equals the properties, so Save issues no UPDATE until
		/// something is edited. A null source leaves the defaults, and AddOnInit(false) is then not
		/// called.
		/// </summary>
		public CustomerPickUpDetail(CustomerPickUpDetail customerpickupdetail, Boolean clearPrimaryKey = true) : this()
		{
			if (customerpickupdetail != null)
			{
				if (!clearPrimaryKey) this.SeqNum = _seqNum = customerpickupdetail.SeqNum;
				this.PickupHeaderSeqNum = _pickupHeaderSeqNum = customerpickupdetail.PickupHeaderSeqNum;
				this.Line_Num = _line_Num = customerpickupdetail.Line_Num;
				this.Style = _style = customerpickupdetail.Style;
				this.Color = _color = customerpickupdetail.Color;
				this.Roll_Num = _roll_Num = customerpickupdetail.Roll_Num;
				this.ItemSeqNum = _itemSeqNum = customerpickupdetail.ItemSeqNum;
				this.Qty = _qty = customerpickupdetail.Qty;
				this.Units = _units = customerpickupdetail.Units;
				this.InsertedBy = _insertedBy = customerpickupdetail.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = customerpickupdetail.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = customerpickupdetail.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = customerpickupdetail.LastChangedDateTime;
				this.Location = _location = customerpickupdetail.Location;
				AddOnInit(false);
			}
		}
		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order;
		/// Get and GetForHeader call Read before this.
		/// </summary>
		internal CustomerPickUpDetail(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// Sets each property and its cache together, so right after a load or Refresh nothing
		/// counts as changed. The string columns are read with GetString, which throws on a NULL
		/// column, so this assumes those columns are never NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.PickupHeaderSeqNum = _pickupHeaderSeqNum = rs.GetInt32(1);
			this.Line_Num = _line_Num = rs.GetInt32(2);
			this.Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.Roll_Num = _roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.ItemSeqNum = _itemSeqNum = rs.GetInt32(6);
			this.Qty = _qty = rs.GetDouble(7);
			this.Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
			this.Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(13));
		}
		/// <summary>
		/// Copies into the properties only, leaving the cache alone, so a following Save sees the
		/// copied values as changes. SeqNum is kept. LastChangedDateTime is also copied, and Save
		/// uses it in its WHERE clause, so the merged value decides which row version the UPDATE
		/// will match. AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(CustomerPickUpDetail customerpickupdetail)
		{
			if (customerpickupdetail != null)
			{
				this.PickupHeaderSeqNum = customerpickupdetail.PickupHeaderSeqNum;
				this.Line_Num = customerpickupdetail.Line_Num;
				this.Style = customerpickupdetail.Style;
				this.Color = customerpickupdetail.Color;
				this.Roll_Num = customerpickupdetail.Roll_Num;
				this.ItemSeqNum = customerpickupdetail.ItemSeqNum;
				this.Qty = customerpickupdetail.Qty;
				this.Units = customerpickupdetail.Units;
				this.InsertedBy = customerpickupdetail.InsertedBy;
				this.InsertedDateTime = customerpickupdetail.InsertedDateTime;
				this.LastChangedBy = customerpickupdetail.LastChangedBy;
				this.LastChangedDateTime = customerpickupdetail.LastChangedDateTime;
				this.Location = customerpickupdetail.Location;
			}
			AddOnInit(false);
		}
		/// <summary>
		/// SeqNum and the audit properties have internal setters; Save never writes the audit
		/// columns, and they change only through Init or Delete.
		/// </summary>
		public  Int32 SeqNum { get; internal set; }
		public  Int32 PickupHeaderSeqNum { get; set; }
		public  Int32 Line_Num { get; set; }
		public  String Style { get; set; }
		public  String Color { get; set; }
		public  String Roll_Num { get; set; }
		public  Int32 ItemSeqNum { get; set; }
		public  Double Qty { get; set; }
		public  String Units { get; set; }
		public  String InsertedBy { get; internal set; }
		public  Nullable<DateTime> InsertedDateTime { get; internal set; }
		public  String LastChangedBy { get; internal set; }
		public  Nullable<DateTime> LastChangedDateTime { get; internal set; }
		public  String Location { get; set; }
		/// <summary>
		/// SeqNum is the identity column, so 0 marks an object not yet inserted or already deleted.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		} 
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}
		public override string DefaultFriendlyIdentity
		{
			get { return SeqNum.ToString(); }
		}
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				// One command per call, disposed when Save returns; the UPDATE and INSERT paths
				// each fill it from scratch.
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before the validator on both paths, and PostSave runs only
						// when validation passed.
						PreSave(operationResponseList, skipValidation);
						if(!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						// A validation error skips all SQL and PostSave, and the list with its
						// errors is returned.
						if(!operationResponseList.IsError)
						{
							// firstToken controls the comma between SET items. If only Style and
							// Qty changed, the text becomes "UPDATE ... SET
							// [Style]=@Style,[Qty]=@Qty WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							Boolean firstToken = true;
							Boolean dirty = false;
							cmd.CommandText = "UPDATE [dbo].[CustomerPickUpDetail] SET ";
							if (PickupHeaderSeqNum!=_pickupHeaderSeqNum) { cmd.CommandText += ((firstToken ? "" : ",") + "[PickupHeaderSeqNum]=@PickupHeaderSeqNum"); SqlHelper.AddWithValue(cmd, "@PickupHeaderSeqNum", PickupHeaderSeqNum); dirty = true; firstToken = false; }
							if (Line_Num!=_line_Num) { cmd.CommandText += ((firstToken ? "" : ",") + "[Line_Num]=@Line_Num"); SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num); dirty = true; firstToken = false; }
							// String != compares values, not references, so an assignment of an
							// equal string is not treated as a change. InsertedBy, LastChangedBy
							// and the two timestamps never appear in SET.
							if (Style!=_style) { cmd.CommandText += ((firstToken ? "" : ",") + "[Style]=@Style"); SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, 80, EvalSqlString(false, true, Style)); dirty = true; firstToken = false; }
							if (Color!=_color) { cmd.CommandText += ((firstToken ? "" : ",") + "[Color]=@Color"); SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, 80, EvalSqlString(false, true, Color)); dirty = true; firstToken = false; }
							if (Roll_Num!=_roll_Num) { cmd.CommandText += ((firstToken ? "" : ",") + "[Roll_Num]=@Roll_Num"); SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, 48, EvalSqlString(false, true, Roll_Num)); dirty = true; firstToken = false; }
							if (ItemSeqNum!=_itemSeqNum) { cmd.CommandText += ((firstToken ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum"); SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum); dirty = true; firstToken = false; }
							// Qty is compared exactly as a double, so any difference at all,
							// however small, marks it changed.
							if (Qty!=_qty) { cmd.CommandText += ((firstToken ? "" : ",") + "[Qty]=@Qty"); SqlHelper.AddWithValue(cmd, "@Qty", Qty); dirty = true; firstToken = false; }
							if (Units!=_units) { cmd.CommandText += ((firstToken ? "" : ",") + "[Units]=@Units"); SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, 5, EvalSqlString(false, true, Units)); dirty = true; firstToken = false; }
							if (Location!=_location) { cmd.CommandText += ((firstToken ? "" : ",") + "[Location]=@Location"); SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, 80, EvalSqlString(false, true, Location)); dirty = true; firstToken = false; }
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row is updated only if its LastChangedDateTime still equals the
							// loaded value; a null value needs IS NULL because "= NULL" never
							// matches in SQL.
							if (!LastChangedDateTime.HasValue)cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
							// When nothing changed, the SET list would be empty, so no statement
							// runs and no "Save" result is added; PostSave still runs.
							if (dirty)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								// Reloading brings the cache in line with the new values and picks
								// up any audit values the database now holds.
								if (!sqlResponse.IsError)Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if(!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if(!operationResponseList.IsError)
						{
							// SeqNum and the audit columns are left out; SeqNum comes back as the
							// identity value.
							cmd.CommandText = "INSERT INTO [dbo].[CustomerPickUpDetail] ([PickupHeaderSeqNum],[Line_Num],[Style],[Color],[Roll_Num],[ItemSeqNum],[Qty],[Units],[Location]) VALUES (@PickupHeaderSeqNum,@Line_Num,@Style,@Color,@Roll_Num,@ItemSeqNum,@Qty,@Units,@Location)";
							SqlHelper.AddWithValue(cmd, "@PickupHeaderSeqNum", PickupHeaderSeqNum);
							SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, 80, EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, 80, EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, 48, EvalSqlString(false, true, Roll_Num));
							SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum);
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, 5, EvalSqlString(false, true, Units));
							SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, 80, EvalSqlString(false, true, Location));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SeqNum must be set before Refresh, since Refresh looks the row
								// up by SeqNum.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// The list may still be null if the failure came before either branch created it,
				// for example while obtaining the command; ExistsInDatabase then picks the
				// operation recorded.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", ex);
			}
			return operationResponseList;
		}
		/// <summary>
		/// Returns false when no row matches, as for SeqNum 0 or a deleted row, leaving every field
		/// untouched; it also returns false after a logged exception.
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean success = false;
			try 
			{
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}
		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws, so callers
		/// cannot tell the two apart.
		/// </summary>
		public static CustomerPickUpDetail Get(Int32 SeqNum)
		{
			CustomerPickUpDetail customerpickupdetail = null;
			try 
			{
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							customerpickupdetail = new CustomerPickUpDetail(rs);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				customerpickupdetail = null;
			}
			return customerpickupdetail;
		}
		/// <summary>
		/// SqlHelper.AddSqlInClause appends the [SeqNum] condition and its parameters to the text
		/// ending in "WHERE ". With no ORDER BY, the result order is unspecified, and any exception
		/// yields an empty list.
		/// </summary>
		public static List<CustomerPickUpDetail> Get(List<Int32> SeqNum)
		{
			List<CustomerPickUpDetail> customerpickupdetailList = new List<CustomerPickUpDetail>();
			try 
			{
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							customerpickupdetailList.Add(new CustomerPickUpDetail(rs));
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				customerpickupdetailList = new List<CustomerPickUpDetail>();
			}
			return customerpickupdetailList;
		}
		/// <summary>
		/// Undoes edits made since the last load or save by copying every cached value, including
		/// SeqNum, back into the properties.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			PickupHeaderSeqNum = _pickupHeaderSeqNum;
			Line_Num = _line_Num;
			Style = _style;
			Color = _color;
			Roll_Num = _roll_Num;
			ItemSeqNum = _itemSeqNum;
			Qty = _qty;
			Units = _units;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Location = _location;
		}
		/// <summary>
		/// The DELETE is keyed only on SeqNum, and PostDelete is called whether or not the
		/// statement reported an error.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[CustomerPickUpDetail] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);
						PostDelete(operationResponseList);
						if(!sqlResponse.IsError)
						{
							// With SeqNum back to 0, a later Save would insert the same content as
							// a new row; the content fields are kept and only the key and audit
							// fields are cleared.
							SeqNum = _seqNum =  0;
							this.InsertedBy = _insertedBy = LastChangedBy = _lastChangedBy = "";
							this.InsertedDateTime = _insertedDateTime = LastChangedDateTime = _lastChangedDateTime = null; 
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				operationResponseList.AddResult("Delete", ex);
			}
			return operationResponseList;
		}
		public override String ToString()
		{
			return "CustomerPickUpDetail";
		}
		/// <summary>
		/// Identity is SeqNum alone, so any two unsaved objects, both with SeqNum 0, compare equal,
		/// and GetHashCode agrees with this.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			return !(obj==null) && obj is CustomerPickUpDetail && ((CustomerPickUpDetail)obj).SeqNum == SeqNum;
		}
		public override Int32 GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        /// <summary>
        /// True only when Qty is within 0.01 of the request in either direction. For example, Qty
        /// 10.005 against 10 gives 0.005 and returns true, while Qty 11 against 10 gives 1 and
        /// returns false even though it is more.
        /// </summary>
        public Boolean WillQuantitySatisfy(Double quantity)
        {
            if (Math.Abs(Qty - quantity) <= 0.01)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// Returns the header's lines sorted by Line_Num. Any exception yields an empty list with
		/// nothing logged, which looks the same as a header that has no lines.
		/// </summary>
		public static List<CustomerPickUpDetail> GetForHeader(int headerSeqNum)
		{
			List<CustomerPickUpDetail> customerpickupdetailList = new List<CustomerPickUpDetail>();
			try 
			{
				using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [PickupHeaderSeqNum]=@SeqNum ORDER BY [Line_Num] ASC";
					SqlHelper.AddWithValue(cmd, "@SeqNum", headerSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							customerpickupdetailList.Add(new CustomerPickUpDetail(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				customerpickupdetailList = new List<CustomerPickUpDetail>();
			}
			return customerpickupdetailList;
		}
	}
}
