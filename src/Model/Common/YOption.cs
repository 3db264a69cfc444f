/*
 * Maps one row of the YOption table to an object and runs its reads, inserts, updates and deletes
 * through parameterized SQL. Each column has a public property that holds the working value and a
 * private underscore field that caches the value last loaded from the database. Init fills both
 * from a data reader, and the update path in Save writes only the columns whose property differs
 * from its cache. After a successful insert or update, Save calls Refresh, which goes back through
 * Init so the caches and the audit columns match the stored row again. HBItemID is the key: zero
 * means not yet stored, and Equals and GetHashCode compare only that key.
 */
using Zenlavo.Model;
using Zenlavo.Utility;
using System; 
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text; 
using Zenlavo.Database;
using Zenlavo.Model.Validation; 


namespace Zenlavo.Model.Common {
	/// <summary>
	/// Derives from AbstractModel and calls its PreSave, PostSave, PostDelete, GetDataValidator and
	/// AddOnInit hooks at fixed points in the save, delete and construction paths.
	/// </summary>
	public class YOption : AbstractModel {

		/// <summary>
		/// Used by every catch block (Save, Refresh, both Get overloads and Delete) to record the
		/// exception before returning that method's fallback result.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Zenlavo.Model.Common.YOption).FullName);

		/// <summary>
		/// Each underscore field caches a column value as last read from, or assumed to be in, the
		/// database. Save's update branch compares each property against its field to decide which
		/// columns go into the SET clause, and ResetFromCached copies these fields back over the
		/// properties.
		/// </summary>
		private int _hBItemID;
		private int _homeBuyerID;
		private string _scenario;
		private int _itemID;
		private string _option;
		private string _item;
		private int _optionCategoryID;
		private string _standardCategory;
		private string _optionCategory;
		private string _optionGroup;
		private int _optionSpecID;
		private string _productName;
		private string _productColor;
		private double _colorSku;
		private string _details;
		private string _grout;
		/// <summary>
		/// The bool fields here and below (_print, _diagonal, _completed, _scenarioNum,
		/// _optionTakeoffGroup) are read from byte columns and converted in Init.
		/// </summary>
		private bool _print;
		private int _quantity;
		private bool _diagonal;
		private double _buyerPrice;
		private int _sort;
		private int _groutRFMSID;
		private string _groutProduct;
		private string _groutColorNumber;
		private string _productStyleNumber;
		private string _productColorNumber;
		private bool _completed;
		/// <summary>
		/// The only string column saved through a Char parameter of literal size 1 rather than
		/// through one of the size constants.
		/// </summary>
		private string _unusedString;
		private string _area;
		private string _lay;
		private bool _scenarioNum;
		private string _optionType;
		private bool _optionTakeoffGroup;
		private string _insertedBy;
		/// <summary>
		/// Both nullable dates are null on a new instance and whenever the column is NULL. The
		/// cached LastChangedDateTime is not what the update checks: the property value goes into
		/// the update's WHERE clause.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		

		/// <summary>
		/// Initializes a default instance of the <see cref=" Zenlavo.Model.Common.YOption" /> class.
		/// </summary>
		public YOption()
			: base() {

			// Setting each property and its cache to the same default makes a fresh instance look
			// unchanged column by column. Because HBItemID is 0, however, Save takes the insert
			// path and writes every column regardless.
			HBItemID = _hBItemID = 0;
			HomeBuyerID = _homeBuyerID = 0;
			Scenario = _scenario = "";
			ItemID = _itemID = 0;
			Option = _option = "";
			Item = _item = "";
			OptionCategoryID = _optionCategoryID = 0;
			StandardCategory = _standardCategory = "";
			OptionCategory = _optionCategory = "";
			OptionGroup = _optionGroup = "";
			OptionSpecID = _optionSpecID = 0;
			ProductName = _productName = "";
			ProductColor = _productColor = "";
			ColorSku = _colorSku = 0d;
			Details = _details = "";
			Grout = _grout = "";
			Print = _print = false;
			Quantity = _quantity = 0;
			Diagonal = _diagonal = false;
			BuyerPrice = _buyerPrice = 0d;
			Sort = _sort = 0;
			GroutRFMSID = _groutRFMSID = 0;
			GroutProduct = _groutProduct = "";
			GroutColorNumber = _groutColorNumber = "";
			ProductStyleNumber = _productStyleNumber = "";
			ProductColorNumber = _productColorNumber = "";
			Completed = _completed = false;
			UnusedString = _unusedString = "";
			Area = _area = "";
			Lay = _lay = "";
			ScenarioNum = _scenarioNum = false;
			OptionType = _optionType = "";
			OptionTakeoffGroup = _optionTakeoffGroup = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null; 
			
			// This path passes true. The copy, reader and Merge paths pass false.
			AddOnInit(true);
		}

		/// <summary>
		/// Initializes a copy instance of the <see cref="Zenlavo.Model.Common.YOption" /> class.
		/// </summary>                
		public YOption(YOption yoption, bool clearPrimaryKey = true)
			: this() {
			// A null source leaves the defaults from this(), which has already called
			// AddOnInit(true). A non-null source leads to a second call, AddOnInit(false), below.
			if(yoption != null) {
				// With the default clearPrimaryKey of true, HBItemID stays 0, so the copy counts
				// as unsaved and its first Save inserts a new row with a new identity. Passing
				// false keeps the key, so Save updates the source's row instead.
				if(!clearPrimaryKey) {
					HBItemID = _hBItemID = yoption.HBItemID;
				}
				// Caches are set from the source's current properties, not from its caches. Any
				// unsaved edits on the source therefore count as already stored in the copy, and a
				// key-keeping copy's first update leaves those columns out.
				HomeBuyerID = _homeBuyerID = yoption.HomeBuyerID;
				Scenario = _scenario = yoption.Scenario;
				ItemID = _itemID = yoption.ItemID;
				Option = _option = yoption.Option;
				Item = _item = yoption.Item;
				OptionCategoryID = _optionCategoryID = yoption.OptionCategoryID;
				StandardCategory = _standardCategory = yoption.StandardCategory;
				OptionCategory = _optionCategory = yoption.OptionCategory;
				OptionGroup = _optionGroup = yoption.OptionGroup;
				OptionSpecID = _optionSpecID = yoption.OptionSpecID;
				ProductName = _productName = yoption.ProductName;
				ProductColor = _productColor = yoption.ProductColor;
				ColorSku = _colorSku = yoption.ColorSku;
				Details = _details = yoption.Details;
				Grout = _grout = yoption.Grout;
				Print = _print = yoption.Print;
				Quantity = _quantity = yoption.Quantity;
				Diagonal = _diagonal = yoption.Diagonal;
				BuyerPrice = _buyerPrice = yoption.BuyerPrice;
				Sort = _sort = yoption.Sort;
				GroutRFMSID = _groutRFMSID = yoption.GroutRFMSID;
				GroutProduct = _groutProduct = yoption.GroutProduct;
				GroutColorNumber = _groutColorNumber = yoption.GroutColorNumber;
				ProductStyleNumber = _productStyleNumber = yoption.ProductStyleNumber;
				ProductColorNumber = _productColorNumber = yoption.ProductColorNumber;
				Completed = _completed = yoption.Completed;
				UnusedString = _unusedString = yoption.UnusedString;
				Area = _area = yoption.Area;
				Lay = _lay = yoption.Lay;
				ScenarioNum = _scenarioNum = yoption.ScenarioNum;
				OptionType = _optionType = yoption.OptionType;
				OptionTakeoffGroup = _optionTakeoffGroup = yoption.OptionTakeoffGroup;
				InsertedBy = _insertedBy = yoption.InsertedBy;
				// The audit values are copied as well. With the key kept, the copy's update is
				// checked against the source's LastChangedDateTime.
				InsertedDateTime = _insertedDateTime = yoption.InsertedDateTime;
				LastChangedBy = _lastChangedBy = yoption.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = yoption.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Initializes an instance of the <see cref="Zenlavo.Model.Common.YOption" /> class from the datareader.
		/// </summary>                
		internal YOption(SqlDataReader rs)
			: this() {

			// Init reads by ordinal, so the reader must sit on a row whose columns follow
			// BASE_QUERY's order; Get and Refresh supply such readers.
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Initializes all data retrieved from the datareader
		/// </summary>        
		private void Init(SqlDataReader rs) {
			// Ordinals 0 to 36 follow the column order of BASE_QUERY, so adding, removing or
			// reordering a column there shifts every index below. The typed getters throw on NULL,
			// so only the two dates, read through GetNullableDate, tolerate NULL.
			HBItemID = _hBItemID = rs.GetInt32(0);
			HomeBuyerID = _homeBuyerID = rs.GetInt32(1);
			// Every string column passes through EvalStringIgnoreTab before it reaches both the
			// property and its cache. The cache therefore holds the processed value that the
			// comparisons in Save later use.
			Scenario = _scenario = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ItemID = _itemID = rs.GetInt32(3);
			Option = _option = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Item = _item = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
			OptionCategoryID = _optionCategoryID = rs.GetInt32(6);
			StandardCategory = _standardCategory = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
			OptionCategory = _optionCategory = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
			OptionGroup = _optionGroup = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
			OptionSpecID = _optionSpecID = rs.GetInt32(10);
			ProductName = _productName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
			ProductColor = _productColor = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
			ColorSku = _colorSku = rs.GetDouble(13);
			Details = _details = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
			Grout = _grout = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
			// GetByte reads the raw column, and ConvertType<bool> is called with false as its
			// second argument. The same pattern covers Diagonal, Completed, ScenarioNum and
			// OptionTakeoffGroup.
			Print = _print = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(16), false);
			Quantity = _quantity = rs.GetInt32(17);
			Diagonal = _diagonal = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(18), false);
			BuyerPrice = _buyerPrice = rs.GetDouble(19);
			Sort = _sort = rs.GetInt32(20);
			GroutRFMSID = _groutRFMSID = rs.GetInt32(21);
			GroutProduct = _groutProduct = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
			GroutColorNumber = _groutColorNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
			ProductStyleNumber = _productStyleNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(24));
			ProductColorNumber = _productColorNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(25));
			Completed = _completed = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(26), false);
			UnusedString = _unusedString = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
			Area = _area = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
			Lay = _lay = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29));
			ScenarioNum = _scenarioNum = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(30), false);
			OptionType = _optionType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(31));
			OptionTakeoffGroup = _optionTakeoffGroup = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(32), false);
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(33));
			// GetNullableDate receives the reader and the ordinal rather than a value, so a NULL
			// column becomes null here instead of making the read fail.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 34);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(35));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 36);
		}                

		public void Merge(YOption yoption) {
			if(yoption != null) {
				HomeBuyerID = yoption.HomeBuyerID;
				Scenario = yoption.Scenario;
				ItemID = yoption.ItemID;
				Option = yoption.Option;
				Item = yoption.Item;
				OptionCategoryID = yoption.OptionCategoryID;
				StandardCategory = yoption.StandardCategory;
				OptionCategory = yoption.OptionCategory;
				OptionGroup = yoption.OptionGroup;
				OptionSpecID = yoption.OptionSpecID;
				ProductName = yoption.ProductName;
				ProductColor = yoption.ProductColor;
				ColorSku = yoption.ColorSku;
				Details = yoption.Details;
				Grout = yoption.Grout;
				Print = yoption.Print;
				Quantity = yoption.Quantity;
				Diagonal = yoption.Diagonal;
				BuyerPrice = yoption.BuyerPrice;
				Sort = yoption.Sort;
				GroutRFMSID = yoption.GroutRFMSID;
				GroutProduct = yoption.GroutProduct;
				GroutColorNumber = yoption.GroutColorNumber;
				ProductStyleNumber = yoption.ProductStyleNumber;
				ProductColorNumber = yoption.ProductColorNumber;
				Completed = yoption.Completed;
				UnusedString = yoption.UnusedString;
				Area = yoption.Area;
				Lay = yoption.Lay;
				ScenarioNum = yoption.ScenarioNum;
				OptionType = yoption.OptionType;
				OptionTakeoffGroup = yoption.OptionTakeoffGroup;
				// The audit properties are copied through their internal setters. The source's
				// LastChangedDateTime then goes into this row's update WHERE clause, so the update
				// matches only if the stored row carries that timestamp.
				InsertedBy = yoption.InsertedBy;
				InsertedDateTime = yoption.InsertedDateTime;
				LastChangedBy = yoption.LastChangedBy;
				LastChangedDateTime = yoption.LastChangedDateTime;
			}
			// This call runs even when the source is null and nothing was copied.
			AddOnInit(false);
		}

		/// <summary>
		/// Read by TableName, DefaultFriendlyName and ToString. The SQL in this class writes
		/// [dbo].[YOption] out directly instead of using it.
		/// </summary>
		public static readonly string TABLE = "YOption";	

		/// <summary>
		/// These column names match the bracketed names in BASE_QUERY and Save, but that SQL spells
		/// them inline, so renaming a column means editing both places.
		/// </summary>
		public static readonly string CN_HBItemID = "HBItemID";		
		public static readonly string CN_HomeBuyerID = "HomeBuyerID";		
		public static readonly string CN_Scenario = "Scenario";		
		public static readonly string CN_ItemID = "ItemID";		
		public static readonly string CN_Option = "Option";		
		public static readonly string CN_Item = "Item";		
		public static readonly string CN_OptionCategoryID = "OptionCategoryID";		
		public static readonly string CN_StandardCategory = "StandardCategory";		
		public static readonly string CN_OptionCategory = "OptionCategory";		
		public static readonly string CN_OptionGroup = "OptionGroup";		
		public static readonly string CN_OptionSpecID = "OptionSpecID";		
		public static readonly string CN_ProductName = "ProductName";		
		public static readonly string CN_ProductColor = "ProductColor";		
		public static readonly string CN_ColorSku = "ColorSku";		
		public static readonly string CN_Details = "Details";		
		public static readonly string CN_Grout = "Grout";		
		public static readonly string CN_Print = "Print";		
		public static readonly string CN_Quantity = "Quantity";		
		public static readonly string CN_Diagonal = "Diagonal";		
		public static readonly string CN_BuyerPrice = "BuyerPrice";		
		public static readonly string CN_Sort = "Sort";		
		public static readonly string CN_GroutRFMSID = "GroutRFMSID";		
		public static readonly string CN_GroutProduct = "GroutProduct";		
		public static readonly string CN_GroutColorNumber = "GroutColorNumber";		
		public static readonly string CN_ProductStyleNumber = "ProductStyleNumber";		
		public static readonly string CN_ProductColorNumber = "ProductColorNumber";		
		public static readonly string CN_Completed = "Completed";		
		public static readonly string CN_UnusedString = "UnusedString";		
		public static readonly string CN_Area = "Area";		
		public static readonly string CN_Lay = "Lay";		
		public static readonly string CN_ScenarioNum = "ScenarioNum";		
		public static readonly string CN_OptionType = "OptionType";		
		public static readonly string CN_OptionTakeoffGroup = "OptionTakeoffGroup";		
		public static readonly string CN_InsertedBy = "InsertedBy";		
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";		
		public static readonly string CN_LastChangedBy = "LastChangedBy";		
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";		


		/// <summary>
		/// These lengths are passed as the declared SQL parameter sizes in Save.
		/// </summary>
		public static readonly int SCENARIO_SIZE = 16;
		/// <summary>
		/// Each size constant is used by both the update and the insert branch of Save, so changing
		/// one here changes the declared parameter size in both.
		/// </summary>
		public static readonly int OPTION_SIZE = 50;
		public static readonly int ITEM_SIZE = 50;
		public static readonly int STANDARDCATEGORY_SIZE = 30;
		public static readonly int OPTIONCATEGORY_SIZE = 30;
		public static readonly int OPTIONGROUP_SIZE = 50;
		public static readonly int PRODUCTNAME_SIZE = 80;
		public static readonly int PRODUCTCOLOR_SIZE = 80;
		public static readonly int DETAILS_SIZE = 50;
		public static readonly int GROUT_SIZE = 80;
		public static readonly int GROUTPRODUCT_SIZE = 80;
		public static readonly int GROUTCOLORNUMBER_SIZE = 80;
		public static readonly int PRODUCTSTYLENUMBER_SIZE = 48;
		public static readonly int PRODUCTCOLORNUMBER_SIZE = 80;
		public static readonly int AREA_SIZE = 50;
		/// <summary>
		/// LAY_SIZE and OPTIONTYPE_SIZE are the shortest declared sizes, at 2 and 3 characters.
		/// </summary>
		public static readonly int LAY_SIZE = 2;
		public static readonly int OPTIONTYPE_SIZE = 3;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;		                
		//=============================================


		/// <summary>
		/// Returns the associated database table
		/// </summary>       
		public static string TableName {
			get {
				return TABLE;
			}
		}

		/// <summary>
		/// true if exists in the database, false otherwise
		/// </summary>          
		public override bool ExistsInDatabase {
			get {
				// Key 0 marks an unsaved instance. The constructors and a successful Delete set
				// it, and the identity returned by an insert replaces it.
				return HBItemID != 0;
			}
		}              

		/// <summary>
		/// true if the model is going to be inserted, false otherwise
		/// </summary>          
		public override bool IsInsert {
			get {
				// This is the exact complement of ExistsInDatabase, so Save's branch and this flag
				// always agree.
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Determines the default string to identify this entity by
		/// </summary> 
		public override string DefaultFriendlyIdentity {
			get {
				// An unsaved instance reports "0".
				return HBItemID.ToString();
			}
		}

		/// <summary>
		/// Determines the default friendly string to identify this entity by when presenting it to a user
		/// </summary> 
		public override string DefaultFriendlyName {
			get {
				// This returns the same table name for every row, so it cannot tell instances
				// apart.
				return TABLE;
			}
		}

		/// <summary>
		/// Saves the database record.
		/// </summary>    
		public override OperationResponseList Save(bool skipValidation = false) {
			// responseList starts as null so the catch block can tell whether the exception came
			// before a branch created its list.
			OperationResponseList responseList = null;
			IDataValidator validator = null;
			try { 
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// A nonzero key takes the update path and zero takes the insert path. Both run
					// PreSave, then optional validation, then the SQL, then PostSave. A validation
					// error skips both the SQL and PostSave.
					if(ExistsInDatabase) {
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);						
						PreSave(responseList, skipValidation);

						//validate before performing the save
						if(!skipValidation) {
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}

						if(!responseList.IsError) {							
							// initialLoop puts a comma before every assignment except the first.
							// Example: if only Quantity and Sort changed, the text becomes "UPDATE
							// [dbo].[YOption] SET [Quantity]=@Quantity,[Sort]=@Sort WHERE
							// [HBItemID]=@HBItemID AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							bool initialLoop = true;
							var isDirty = false;

							cmd.CommandText = "UPDATE [dbo].[YOption] SET ";
							
							// Each block below adds one column only when its property differs from
							// its cache; C# != on strings compares contents. HBItemID and the four
							// audit columns never appear in SET.
							if(HomeBuyerID != _homeBuyerID ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[HomeBuyerID]=@HomeBuyerID";
								SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Scenario != _scenario ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Scenario]=@Scenario";
								// The declared type and length match the column.
								SqlHelper.AddWithValue(cmd, "@Scenario", SqlDbType.VarChar, SCENARIO_SIZE, AbstractBaseModel.EvalSqlString(false, true, Scenario));
								isDirty = true;
								initialLoop = false;
							}
							
							if(ItemID != _itemID ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ItemID]=@ItemID";
								SqlHelper.AddWithValue(cmd, "@ItemID", ItemID);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Option != _option ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Option]=@Option";
								SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Option));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Item != _item ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Item]=@Item";
								SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Item));
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionCategoryID != _optionCategoryID ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionCategoryID]=@OptionCategoryID";
								SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID);
								isDirty = true;
								initialLoop = false;
							}
							
							if(StandardCategory != _standardCategory ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[StandardCategory]=@StandardCategory";
								SqlHelper.AddWithValue(cmd, "@StandardCategory", SqlDbType.VarChar, STANDARDCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StandardCategory));
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionCategory != _optionCategory ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionCategory]=@OptionCategory";
								SqlHelper.AddWithValue(cmd, "@OptionCategory", SqlDbType.VarChar, OPTIONCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionCategory));
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionGroup != _optionGroup ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionGroup]=@OptionGroup";
								SqlHelper.AddWithValue(cmd, "@OptionGroup", SqlDbType.VarChar, OPTIONGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionGroup));
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionSpecID != _optionSpecID ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionSpecID]=@OptionSpecID";
								SqlHelper.AddWithValue(cmd, "@OptionSpecID", OptionSpecID);
								isDirty = true;
								initialLoop = false;
							}
							
							if(ProductName != _productName ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ProductName]=@ProductName";
								SqlHelper.AddWithValue(cmd, "@ProductName", SqlDbType.VarChar, PRODUCTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductName));
								isDirty = true;
								initialLoop = false;
							}
							
							if(ProductColor != _productColor ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ProductColor]=@ProductColor";
								SqlHelper.AddWithValue(cmd, "@ProductColor", SqlDbType.VarChar, PRODUCTCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductColor));
								isDirty = true;
								initialLoop = false;
							}
							
							// A double compared with !=, so any difference, however small, marks
							// the column dirty.
							if(ColorSku != _colorSku ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ColorSku]=@ColorSku";
								SqlHelper.AddWithValue(cmd, "@ColorSku", ColorSku);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Details != _details ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Details]=@Details";
								SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Grout != _grout ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Grout]=@Grout";
								SqlHelper.AddWithValue(cmd, "@Grout", SqlDbType.VarChar, GROUT_SIZE, AbstractBaseModel.EvalSqlString(false, true, Grout));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Print != _print ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Print]=@Print";
								SqlHelper.AddWithValue(cmd, "@Print", Print);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Quantity != _quantity ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Quantity]=@Quantity";
								SqlHelper.AddWithValue(cmd, "@Quantity", Quantity);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Diagonal != _diagonal ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Diagonal]=@Diagonal";
								SqlHelper.AddWithValue(cmd, "@Diagonal", Diagonal);
								isDirty = true;
								initialLoop = false;
							}
							
							if(BuyerPrice != _buyerPrice ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[BuyerPrice]=@BuyerPrice";
								SqlHelper.AddWithValue(cmd, "@BuyerPrice", BuyerPrice);
								isDirty = true;
								initialLoop = false;
							}
							
							if(Sort != _sort ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Sort]=@Sort";
								SqlHelper.AddWithValue(cmd, "@Sort", Sort);
								isDirty = true;
								initialLoop = false;
							}
							
							if(GroutRFMSID != _groutRFMSID ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[GroutRFMSID]=@GroutRFMSID";
								SqlHelper.AddWithValue(cmd, "@GroutRFMSID", GroutRFMSID);
								isDirty = true;
								initialLoop = false;
							}
							
							if(GroutProduct != _groutProduct ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[GroutProduct]=@GroutProduct";
								SqlHelper.AddWithValue(cmd, "@GroutProduct", SqlDbType.VarChar, GROUTPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, GroutProduct));
								isDirty = true;
								initialLoop = false;
							}
							
							if(GroutColorNumber != _groutColorNumber ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[GroutColorNumber]=@GroutColorNumber";
								SqlHelper.AddWithValue(cmd, "@GroutColorNumber", SqlDbType.VarChar, GROUTCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, GroutColorNumber));
								isDirty = true;
								initialLoop = false;
							}
							
							if(ProductStyleNumber != _productStyleNumber ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ProductStyleNumber]=@ProductStyleNumber";
								SqlHelper.AddWithValue(cmd, "@ProductStyleNumber", SqlDbType.VarChar, PRODUCTSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductStyleNumber));
								isDirty = true;
								initialLoop = false;
							}
							
							if(ProductColorNumber != _productColorNumber ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ProductColorNumber]=@ProductColorNumber";
								SqlHelper.AddWithValue(cmd, "@ProductColorNumber", SqlDbType.VarChar, PRODUCTCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductColorNumber));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Completed != _completed ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(cmd, "@Completed", Completed);
								isDirty = true;
								initialLoop = false;
							}
							
							if(UnusedString != _unusedString ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[UnusedString]=@UnusedString";
								// Uses SqlDbType.Char with size 1 instead of VarChar and a size
								// constant.
								SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, UnusedString));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Area != _area ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Area));
								isDirty = true;
								initialLoop = false;
							}
							
							if(Lay != _lay ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[Lay]=@Lay";
								SqlHelper.AddWithValue(cmd, "@Lay", SqlDbType.VarChar, LAY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Lay));
								isDirty = true;
								initialLoop = false;
							}
							
							if(ScenarioNum != _scenarioNum ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[ScenarioNum]=@ScenarioNum";
								SqlHelper.AddWithValue(cmd, "@ScenarioNum", ScenarioNum);
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionType != _optionType ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionType]=@OptionType";
								SqlHelper.AddWithValue(cmd, "@OptionType", SqlDbType.VarChar, OPTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionType));
								isDirty = true;
								initialLoop = false;
							}
							
							if(OptionTakeoffGroup != _optionTakeoffGroup ) {
								cmd.CommandText += (initialLoop ? "" : ",") + "[OptionTakeoffGroup]=@OptionTakeoffGroup";
								SqlHelper.AddWithValue(cmd, "@OptionTakeoffGroup", OptionTakeoffGroup);
								isDirty = true;
								initialLoop = false;
							}
							
							// The key filter is appended even when no column changed, but in that
							// case the command never runs.
							cmd.CommandText += " WHERE [HBItemID]=@HBItemID ";
							SqlHelper.AddWithValue(cmd, "@HBItemID", HBItemID);
							
							// The stored row must still carry this instance's LastChangedDateTime;
							// if another writer has changed it, no row matches. In SQL, "= NULL"
							// never matches, so a null timestamp needs IS NULL instead of a
							// parameter.
							if(LastChangedDateTime == null) {
								cmd.CommandText +=  "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							// When nothing is dirty, no "Save" result is added and Refresh is
							// skipped, but PostSave still runs below.
							if(isDirty) {
								//execute the command with error handling
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								
								responseList.AddResult("Save", sqlResponse);                                
								// Refresh resets every cache through Init; without it, the next
								// Save would resend the same columns. Its bool result is ignored,
								// so if it fails the caches keep their old values.
								if(!sqlResponse.IsError) {
									//resync with the database (in case there was any trigger updated data)
									Refresh();
								}
							}

							PostSave(responseList, skipValidation);
						}
					} else { 
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(responseList, skipValidation);

						//validate before performing the save
						if(!skipValidation) {
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if(!responseList.IsError) {
						
							// Lists 32 columns, leaving out the HBItemID identity and the four
							// audit columns. Each @ name must match a parameter added below.
							cmd.CommandText = "INSERT INTO [dbo].[YOption] ([HomeBuyerID],[Scenario],[ItemID],[Option],[Item],[OptionCategoryID],[StandardCategory],[OptionCategory],[OptionGroup],[OptionSpecID],[ProductName],[ProductColor],[ColorSku],[Details],[Grout],[Print],[Quantity],[Diagonal],[BuyerPrice],[Sort],[GroutRFMSID],[GroutProduct],[GroutColorNumber],[ProductStyleNumber],[ProductColorNumber],[Completed],[UnusedString],[Area],[Lay],[ScenarioNum],[OptionType],[OptionTakeoffGroup]) VALUES (@HomeBuyerID,@Scenario,@ItemID,@Option,@Item,@OptionCategoryID,@StandardCategory,@OptionCategory,@OptionGroup,@OptionSpecID,@ProductName,@ProductColor,@ColorSku,@Details,@Grout,@Print,@Quantity,@Diagonal,@BuyerPrice,@Sort,@GroutRFMSID,@GroutProduct,@GroutColorNumber,@ProductStyleNumber,@ProductColorNumber,@Completed,@UnusedString,@Area,@Lay,@ScenarioNum,@OptionType,@OptionTakeoffGroup)";
							SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
							SqlHelper.AddWithValue(cmd, "@Scenario", SqlDbType.VarChar, SCENARIO_SIZE, AbstractBaseModel.EvalSqlString(false, true, Scenario));
							SqlHelper.AddWithValue(cmd, "@ItemID", ItemID);
							SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Option));
							SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Item));
							SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID);
							SqlHelper.AddWithValue(cmd, "@StandardCategory", SqlDbType.VarChar, STANDARDCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, StandardCategory));
							SqlHelper.AddWithValue(cmd, "@OptionCategory", SqlDbType.VarChar, OPTIONCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionCategory));
							SqlHelper.AddWithValue(cmd, "@OptionGroup", SqlDbType.VarChar, OPTIONGROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionGroup));
							SqlHelper.AddWithValue(cmd, "@OptionSpecID", OptionSpecID);
							SqlHelper.AddWithValue(cmd, "@ProductName", SqlDbType.VarChar, PRODUCTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductName));
							SqlHelper.AddWithValue(cmd, "@ProductColor", SqlDbType.VarChar, PRODUCTCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductColor));
							SqlHelper.AddWithValue(cmd, "@ColorSku", ColorSku);
							SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
							SqlHelper.AddWithValue(cmd, "@Grout", SqlDbType.VarChar, GROUT_SIZE, AbstractBaseModel.EvalSqlString(false, true, Grout));
							SqlHelper.AddWithValue(cmd, "@Print", Print);
							SqlHelper.AddWithValue(cmd, "@Quantity", Quantity);
							SqlHelper.AddWithValue(cmd, "@Diagonal", Diagonal);
							SqlHelper.AddWithValue(cmd, "@BuyerPrice", BuyerPrice);
							SqlHelper.AddWithValue(cmd, "@Sort", Sort);
							SqlHelper.AddWithValue(cmd, "@GroutRFMSID", GroutRFMSID);
							SqlHelper.AddWithValue(cmd, "@GroutProduct", SqlDbType.VarChar, GROUTPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(false, true, GroutProduct));
							SqlHelper.AddWithValue(cmd, "@GroutColorNumber", SqlDbType.VarChar, GROUTCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, GroutColorNumber));
							SqlHelper.AddWithValue(cmd, "@ProductStyleNumber", SqlDbType.VarChar, PRODUCTSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductStyleNumber));
							SqlHelper.AddWithValue(cmd, "@ProductColorNumber", SqlDbType.VarChar, PRODUCTCOLORNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductColorNumber));
							SqlHelper.AddWithValue(cmd, "@Completed", Completed);
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, UnusedString));
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, Area));
							SqlHelper.AddWithValue(cmd, "@Lay", SqlDbType.VarChar, LAY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Lay));
							SqlHelper.AddWithValue(cmd, "@ScenarioNum", ScenarioNum);
							SqlHelper.AddWithValue(cmd, "@OptionType", SqlDbType.VarChar, OPTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OptionType));
							SqlHelper.AddWithValue(cmd, "@OptionTakeoffGroup", OptionTakeoffGroup);

							//execute the command with error handling
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

							responseList.AddResult("Save", sqlResponse);
							if(!sqlResponse.IsError) {
								// Only the property is set here. Refresh sets _hBItemID through
								// Init, and if Refresh fails the cache stays 0, so a later
								// ResetFromCached would reset the key to 0.
								HBItemID = sqlResponse.Identity;
								
								//resync with the database (in case there was any trigger updated data)
								Refresh();
							}

							PostSave(responseList, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				// A list is created here only when the exception came before either branch made
				// one. Together with the two branches, this means Save never returns null.
				if(responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseList.AddResult("Save", e);
			}
			return responseList;
		}

		/// <summary>
		/// Retrieves the database record.  If the refresh is successful, true is returned.  Otherwise, false
		/// is returned.
		/// </summary>    
		public override bool Refresh() {
			// Loads by the current HBItemID. If no row matches, as with key 0 or a deleted row,
			// nothing changes and false is returned. On a match, Init overwrites every property
			// and discards unsaved edits.
			bool success = false;
			try { 
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [HBItemID]=@HBItemID";
					SqlHelper.AddWithValue(cmd, "@HBItemID", HBItemID);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							Init(rs);
							success = true;
						}
					}
				}               
			} catch (Exception e) {
				LOG.Error(e);
				// Exceptions are logged and reported only as false, the same result as a missing
				// row.
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Returns null both when no row has the key and when the query throws, so callers cannot
		/// tell those cases apart from the result.
		/// </summary>
		public static YOption Get(int HBItemID) {
			YOption yoption = null;
			try { 
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [HBItemID]=@HBItemID";
					SqlHelper.AddWithValue(cmd, "@HBItemID", HBItemID);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						if(rs.Read()) {
							yoption = new YOption(rs);
						}
					}
				}               
			} catch (Exception e) {
				LOG.Error(e);
				yoption = null;
			}

			return yoption;
		}               

		/// <summary>
		/// No ORDER BY is applied, so the result order is not fixed. Keys without rows are simply
		/// absent. An exception discards any rows already read and returns an empty list.
		/// </summary>
		public static List<YOption> Get(List<int> HBItemID) {
			List<YOption> yoptions = new List<YOption>();

			try { 
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					// The text ends in "WHERE ", so AddSqlInClause has to append the condition on
					// [HBItemID], with its parameters named from the "@Param" prefix.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[HBItemID]", HBItemID);

					using(SqlDataReader rs = cmd.ExecuteReader()) {
						while(rs.Read()) {
						    yoptions.Add(new YOption(rs));
						}
					}
				}               
			} catch (Exception e) {
				LOG.Error(e);
				yoptions = new List<YOption>(); 
			}

			return yoptions;
		}              

		/// <summary>
		/// Resets the database record fields from cached values for values that have been modified, but not saved
		/// </summary> 
		public void ResetFromCached() {
			// Restores every property from its cache, including HBItemID, and discards edits made
			// since the last Init. The database is not touched.
			HBItemID = _hBItemID;
			HomeBuyerID = _homeBuyerID;
			Scenario = _scenario;
			ItemID = _itemID;
			Option = _option;
			Item = _item;
			OptionCategoryID = _optionCategoryID;
			StandardCategory = _standardCategory;
			OptionCategory = _optionCategory;
			OptionGroup = _optionGroup;
			OptionSpecID = _optionSpecID;
			ProductName = _productName;
			ProductColor = _productColor;
			ColorSku = _colorSku;
			Details = _details;
			Grout = _grout;
			Print = _print;
			Quantity = _quantity;
			Diagonal = _diagonal;
			BuyerPrice = _buyerPrice;
			Sort = _sort;
			GroutRFMSID = _groutRFMSID;
			GroutProduct = _groutProduct;
			GroutColorNumber = _groutColorNumber;
			ProductStyleNumber = _productStyleNumber;
			ProductColorNumber = _productColorNumber;
			Completed = _completed;
			UnusedString = _unusedString;
			Area = _area;
			Lay = _lay;
			ScenarioNum = _scenarioNum;
			OptionType = _optionType;
			OptionTakeoffGroup = _optionTakeoffGroup;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		  
		/// <summary>
		/// Deletes the database record and returns the results of the operation.
		/// </summary>    
		public override OperationResponseList Delete(bool skipValidation = false) {
			// The list is created before the try, so Delete always returns a non-null list.
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {   
				using(SqlCommand cmd = DbLogon.SqlCommand) {
					//validate before performing the delete
					if(!skipValidation) {
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if(!responseList.IsError) {
						// The row is deleted by key alone, with no timestamp check, unlike the
						// update. On an unsaved instance the statement runs against key 0.
						cmd.CommandText = "DELETE FROM [dbo].[YOption] WHERE [HBItemID]=@HBItemID";
						SqlHelper.AddWithValue(cmd, "@HBItemID", HBItemID);

						//execute the command with error handling
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

						responseList.AddResult("Delete", sqlResponse);

						// PostDelete runs before the error check, so it sees failed deletes as
						// well as successful ones.
						PostDelete(responseList);  
							
						if(!sqlResponse.IsError) {
							// Zeroing both the key and its cache makes ExistsInDatabase false, so
							// a later Save inserts the remaining values as a new row. The audit
							// fields are cleared, while the other caches are kept.
							HBItemID = _hBItemID = 0;
							
							_insertedBy = "";
							InsertedBy = "";
							_insertedDateTime = null;
							InsertedDateTime = null;
							_lastChangedBy = "";
							LastChangedBy = "";
							_lastChangedDateTime = null;
							LastChangedDateTime = null;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				responseList.AddResult("Delete", e);
			}
			return responseList;
		}


		/// <summary>
		/// Returns string that represents this object.
		/// </summary> 
		public override string ToString() {
			// Gives the table name, not a per-row value; DefaultFriendlyIdentity carries the key.
			return TABLE;
		}

		/// <summary>
		/// The 37 columns are in the order of Init's ordinals. The trailing space lets callers
		/// append "WHERE ...". WITH(NOLOCK) reads without shared locks, so rows written by
		/// uncommitted transactions can be returned.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [YOption].[HBItemID],[YOption].[HomeBuyerID],[YOption].[Scenario],[YOption].[ItemID],[YOption].[Option],[YOption].[Item],[YOption].[OptionCategoryID],[YOption].[StandardCategory],[YOption].[OptionCategory],[YOption].[OptionGroup],[YOption].[OptionSpecID],[YOption].[ProductName],[YOption].[ProductColor],[YOption].[ColorSku],[YOption].[Details],[YOption].[Grout],[YOption].[Print],[YOption].[Quantity],[YOption].[Diagonal],[YOption].[BuyerPrice],[YOption].[Sort],[YOption].[GroutRFMSID],[YOption].[GroutProduct],[YOption].[GroutColorNumber],[YOption].[ProductStyleNumber],[YOption].[ProductColorNumber],[YOption].[Completed],[YOption].[UnusedString],[YOption].[Area],[YOption].[Lay],[YOption].[ScenarioNum],[YOption].[OptionType],[YOption].[OptionTakeoffGroup],[YOption].[InsertedBy],[YOption].[InsertedDateTime],[YOption].[LastChangedBy],[YOption].[LastChangedDateTime] FROM [dbo].[YOption] WITH(NOLOCK) ";

		/// <summary>
		/// Equality compares only the key, so two unsaved instances, both with key 0, are equal
		/// whatever their other values.
		/// </summary>
		public override bool Equals(System.Object obj) {
			return obj != null && obj is YOption && ((YOption)obj).HBItemID == this.HBItemID;
		}

		public override int GetHashCode() {
			// The hash changes when an insert assigns the key. An unsaved instance placed in a
			// hashed collection before Save is then looked up under a different hash afterward.
			return this.HBItemID.GetHashCode();
		}


		//=============================================
		// Primary Key
		//=============================================

		public int HBItemID { get; internal set; }


		//=============================================
		// database fields
		//=============================================

		public int HomeBuyerID { get; set; }
		/// <summary>
		/// These are the working values callers edit. Save compares each one with its underscore
		/// cache, and only Init, the constructors and ResetFromCached move values the other way.
		/// </summary>
		public string Scenario { get; set; }
		public int ItemID { get; set; }
		public string Option { get; set; }
		public string Item { get; set; }
		public int OptionCategoryID { get; set; }
		public string StandardCategory { get; set; }
		public string OptionCategory { get; set; }
		public string OptionGroup { get; set; }
		public int OptionSpecID { get; set; }
		public string ProductName { get; set; }
		public string ProductColor { get; set; }
		public double ColorSku { get; set; }
		public string Details { get; set; }
		public string Grout { get; set; }
		public bool Print { get; set; }
		public int Quantity { get; set; }
		public bool Diagonal { get; set; }
		public double BuyerPrice { get; set; }
		public int Sort { get; set; }
		public int GroutRFMSID { get; set; }
		public string GroutProduct { get; set; }
		public string GroutColorNumber { get; set; }
		public string ProductStyleNumber { get; set; }
		public string ProductColorNumber { get; set; }
		public bool Completed { get; set; }
		public string UnusedString { get; set; }
		public string Area { get; set; }
		public string Lay { get; set; }
		public bool ScenarioNum { get; set; }
		public string OptionType { get; set; }
		public bool OptionTakeoffGroup { get; set; }
		/// <summary>
		/// The audit properties have internal setters, and neither SQL statement in Save writes
		/// them. Their values arrive through Init, and copies, Merge and Delete also set them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

	}
}
