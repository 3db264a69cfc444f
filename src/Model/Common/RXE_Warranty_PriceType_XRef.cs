using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// A data transfer class that represents a row in the table RXE_Warranty_PriceType_XRef.
	/// </summary>
	public class RXE_Warranty_PriceType_XRef : AbstractModel
	{
		/// <summary> A module reference handle for the NLog logging system. </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Warranty_PriceType_XRef).FullName);

		/// <summary> The name of the database table associated with this type. </summary>
		public static readonly string TABLE = "RXE_Warranty_PriceType_XRef";

		#region Field/Column Definitions
		/// <summary> The name of the SeqNum field/column in the database. [Int,NotNull] </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary> The name of the ProdTypeSeqNum field/column in the database. [Int,NotNull] </summary>
		public static readonly string CN_ProdTypeSeqNum = "ProdTypeSeqNum";

		/// <summary> The name of the PriceLevelMapSeqNum field/column in the database. [Int,NotNull] </summary>
		public static readonly string CN_PriceLevelMapSeqNum = "PriceLevelMapSeqNum";

		/// <summary> The name of the WarrantySeqNum field/column in the database. [Int,NotNull] </summary>
		public static readonly string CN_WarrantySeqNum = "WarrantySeqNum";

		/// <summary> The name of the Store field/column in the database. [Int,NotNull] </summary>
		public static readonly string CN_Store = "Store";

		/// <summary> The name of the Margin field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_Margin = "Margin";

		/// <summary> The name of the DefaultMargin field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_DefaultMargin = "DefaultMargin";

		/// <summary> The name of the FrtLoad field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_FrtLoad = "FrtLoad";

		/// <summary> The name of the FrtLoadName field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_FrtLoadName = "FrtLoadName";

		/// <summary> The name of the OverHead field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_OverHead = "OverHead";

		/// <summary> The name of the OverHeadName field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_OverHeadName = "OverHeadName";

		/// <summary> The name of the EverGuard field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_EverGuard = "EverGuard";

		/// <summary> The name of the EverGuardName field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_EverGuardName = "EverGuardName";

		/// <summary> The name of the Pad field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_Pad = "Pad";

		/// <summary> The name of the PadName field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_PadName = "PadName";

		/// <summary> The name of the Labor field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_Labor = "Labor";

		/// <summary> The name of the LaborName field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_LaborName = "LaborName";

		/// <summary> The name of the User1 field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_User1 = "User1";

		/// <summary> The name of the User1Name field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_User1Name = "User1Name";

		/// <summary> The name of the User2 field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_User2 = "User2";

		/// <summary> The name of the User2Name field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_User2Name = "User2Name";

		/// <summary> The name of the User3 field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_User3 = "User3";

		/// <summary> The name of the User3Name field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_User3Name = "User3Name";

		/// <summary> The name of the User4 field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_User4 = "User4";

		/// <summary> The name of the User4Name field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_User4Name = "User4Name";

		/// <summary> The name of the User5 field/column in the database. [Float,NotNull] </summary>
		public static readonly string CN_User5 = "User5";

		/// <summary> The name of the User5Name field/column in the database. [NVarChar, 20, NotNull] </summary>
		public static readonly string CN_User5Name = "User5Name";

		/// <summary> The name of the InsertedBy field/column in the database. [NVarChar, 100, NotNull] </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary> The name of the InsertedDateTime field/column in the database. [DateTime] </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary> The name of the LastChangedBy field/column in the database. [NVarChar, 100, NotNull] </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary> The name of the LastChangedDateTime field/column in the database. [DateTime] </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion

		#region Field Size Definitions
		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int FRTLOADNAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int OVERHEADNAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int EVERGUARDNAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int PADNAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int LABORNAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int USER1NAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int USER2NAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int USER3NAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int USER4NAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 20]</summary>
		public static readonly int USER5NAME_SIZE = 20;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 100]</summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary> The size/length/maximum number of characters of the corresponding field. [NVarChar, 100]</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		/// <summary> A base query for all other calls to form off of. </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[RXE_Warranty_PriceType_XRef].[SeqNum]," +
			"[RXE_Warranty_PriceType_XRef].[ProdTypeSeqNum]," +
			"[RXE_Warranty_PriceType_XRef].[PriceLevelMapSeqNum]," +
			"[RXE_Warranty_PriceType_XRef].[WarrantySeqNum]," +
			"[RXE_Warranty_PriceType_XRef].[Store]," +
			"[RXE_Warranty_PriceType_XRef].[Margin]," +
			"[RXE_Warranty_PriceType_XRef].[DefaultMargin]," +
			"[RXE_Warranty_PriceType_XRef].[FrtLoad]," +
			"[RXE_Warranty_PriceType_XRef].[FrtLoadName]," +
			"[RXE_Warranty_PriceType_XRef].[OverHead]," +
			"[RXE_Warranty_PriceType_XRef].[OverHeadName]," +
			"[RXE_Warranty_PriceType_XRef].[EverGuard]," +
			"[RXE_Warranty_PriceType_XRef].[EverGuardName]," +
			"[RXE_Warranty_PriceType_XRef].[Pad]," +
			"[RXE_Warranty_PriceType_XRef].[PadName]," +
			"[RXE_Warranty_PriceType_XRef].[Labor]," +
			"[RXE_Warranty_PriceType_XRef].[LaborName]," +
			"[RXE_Warranty_PriceType_XRef].[User1]," +
			"[RXE_Warranty_PriceType_XRef].[User1Name]," +
			"[RXE_Warranty_PriceType_XRef].[User2]," +
			"[RXE_Warranty_PriceType_XRef].[User2Name]," +
			"[RXE_Warranty_PriceType_XRef].[User3]," +
			"[RXE_Warranty_PriceType_XRef].[User3Name]," +
			"[RXE_Warranty_PriceType_XRef].[User4]," +
			"[RXE_Warranty_PriceType_XRef].[User4Name]," +
			"[RXE_Warranty_PriceType_XRef].[User5]," +
			"[RXE_Warranty_PriceType_XRef].[User5Name]," +
			"[RXE_Warranty_PriceType_XRef].[InsertedBy]," +
			"[RXE_Warranty_PriceType_XRef].[InsertedDateTime]," +
			"[RXE_Warranty_PriceType_XRef].[LastChangedBy]," +
			"[RXE_Warranty_PriceType_XRef].[LastChangedDateTime] " +
			"FROM [dbo].[RXE_Warranty_PriceType_XRef] WITH(NOLOCK) ";

		#region Cached Field Values
		/// <summary>
		/// These hold the values last read from or written to the database. Save compares each
		/// property against its field here to decide which columns to include in an UPDATE, and
		/// ResetFromCached copies them back into the properties.
		/// </summary>
		private int _seqNum;
		private int _prodTypeSeqNum;
		private int _priceLevelMapSeqNum;
		private int _warrantySeqNum;
		private int _store;
		private double _margin;
		private double _defaultMargin;
		private double _frtLoad;
		private string _frtLoadName;
		private double _overHead;
		private string _overHeadName;
		private double _everGuard;
		private string _everGuardName;
		private double _pad;
		private string _padName;
		private double _labor;
		private string _laborName;
		private double _user1;
		private string _user1Name;
		private double _user2;
		private string _user2Name;
		private double _user3;
		private string _user3Name;
		private double _user4;
		private string _user4Name;
		private double _user5;
		private string _user5Name;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes an instance of this data tranfer (model) object with all default values.
		/// </summary>
		public RXE_Warranty_PriceType_XRef()
		:base() {
		// Init fields to default values
		SeqNum = _seqNum = 0;
		// Setting each property and its cached field to the same default means a new object
		// reports no changes. All strings start as "" rather than null, and the audit dates start
		// as null.
		ProdTypeSeqNum = _prodTypeSeqNum = 0;
		PriceLevelMapSeqNum = _priceLevelMapSeqNum = 0;
		WarrantySeqNum = _warrantySeqNum = 0;
		Store = _store = 0;
		Margin = _margin = 0.0D;
		DefaultMargin = _defaultMargin = 0.0D;
		FrtLoad = _frtLoad = 0.0D;
		FrtLoadName = _frtLoadName = "";
		OverHead = _overHead = 0.0D;
		OverHeadName = _overHeadName = "";
		EverGuard = _everGuard = 0.0D;
		EverGuardName = _everGuardName = "";
		Pad = _pad = 0.0D;
		PadName = _padName = "";
		Labor = _labor = 0.0D;
		LaborName = _laborName = "";
		User1 = _user1 = 0.0D;
		User1Name = _user1Name = "";
		User2 = _user2 = 0.0D;
		User2Name = _user2Name = "";
		User3 = _user3 = 0.0D;
		User3Name = _user3Name = "";
		User4 = _user4 = 0.0D;
		User4Name = _user4Name = "";
		User5 = _user5 = 0.0D;
		User5Name = _user5Name = "";
		InsertedBy = _insertedBy = "";
		InsertedDateTime = _insertedDateTime = null;
		LastChangedBy = _lastChangedBy = "";
		LastChangedDateTime = _lastChangedDateTime = null;
		// AddOnInit receives true only from this parameterless constructor. The copy and reader
		// constructors, and Merge, call it again with false after they have filled in values.
		AddOnInit(true);
		}

		/// <summary>
		/// Initializes an instance of this data tranfer (model) object with all the values 
		/// of another object of the like type (basically a copy constructor).
		/// </summary>
		/// <param name="rxe_warranty_pricetype_xref"> An instance of this same data transfer model </param>
		/// <param name="clearPrimaryKey"> IIf true, sets the object to represent a new save, 
		/// otherwise it *COPIES* the primary key index </param>
		public RXE_Warranty_PriceType_XRef(RXE_Warranty_PriceType_XRef rxe_warranty_pricetype_xref, bool clearPrimaryKey= true)
		:this(){
			// A null source leaves the object with the defaults from this(), and AddOnInit(false)
			// is not called in that case.
			if(rxe_warranty_pricetype_xref != null) {
				// Init field values 
				if(!clearPrimaryKey) {
					// SeqNum is copied only when clearPrimaryKey is false. With the default of
					// true, the copy keeps SeqNum 0 and will insert a new row on Save. With false,
					// both instances address the same row and compare equal.
					SeqNum = _seqNum = rxe_warranty_pricetype_xref.SeqNum;
				}
				ProdTypeSeqNum = _prodTypeSeqNum = rxe_warranty_pricetype_xref.ProdTypeSeqNum;
				PriceLevelMapSeqNum = _priceLevelMapSeqNum = rxe_warranty_pricetype_xref.PriceLevelMapSeqNum;
				WarrantySeqNum = _warrantySeqNum = rxe_warranty_pricetype_xref.WarrantySeqNum;
				Store = _store = rxe_warranty_pricetype_xref.Store;
				Margin = _margin = rxe_warranty_pricetype_xref.Margin;
				DefaultMargin = _defaultMargin = rxe_warranty_pricetype_xref.DefaultMargin;
				FrtLoad = _frtLoad = rxe_warranty_pricetype_xref.FrtLoad;
				FrtLoadName = _frtLoadName = rxe_warranty_pricetype_xref.FrtLoadName;
				OverHead = _overHead = rxe_warranty_pricetype_xref.OverHead;
				OverHeadName = _overHeadName = rxe_warranty_pricetype_xref.OverHeadName;
				EverGuard = _everGuard = rxe_warranty_pricetype_xref.EverGuard;
				EverGuardName = _everGuardName = rxe_warranty_pricetype_xref.EverGuardName;
				Pad = _pad = rxe_warranty_pricetype_xref.Pad;
				PadName = _padName = rxe_warranty_pricetype_xref.PadName;
				Labor = _labor = rxe_warranty_pricetype_xref.Labor;
				LaborName = _laborName = rxe_warranty_pricetype_xref.LaborName;
				User1 = _user1 = rxe_warranty_pricetype_xref.User1;
				User1Name = _user1Name = rxe_warranty_pricetype_xref.User1Name;
				User2 = _user2 = rxe_warranty_pricetype_xref.User2;
				User2Name = _user2Name = rxe_warranty_pricetype_xref.User2Name;
				User3 = _user3 = rxe_warranty_pricetype_xref.User3;
				User3Name = _user3Name = rxe_warranty_pricetype_xref.User3Name;
				User4 = _user4 = rxe_warranty_pricetype_xref.User4;
				User4Name = _user4Name = rxe_warranty_pricetype_xref.User4Name;
				User5 = _user5 = rxe_warranty_pricetype_xref.User5;
				User5Name = _user5Name = rxe_warranty_pricetype_xref.User5Name;
				// The audit properties and their cached values are copied as well. This means a
				// copy that keeps its key also carries the source's LastChangedDateTime into the
				// concurrency check of its own Save.
				InsertedBy = _insertedBy = rxe_warranty_pricetype_xref.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_warranty_pricetype_xref.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_warranty_pricetype_xref.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_warranty_pricetype_xref.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Initializes and instance of this object from a data row. This constructor 
		/// may throw an exception if an incompatible row is passed in.
		/// </summary>
		/// <param name="rs"> A SQL data reader </param>
		internal RXE_Warranty_PriceType_XRef(SqlDataReader rs)
		:this() {
			// this() runs first and sets all the defaults. Init then overwrites every field from
			// the current reader row, which the caller must already have advanced with Read().
			Init(rs);
			AddOnInit(false);
		}
		#endregion

		#region Static Initialization Methods
		/// <summary>
		/// Takes a SqlDataReader object and initializes this object
		/// </summary>
		/// <param name="rs">A SqlDataReader that is pointing to a valid row (i.e., reader.Read() has been called) </param>
		private void Init(SqlDataReader rs) {
			// The ordinals 0 to 30 follow the column order of BASE_QUERY exactly. Adding, removing
			// or reordering a column there requires shifting every index here. The typed getters
			// throw on a mismatched type, and GetString throws on a database NULL, which is why
			// only the two date columns go through the nullable helper.
			SeqNum = _seqNum = rs.GetInt32(0);
			// Both the property and its cached copy receive the database value, so an object fresh
			// from a read has no pending changes.
			ProdTypeSeqNum = _prodTypeSeqNum = rs.GetInt32(1);
			PriceLevelMapSeqNum = _priceLevelMapSeqNum = rs.GetInt32(2);
			WarrantySeqNum = _warrantySeqNum = rs.GetInt32(3);
			Store = _store = rs.GetInt32(4);
			Margin = _margin = rs.GetDouble(5);
			DefaultMargin = _defaultMargin = rs.GetDouble(6);
			FrtLoad = _frtLoad = rs.GetDouble(7);
			// Every string column is passed through EvalStringIgnoreTab before it is stored, so
			// the cached value and the property hold the processed form. Change detection in Save
			// compares against that processed form, not the raw column text.
			FrtLoadName = _frtLoadName = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			OverHead = _overHead = rs.GetDouble(9);
			OverHeadName = _overHeadName = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			EverGuard = _everGuard = rs.GetDouble(11);
			EverGuardName = _everGuardName = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Pad = _pad = rs.GetDouble(13);
			PadName = _padName = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			Labor = _labor = rs.GetDouble(15);
			LaborName = _laborName = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			User1 = _user1 = rs.GetDouble(17);
			User1Name = _user1Name = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			User2 = _user2 = rs.GetDouble(19);
			User2Name = _user2Name = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			User3 = _user3 = rs.GetDouble(21);
			User3Name = _user3Name = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			User4 = _user4 = rs.GetDouble(23);
			User4Name = _user4Name = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			User5 = _user5 = rs.GetDouble(25);
			User5Name = _user5Name = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 28);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 30);
		}

		/// <summary>
		/// Merges the *specified* values into "this" instance without changing
		/// its primary key or its cached values.
		/// </summary>
		/// <param name="rxe_warranty_pricetype_xref"> An instance of this same data transfer model </param>
		public void Merge(RXE_Warranty_PriceType_XRef rxe_warranty_pricetype_xref) {
			if(rxe_warranty_pricetype_xref != null)	{
				// Init field values 
				ProdTypeSeqNum = rxe_warranty_pricetype_xref.ProdTypeSeqNum;
				PriceLevelMapSeqNum = rxe_warranty_pricetype_xref.PriceLevelMapSeqNum;
				WarrantySeqNum = rxe_warranty_pricetype_xref.WarrantySeqNum;
				Store = rxe_warranty_pricetype_xref.Store;
				Margin = rxe_warranty_pricetype_xref.Margin;
				DefaultMargin = rxe_warranty_pricetype_xref.DefaultMargin;
				FrtLoad = rxe_warranty_pricetype_xref.FrtLoad;
				FrtLoadName = rxe_warranty_pricetype_xref.FrtLoadName;
				OverHead = rxe_warranty_pricetype_xref.OverHead;
				OverHeadName = rxe_warranty_pricetype_xref.OverHeadName;
				EverGuard = rxe_warranty_pricetype_xref.EverGuard;
				EverGuardName = rxe_warranty_pricetype_xref.EverGuardName;
				Pad = rxe_warranty_pricetype_xref.Pad;
				PadName = rxe_warranty_pricetype_xref.PadName;
				Labor = rxe_warranty_pricetype_xref.Labor;
				LaborName = rxe_warranty_pricetype_xref.LaborName;
				User1 = rxe_warranty_pricetype_xref.User1;
				User1Name = rxe_warranty_pricetype_xref.User1Name;
				User2 = rxe_warranty_pricetype_xref.User2;
				User2Name = rxe_warranty_pricetype_xref.User2Name;
				User3 = rxe_warranty_pricetype_xref.User3;
				User3Name = rxe_warranty_pricetype_xref.User3Name;
				User4 = rxe_warranty_pricetype_xref.User4;
				User4Name = rxe_warranty_pricetype_xref.User4Name;
				User5 = rxe_warranty_pricetype_xref.User5;
				User5Name = rxe_warranty_pricetype_xref.User5Name;
				// The audit properties are overwritten too. Save never writes these columns, but
				// LastChangedDateTime is used in the update's WHERE clause, so merging it from
				// another instance changes which row version the concurrency check expects.
				InsertedBy = rxe_warranty_pricetype_xref.InsertedBy;
				InsertedDateTime = rxe_warranty_pricetype_xref.InsertedDateTime;
				LastChangedBy = rxe_warranty_pricetype_xref.LastChangedBy;
				LastChangedDateTime = rxe_warranty_pricetype_xref.LastChangedDateTime;
			}
			// AddOnInit(false) runs even when the source is null and nothing was merged.
			AddOnInit(false);
		}
		#endregion

		#region FIELDS/COLUMNS
		
		/// <summary> The SeqNum field/column's database type is Int/NotNull/Primary and is not nullable. </summary>
		public int SeqNum { get; internal set; }

		/// <summary> The ProdTypeSeqNum field/column's database type is Int/NotNull and is not nullable. </summary>
		public int ProdTypeSeqNum { get; set; }

		/// <summary> The PriceLevelMapSeqNum field/column's database type is Int/NotNull and is not nullable. </summary>
		public int PriceLevelMapSeqNum { get; set; }

		/// <summary> The WarrantySeqNum field/column's database type is Int/NotNull and is not nullable. </summary>
		public int WarrantySeqNum { get; set; }

		/// <summary> The Store field/column's database type is Int/NotNull and is not nullable. </summary>
		public int Store { get; set; }

		/// <summary> The Margin field/column's database type is Float/NotNull and is not nullable. </summary>
		public double Margin { get; set; }

		/// <summary> The DefaultMargin field/column's database type is Float/NotNull and is not nullable. </summary>
		public double DefaultMargin { get; set; }

		/// <summary> The FrtLoad field/column's database type is Float/NotNull and is not nullable. </summary>
		public double FrtLoad { get; set; }

		/// <summary> The FrtLoadName field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string FrtLoadName { get; set; }

		/// <summary> The OverHead field/column's database type is Float/NotNull and is not nullable. </summary>
		public double OverHead { get; set; }

		/// <summary> The OverHeadName field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string OverHeadName { get; set; }

		/// <summary> The EverGuard field/column's database type is Float/NotNull and is not nullable. </summary>
		public double EverGuard { get; set; }

		/// <summary> The EverGuardName field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string EverGuardName { get; set; }

		/// <summary> The Pad field/column's database type is Float/NotNull and is not nullable. </summary>
		public double Pad { get; set; }

		/// <summary> The PadName field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string PadName { get; set; }

		/// <summary> The Labor field/column's database type is Float/NotNull and is not nullable. </summary>
		public double Labor { get; set; }

		/// <summary> The LaborName field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string LaborName { get; set; }

		/// <summary> The User1 field/column's database type is Float/NotNull and is not nullable. </summary>
		public double User1 { get; set; }

		/// <summary> The User1Name field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string User1Name { get; set; }

		/// <summary> The User2 field/column's database type is Float/NotNull and is not nullable. </summary>
		public double User2 { get; set; }

		/// <summary> The User2Name field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string User2Name { get; set; }

		/// <summary> The User3 field/column's database type is Float/NotNull and is not nullable. </summary>
		public double User3 { get; set; }

		/// <summary> The User3Name field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string User3Name { get; set; }

		/// <summary> The User4 field/column's database type is Float/NotNull and is not nullable. </summary>
		public double User4 { get; set; }

		/// <summary> The User4Name field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string User4Name { get; set; }

		/// <summary> The User5 field/column's database type is Float/NotNull and is not nullable. </summary>
		public double User5 { get; set; }

		/// <summary> The User5Name field/column's database type is NVarChar/20/NotNull and is not nullable. </summary>
		public string User5Name { get; set; }

		/// <summary> The InsertedBy field/column's database type is NVarChar/100/NotNull and is not nullable. </summary>
		public string InsertedBy { get; internal set; }

		/// <summary> The InsertedDateTime field/column's database type is DateTime and is nullable. </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary> The LastChangedBy field/column's database type is NVarChar/100/NotNull and is not nullable. </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary> The LastChangedDateTime field/column's database type is DateTime and is nullable. </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region Delta-related Methods
		/// <summary>
		/// Resets the changes made since the last time this object was refreshed from the database.
		/// </summary>
		public void ResetFromCached() {
			// This restores SeqNum as well, which undoes any key assigned since the last load.
			// Only in-memory properties change; nothing is read from the database.
			SeqNum = _seqNum;
			ProdTypeSeqNum = _prodTypeSeqNum;
			PriceLevelMapSeqNum = _priceLevelMapSeqNum;
			WarrantySeqNum = _warrantySeqNum;
			Store = _store;
			Margin = _margin;
			DefaultMargin = _defaultMargin;
			FrtLoad = _frtLoad;
			FrtLoadName = _frtLoadName;
			OverHead = _overHead;
			OverHeadName = _overHeadName;
			EverGuard = _everGuard;
			EverGuardName = _everGuardName;
			Pad = _pad;
			PadName = _padName;
			Labor = _labor;
			LaborName = _laborName;
			User1 = _user1;
			User1Name = _user1Name;
			User2 = _user2;
			User2Name = _user2Name;
			User3 = _user3;
			User3Name = _user3Name;
			User4 = _user4;
			User4Name = _user4Name;
			User5 = _user5;
			User5Name = _user5Name;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		#region Instance Method(s)

		/// <summary> This RXE_Warranty_PriceType_XRef object has been inserted in the database and has been assigned a unique key. </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0;} }

		/// <summary> Determines whether the Save() method will INSERT or UPDATE, based on the ExistsInDatabase property. </summary>
		public override bool IsInsert { get { return !ExistsInDatabase;} }

		/// <summary> Provides a reasonable default identity (e.g. the SQL Server Identity column) for this table </summary>
		public override string DefaultFriendlyIdentity { 
			get { 
				// The string is just the decimal key, for example "42". An unsaved object yields
				// "0".
				return SeqNum.ToString();
			} 
		} 

		/// <summary> Provides a reasonable default name (e.g. the File or Print name) for this table </summary>
		public override string DefaultFriendlyName { 
			get { 
				return TABLE;
			} 
		} 

		/// <summary>
		/// Save this object.
		/// </summary>
		/// <param name="skipValidation"> 
		/// If set to 'true', the data validation meta framework is not used. Useful if the data has already
		/// been validated and you are making multiple method calls.
		/// </param>
		/// <returns>A OperationResponseList object containing the results of the operation and column-specific validation on a column-by-column basis</returns>
		public override OperationResponseList Save(bool skipValidation= false) {
			OperationResponseList ret = null;
			IDataValidator dv = null;

			try {

				// Get Database Connection
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// The choice between UPDATE and INSERT rests only on SeqNum being non-zero. An
					// object built with the default or copy constructor (with clearPrimaryKey left
					// true) always inserts, and one loaded from the database always updates.
					if(ExistsInDatabase) {

						// Create a default Operation Response object and preprocess the object
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation in both branches, so any values it
						// adjusts are the ones that get validated and written.
						PreSave(ret, skipValidation);

						// Perform meta data validation to validate this request and add to the list of messages if we are not skipping validation
						if(!skipValidation) {
							dv = GetDataValidator();
							ret.Validation = dv.Validate(ModelOperation.Update);
						}

						//Are we still valid? We are valid only if we do not have any critical errors in our ValidationList
						if(!ret.IsError) {

							// Construct an UPDATE statement
							bool needsComma = true;
							bool needsToBeExecuted = false;

							// needsComma is true until the first changed column is appended, so
							// the first SET item gets no leading comma and every later one does.
							// Each changed-column block below must clear it after appending, or
							// the next column would be glued on without a separator.
							cmd.CommandText = "UPDATE [dbo].[RXE_Warranty_PriceType_XRef] SET ";
							// SeqNum is a primary key/identity column - it is not updatable
							if(ProdTypeSeqNum != _prodTypeSeqNum) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[ProdTypeSeqNum]=@ProdTypeSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdTypeSeqNum", ProdTypeSeqNum);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(PriceLevelMapSeqNum != _priceLevelMapSeqNum) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[PriceLevelMapSeqNum]=@PriceLevelMapSeqNum";
								SqlHelper.AddWithValue(cmd, "@PriceLevelMapSeqNum", PriceLevelMapSeqNum);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(WarrantySeqNum != _warrantySeqNum) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[WarrantySeqNum]=@WarrantySeqNum";
								SqlHelper.AddWithValue(cmd, "@WarrantySeqNum", WarrantySeqNum);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(Store != _store) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								needsToBeExecuted = true;
								needsComma = false;
							}
							// Doubles are compared exactly. A value that round-trips to the same
							// bits counts as unchanged, while any recomputed value differing in
							// the last bit counts as a change and is written.
							if(Margin != _margin) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[Margin]=@Margin";
								SqlHelper.AddWithValue(cmd, "@Margin", Margin);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(DefaultMargin != _defaultMargin) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[DefaultMargin]=@DefaultMargin";
								SqlHelper.AddWithValue(cmd, "@DefaultMargin", DefaultMargin);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(FrtLoad != _frtLoad) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[FrtLoad]=@FrtLoad";
								SqlHelper.AddWithValue(cmd, "@FrtLoad", FrtLoad);
								needsToBeExecuted = true;
								needsComma = false;
							}
							// String != is an ordinal, case-sensitive comparison, so a change in
							// case alone is written. A property set to null differs from the
							// cached "" and is also treated as a change.
							if(FrtLoadName != _frtLoadName) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[FrtLoadName]=@FrtLoadName";
								// The parameter is declared as VarChar, while the column documentation
								// lists NVarChar.
								// EvalSqlString prepares the value before it is bound; its two
								// flags are passed identically for every name column here and on
								// insert.
								SqlHelper.AddWithValue(cmd, "@FrtLoadName", SqlDbType.VarChar, FRTLOADNAME_SIZE, EvalSqlString(false, true, FrtLoadName));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(OverHead != _overHead) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[OverHead]=@OverHead";
								SqlHelper.AddWithValue(cmd, "@OverHead", OverHead);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(OverHeadName != _overHeadName) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[OverHeadName]=@OverHeadName";
								SqlHelper.AddWithValue(cmd, "@OverHeadName", SqlDbType.VarChar, OVERHEADNAME_SIZE, EvalSqlString(false, true, OverHeadName));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(EverGuard != _everGuard) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[EverGuard]=@EverGuard";
								SqlHelper.AddWithValue(cmd, "@EverGuard", EverGuard);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(EverGuardName != _everGuardName) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[EverGuardName]=@EverGuardName";
								SqlHelper.AddWithValue(cmd, "@EverGuardName", SqlDbType.VarChar, EVERGUARDNAME_SIZE, EvalSqlString(false, true, EverGuardName));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(Pad != _pad) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[Pad]=@Pad";
								SqlHelper.AddWithValue(cmd, "@Pad", Pad);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(PadName != _padName) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[PadName]=@PadName";
								SqlHelper.AddWithValue(cmd, "@PadName", SqlDbType.VarChar, PADNAME_SIZE, EvalSqlString(false, true, PadName));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(Labor != _labor) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[Labor]=@Labor";
								SqlHelper.AddWithValue(cmd, "@Labor", Labor);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(LaborName != _laborName) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[LaborName]=@LaborName";
								SqlHelper.AddWithValue(cmd, "@LaborName", SqlDbType.VarChar, LABORNAME_SIZE, EvalSqlString(false, true, LaborName));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User1 != _user1) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User1]=@User1";
								SqlHelper.AddWithValue(cmd, "@User1", User1);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User1Name != _user1Name) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User1Name]=@User1Name";
								SqlHelper.AddWithValue(cmd, "@User1Name", SqlDbType.VarChar, USER1NAME_SIZE, EvalSqlString(false, true, User1Name));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User2 != _user2) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User2]=@User2";
								SqlHelper.AddWithValue(cmd, "@User2", User2);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User2Name != _user2Name) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User2Name]=@User2Name";
								SqlHelper.AddWithValue(cmd, "@User2Name", SqlDbType.VarChar, USER2NAME_SIZE, EvalSqlString(false, true, User2Name));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User3 != _user3) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User3]=@User3";
								SqlHelper.AddWithValue(cmd, "@User3", User3);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User3Name != _user3Name) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User3Name]=@User3Name";
								SqlHelper.AddWithValue(cmd, "@User3Name", SqlDbType.VarChar, USER3NAME_SIZE, EvalSqlString(false, true, User3Name));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User4 != _user4) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User4]=@User4";
								SqlHelper.AddWithValue(cmd, "@User4", User4);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User4Name != _user4Name) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User4Name]=@User4Name";
								SqlHelper.AddWithValue(cmd, "@User4Name", SqlDbType.VarChar, USER4NAME_SIZE, EvalSqlString(false, true, User4Name));
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User5 != _user5) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User5]=@User5";
								SqlHelper.AddWithValue(cmd, "@User5", User5);
								needsToBeExecuted = true;
								needsComma = false;
							}
							if(User5Name != _user5Name) {
								cmd.CommandText = cmd.CommandText + ((!needsComma) ? "," : "") + "[User5Name]=@User5Name";
								SqlHelper.AddWithValue(cmd, "@User5Name", SqlDbType.VarChar, USER5NAME_SIZE, EvalSqlString(false, true, User5Name));
								needsToBeExecuted = true;
								needsComma = false;
							}

							// Finish the UPDATE statement
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// This is the optimistic concurrency check. The row is only updated if
							// its LastChangedDateTime still equals the value this object last
							// read. If another writer changed the row in between, no row matches,
							// and the update is reported through the SqlResponse instead of
							// silently overwriting the other change. A null timestamp has to be
							// matched with IS NULL, because "= NULL" never matches in SQL Server.
							if(LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
							}
							// We only execute the UPDATE if we have something to update
							if(needsToBeExecuted) {
								SqlResponse sqlr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								ret.AddResult("Save", sqlr );
								// Update the cached *Old* values with the current object values if we are successful
								if(!sqlr.IsError) {
									// Reloading after a successful update copies the database row
									// into both the properties and the cached fields. This clears
									// every delta and picks up the row's current
									// LastChangedDateTime, so the next Save's concurrency check
									// compares against the new value rather than the stale one.
									Refresh();
								}
							}

							// Post-process the results
							PostSave(ret, skipValidation);
						}
					} else {
						// Create a default Operation Response object and preprocess the object
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(ret, skipValidation);

						// Perform meta data validation to validate this request and add to the list of messages if we are not skipping validation
						if(!skipValidation) {
							dv = GetDataValidator();
							ret.Validation = dv.Validate(ModelOperation.Insert);
						}

						//Are we still valid? We are valid only if we do not have any critical errors in our ValidationList
						if(!ret.IsError) {
							// Construct an INSERT statement
							// SeqNum is a primary key/identity column - it is not insertable

							cmd.CommandText = "INSERT INTO [dbo].[RXE_Warranty_PriceType_XRef] ([ProdTypeSeqNum],[PriceLevelMapSeqNum],[WarrantySeqNum],[Store],[Margin],[DefaultMargin],[FrtLoad],[FrtLoadName],[OverHead],[OverHeadName],[EverGuard],[EverGuardName],[Pad],[PadName],[Labor],[LaborName],[User1],[User1Name],[User2],[User2Name],[User3],[User3Name],[User4],[User4Name],[User5],[User5Name]) VALUES (@ProdTypeSeqNum,@PriceLevelMapSeqNum,@WarrantySeqNum,@Store,@Margin,@DefaultMargin,@FrtLoad,@FrtLoadName,@OverHead,@OverHeadName,@EverGuard,@EverGuardName,@Pad,@PadName,@Labor,@LaborName,@User1,@User1Name,@User2,@User2Name,@User3,@User3Name,@User4,@User4Name,@User5,@User5Name)";
							SqlHelper.AddWithValue(cmd, "@ProdTypeSeqNum", ProdTypeSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceLevelMapSeqNum", PriceLevelMapSeqNum);
							SqlHelper.AddWithValue(cmd, "@WarrantySeqNum", WarrantySeqNum);
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@Margin", Margin);
							SqlHelper.AddWithValue(cmd, "@DefaultMargin", DefaultMargin);
							SqlHelper.AddWithValue(cmd, "@FrtLoad", FrtLoad);
							SqlHelper.AddWithValue(cmd, "@FrtLoadName", SqlDbType.VarChar, FRTLOADNAME_SIZE, EvalSqlString(false, true, FrtLoadName));
							SqlHelper.AddWithValue(cmd, "@OverHead", OverHead);
							SqlHelper.AddWithValue(cmd, "@OverHeadName", SqlDbType.VarChar, OVERHEADNAME_SIZE, EvalSqlString(false, true, OverHeadName));
							SqlHelper.AddWithValue(cmd, "@EverGuard", EverGuard);
							SqlHelper.AddWithValue(cmd, "@EverGuardName", SqlDbType.VarChar, EVERGUARDNAME_SIZE, EvalSqlString(false, true, EverGuardName));
							SqlHelper.AddWithValue(cmd, "@Pad", Pad);
							SqlHelper.AddWithValue(cmd, "@PadName", SqlDbType.VarChar, PADNAME_SIZE, EvalSqlString(false, true, PadName));
							SqlHelper.AddWithValue(cmd, "@Labor", Labor);
							SqlHelper.AddWithValue(cmd, "@LaborName", SqlDbType.VarChar, LABORNAME_SIZE, EvalSqlString(false, true, LaborName));
							SqlHelper.AddWithValue(cmd, "@User1", User1);
							SqlHelper.AddWithValue(cmd, "@User1Name", SqlDbType.VarChar, USER1NAME_SIZE, EvalSqlString(false, true, User1Name));
							SqlHelper.AddWithValue(cmd, "@User2", User2);
							SqlHelper.AddWithValue(cmd, "@User2Name", SqlDbType.VarChar, USER2NAME_SIZE, EvalSqlString(false, true, User2Name));
							SqlHelper.AddWithValue(cmd, "@User3", User3);
							SqlHelper.AddWithValue(cmd, "@User3Name", SqlDbType.VarChar, USER3NAME_SIZE, EvalSqlString(false, true, User3Name));
							SqlHelper.AddWithValue(cmd, "@User4", User4);
							SqlHelper.AddWithValue(cmd, "@User4Name", SqlDbType.VarChar, USER4NAME_SIZE, EvalSqlString(false, true, User4Name));
							SqlHelper.AddWithValue(cmd, "@User5", User5);
							SqlHelper.AddWithValue(cmd, "@User5Name", SqlDbType.VarChar, USER5NAME_SIZE, EvalSqlString(false, true, User5Name));
							
							// SqlResponse Object
							SqlResponse sqlr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", sqlr);
							if(!sqlr.IsError) {
								// The new identity becomes the primary key before Refresh runs,
								// because Refresh looks the row up by SeqNum. After this,
								// ExistsInDatabase is true, so the next Save on this instance
								// issues an UPDATE instead of a second INSERT.
								SeqNum = sqlr.Identity;
								// Update the cached *Old* values with the current object values if we are successful
								Refresh();
							}

							// Post-process the results
							PostSave(ret, skipValidation);
						}					
					} // if exists
				}

			} catch(Exception e) {
				// Database and validator exceptions are logged and recorded in the returned list
				// rather than thrown to the caller, so callers must inspect the result to detect a
				// failed save.
				LOG.Error(e);
				if(ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ret.AddResult("Save", e);
			}

			return ret;
		}

		/// <summary>
		/// Refreshes this instance of the object from the database
		/// </summary>
		/// <returns> Returns true if the record was found, false otherwise.</returns>
		public override bool Refresh() {
			
			// On a missing row or any exception, the method returns false and the object keeps its
			// current properties and cached values. The exception is logged, not thrown.
			bool ret = false;
			try {

				// Get Database Connection
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					
					// Construct a Refresh statement
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					// read the matching record and re-initialize this object.
					using(SqlDataReader reader = cmd.ExecuteReader()) {
						if(reader.Read()) {
							// A successful read resets both the properties and the cached fields,
							// discarding any unsaved edits on this instance.
							Init(reader);
							ret = true;
						}
					}
				}

			} catch(Exception e) {
				LOG.Error(e);
				ret = false;
			}

			return ret;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Returns one RXE_Warranty_PriceType_XRef object from the database by SeqNum
		/// </summary>
		/// <returns> Returns RXE_Warranty_PriceType_XRef object or null.</returns>
		public static RXE_Warranty_PriceType_XRef Get(int SeqNum) {
			
			// The result is null both when no row has this SeqNum and when the query fails. The
			// two cases are distinguishable only through the log.
			RXE_Warranty_PriceType_XRef ret = null;
			try {

				// Get Database Connection
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					
					// Construct a Get statement
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					// read the matching record and return it as an object.
					using(SqlDataReader reader = cmd.ExecuteReader())	{
						if(reader.Read()) {
							// SeqNum is the primary key, so at most one row is expected, and only
							// the first row read is used.
							ret = new RXE_Warranty_PriceType_XRef(reader);
						}
					}
				}

			} catch(Exception e) {
				LOG.Error(e);
				ret = null;
			}

			return ret;
		}

		/// <summary>
		/// Returns a list of RXE_Warranty_PriceType_XRef objects from the database by SeqNum
		/// </summary>
		/// <returns> Returns List of RXE_Warranty_PriceType_XRef objects; empty on error.</returns>
		public static List<RXE_Warranty_PriceType_XRef> Get(List<int> SeqNum) {

			// The result is empty both when no keys match and when an error occurs. Rows come back
			// in whatever order the server returns them, not in the order of the input list.
			List<RXE_Warranty_PriceType_XRef> ret = new List<RXE_Warranty_PriceType_XRef>();
			try {

				// Get Database Connection
				using(SqlCommand cmd = DbLogon.SqlCommand)	{
					
					// Construct a Get statement
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause and its parameters are generated from the list, with parameter
					// names derived from the "@Param" prefix. The text it appends must immediately
					// follow "WHERE " for the statement to be valid.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					// read all of the records and return a list of RXE_Warranty_PriceType_XRef objects.
					using(SqlDataReader reader = cmd.ExecuteReader())	{
						while(reader.Read()) {
							ret.Add(new RXE_Warranty_PriceType_XRef(reader));
						}
					}
				}

			} catch(Exception e) {
				LOG.Error(e);
				// On failure, any rows already read are dropped and a new empty list is returned,
				// so callers never receive a partial result.
				ret = new List<RXE_Warranty_PriceType_XRef>();
			}

			return ret;
		}

		#endregion

		#region Delete

		/// <summary>
		/// Deletes this object.
		/// </summary>
		/// <param name="skipValidation"> 
		/// If set to 'true', the data validation meta framework is not used. Useful if the data has already
		/// been validated and you are making multiple method calls.
		/// </param>
		/// <returns>A OperationResponseList object containing the results of the operation and column-specific validation on a column-by-column basis</returns>
		public override OperationResponseList Delete(bool skipValidation= false) {
			// Unlike Save, the response list is created before the try block. PreSave has no
			// counterpart here; validation and PostDelete are the only hooks.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;

			try {

				// Get Database Connection
				using(SqlCommand cmd = DbLogon.SqlCommand) {

					// Perform meta data validation to validate this request and add to the list of messages if we are not skipping validation
					if(!skipValidation) {
						dv = GetDataValidator();
						ret.Validation = dv.Validate(ModelOperation.Delete);
					}

					// Perform validation
					if(!ret.IsError) {
						// Construct a DELETE statement
						cmd.CommandText = "DELETE FROM [dbo].[RXE_Warranty_PriceType_XRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						// Form and return the response object
						SqlResponse sqlr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ret.AddResult("Delete", sqlr);
						// PostDelete runs whenever the statement was attempted, whether or not the
						// SqlResponse reports an error.
						PostDelete(ret);

						// Nullify the object: the object no longer exists in the database, update those properties accordingly
						if(!sqlr.IsError) {
							// Only the key and the audit values are cleared; the data columns keep
							// their values in both the properties and the cache. A later Save
							// therefore inserts the same data as a new row with a new SeqNum, and
							// its cached values still match the properties.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}

				}
			} catch(Exception e) {
				LOG.Error(e);
				ret.AddResult("Delete", e);
			}
			return ret;
		}

		#endregion

		#region Base Object Overrides
		/// <summary>
		/// Returns a simple representation of this class as a string
		/// </summary>
		public override string ToString() {
			// The text is the fixed table name with no key or values, so two instances cannot be
			// told apart by ToString.
			return "RXE_Warranty_PriceType_XRef";
		}

		/// <summary>
		/// Determines if this object is considered equal in value to another.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>Returns true if equal (based on the primary key), false otherwise</returns>
		public override bool Equals(object obj) {
			// Equality and the hash code both depend only on SeqNum, so all unsaved instances
			// (SeqNum 0) are equal to one another. An instance's hash changes when Save assigns a
			// key or Delete clears it, which would misplace it if it were stored in a hash-based
			// collection at that moment.
			return obj != null && obj is RXE_Warranty_PriceType_XRef && ((RXE_Warranty_PriceType_XRef)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode() {
			return SeqNum.GetHashCode();
		}
		#endregion

	}
}
