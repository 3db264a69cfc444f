/*
 * Loads, edits and persists rows of [dbo].[VOptionByItem], keeping for every column a public
 * property with the current value and a private field with the value last loaded. Get, Get(List)
 * and Refresh select with BASE_QUERY and hand each row to Init, which fills both copies by column
 * ordinal, so the SELECT order and Init's indexes must stay aligned. Save inserts when
 * OptionByItemID is 0; otherwise it updates only the properties that differ from their private
 * field, guarded by LastChangedDateTime. Either way it then calls Refresh to resynchronise.
 * ResetFromCached discards edits, and a successful Delete makes ExistsInDatabase false again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model for one row of [dbo].[VOptionByItem], deriving from AbstractModel; the hooks it calls
	/// (AddOnInit, PreSave, PostSave, PostDelete, GetDataValidator, EvalSqlString) come from
	/// outside this class. Identity is the integer key OptionByItemID. A value of 0 means the
	/// instance has no row yet, and that single test drives Save's choice between insert and
	/// update, the result of ExistsInDatabase, and equality.
	/// </summary>
	public class VOptionByItem : AbstractModel
	{
		/// <summary>
		/// Logger named after the full type name. Every catch block in the data-access methods
		/// writes the exception here before turning it into a false, null, empty-list or
		/// error-result return.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(VOptionByItem).FullName);

		/// <summary>
		/// Table name returned by ToString and DefaultFriendlyName. The SQL strings below spell the
		/// table name literally rather than reading this field, so changing it here would not
		/// change any query.
		/// </summary>
		public static readonly string TABLE = "VOptionByItem";

		/// <summary>
		/// Column-name constants, one for each of the 110 columns in BASE_QUERY and spelled the
		/// same way. None of the SQL in this class reads them, so they must be kept in step with
		/// the literal column names by hand.
		/// </summary>
		public static readonly string CN_OptionByItemID = "OptionByItemID";
		public static readonly string CN_ItemID = "ItemID";
		public static readonly string CN_PlanID = "PlanID";
		public static readonly string CN_Option = "Option";
		public static readonly string CN_Item = "Item";
		public static readonly string CN_StandardCategory = "StandardCategory";
		public static readonly string CN_Print = "Print";
		public static readonly string CN_ProjectID = "ProjectID";
		public static readonly string CN_OptionCategoryID = "OptionCategoryID";
		public static readonly string CN_OBISTD = "OBISTD";
		public static readonly string CN_OBIA = "OBIA";
		public static readonly string CN_OBI1 = "OBI1";
		public static readonly string CN_OBI2 = "OBI2";
		public static readonly string CN_OBI3 = "OBI3";
		public static readonly string CN_OBI4 = "OBI4";
		public static readonly string CN_OBI5 = "OBI5";
		public static readonly string CN_OBI6 = "OBI6";
		public static readonly string CN_OBI7 = "OBI7";
		public static readonly string CN_OBI8 = "OBI8";
		public static readonly string CN_OBI9 = "OBI9";
		public static readonly string CN_OBI10 = "OBI10";
		public static readonly string CN_OBI11 = "OBI11";
		public static readonly string CN_OBI12 = "OBI12";
		public static readonly string CN_OBI13 = "OBI13";
		public static readonly string CN_OBI14 = "OBI14";
		public static readonly string CN_OBI15 = "OBI15";
		public static readonly string CN_OBI16 = "OBI16";
		public static readonly string CN_OBI17 = "OBI17";
		public static readonly string CN_OBI18 = "OBI18";
		public static readonly string CN_OBI19 = "OBI19";
		public static readonly string CN_OBI20 = "OBI20";
		public static readonly string CN_OBI21 = "OBI21";
		public static readonly string CN_OBI22 = "OBI22";
		public static readonly string CN_OBI23 = "OBI23";
		public static readonly string CN_OBI24 = "OBI24";
		public static readonly string CN_OBI25 = "OBI25";
		public static readonly string CN_OBI26 = "OBI26";
		public static readonly string CN_OBI27 = "OBI27";
		public static readonly string CN_OBI28 = "OBI28";
		public static readonly string CN_OBI29 = "OBI29";
		public static readonly string CN_OBI30 = "OBI30";
		public static readonly string CN_PrintDiag = "PrintDiag";
		public static readonly string CN_OBIDdctStd = "OBIDdctStd";
		public static readonly string CN_OBISTDP = "OBISTDP";
		public static readonly string CN_OBIAP = "OBIAP";
		public static readonly string CN_OBI1P = "OBI1P";
		public static readonly string CN_OBI2P = "OBI2P";
		public static readonly string CN_OBI3P = "OBI3P";
		public static readonly string CN_OBI4P = "OBI4P";
		public static readonly string CN_OBI5P = "OBI5P";
		public static readonly string CN_OBI6P = "OBI6P";
		public static readonly string CN_OBI7P = "OBI7P";
		public static readonly string CN_OBI8P = "OBI8P";
		public static readonly string CN_OBI9P = "OBI9P";
		public static readonly string CN_OBI10P = "OBI10P";
		public static readonly string CN_OBI11P = "OBI11P";
		public static readonly string CN_OBI12P = "OBI12P";
		public static readonly string CN_OBI13P = "OBI13P";
		public static readonly string CN_OBI14P = "OBI14P";
		public static readonly string CN_OBI15P = "OBI15P";
		public static readonly string CN_OBI16P = "OBI16P";
		public static readonly string CN_OBI17P = "OBI17P";
		public static readonly string CN_OBI18P = "OBI18P";
		public static readonly string CN_OBI19P = "OBI19P";
		public static readonly string CN_OBI20P = "OBI20P";
		public static readonly string CN_OBI21P = "OBI21P";
		public static readonly string CN_OBI22P = "OBI22P";
		public static readonly string CN_OBI23P = "OBI23P";
		public static readonly string CN_OBI24P = "OBI24P";
		public static readonly string CN_OBI25P = "OBI25P";
		public static readonly string CN_OBI26P = "OBI26P";
		public static readonly string CN_OBI27P = "OBI27P";
		public static readonly string CN_OBI28P = "OBI28P";
		public static readonly string CN_OBI29P = "OBI29P";
		public static readonly string CN_OBI30P = "OBI30P";
		public static readonly string CN_UnusedString = "UnusedString";
		public static readonly string CN_TU1 = "TU1";
		public static readonly string CN_TU2 = "TU2";
		public static readonly string CN_TU3 = "TU3";
		public static readonly string CN_TU4 = "TU4";
		public static readonly string CN_TU5 = "TU5";
		public static readonly string CN_TU6 = "TU6";
		public static readonly string CN_TU7 = "TU7";
		public static readonly string CN_TU8 = "TU8";
		public static readonly string CN_TU9 = "TU9";
		public static readonly string CN_TU10 = "TU10";
		public static readonly string CN_PrintPattern1 = "PrintPattern1";
		public static readonly string CN_PrintPattern2 = "PrintPattern2";
		public static readonly string CN_PrintPattern3 = "PrintPattern3";
		public static readonly string CN_PrintPattern4 = "PrintPattern4";
		public static readonly string CN_PrintPattern5 = "PrintPattern5";
		public static readonly string CN_PrintPattern6 = "PrintPattern6";
		public static readonly string CN_PrintPattern7 = "PrintPattern7";
		public static readonly string CN_PrintPattern8 = "PrintPattern8";
		public static readonly string CN_PrintPattern9 = "PrintPattern9";
		public static readonly string CN_PrintPattern10 = "PrintPattern10";
		public static readonly string CN_PrintPattern1Diag = "PrintPattern1Diag";
		public static readonly string CN_PrintPattern2Diag = "PrintPattern2Diag";
		public static readonly string CN_PrintPattern3Diag = "PrintPattern3Diag";
		public static readonly string CN_PrintPattern4Diag = "PrintPattern4Diag";
		public static readonly string CN_PrintPattern5Diag = "PrintPattern5Diag";
		public static readonly string CN_PrintPattern6Diag = "PrintPattern6Diag";
		public static readonly string CN_PrintPattern7Diag = "PrintPattern7Diag";
		public static readonly string CN_PrintPattern8Diag = "PrintPattern8Diag";
		public static readonly string CN_PrintPattern9Diag = "PrintPattern9Diag";
		public static readonly string CN_PrintPattern10Diag = "PrintPattern10Diag";
		/// <summary>
		/// The four audit columns from here on are selected and read but appear in neither the
		/// INSERT column list nor any UPDATE SET clause. Their values reach this object through
		/// Init, which Save triggers via Refresh after each successful write.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Sizes passed with the VarChar parameters for Option, Item and StandardCategory in Save;
		/// they match the lengths noted on those properties. The two audit sizes match the audit
		/// columns, which Save never binds.
		/// </summary>
		public static readonly int OPTION_SIZE = 50;
		public static readonly int ITEM_SIZE = 50;
		public static readonly int STANDARDCATEGORY_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region Base Query
		/// <summary>
		/// SELECT of all 110 columns in a fixed order that Init reads by position, from
		/// OptionByItemID at 0 through LastChangedDateTime at 109. Inserting, removing or
		/// reordering a column here without changing Init shifts every later ordinal. The trailing
		/// space lets Refresh and both Get overloads append "WHERE ..." directly.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [VOptionByItem].[OptionByItemID],[VOptionByItem].[ItemID],[VOptionByItem].[PlanID],[VOptionByItem].[Option],[VOptionByItem].[Item],[VOptionByItem].[StandardCategory],[VOptionByItem].[Print],[VOptionByItem].[ProjectID],[VOptionByItem].[OptionCategoryID],[VOptionByItem].[OBISTD],[VOptionByItem].[OBIA],[VOptionByItem].[OBI1],[VOptionByItem].[OBI2],[VOptionByItem].[OBI3],[VOptionByItem].[OBI4],[VOptionByItem].[OBI5],[VOptionByItem].[OBI6],[VOptionByItem].[OBI7],[VOptionByItem].[OBI8],[VOptionByItem].[OBI9],[VOptionByItem].[OBI10],[VOptionByItem].[OBI11],[VOptionByItem].[OBI12],[VOptionByItem].[OBI13],[VOptionByItem].[OBI14],[VOptionByItem].[OBI15],[VOptionByItem].[OBI16],[VOptionByItem].[OBI17],[VOptionByItem].[OBI18],[VOptionByItem].[OBI19],[VOptionByItem].[OBI20],[VOptionByItem].[OBI21],[VOptionByItem].[OBI22],[VOptionByItem].[OBI23],[VOptionByItem].[OBI24],[VOptionByItem].[OBI25],[VOptionByItem].[OBI26],[VOptionByItem].[OBI27],[VOptionByItem].[OBI28],[VOptionByItem].[OBI29],[VOptionByItem].[OBI30],[VOptionByItem].[PrintDiag],[VOptionByItem].[OBIDdctStd],[VOptionByItem].[OBISTDP],[VOptionByItem].[OBIAP],[VOptionByItem].[OBI1P],[VOptionByItem].[OBI2P],[VOptionByItem].[OBI3P],[VOptionByItem].[OBI4P],[VOptionByItem].[OBI5P],[VOptionByItem].[OBI6P],[VOptionByItem].[OBI7P],[VOptionByItem].[OBI8P],[VOptionByItem].[OBI9P],[VOptionByItem].[OBI10P],[VOptionByItem].[OBI11P],[VOptionByItem].[OBI12P],[VOptionByItem].[OBI13P],[VOptionByItem].[OBI14P],[VOptionByItem].[OBI15P],[VOptionByItem].[OBI16P],[VOptionByItem].[OBI17P],[VOptionByItem].[OBI18P],[VOptionByItem].[OBI19P],[VOptionByItem].[OBI20P],[VOptionByItem].[OBI21P],[VOptionByItem].[OBI22P],[VOptionByItem].[OBI23P],[VOptionByItem].[OBI24P],[VOptionByItem].[OBI25P],[VOptionByItem].[OBI26P],[VOptionByItem].[OBI27P],[VOptionByItem].[OBI28P],[VOptionByItem].[OBI29P],[VOptionByItem].[OBI30P],[VOptionByItem].[UnusedString],[VOptionByItem].[TU1],[VOptionByItem].[TU2],[VOptionByItem].[TU3],[VOptionByItem].[TU4],[VOptionByItem].[TU5],[VOptionByItem].[TU6],[VOptionByItem].[TU7],[VOptionByItem].[TU8],[VOptionByItem].[TU9],[VOptionByItem].[TU10],[VOptionByItem].[PrintPattern1],[VOptionByItem].[PrintPattern2],[VOptionByItem].[PrintPattern3],[VOptionByItem].[PrintPattern4],[VOptionByItem].[PrintPattern5],[VOptionByItem].[PrintPattern6],[VOptionByItem].[PrintPattern7],[VOptionByItem].[PrintPattern8],[VOptionByItem].[PrintPattern9],[VOptionByItem].[PrintPattern10],[VOptionByItem].[PrintPattern1Diag],[VOptionByItem].[PrintPattern2Diag],[VOptionByItem].[PrintPattern3Diag],[VOptionByItem].[PrintPattern4Diag],[VOptionByItem].[PrintPattern5Diag],[VOptionByItem].[PrintPattern6Diag],[VOptionByItem].[PrintPattern7Diag],[VOptionByItem].[PrintPattern8Diag],[VOptionByItem].[PrintPattern9Diag],[VOptionByItem].[PrintPattern10Diag],[VOptionByItem].[InsertedBy],[VOptionByItem].[InsertedDateTime],[VOptionByItem].[LastChangedBy],[VOptionByItem].[LastChangedDateTime] FROM [dbo].[VOptionByItem] WITH(NOLOCK) ";
		#endregion Base Query

		#region Cached Values
		/// <summary>
		/// Snapshot of each column as last set by a constructor, Init or Delete; no other code
		/// writes these fields. Properties can drift from them through setters or Merge. Save
		/// compares each property against its snapshot to decide which columns go into the UPDATE,
		/// and ResetFromCached copies the snapshot back.
		/// </summary>
		private int _optionByItemID;
		private int _itemID;
		private int _planID;
		private string _option;
		private string _item;
		private string _standardCategory;
		private bool _print;
		private int _projectID;
		private int _optionCategoryID;
		private double _oBISTD;
		private double _oBIA;
		private double _oBI1;
		private double _oBI2;
		private double _oBI3;
		private double _oBI4;
		private double _oBI5;
		private double _oBI6;
		private double _oBI7;
		private double _oBI8;
		private double _oBI9;
		private double _oBI10;
		private double _oBI11;
		private double _oBI12;
		private double _oBI13;
		private double _oBI14;
		private double _oBI15;
		private double _oBI16;
		private double _oBI17;
		private double _oBI18;
		private double _oBI19;
		private double _oBI20;
		private double _oBI21;
		private double _oBI22;
		private double _oBI23;
		private double _oBI24;
		private double _oBI25;
		private double _oBI26;
		private double _oBI27;
		private double _oBI28;
		private double _oBI29;
		private double _oBI30;
		private bool _printDiag;
		private bool _oBIDdctStd;
		private bool _oBISTDP;
		private bool _oBIAP;
		private bool _oBI1P;
		private bool _oBI2P;
		private bool _oBI3P;
		private bool _oBI4P;
		private bool _oBI5P;
		private bool _oBI6P;
		private bool _oBI7P;
		private bool _oBI8P;
		private bool _oBI9P;
		private bool _oBI10P;
		private bool _oBI11P;
		private bool _oBI12P;
		private bool _oBI13P;
		private bool _oBI14P;
		private bool _oBI15P;
		private bool _oBI16P;
		private bool _oBI17P;
		private bool _oBI18P;
		private bool _oBI19P;
		private bool _oBI20P;
		private bool _oBI21P;
		private bool _oBI22P;
		private bool _oBI23P;
		private bool _oBI24P;
		private bool _oBI25P;
		private bool _oBI26P;
		private bool _oBI27P;
		private bool _oBI28P;
		private bool _oBI29P;
		private bool _oBI30P;
		private string _unusedString;
		private double _tU1;
		private double _tU2;
		private double _tU3;
		private double _tU4;
		private double _tU5;
		private double _tU6;
		private double _tU7;
		private double _tU8;
		private double _tU9;
		private double _tU10;
		private bool _printPattern1;
		private bool _printPattern2;
		private bool _printPattern3;
		private bool _printPattern4;
		private bool _printPattern5;
		private bool _printPattern6;
		private bool _printPattern7;
		private bool _printPattern8;
		private bool _printPattern9;
		private bool _printPattern10;
		private bool _printPattern1Diag;
		private bool _printPattern2Diag;
		private bool _printPattern3Diag;
		private bool _printPattern4Diag;
		private bool _printPattern5Diag;
		private bool _printPattern6Diag;
		private bool _printPattern7Diag;
		private bool _printPattern8Diag;
		private bool _printPattern9Diag;
		private bool _printPattern10Diag;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		/// <summary>
		/// Snapshot of the concurrency token. Save's WHERE reads the LastChangedDateTime property
		/// rather than this field, so the two can differ after Merge or an internal assignment.
		/// </summary>
		private DateTime? _lastChangedDateTime;
		#endregion

		/// <summary>
		/// Builds a blank, unsaved instance. Every property and its snapshot field start at 0,
		/// empty string, false or null, so OptionByItemID is 0 and ExistsInDatabase is false. The
		/// other constructors chain here first, so this state and its
		/// AddOnInit(isDefaultConstructor: true) call always precede their own values.
		/// </summary>
		public VOptionByItem()
		{
			// The chained assignment sets the snapshot field first and then the property to the
			// same value, keeping the two equal. The same pattern recurs for every column.
			OptionByItemID = _optionByItemID = 0;
			ItemID = _itemID = 0;
			PlanID = _planID = 0;
			// Strings start as empty strings rather than null. A blank instance therefore compares
			// unchanged in Save's string tests and reaches EvalSqlString with empty text on
			// insert.
			Option = _option = "";
			Item = _item = "";
			StandardCategory = _standardCategory = "";
			Print = _print = false;
			ProjectID = _projectID = 0;
			OptionCategoryID = _optionCategoryID = 0;
			OBISTD = _oBISTD = 0.0;
			OBIA = _oBIA = 0.0;
			OBI1 = _oBI1 = 0.0;
			OBI2 = _oBI2 = 0.0;
			OBI3 = _oBI3 = 0.0;
			OBI4 = _oBI4 = 0.0;
			OBI5 = _oBI5 = 0.0;
			OBI6 = _oBI6 = 0.0;
			OBI7 = _oBI7 = 0.0;
			OBI8 = _oBI8 = 0.0;
			OBI9 = _oBI9 = 0.0;
			OBI10 = _oBI10 = 0.0;
			OBI11 = _oBI11 = 0.0;
			OBI12 = _oBI12 = 0.0;
			OBI13 = _oBI13 = 0.0;
			OBI14 = _oBI14 = 0.0;
			OBI15 = _oBI15 = 0.0;
			OBI16 = _oBI16 = 0.0;
			OBI17 = _oBI17 = 0.0;
			OBI18 = _oBI18 = 0.0;
			OBI19 = _oBI19 = 0.0;
			OBI20 = _oBI20 = 0.0;
			OBI21 = _oBI21 = 0.0;
			OBI22 = _oBI22 = 0.0;
			OBI23 = _oBI23 = 0.0;
			OBI24 = _oBI24 = 0.0;
			OBI25 = _oBI25 = 0.0;
			OBI26 = _oBI26 = 0.0;
			OBI27 = _oBI27 = 0.0;
			OBI28 = _oBI28 = 0.0;
			OBI29 = _oBI29 = 0.0;
			OBI30 = _oBI30 = 0.0;
			PrintDiag = _printDiag = false;
			OBIDdctStd = _oBIDdctStd = false;
			OBISTDP = _oBISTDP = false;
			OBIAP = _oBIAP = false;
			OBI1P = _oBI1P = false;
			OBI2P = _oBI2P = false;
			OBI3P = _oBI3P = false;
			OBI4P = _oBI4P = false;
			OBI5P = _oBI5P = false;
			OBI6P = _oBI6P = false;
			OBI7P = _oBI7P = false;
			OBI8P = _oBI8P = false;
			OBI9P = _oBI9P = false;
			OBI10P = _oBI10P = false;
			OBI11P = _oBI11P = false;
			OBI12P = _oBI12P = false;
			OBI13P = _oBI13P = false;
			OBI14P = _oBI14P = false;
			OBI15P = _oBI15P = false;
			OBI16P = _oBI16P = false;
			OBI17P = _oBI17P = false;
			OBI18P = _oBI18P = false;
			OBI19P = _oBI19P = false;
			OBI20P = _oBI20P = false;
			OBI21P = _oBI21P = false;
			OBI22P = _oBI22P = false;
			OBI23P = _oBI23P = false;
			OBI24P = _oBI24P = false;
			OBI25P = _oBI25P = false;
			OBI26P = _oBI26P = false;
			OBI27P = _oBI27P = false;
			OBI28P = _oBI28P = false;
			OBI29P = _oBI29P = false;
			OBI30P = _oBI30P = false;
			UnusedString = _unusedString = "";
			TU1 = _tU1 = 0.0;
			TU2 = _tU2 = 0.0;
			TU3 = _tU3 = 0.0;
			TU4 = _tU4 = 0.0;
			TU5 = _tU5 = 0.0;
			TU6 = _tU6 = 0.0;
			TU7 = _tU7 = 0.0;
			TU8 = _tU8 = 0.0;
			TU9 = _tU9 = 0.0;
			TU10 = _tU10 = 0.0;
			PrintPattern1 = _printPattern1 = false;
			PrintPattern2 = _printPattern2 = false;
			PrintPattern3 = _printPattern3 = false;
			PrintPattern4 = _printPattern4 = false;
			PrintPattern5 = _printPattern5 = false;
			PrintPattern6 = _printPattern6 = false;
			PrintPattern7 = _printPattern7 = false;
			PrintPattern8 = _printPattern8 = false;
			PrintPattern9 = _printPattern9 = false;
			PrintPattern10 = _printPattern10 = false;
			PrintPattern1Diag = _printPattern1Diag = false;
			PrintPattern2Diag = _printPattern2Diag = false;
			PrintPattern3Diag = _printPattern3Diag = false;
			PrintPattern4Diag = _printPattern4Diag = false;
			PrintPattern5Diag = _printPattern5Diag = false;
			PrintPattern6Diag = _printPattern6Diag = false;
			PrintPattern7Diag = _printPattern7Diag = false;
			PrintPattern8Diag = _printPattern8Diag = false;
			PrintPattern9Diag = _printPattern9Diag = false;
			PrintPattern10Diag = _printPattern10Diag = false;
			// Audit fields default to empty text and null dates. On a new instance they stay that
			// way until Save's Refresh loads them from the saved row.
			InsertedBy = _insertedBy = "";
			{ DateTime? DateTimeTemp = null; InsertedDateTime = _insertedDateTime = DateTimeTemp; }
			LastChangedBy = _lastChangedBy = "";
			{ DateTime? DateTimeTemp = null; LastChangedDateTime = _lastChangedDateTime = DateTimeTemp; }
			 
			// invoke ModelBase OnInit process
			this.AddOnInit(isDefaultConstructor: true); 
		}
		
		/// <summary>
		/// Clone Copy Constructor
		/// </summary>
		/// <param name="voptionbyitem"></param>
		/// <param name="clearPrimaryKey"></param>
		public VOptionByItem(VOptionByItem voptionbyitem, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the blank instance built by this(), and AddOnInit is then
			// called only once, with isDefaultConstructor true. A non-null source gets a second
			// call with false after its values are copied.
			if (voptionbyitem != null)
			{
				// With the default clearPrimaryKey of true the key stays 0, so the copy is treated
				// as new and Save inserts it as another row. Passing false keeps the source key,
				// so Save updates the source's row and Equals reports the two instances as equal.
				if (!clearPrimaryKey)
				{
					OptionByItemID = _optionByItemID = voptionbyitem.OptionByItemID;
				}
				// Both property and snapshot take the source's current property value, not its
				// snapshot. Unsaved edits on the source therefore become this copy's baseline, and
				// this copy's Save will not detect them as changes.
				ItemID = _itemID = voptionbyitem.ItemID;
				PlanID = _planID = voptionbyitem.PlanID;
				Option = _option = voptionbyitem.Option;
				Item = _item = voptionbyitem.Item;
				StandardCategory = _standardCategory = voptionbyitem.StandardCategory;
				Print = _print = voptionbyitem.Print;
				ProjectID = _projectID = voptionbyitem.ProjectID;
				OptionCategoryID = _optionCategoryID = voptionbyitem.OptionCategoryID;
				OBISTD = _oBISTD = voptionbyitem.OBISTD;
				OBIA = _oBIA = voptionbyitem.OBIA;
				OBI1 = _oBI1 = voptionbyitem.OBI1;
				OBI2 = _oBI2 = voptionbyitem.OBI2;
				OBI3 = _oBI3 = voptionbyitem.OBI3;
				OBI4 = _oBI4 = voptionbyitem.OBI4;
				OBI5 = _oBI5 = voptionbyitem.OBI5;
				OBI6 = _oBI6 = voptionbyitem.OBI6;
				OBI7 = _oBI7 = voptionbyitem.OBI7;
				OBI8 = _oBI8 = voptionbyitem.OBI8;
				OBI9 = _oBI9 = voptionbyitem.OBI9;
				OBI10 = _oBI10 = voptionbyitem.OBI10;
				OBI11 = _oBI11 = voptionbyitem.OBI11;
				OBI12 = _oBI12 = voptionbyitem.OBI12;
				OBI13 = _oBI13 = voptionbyitem.OBI13;
				OBI14 = _oBI14 = voptionbyitem.OBI14;
				OBI15 = _oBI15 = voptionbyitem.OBI15;
				OBI16 = _oBI16 = voptionbyitem.OBI16;
				OBI17 = _oBI17 = voptionbyitem.OBI17;
				OBI18 = _oBI18 = voptionbyitem.OBI18;
				OBI19 = _oBI19 = voptionbyitem.OBI19;
				OBI20 = _oBI20 = voptionbyitem.OBI20;
				OBI21 = _oBI21 = voptionbyitem.OBI21;
				OBI22 = _oBI22 = voptionbyitem.OBI22;
				OBI23 = _oBI23 = voptionbyitem.OBI23;
				OBI24 = _oBI24 = voptionbyitem.OBI24;
				OBI25 = _oBI25 = voptionbyitem.OBI25;
				OBI26 = _oBI26 = voptionbyitem.OBI26;
				OBI27 = _oBI27 = voptionbyitem.OBI27;
				OBI28 = _oBI28 = voptionbyitem.OBI28;
				OBI29 = _oBI29 = voptionbyitem.OBI29;
				OBI30 = _oBI30 = voptionbyitem.OBI30;
				PrintDiag = _printDiag = voptionbyitem.PrintDiag;
				OBIDdctStd = _oBIDdctStd = voptionbyitem.OBIDdctStd;
				OBISTDP = _oBISTDP = voptionbyitem.OBISTDP;
				OBIAP = _oBIAP = voptionbyitem.OBIAP;
				OBI1P = _oBI1P = voptionbyitem.OBI1P;
				OBI2P = _oBI2P = voptionbyitem.OBI2P;
				OBI3P = _oBI3P = voptionbyitem.OBI3P;
				OBI4P = _oBI4P = voptionbyitem.OBI4P;
				OBI5P = _oBI5P = voptionbyitem.OBI5P;
				OBI6P = _oBI6P = voptionbyitem.OBI6P;
				OBI7P = _oBI7P = voptionbyitem.OBI7P;
				OBI8P = _oBI8P = voptionbyitem.OBI8P;
				OBI9P = _oBI9P = voptionbyitem.OBI9P;
				OBI10P = _oBI10P = voptionbyitem.OBI10P;
				OBI11P = _oBI11P = voptionbyitem.OBI11P;
				OBI12P = _oBI12P = voptionbyitem.OBI12P;
				OBI13P = _oBI13P = voptionbyitem.OBI13P;
				OBI14P = _oBI14P = voptionbyitem.OBI14P;
				OBI15P = _oBI15P = voptionbyitem.OBI15P;
				OBI16P = _oBI16P = voptionbyitem.OBI16P;
				OBI17P = _oBI17P = voptionbyitem.OBI17P;
				OBI18P = _oBI18P = voptionbyitem.OBI18P;
				OBI19P = _oBI19P = voptionbyitem.OBI19P;
				OBI20P = _oBI20P = voptionbyitem.OBI20P;
				OBI21P = _oBI21P = voptionbyitem.OBI21P;
				OBI22P = _oBI22P = voptionbyitem.OBI22P;
				OBI23P = _oBI23P = voptionbyitem.OBI23P;
				OBI24P = _oBI24P = voptionbyitem.OBI24P;
				OBI25P = _oBI25P = voptionbyitem.OBI25P;
				OBI26P = _oBI26P = voptionbyitem.OBI26P;
				OBI27P = _oBI27P = voptionbyitem.OBI27P;
				OBI28P = _oBI28P = voptionbyitem.OBI28P;
				OBI29P = _oBI29P = voptionbyitem.OBI29P;
				OBI30P = _oBI30P = voptionbyitem.OBI30P;
				UnusedString = _unusedString = voptionbyitem.UnusedString;
				TU1 = _tU1 = voptionbyitem.TU1;
				TU2 = _tU2 = voptionbyitem.TU2;
				TU3 = _tU3 = voptionbyitem.TU3;
				TU4 = _tU4 = voptionbyitem.TU4;
				TU5 = _tU5 = voptionbyitem.TU5;
				TU6 = _tU6 = voptionbyitem.TU6;
				TU7 = _tU7 = voptionbyitem.TU7;
				TU8 = _tU8 = voptionbyitem.TU8;
				TU9 = _tU9 = voptionbyitem.TU9;
				TU10 = _tU10 = voptionbyitem.TU10;
				PrintPattern1 = _printPattern1 = voptionbyitem.PrintPattern1;
				PrintPattern2 = _printPattern2 = voptionbyitem.PrintPattern2;
				PrintPattern3 = _printPattern3 = voptionbyitem.PrintPattern3;
				PrintPattern4 = _printPattern4 = voptionbyitem.PrintPattern4;
				PrintPattern5 = _printPattern5 = voptionbyitem.PrintPattern5;
				PrintPattern6 = _printPattern6 = voptionbyitem.PrintPattern6;
				PrintPattern7 = _printPattern7 = voptionbyitem.PrintPattern7;
				PrintPattern8 = _printPattern8 = voptionbyitem.PrintPattern8;
				PrintPattern9 = _printPattern9 = voptionbyitem.PrintPattern9;
				PrintPattern10 = _printPattern10 = voptionbyitem.PrintPattern10;
				PrintPattern1Diag = _printPattern1Diag = voptionbyitem.PrintPattern1Diag;
				PrintPattern2Diag = _printPattern2Diag = voptionbyitem.PrintPattern2Diag;
				PrintPattern3Diag = _printPattern3Diag = voptionbyitem.PrintPattern3Diag;
				PrintPattern4Diag = _printPattern4Diag = voptionbyitem.PrintPattern4Diag;
				PrintPattern5Diag = _printPattern5Diag = voptionbyitem.PrintPattern5Diag;
				PrintPattern6Diag = _printPattern6Diag = voptionbyitem.PrintPattern6Diag;
				PrintPattern7Diag = _printPattern7Diag = voptionbyitem.PrintPattern7Diag;
				PrintPattern8Diag = _printPattern8Diag = voptionbyitem.PrintPattern8Diag;
				PrintPattern9Diag = _printPattern9Diag = voptionbyitem.PrintPattern9Diag;
				PrintPattern10Diag = _printPattern10Diag = voptionbyitem.PrintPattern10Diag;
				// Audit values are copied too. With clearPrimaryKey false, the copied
				// LastChangedDateTime becomes the token this copy's update is checked against.
				InsertedBy = _insertedBy = voptionbyitem.InsertedBy;
				InsertedDateTime = _insertedDateTime = voptionbyitem.InsertedDateTime;
				LastChangedBy = _lastChangedBy = voptionbyitem.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = voptionbyitem.LastChangedDateTime;
				 
				// invoke ModelBase OnInit process
				this.AddOnInit(isDefaultConstructor: false); 
			}
		}
		
		// constructor used by Get query SqlDataReader
		internal VOptionByItem(SqlDataReader rs) : this()
		{
			// Init fills properties and snapshot from the current reader row after this() has set
			// defaults. The caller must already have advanced the reader with Read and must have
			// selected with BASE_QUERY's column order.
			Init(rs);
			 
			// invoke ModelBase OnInit process
			this.AddOnInit(isDefaultConstructor: false);
		}
		
		/// <summary>
		/// Reads one row by fixed ordinal into both property and snapshot, so afterwards the
		/// instance has no pending changes. The reader constructor and Refresh both rely on this
		/// single column mapping. GetInt32, GetString, GetByte and GetDouble throw on a NULL column
		/// value, and those exceptions reach the callers' catch blocks.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Ordinals must equal each column's position in BASE_QUERY. For example, Print is the
			// seventh column selected and is therefore read at index 6.
			OptionByItemID = _optionByItemID = rs.GetInt32(0);
			ItemID = _itemID = rs.GetInt32(1);
			PlanID = _planID = rs.GetInt32(2);
			// String columns pass through Utilities.EvalStringIgnoreTab before being stored.
			// GetString rejects NULL, so a NULL in Option makes the whole load throw.
			Option = _option = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Item = _item = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			StandardCategory = _standardCategory = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			// Print is read as a single byte and converted with Utilities.ConvertType<bool>, with
			// false as the second argument. Every flag column below uses the same pattern, and a
			// column whose value is not a byte makes GetByte throw.
			Print = _print = Utilities.ConvertType<bool>(rs.GetByte(6), false);
			ProjectID = _projectID = rs.GetInt32(7);
			OptionCategoryID = _optionCategoryID = rs.GetInt32(8);
			// Double columns are read straight through GetDouble with no conversion, so their
			// database type must map to a .NET double.
			OBISTD = _oBISTD = rs.GetDouble(9);
			OBIA = _oBIA = rs.GetDouble(10);
			OBI1 = _oBI1 = rs.GetDouble(11);
			OBI2 = _oBI2 = rs.GetDouble(12);
			OBI3 = _oBI3 = rs.GetDouble(13);
			OBI4 = _oBI4 = rs.GetDouble(14);
			OBI5 = _oBI5 = rs.GetDouble(15);
			OBI6 = _oBI6 = rs.GetDouble(16);
			OBI7 = _oBI7 = rs.GetDouble(17);
			OBI8 = _oBI8 = rs.GetDouble(18);
			OBI9 = _oBI9 = rs.GetDouble(19);
			OBI10 = _oBI10 = rs.GetDouble(20);
			OBI11 = _oBI11 = rs.GetDouble(21);
			OBI12 = _oBI12 = rs.GetDouble(22);
			OBI13 = _oBI13 = rs.GetDouble(23);
			OBI14 = _oBI14 = rs.GetDouble(24);
			OBI15 = _oBI15 = rs.GetDouble(25);
			OBI16 = _oBI16 = rs.GetDouble(26);
			OBI17 = _oBI17 = rs.GetDouble(27);
			OBI18 = _oBI18 = rs.GetDouble(28);
			OBI19 = _oBI19 = rs.GetDouble(29);
			OBI20 = _oBI20 = rs.GetDouble(30);
			OBI21 = _oBI21 = rs.GetDouble(31);
			OBI22 = _oBI22 = rs.GetDouble(32);
			OBI23 = _oBI23 = rs.GetDouble(33);
			OBI24 = _oBI24 = rs.GetDouble(34);
			OBI25 = _oBI25 = rs.GetDouble(35);
			OBI26 = _oBI26 = rs.GetDouble(36);
			OBI27 = _oBI27 = rs.GetDouble(37);
			OBI28 = _oBI28 = rs.GetDouble(38);
			OBI29 = _oBI29 = rs.GetDouble(39);
			OBI30 = _oBI30 = rs.GetDouble(40);
			// Flags from PrintDiag through OBI30P occupy ordinals 41 to 74, in the same sequence
			// as the property declarations.
			PrintDiag = _printDiag = Utilities.ConvertType<bool>(rs.GetByte(41), false);
			OBIDdctStd = _oBIDdctStd = Utilities.ConvertType<bool>(rs.GetByte(42), false);
			OBISTDP = _oBISTDP = Utilities.ConvertType<bool>(rs.GetByte(43), false);
			OBIAP = _oBIAP = Utilities.ConvertType<bool>(rs.GetByte(44), false);
			OBI1P = _oBI1P = Utilities.ConvertType<bool>(rs.GetByte(45), false);
			OBI2P = _oBI2P = Utilities.ConvertType<bool>(rs.GetByte(46), false);
			OBI3P = _oBI3P = Utilities.ConvertType<bool>(rs.GetByte(47), false);
			OBI4P = _oBI4P = Utilities.ConvertType<bool>(rs.GetByte(48), false);
			OBI5P = _oBI5P = Utilities.ConvertType<bool>(rs.GetByte(49), false);
			OBI6P = _oBI6P = Utilities.ConvertType<bool>(rs.GetByte(50), false);
			OBI7P = _oBI7P = Utilities.ConvertType<bool>(rs.GetByte(51), false);
			OBI8P = _oBI8P = Utilities.ConvertType<bool>(rs.GetByte(52), false);
			OBI9P = _oBI9P = Utilities.ConvertType<bool>(rs.GetByte(53), false);
			OBI10P = _oBI10P = Utilities.ConvertType<bool>(rs.GetByte(54), false);
			OBI11P = _oBI11P = Utilities.ConvertType<bool>(rs.GetByte(55), false);
			OBI12P = _oBI12P = Utilities.ConvertType<bool>(rs.GetByte(56), false);
			OBI13P = _oBI13P = Utilities.ConvertType<bool>(rs.GetByte(57), false);
			OBI14P = _oBI14P = Utilities.ConvertType<bool>(rs.GetByte(58), false);
			OBI15P = _oBI15P = Utilities.ConvertType<bool>(rs.GetByte(59), false);
			OBI16P = _oBI16P = Utilities.ConvertType<bool>(rs.GetByte(60), false);
			OBI17P = _oBI17P = Utilities.ConvertType<bool>(rs.GetByte(61), false);
			OBI18P = _oBI18P = Utilities.ConvertType<bool>(rs.GetByte(62), false);
			OBI19P = _oBI19P = Utilities.ConvertType<bool>(rs.GetByte(63), false);
			OBI20P = _oBI20P = Utilities.ConvertType<bool>(rs.GetByte(64), false);
			OBI21P = _oBI21P = Utilities.ConvertType<bool>(rs.GetByte(65), false);
			OBI22P = _oBI22P = Utilities.ConvertType<bool>(rs.GetByte(66), false);
			OBI23P = _oBI23P = Utilities.ConvertType<bool>(rs.GetByte(67), false);
			OBI24P = _oBI24P = Utilities.ConvertType<bool>(rs.GetByte(68), false);
			OBI25P = _oBI25P = Utilities.ConvertType<bool>(rs.GetByte(69), false);
			OBI26P = _oBI26P = Utilities.ConvertType<bool>(rs.GetByte(70), false);
			OBI27P = _oBI27P = Utilities.ConvertType<bool>(rs.GetByte(71), false);
			OBI28P = _oBI28P = Utilities.ConvertType<bool>(rs.GetByte(72), false);
			OBI29P = _oBI29P = Utilities.ConvertType<bool>(rs.GetByte(73), false);
			OBI30P = _oBI30P = Utilities.ConvertType<bool>(rs.GetByte(74), false);
			// UnusedString sits at 75, between the flag block and TU1. TU1 to TU10 take 76 to 85,
			// and the PrintPattern and PrintPatternDiag flags take 86 to 105.
			UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(75));
			TU1 = _tU1 = rs.GetDouble(76);
			TU2 = _tU2 = rs.GetDouble(77);
			TU3 = _tU3 = rs.GetDouble(78);
			TU4 = _tU4 = rs.GetDouble(79);
			TU5 = _tU5 = rs.GetDouble(80);
			TU6 = _tU6 = rs.GetDouble(81);
			TU7 = _tU7 = rs.GetDouble(82);
			TU8 = _tU8 = rs.GetDouble(83);
			TU9 = _tU9 = rs.GetDouble(84);
			TU10 = _tU10 = rs.GetDouble(85);
			PrintPattern1 = _printPattern1 = Utilities.ConvertType<bool>(rs.GetByte(86), false);
			PrintPattern2 = _printPattern2 = Utilities.ConvertType<bool>(rs.GetByte(87), false);
			PrintPattern3 = _printPattern3 = Utilities.ConvertType<bool>(rs.GetByte(88), false);
			PrintPattern4 = _printPattern4 = Utilities.ConvertType<bool>(rs.GetByte(89), false);
			PrintPattern5 = _printPattern5 = Utilities.ConvertType<bool>(rs.GetByte(90), false);
			PrintPattern6 = _printPattern6 = Utilities.ConvertType<bool>(rs.GetByte(91), false);
			PrintPattern7 = _printPattern7 = Utilities.ConvertType<bool>(rs.GetByte(92), false);
			PrintPattern8 = _printPattern8 = Utilities.ConvertType<bool>(rs.GetByte(93), false);
			PrintPattern9 = _printPattern9 = Utilities.ConvertType<bool>(rs.GetByte(94), false);
			PrintPattern10 = _printPattern10 = Utilities.ConvertType<bool>(rs.GetByte(95), false);
			PrintPattern1Diag = _printPattern1Diag = Utilities.ConvertType<bool>(rs.GetByte(96), false);
			PrintPattern2Diag = _printPattern2Diag = Utilities.ConvertType<bool>(rs.GetByte(97), false);
			PrintPattern3Diag = _printPattern3Diag = Utilities.ConvertType<bool>(rs.GetByte(98), false);
			PrintPattern4Diag = _printPattern4Diag = Utilities.ConvertType<bool>(rs.GetByte(99), false);
			PrintPattern5Diag = _printPattern5Diag = Utilities.ConvertType<bool>(rs.GetByte(100), false);
			PrintPattern6Diag = _printPattern6Diag = Utilities.ConvertType<bool>(rs.GetByte(101), false);
			PrintPattern7Diag = _printPattern7Diag = Utilities.ConvertType<bool>(rs.GetByte(102), false);
			PrintPattern8Diag = _printPattern8Diag = Utilities.ConvertType<bool>(rs.GetByte(103), false);
			PrintPattern9Diag = _printPattern9Diag = Utilities.ConvertType<bool>(rs.GetByte(104), false);
			PrintPattern10Diag = _printPattern10Diag = Utilities.ConvertType<bool>(rs.GetByte(105), false);
			// Audit columns close the row: InsertedBy at 106, InsertedDateTime at 107,
			// LastChangedBy at 108 and LastChangedDateTime at 109.
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(106));
			// Dates are the only reads that hand the reader and ordinal to a helper.
			// SqlHelper.GetNullableDate returns DateTime?, so these two columns can yield null
			// where every other getter would throw.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 107);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(108));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 109);
		}

		/// <summary>
		/// Overwrites this instance's current values with another instance's, leaving the key and
		/// every snapshot field untouched. On a loaded instance the next Save writes the difference
		/// between the merged values and what was last loaded. For example, if only ItemID differs
		/// from its snapshot, the UPDATE sets just [ItemID]. AddOnInit(false) runs at the end even
		/// when the source is null.
		/// </summary>
		public void Merge(VOptionByItem voptionbyitem)
		{
			if (voptionbyitem != null)
			{
				// Copying starts at ItemID. OptionByItemID is not copied, so a merge never changes
				// which row Save targets.
				ItemID = voptionbyitem.ItemID;
				PlanID = voptionbyitem.PlanID;
				Option = voptionbyitem.Option;
				Item = voptionbyitem.Item;
				StandardCategory = voptionbyitem.StandardCategory;
				Print = voptionbyitem.Print;
				ProjectID = voptionbyitem.ProjectID;
				OptionCategoryID = voptionbyitem.OptionCategoryID;
				OBISTD = voptionbyitem.OBISTD;
				OBIA = voptionbyitem.OBIA;
				OBI1 = voptionbyitem.OBI1;
				OBI2 = voptionbyitem.OBI2;
				OBI3 = voptionbyitem.OBI3;
				OBI4 = voptionbyitem.OBI4;
				OBI5 = voptionbyitem.OBI5;
				OBI6 = voptionbyitem.OBI6;
				OBI7 = voptionbyitem.OBI7;
				OBI8 = voptionbyitem.OBI8;
				OBI9 = voptionbyitem.OBI9;
				OBI10 = voptionbyitem.OBI10;
				OBI11 = voptionbyitem.OBI11;
				OBI12 = voptionbyitem.OBI12;
				OBI13 = voptionbyitem.OBI13;
				OBI14 = voptionbyitem.OBI14;
				OBI15 = voptionbyitem.OBI15;
				OBI16 = voptionbyitem.OBI16;
				OBI17 = voptionbyitem.OBI17;
				OBI18 = voptionbyitem.OBI18;
				OBI19 = voptionbyitem.OBI19;
				OBI20 = voptionbyitem.OBI20;
				OBI21 = voptionbyitem.OBI21;
				OBI22 = voptionbyitem.OBI22;
				OBI23 = voptionbyitem.OBI23;
				OBI24 = voptionbyitem.OBI24;
				OBI25 = voptionbyitem.OBI25;
				OBI26 = voptionbyitem.OBI26;
				OBI27 = voptionbyitem.OBI27;
				OBI28 = voptionbyitem.OBI28;
				OBI29 = voptionbyitem.OBI29;
				OBI30 = voptionbyitem.OBI30;
				PrintDiag = voptionbyitem.PrintDiag;
				OBIDdctStd = voptionbyitem.OBIDdctStd;
				OBISTDP = voptionbyitem.OBISTDP;
				OBIAP = voptionbyitem.OBIAP;
				OBI1P = voptionbyitem.OBI1P;
				OBI2P = voptionbyitem.OBI2P;
				OBI3P = voptionbyitem.OBI3P;
				OBI4P = voptionbyitem.OBI4P;
				OBI5P = voptionbyitem.OBI5P;
				OBI6P = voptionbyitem.OBI6P;
				OBI7P = voptionbyitem.OBI7P;
				OBI8P = voptionbyitem.OBI8P;
				OBI9P = voptionbyitem.OBI9P;
				OBI10P = voptionbyitem.OBI10P;
				OBI11P = voptionbyitem.OBI11P;
				OBI12P = voptionbyitem.OBI12P;
				OBI13P = voptionbyitem.OBI13P;
				OBI14P = voptionbyitem.OBI14P;
				OBI15P = voptionbyitem.OBI15P;
				OBI16P = voptionbyitem.OBI16P;
				OBI17P = voptionbyitem.OBI17P;
				OBI18P = voptionbyitem.OBI18P;
				OBI19P = voptionbyitem.OBI19P;
				OBI20P = voptionbyitem.OBI20P;
				OBI21P = voptionbyitem.OBI21P;
				OBI22P = voptionbyitem.OBI22P;
				OBI23P = voptionbyitem.OBI23P;
				OBI24P = voptionbyitem.OBI24P;
				OBI25P = voptionbyitem.OBI25P;
				OBI26P = voptionbyitem.OBI26P;
				OBI27P = voptionbyitem.OBI27P;
				OBI28P = voptionbyitem.OBI28P;
				OBI29P = voptionbyitem.OBI29P;
				OBI30P = voptionbyitem.OBI30P;
				UnusedString = voptionbyitem.UnusedString;
				TU1 = voptionbyitem.TU1;
				TU2 = voptionbyitem.TU2;
				TU3 = voptionbyitem.TU3;
				TU4 = voptionbyitem.TU4;
				TU5 = voptionbyitem.TU5;
				TU6 = voptionbyitem.TU6;
				TU7 = voptionbyitem.TU7;
				TU8 = voptionbyitem.TU8;
				TU9 = voptionbyitem.TU9;
				TU10 = voptionbyitem.TU10;
				PrintPattern1 = voptionbyitem.PrintPattern1;
				PrintPattern2 = voptionbyitem.PrintPattern2;
				PrintPattern3 = voptionbyitem.PrintPattern3;
				PrintPattern4 = voptionbyitem.PrintPattern4;
				PrintPattern5 = voptionbyitem.PrintPattern5;
				PrintPattern6 = voptionbyitem.PrintPattern6;
				PrintPattern7 = voptionbyitem.PrintPattern7;
				PrintPattern8 = voptionbyitem.PrintPattern8;
				PrintPattern9 = voptionbyitem.PrintPattern9;
				PrintPattern10 = voptionbyitem.PrintPattern10;
				PrintPattern1Diag = voptionbyitem.PrintPattern1Diag;
				PrintPattern2Diag = voptionbyitem.PrintPattern2Diag;
				PrintPattern3Diag = voptionbyitem.PrintPattern3Diag;
				PrintPattern4Diag = voptionbyitem.PrintPattern4Diag;
				PrintPattern5Diag = voptionbyitem.PrintPattern5Diag;
				PrintPattern6Diag = voptionbyitem.PrintPattern6Diag;
				PrintPattern7Diag = voptionbyitem.PrintPattern7Diag;
				PrintPattern8Diag = voptionbyitem.PrintPattern8Diag;
				PrintPattern9Diag = voptionbyitem.PrintPattern9Diag;
				PrintPattern10Diag = voptionbyitem.PrintPattern10Diag;
				// Audit values are copied into the properties as well. Because Save's concurrency
				// condition reads the LastChangedDateTime property, after a merge the update is
				// guarded by the source's timestamp instead of the one this instance loaded.
				InsertedBy = voptionbyitem.InsertedBy;
				InsertedDateTime = voptionbyitem.InsertedDateTime;
				LastChangedBy = voptionbyitem.LastChangedBy;
				LastChangedDateTime = voptionbyitem.LastChangedDateTime;
			}
			 
			// invoke ModelBase OnInit process
			this.AddOnInit(isDefaultConstructor: false);
		}

		#region Attributes and Table Definition
		///<summary>
		///OptionByItemID
		///</summary>
		public int OptionByItemID { get; internal set; } // OptionByItemID (Primary key)
		/// <summary>
		/// Current values. Public setters let callers edit freely, and nothing reaches the database
		/// until Save compares each one with its snapshot field. OptionByItemID above has an
		/// internal setter, so only code in the same assembly can change the key.
		/// </summary>
		public int ItemID { get; set; } // ItemID
		public int PlanID { get; set; } // PlanID
		/// <summary>
		/// These length notes match the sizes Save uses when binding the VarChar parameters: 50 for
		/// Option and Item, 30 for StandardCategory.
		/// </summary>
		public string Option { get; set; } // Option (length: 50)
		public string Item { get; set; } // Item (length: 50)
		public string StandardCategory { get; set; } // StandardCategory (length: 30)
		public bool Print { get; set; } // Print
		public int ProjectID { get; set; } // ProjectID
		public int OptionCategoryID { get; set; } // OptionCategoryID
		public double OBISTD { get; set; } // OBISTD
		public double OBIA { get; set; } // OBIA
		public double OBI1 { get; set; } // OBI1
		public double OBI2 { get; set; } // OBI2
		public double OBI3 { get; set; } // OBI3
		public double OBI4 { get; set; } // OBI4
		public double OBI5 { get; set; } // OBI5
		public double OBI6 { get; set; } // OBI6
		public double OBI7 { get; set; } // OBI7
		public double OBI8 { get; set; } // OBI8
		public double OBI9 { get; set; } // OBI9
		public double OBI10 { get; set; } // OBI10
		public double OBI11 { get; set; } // OBI11
		public double OBI12 { get; set; } // OBI12
		public double OBI13 { get; set; } // OBI13
		public double OBI14 { get; set; } // OBI14
		public double OBI15 { get; set; } // OBI15
		public double OBI16 { get; set; } // OBI16
		public double OBI17 { get; set; } // OBI17
		public double OBI18 { get; set; } // OBI18
		public double OBI19 { get; set; } // OBI19
		public double OBI20 { get; set; } // OBI20
		public double OBI21 { get; set; } // OBI21
		public double OBI22 { get; set; } // OBI22
		public double OBI23 { get; set; } // OBI23
		public double OBI24 { get; set; } // OBI24
		public double OBI25 { get; set; } // OBI25
		public double OBI26 { get; set; } // OBI26
		public double OBI27 { get; set; } // OBI27
		public double OBI28 { get; set; } // OBI28
		public double OBI29 { get; set; } // OBI29
		public double OBI30 { get; set; } // OBI30
		public bool PrintDiag { get; set; } // PrintDiag
		public bool OBIDdctStd { get; set; } // OBIDdctStd
		public bool OBISTDP { get; set; } // OBISTDP
		public bool OBIAP { get; set; } // OBIAP
		public bool OBI1P { get; set; } // OBI1P
		public bool OBI2P { get; set; } // OBI2P
		public bool OBI3P { get; set; } // OBI3P
		public bool OBI4P { get; set; } // OBI4P
		public bool OBI5P { get; set; } // OBI5P
		public bool OBI6P { get; set; } // OBI6P
		public bool OBI7P { get; set; } // OBI7P
		public bool OBI8P { get; set; } // OBI8P
		public bool OBI9P { get; set; } // OBI9P
		public bool OBI10P { get; set; } // OBI10P
		public bool OBI11P { get; set; } // OBI11P
		public bool OBI12P { get; set; } // OBI12P
		public bool OBI13P { get; set; } // OBI13P
		public bool OBI14P { get; set; } // OBI14P
		public bool OBI15P { get; set; } // OBI15P
		public bool OBI16P { get; set; } // OBI16P
		public bool OBI17P { get; set; } // OBI17P
		public bool OBI18P { get; set; } // OBI18P
		public bool OBI19P { get; set; } // OBI19P
		public bool OBI20P { get; set; } // OBI20P
		public bool OBI21P { get; set; } // OBI21P
		public bool OBI22P { get; set; } // OBI22P
		public bool OBI23P { get; set; } // OBI23P
		public bool OBI24P { get; set; } // OBI24P
		public bool OBI25P { get; set; } // OBI25P
		public bool OBI26P { get; set; } // OBI26P
		public bool OBI27P { get; set; } // OBI27P
		public bool OBI28P { get; set; } // OBI28P
		public bool OBI29P { get; set; } // OBI29P
		public bool OBI30P { get; set; } // OBI30P
		public string UnusedString { get; set; } // UnusedString (length: 1)
		public double TU1 { get; set; } // TU1
		public double TU2 { get; set; } // TU2
		public double TU3 { get; set; } // TU3
		public double TU4 { get; set; } // TU4
		public double TU5 { get; set; } // TU5
		public double TU6 { get; set; } // TU6
		public double TU7 { get; set; } // TU7
		public double TU8 { get; set; } // TU8
		public double TU9 { get; set; } // TU9
		public double TU10 { get; set; } // TU10
		public bool PrintPattern1 { get; set; } // PrintPattern1
		public bool PrintPattern2 { get; set; } // PrintPattern2
		public bool PrintPattern3 { get; set; } // PrintPattern3
		public bool PrintPattern4 { get; set; } // PrintPattern4
		public bool PrintPattern5 { get; set; } // PrintPattern5
		public bool PrintPattern6 { get; set; } // PrintPattern6
		public bool PrintPattern7 { get; set; } // PrintPattern7
		public bool PrintPattern8 { get; set; } // PrintPattern8
		public bool PrintPattern9 { get; set; } // PrintPattern9
		public bool PrintPattern10 { get; set; } // PrintPattern10
		public bool PrintPattern1Diag { get; set; } // PrintPattern1Diag
		public bool PrintPattern2Diag { get; set; } // PrintPattern2Diag
		public bool PrintPattern3Diag { get; set; } // PrintPattern3Diag
		public bool PrintPattern4Diag { get; set; } // PrintPattern4Diag
		public bool PrintPattern5Diag { get; set; } // PrintPattern5Diag
		public bool PrintPattern6Diag { get; set; } // PrintPattern6Diag
		public bool PrintPattern7Diag { get; set; } // PrintPattern7Diag
		public bool PrintPattern8Diag { get; set; } // PrintPattern8Diag
		public bool PrintPattern9Diag { get; set; } // PrintPattern9Diag
		public bool PrintPattern10Diag { get; set; } // PrintPattern10Diag
		/// <summary>
		/// Audit properties have internal setters, so code outside the assembly can read but not
		/// set them. Within this class they are written only by constructors, Init, Merge,
		/// ResetFromCached and Delete.
		/// </summary>
		public string InsertedBy { get; internal set; } // InsertedBy (length: 100)
		public DateTime? InsertedDateTime { get; internal set; } // InsertedDateTime
		public string LastChangedBy { get; internal set; } // LastChangedBy (length: 100)
		public DateTime? LastChangedDateTime { get; internal set; } // LastChangedDateTime
		#endregion

		#region Get by PK
		/// <summary>
		/// Get record for VOptionByItem for this instance using the stored OptionByItemID
		/// </summary>
		public override bool Refresh()
		{
			// Reloads this instance's row by its current OptionByItemID and returns true only when
			// a row was read. With no matching row it returns false and leaves every property and
			// snapshot as they were. On any exception it logs and returns false. Save calls it
			// after each successful write to pick up the audit columns, without checking its
			// result.
			bool retVal = false;

			try
			{
				// The command comes from DbLogon.SqlCommand and is disposed when the using block
				// ends. The reader is disposed by the inner using before that.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Appends the key filter to BASE_QUERY, relying on its trailing space. The key
					// travels as a parameter, not as text in the SQL.
					cmd.CommandText = BASE_QUERY + "WHERE [OptionByItemID]=@OptionByItemID";
					SqlHelper.AddWithValue(cmd, "@OptionByItemID", OptionByItemID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row returned is used.
						if (rs.Read())
						{
							// Init overwrites both properties and snapshot, so unsaved edits are
							// discarded and the instance again reports no changes.
							Init(rs);
							retVal = true;
						}
					}
				}
			}
			catch (Exception exc)
			{
				// Errors, including a NULL read by a typed getter or any database failure, are
				// logged and folded into a false result. Nothing is rethrown.
				LOG.Error(exc);
				retVal = false;
			}

			return retVal;
		}
		#endregion

		#region Get Single Instance
		/// <summary>
		/// Return single instance of VOptionByItem if it is found; otherwise, return null.
		/// </summary>
		public static VOptionByItem Get(int OptionByItemID)
		{
			// Static lookup by key. It returns a fully loaded instance, or null both when no row
			// matches and when any exception occurs, so a null result does not tell the caller
			// which case happened.
			VOptionByItem retVal = null;
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [OptionByItemID]=@OptionByItemID";
					SqlHelper.AddWithValue(cmd, "@OptionByItemID", OptionByItemID);
					
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs this(), Init and then AddOnInit(false),
							// so the returned object's snapshot equals its properties.
							retVal = new VOptionByItem(rs);
						}
					}
				}
			}
			catch(Exception exc)
			{
				LOG.Error(exc);
				retVal = null;
			}

			return retVal;
		}
		#endregion

		#region Get Multiple Instances
		/// <summary>
		/// Returns a list of VOptionByItem instances for each element of OptionByItemID that exists.
		/// </summary>
		public static List<VOptionByItem> Get(List<int> OptionByItemID)
		{
			// Loads every row whose key is in the given list. Rows arrive in the reader's order,
			// which without an ORDER BY is not tied to the input order, and keys with no row are
			// simply absent. On any exception the partial list is discarded and an empty list
			// returned, so one unreadable row empties the whole result.
			List<VOptionByItem> retVal = new List<VOptionByItem>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Only the WHERE keyword is appended here. The condition is left to
					// SqlHelper.AddSqlInClause, which receives the command, "@Param", the column
					// name and the list.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[OptionByItemID]", OptionByItemID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes a separate instance through the reader constructor,
							// with its own snapshot.
							retVal.Add(new VOptionByItem(rs));
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				retVal = new List<VOptionByItem>();
			}

			return retVal;
		}
		#endregion

		#region Restore Cached Values
		/// <summary>
		/// Undoes unsaved edits by copying every snapshot field back onto its property, including
		/// the key and the audit values. After a Save whose Refresh succeeded, this returns to the
		/// stored state; after Merge, it discards everything merged in.
		/// </summary>
		public void ResetFromCached()
		{
			// The key is restored as well. After a successful Delete, which zeroed the snapshot
			// key, the instance therefore stays unsaved.
			OptionByItemID = _optionByItemID;
			ItemID = _itemID;
			PlanID = _planID;
			Option = _option;
			Item = _item;
			StandardCategory = _standardCategory;
			Print = _print;
			ProjectID = _projectID;
			OptionCategoryID = _optionCategoryID;
			OBISTD = _oBISTD;
			OBIA = _oBIA;
			OBI1 = _oBI1;
			OBI2 = _oBI2;
			OBI3 = _oBI3;
			OBI4 = _oBI4;
			OBI5 = _oBI5;
			OBI6 = _oBI6;
			OBI7 = _oBI7;
			OBI8 = _oBI8;
			OBI9 = _oBI9;
			OBI10 = _oBI10;
			OBI11 = _oBI11;
			OBI12 = _oBI12;
			OBI13 = _oBI13;
			OBI14 = _oBI14;
			OBI15 = _oBI15;
			OBI16 = _oBI16;
			OBI17 = _oBI17;
			OBI18 = _oBI18;
			OBI19 = _oBI19;
			OBI20 = _oBI20;
			OBI21 = _oBI21;
			OBI22 = _oBI22;
			OBI23 = _oBI23;
			OBI24 = _oBI24;
			OBI25 = _oBI25;
			OBI26 = _oBI26;
			OBI27 = _oBI27;
			OBI28 = _oBI28;
			OBI29 = _oBI29;
			OBI30 = _oBI30;
			PrintDiag = _printDiag;
			OBIDdctStd = _oBIDdctStd;
			OBISTDP = _oBISTDP;
			OBIAP = _oBIAP;
			OBI1P = _oBI1P;
			OBI2P = _oBI2P;
			OBI3P = _oBI3P;
			OBI4P = _oBI4P;
			OBI5P = _oBI5P;
			OBI6P = _oBI6P;
			OBI7P = _oBI7P;
			OBI8P = _oBI8P;
			OBI9P = _oBI9P;
			OBI10P = _oBI10P;
			OBI11P = _oBI11P;
			OBI12P = _oBI12P;
			OBI13P = _oBI13P;
			OBI14P = _oBI14P;
			OBI15P = _oBI15P;
			OBI16P = _oBI16P;
			OBI17P = _oBI17P;
			OBI18P = _oBI18P;
			OBI19P = _oBI19P;
			OBI20P = _oBI20P;
			OBI21P = _oBI21P;
			OBI22P = _oBI22P;
			OBI23P = _oBI23P;
			OBI24P = _oBI24P;
			OBI25P = _oBI25P;
			OBI26P = _oBI26P;
			OBI27P = _oBI27P;
			OBI28P = _oBI28P;
			OBI29P = _oBI29P;
			OBI30P = _oBI30P;
			UnusedString = _unusedString;
			TU1 = _tU1;
			TU2 = _tU2;
			TU3 = _tU3;
			TU4 = _tU4;
			TU5 = _tU5;
			TU6 = _tU6;
			TU7 = _tU7;
			TU8 = _tU8;
			TU9 = _tU9;
			TU10 = _tU10;
			PrintPattern1 = _printPattern1;
			PrintPattern2 = _printPattern2;
			PrintPattern3 = _printPattern3;
			PrintPattern4 = _printPattern4;
			PrintPattern5 = _printPattern5;
			PrintPattern6 = _printPattern6;
			PrintPattern7 = _printPattern7;
			PrintPattern8 = _printPattern8;
			PrintPattern9 = _printPattern9;
			PrintPattern10 = _printPattern10;
			PrintPattern1Diag = _printPattern1Diag;
			PrintPattern2Diag = _printPattern2Diag;
			PrintPattern3Diag = _printPattern3Diag;
			PrintPattern4Diag = _printPattern4Diag;
			PrintPattern5Diag = _printPattern5Diag;
			PrintPattern6Diag = _printPattern6Diag;
			PrintPattern7Diag = _printPattern7Diag;
			PrintPattern8Diag = _printPattern8Diag;
			PrintPattern9Diag = _printPattern9Diag;
			PrintPattern10Diag = _printPattern10Diag;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		#region Object Operations
		/// <summary>
		/// An instance counts as stored solely because its key is non-zero. Nothing here checks
		/// that the row still exists, so a key from Get, or from a copy made with clearPrimaryKey
		/// false, routes Save to UPDATE.
		/// </summary>
		public override bool ExistsInDatabase { get { return OptionByItemID != 0; } }
		/// <summary>
		/// The exact negation of ExistsInDatabase, so a key of 0 always means Save will INSERT.
		/// </summary>
		public override bool IsInsert => !ExistsInDatabase;
		/// <summary>
		/// The key as text: "42" for OptionByItemID 42, and "0" for an instance not yet saved.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return OptionByItemID.ToString();
			}
		}
		/// <summary>
		/// Same text as ToString, the table name.
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Writes the instance: UPDATE when the key is non-zero, INSERT otherwise. Each branch
		/// creates an OperationResponseList, runs PreSave, validates unless skipValidation is true,
		/// and writes only if retVal.IsError is false. After a successful write, Refresh reloads
		/// the row, and PostSave runs whenever the write step was reached. Exceptions are logged
		/// and added to the returned list rather than thrown, so callers must inspect the result.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch creates it; the catch block checks for that case.
			OperationResponseList retVal = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					#region Update
					if (ExistsInDatabase)
					{
						// Update branch. The response is created before PreSave, which receives
						// it. Validation runs after PreSave, so the values PreSave leaves are the
						// ones validated.
						retVal = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						
						PreSave(retVal, skipValidation);
						
						// With skipValidation true no validator is built, and retVal.Validation
						// stays as the constructor left it.
						if (!skipValidation)
						{
							validator = GetDataValidator();
							retVal.Validation = validator.Validate(ModelOperation.Update);
						}

						// retVal.IsError decides whether anything is written. When it is true,
						// neither the UPDATE nor PostSave runs.
						if (!retVal.IsError)
						{
							// first controls the comma between SET items, and hasChanges records
							// whether any column was added. Both are shared across all the
							// comparisons below.
							bool first = true, hasChanges = false;

							// The SET list is built up one column at a time. Example: if only
							// PlanID and Print differ from their snapshots and LastChangedDateTime
							// has a value, the final text is UPDATE [dbo].[VOptionByItem] SET
							// [PlanID]=@PlanID,[Print]=@Print WHERE
							// [OptionByItemID]=@OptionByItemID AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText =
								"UPDATE [dbo].[VOptionByItem] SET ";
							
							// Each column is included only when its property differs from its
							// snapshot field. OptionByItemID and the audit columns have no such
							// test, so an UPDATE never sets them.
							if (ItemID != _itemID)
							{
								// A comma is placed before every item except the first one
								// appended, whichever column that turns out to be.
								cmd.CommandText += ((first == false) ? "," : "") + "[ItemID]=@ItemID";
								// Non-string columns are bound through the value-only AddWithValue
								// overload. Parameter names must match the placeholders in the
								// appended text.
								SqlHelper.AddWithValue(cmd, "@ItemID", ItemID); 
								hasChanges = true;
								first = false;
							}

							if (PlanID != _planID)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PlanID]=@PlanID";
								SqlHelper.AddWithValue(cmd, "@PlanID", PlanID); 
								hasChanges = true;
								first = false;
							}

							// Strings compare by value with !=, so only real text changes count.
							// Null and empty string count as different values here.
							if (Option != _option)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[Option]=@Option";
								// Strings are bound with an explicit VarChar type and their size
								// constant, after passing through EvalSqlString with the arguments
								// false and true.
								SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option)); 
								hasChanges = true;
								first = false;
							}

							if (Item != _item)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[Item]=@Item";
								SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item)); 
								hasChanges = true;
								first = false;
							}

							if (StandardCategory != _standardCategory)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[StandardCategory]=@StandardCategory";
								SqlHelper.AddWithValue(cmd, "@StandardCategory", SqlDbType.VarChar, STANDARDCATEGORY_SIZE, EvalSqlString(false, true, StandardCategory)); 
								hasChanges = true;
								first = false;
							}

							if (Print != _print)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[Print]=@Print";
								SqlHelper.AddWithValue(cmd, "@Print", Print); 
								hasChanges = true;
								first = false;
							}

							if (ProjectID != _projectID)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[ProjectID]=@ProjectID";
								SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID); 
								hasChanges = true;
								first = false;
							}

							if (OptionCategoryID != _optionCategoryID)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OptionCategoryID]=@OptionCategoryID";
								SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID); 
								hasChanges = true;
								first = false;
							}

							// Doubles are compared exactly, so any difference, however small, adds
							// the column. A NaN property compares unequal even to a NaN snapshot
							// and is therefore always included.
							if (OBISTD != _oBISTD)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBISTD]=@OBISTD";
								SqlHelper.AddWithValue(cmd, "@OBISTD", OBISTD); 
								hasChanges = true;
								first = false;
							}

							if (OBIA != _oBIA)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBIA]=@OBIA";
								SqlHelper.AddWithValue(cmd, "@OBIA", OBIA); 
								hasChanges = true;
								first = false;
							}

							if (OBI1 != _oBI1)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI1]=@OBI1";
								SqlHelper.AddWithValue(cmd, "@OBI1", OBI1); 
								hasChanges = true;
								first = false;
							}

							if (OBI2 != _oBI2)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI2]=@OBI2";
								SqlHelper.AddWithValue(cmd, "@OBI2", OBI2); 
								hasChanges = true;
								first = false;
							}

							if (OBI3 != _oBI3)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI3]=@OBI3";
								SqlHelper.AddWithValue(cmd, "@OBI3", OBI3); 
								hasChanges = true;
								first = false;
							}

							if (OBI4 != _oBI4)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI4]=@OBI4";
								SqlHelper.AddWithValue(cmd, "@OBI4", OBI4); 
								hasChanges = true;
								first = false;
							}

							if (OBI5 != _oBI5)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI5]=@OBI5";
								SqlHelper.AddWithValue(cmd, "@OBI5", OBI5); 
								hasChanges = true;
								first = false;
							}

							if (OBI6 != _oBI6)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI6]=@OBI6";
								SqlHelper.AddWithValue(cmd, "@OBI6", OBI6); 
								hasChanges = true;
								first = false;
							}

							if (OBI7 != _oBI7)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI7]=@OBI7";
								SqlHelper.AddWithValue(cmd, "@OBI7", OBI7); 
								hasChanges = true;
								first = false;
							}

							if (OBI8 != _oBI8)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI8]=@OBI8";
								SqlHelper.AddWithValue(cmd, "@OBI8", OBI8); 
								hasChanges = true;
								first = false;
							}

							if (OBI9 != _oBI9)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI9]=@OBI9";
								SqlHelper.AddWithValue(cmd, "@OBI9", OBI9); 
								hasChanges = true;
								first = false;
							}

							if (OBI10 != _oBI10)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI10]=@OBI10";
								SqlHelper.AddWithValue(cmd, "@OBI10", OBI10); 
								hasChanges = true;
								first = false;
							}

							if (OBI11 != _oBI11)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI11]=@OBI11";
								SqlHelper.AddWithValue(cmd, "@OBI11", OBI11); 
								hasChanges = true;
								first = false;
							}

							if (OBI12 != _oBI12)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI12]=@OBI12";
								SqlHelper.AddWithValue(cmd, "@OBI12", OBI12); 
								hasChanges = true;
								first = false;
							}

							if (OBI13 != _oBI13)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI13]=@OBI13";
								SqlHelper.AddWithValue(cmd, "@OBI13", OBI13); 
								hasChanges = true;
								first = false;
							}

							if (OBI14 != _oBI14)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI14]=@OBI14";
								SqlHelper.AddWithValue(cmd, "@OBI14", OBI14); 
								hasChanges = true;
								first = false;
							}

							if (OBI15 != _oBI15)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI15]=@OBI15";
								SqlHelper.AddWithValue(cmd, "@OBI15", OBI15); 
								hasChanges = true;
								first = false;
							}

							if (OBI16 != _oBI16)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI16]=@OBI16";
								SqlHelper.AddWithValue(cmd, "@OBI16", OBI16); 
								hasChanges = true;
								first = false;
							}

							if (OBI17 != _oBI17)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI17]=@OBI17";
								SqlHelper.AddWithValue(cmd, "@OBI17", OBI17); 
								hasChanges = true;
								first = false;
							}

							if (OBI18 != _oBI18)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI18]=@OBI18";
								SqlHelper.AddWithValue(cmd, "@OBI18", OBI18); 
								hasChanges = true;
								first = false;
							}

							if (OBI19 != _oBI19)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI19]=@OBI19";
								SqlHelper.AddWithValue(cmd, "@OBI19", OBI19); 
								hasChanges = true;
								first = false;
							}

							if (OBI20 != _oBI20)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI20]=@OBI20";
								SqlHelper.AddWithValue(cmd, "@OBI20", OBI20); 
								hasChanges = true;
								first = false;
							}

							if (OBI21 != _oBI21)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI21]=@OBI21";
								SqlHelper.AddWithValue(cmd, "@OBI21", OBI21); 
								hasChanges = true;
								first = false;
							}

							if (OBI22 != _oBI22)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI22]=@OBI22";
								SqlHelper.AddWithValue(cmd, "@OBI22", OBI22); 
								hasChanges = true;
								first = false;
							}

							if (OBI23 != _oBI23)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI23]=@OBI23";
								SqlHelper.AddWithValue(cmd, "@OBI23", OBI23); 
								hasChanges = true;
								first = false;
							}

							if (OBI24 != _oBI24)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI24]=@OBI24";
								SqlHelper.AddWithValue(cmd, "@OBI24", OBI24); 
								hasChanges = true;
								first = false;
							}

							if (OBI25 != _oBI25)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI25]=@OBI25";
								SqlHelper.AddWithValue(cmd, "@OBI25", OBI25); 
								hasChanges = true;
								first = false;
							}

							if (OBI26 != _oBI26)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI26]=@OBI26";
								SqlHelper.AddWithValue(cmd, "@OBI26", OBI26); 
								hasChanges = true;
								first = false;
							}

							if (OBI27 != _oBI27)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI27]=@OBI27";
								SqlHelper.AddWithValue(cmd, "@OBI27", OBI27); 
								hasChanges = true;
								first = false;
							}

							if (OBI28 != _oBI28)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI28]=@OBI28";
								SqlHelper.AddWithValue(cmd, "@OBI28", OBI28); 
								hasChanges = true;
								first = false;
							}

							if (OBI29 != _oBI29)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI29]=@OBI29";
								SqlHelper.AddWithValue(cmd, "@OBI29", OBI29); 
								hasChanges = true;
								first = false;
							}

							if (OBI30 != _oBI30)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI30]=@OBI30";
								SqlHelper.AddWithValue(cmd, "@OBI30", OBI30); 
								hasChanges = true;
								first = false;
							}

							// Flag columns are compared and bound as bool, although Init reads
							// them from the reader as bytes and converts them.
							if (PrintDiag != _printDiag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintDiag]=@PrintDiag";
								SqlHelper.AddWithValue(cmd, "@PrintDiag", PrintDiag); 
								hasChanges = true;
								first = false;
							}

							if (OBIDdctStd != _oBIDdctStd)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBIDdctStd]=@OBIDdctStd";
								SqlHelper.AddWithValue(cmd, "@OBIDdctStd", OBIDdctStd); 
								hasChanges = true;
								first = false;
							}

							if (OBISTDP != _oBISTDP)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBISTDP]=@OBISTDP";
								SqlHelper.AddWithValue(cmd, "@OBISTDP", OBISTDP); 
								hasChanges = true;
								first = false;
							}

							if (OBIAP != _oBIAP)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBIAP]=@OBIAP";
								SqlHelper.AddWithValue(cmd, "@OBIAP", OBIAP); 
								hasChanges = true;
								first = false;
							}

							if (OBI1P != _oBI1P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI1P]=@OBI1P";
								SqlHelper.AddWithValue(cmd, "@OBI1P", OBI1P); 
								hasChanges = true;
								first = false;
							}

							if (OBI2P != _oBI2P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI2P]=@OBI2P";
								SqlHelper.AddWithValue(cmd, "@OBI2P", OBI2P); 
								hasChanges = true;
								first = false;
							}

							if (OBI3P != _oBI3P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI3P]=@OBI3P";
								SqlHelper.AddWithValue(cmd, "@OBI3P", OBI3P); 
								hasChanges = true;
								first = false;
							}

							if (OBI4P != _oBI4P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI4P]=@OBI4P";
								SqlHelper.AddWithValue(cmd, "@OBI4P", OBI4P); 
								hasChanges = true;
								first = false;
							}

							if (OBI5P != _oBI5P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI5P]=@OBI5P";
								SqlHelper.AddWithValue(cmd, "@OBI5P", OBI5P); 
								hasChanges = true;
								first = false;
							}

							if (OBI6P != _oBI6P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI6P]=@OBI6P";
								SqlHelper.AddWithValue(cmd, "@OBI6P", OBI6P); 
								hasChanges = true;
								first = false;
							}

							if (OBI7P != _oBI7P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI7P]=@OBI7P";
								SqlHelper.AddWithValue(cmd, "@OBI7P", OBI7P); 
								hasChanges = true;
								first = false;
							}

							if (OBI8P != _oBI8P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI8P]=@OBI8P";
								SqlHelper.AddWithValue(cmd, "@OBI8P", OBI8P); 
								hasChanges = true;
								first = false;
							}

							if (OBI9P != _oBI9P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI9P]=@OBI9P";
								SqlHelper.AddWithValue(cmd, "@OBI9P", OBI9P); 
								hasChanges = true;
								first = false;
							}

							if (OBI10P != _oBI10P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI10P]=@OBI10P";
								SqlHelper.AddWithValue(cmd, "@OBI10P", OBI10P); 
								hasChanges = true;
								first = false;
							}

							if (OBI11P != _oBI11P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI11P]=@OBI11P";
								SqlHelper.AddWithValue(cmd, "@OBI11P", OBI11P); 
								hasChanges = true;
								first = false;
							}

							if (OBI12P != _oBI12P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI12P]=@OBI12P";
								SqlHelper.AddWithValue(cmd, "@OBI12P", OBI12P); 
								hasChanges = true;
								first = false;
							}

							if (OBI13P != _oBI13P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI13P]=@OBI13P";
								SqlHelper.AddWithValue(cmd, "@OBI13P", OBI13P); 
								hasChanges = true;
								first = false;
							}

							if (OBI14P != _oBI14P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI14P]=@OBI14P";
								SqlHelper.AddWithValue(cmd, "@OBI14P", OBI14P); 
								hasChanges = true;
								first = false;
							}

							if (OBI15P != _oBI15P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI15P]=@OBI15P";
								SqlHelper.AddWithValue(cmd, "@OBI15P", OBI15P); 
								hasChanges = true;
								first = false;
							}

							if (OBI16P != _oBI16P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI16P]=@OBI16P";
								SqlHelper.AddWithValue(cmd, "@OBI16P", OBI16P); 
								hasChanges = true;
								first = false;
							}

							if (OBI17P != _oBI17P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI17P]=@OBI17P";
								SqlHelper.AddWithValue(cmd, "@OBI17P", OBI17P); 
								hasChanges = true;
								first = false;
							}

							if (OBI18P != _oBI18P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI18P]=@OBI18P";
								SqlHelper.AddWithValue(cmd, "@OBI18P", OBI18P); 
								hasChanges = true;
								first = false;
							}

							if (OBI19P != _oBI19P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI19P]=@OBI19P";
								SqlHelper.AddWithValue(cmd, "@OBI19P", OBI19P); 
								hasChanges = true;
								first = false;
							}

							if (OBI20P != _oBI20P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI20P]=@OBI20P";
								SqlHelper.AddWithValue(cmd, "@OBI20P", OBI20P); 
								hasChanges = true;
								first = false;
							}

							if (OBI21P != _oBI21P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI21P]=@OBI21P";
								SqlHelper.AddWithValue(cmd, "@OBI21P", OBI21P); 
								hasChanges = true;
								first = false;
							}

							if (OBI22P != _oBI22P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI22P]=@OBI22P";
								SqlHelper.AddWithValue(cmd, "@OBI22P", OBI22P); 
								hasChanges = true;
								first = false;
							}

							if (OBI23P != _oBI23P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI23P]=@OBI23P";
								SqlHelper.AddWithValue(cmd, "@OBI23P", OBI23P); 
								hasChanges = true;
								first = false;
							}

							if (OBI24P != _oBI24P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI24P]=@OBI24P";
								SqlHelper.AddWithValue(cmd, "@OBI24P", OBI24P); 
								hasChanges = true;
								first = false;
							}

							if (OBI25P != _oBI25P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI25P]=@OBI25P";
								SqlHelper.AddWithValue(cmd, "@OBI25P", OBI25P); 
								hasChanges = true;
								first = false;
							}

							if (OBI26P != _oBI26P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI26P]=@OBI26P";
								SqlHelper.AddWithValue(cmd, "@OBI26P", OBI26P); 
								hasChanges = true;
								first = false;
							}

							if (OBI27P != _oBI27P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI27P]=@OBI27P";
								SqlHelper.AddWithValue(cmd, "@OBI27P", OBI27P); 
								hasChanges = true;
								first = false;
							}

							if (OBI28P != _oBI28P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI28P]=@OBI28P";
								SqlHelper.AddWithValue(cmd, "@OBI28P", OBI28P); 
								hasChanges = true;
								first = false;
							}

							if (OBI29P != _oBI29P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI29P]=@OBI29P";
								SqlHelper.AddWithValue(cmd, "@OBI29P", OBI29P); 
								hasChanges = true;
								first = false;
							}

							if (OBI30P != _oBI30P)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[OBI30P]=@OBI30P";
								SqlHelper.AddWithValue(cmd, "@OBI30P", OBI30P); 
								hasChanges = true;
								first = false;
							}

							// UnusedString is bound as a one-character Char parameter rather than
							// VarChar, matching the length of 1 noted on its property.
							if (UnusedString != _unusedString)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); 
								hasChanges = true;
								first = false;
							}

							if (TU1 != _tU1)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU1]=@TU1";
								SqlHelper.AddWithValue(cmd, "@TU1", TU1); 
								hasChanges = true;
								first = false;
							}

							if (TU2 != _tU2)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU2]=@TU2";
								SqlHelper.AddWithValue(cmd, "@TU2", TU2); 
								hasChanges = true;
								first = false;
							}

							if (TU3 != _tU3)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU3]=@TU3";
								SqlHelper.AddWithValue(cmd, "@TU3", TU3); 
								hasChanges = true;
								first = false;
							}

							if (TU4 != _tU4)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU4]=@TU4";
								SqlHelper.AddWithValue(cmd, "@TU4", TU4); 
								hasChanges = true;
								first = false;
							}

							if (TU5 != _tU5)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU5]=@TU5";
								SqlHelper.AddWithValue(cmd, "@TU5", TU5); 
								hasChanges = true;
								first = false;
							}

							if (TU6 != _tU6)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU6]=@TU6";
								SqlHelper.AddWithValue(cmd, "@TU6", TU6); 
								hasChanges = true;
								first = false;
							}

							if (TU7 != _tU7)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU7]=@TU7";
								SqlHelper.AddWithValue(cmd, "@TU7", TU7); 
								hasChanges = true;
								first = false;
							}

							if (TU8 != _tU8)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU8]=@TU8";
								SqlHelper.AddWithValue(cmd, "@TU8", TU8); 
								hasChanges = true;
								first = false;
							}

							if (TU9 != _tU9)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU9]=@TU9";
								SqlHelper.AddWithValue(cmd, "@TU9", TU9); 
								hasChanges = true;
								first = false;
							}

							if (TU10 != _tU10)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[TU10]=@TU10";
								SqlHelper.AddWithValue(cmd, "@TU10", TU10); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern1 != _printPattern1)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern1]=@PrintPattern1";
								SqlHelper.AddWithValue(cmd, "@PrintPattern1", PrintPattern1); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern2 != _printPattern2)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern2]=@PrintPattern2";
								SqlHelper.AddWithValue(cmd, "@PrintPattern2", PrintPattern2); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern3 != _printPattern3)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern3]=@PrintPattern3";
								SqlHelper.AddWithValue(cmd, "@PrintPattern3", PrintPattern3); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern4 != _printPattern4)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern4]=@PrintPattern4";
								SqlHelper.AddWithValue(cmd, "@PrintPattern4", PrintPattern4); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern5 != _printPattern5)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern5]=@PrintPattern5";
								SqlHelper.AddWithValue(cmd, "@PrintPattern5", PrintPattern5); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern6 != _printPattern6)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern6]=@PrintPattern6";
								SqlHelper.AddWithValue(cmd, "@PrintPattern6", PrintPattern6); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern7 != _printPattern7)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern7]=@PrintPattern7";
								SqlHelper.AddWithValue(cmd, "@PrintPattern7", PrintPattern7); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern8 != _printPattern8)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern8]=@PrintPattern8";
								SqlHelper.AddWithValue(cmd, "@PrintPattern8", PrintPattern8); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern9 != _printPattern9)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern9]=@PrintPattern9";
								SqlHelper.AddWithValue(cmd, "@PrintPattern9", PrintPattern9); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern10 != _printPattern10)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern10]=@PrintPattern10";
								SqlHelper.AddWithValue(cmd, "@PrintPattern10", PrintPattern10); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern1Diag != _printPattern1Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern1Diag]=@PrintPattern1Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern1Diag", PrintPattern1Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern2Diag != _printPattern2Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern2Diag]=@PrintPattern2Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern2Diag", PrintPattern2Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern3Diag != _printPattern3Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern3Diag]=@PrintPattern3Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern3Diag", PrintPattern3Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern4Diag != _printPattern4Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern4Diag]=@PrintPattern4Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern4Diag", PrintPattern4Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern5Diag != _printPattern5Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern5Diag]=@PrintPattern5Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern5Diag", PrintPattern5Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern6Diag != _printPattern6Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern6Diag]=@PrintPattern6Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern6Diag", PrintPattern6Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern7Diag != _printPattern7Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern7Diag]=@PrintPattern7Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern7Diag", PrintPattern7Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern8Diag != _printPattern8Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern8Diag]=@PrintPattern8Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern8Diag", PrintPattern8Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern9Diag != _printPattern9Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern9Diag]=@PrintPattern9Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern9Diag", PrintPattern9Diag); 
								hasChanges = true;
								first = false;
							}

							if (PrintPattern10Diag != _printPattern10Diag)
							{
								cmd.CommandText += ((first == false) ? "," : "") + "[PrintPattern10Diag]=@PrintPattern10Diag";
								SqlHelper.AddWithValue(cmd, "@PrintPattern10Diag", PrintPattern10Diag); 
								hasChanges = true;
								first = false;
							}

							// The key filter is appended whether or not any column changed. The
							// text is executed only if hasChanges is true.
							cmd.CommandText += " WHERE [OptionByItemID]=@OptionByItemID ";
							SqlHelper.AddWithValue(cmd, "@OptionByItemID", OptionByItemID);
							
							// Optimistic concurrency: the row is updated only if its stored
							// LastChangedDateTime still equals this instance's property. SQL "=
							// NULL" never matches, so a null value needs IS NULL instead. If the
							// stored timestamp no longer equals this value, the WHERE matches no
							// row and no column is written.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// Only the non-null case adds a parameter, and it binds .Value, so
								// the value sent is a plain DateTime.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); 
							}

							// With no changed columns nothing is executed, no result is added and
							// Refresh is not called. PostSave below still runs.
							if (hasChanges)
							{
								// Runs the UPDATE through SqlHelper, passing 1 as the second
								// argument, and records the outcome on retVal under "Save".
								SqlResponse resultUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								retVal.AddResult("Save", resultUpdate);
								if (!resultUpdate.IsError)
								{
									// The reload makes the snapshot match the stored row and
									// brings the audit values, including the concurrency token, up
									// to date. Without it, a second Save would resend the same
									// columns and check the old LastChangedDateTime.
									Refresh(); // obtain InsertedDatetime,LastChangedDateTime,LastChangedBy						
								}
							}
							
							// PostSave runs whenever the SQL step was reached, whether the update
							// failed, succeeded or had nothing to send.
							PostSave(retVal, skipValidation);
						}
					}
					#endregion

					#region Insert
					else
					{
						// Insert branch, taken while OptionByItemID is 0. It mirrors the update
						// branch's PreSave, validation and IsError gate, but with
						// ModelOperation.Insert.
						retVal = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// PreSave runs before validation here too, so the inserted values are
						// those left after PreSave.
						PreSave(retVal, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							retVal.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!retVal.IsError)
						{
							// Every writable column is sent, changed or not. OptionByItemID is not
							// sent because the new key comes back as an identity. The four audit
							// columns are not sent either; Refresh reads them back afterwards.
							cmd.CommandText =
								"INSERT INTO [dbo].[VOptionByItem] ([ItemID],[PlanID],[Option],[Item],[StandardCategory],[Print],[ProjectID],[OptionCategoryID],[OBISTD],[OBIA],[OBI1],[OBI2],[OBI3],[OBI4],[OBI5],[OBI6],[OBI7],[OBI8],[OBI9],[OBI10],[OBI11],[OBI12],[OBI13],[OBI14],[OBI15],[OBI16],[OBI17],[OBI18],[OBI19],[OBI20],[OBI21],[OBI22],[OBI23],[OBI24],[OBI25],[OBI26],[OBI27],[OBI28],[OBI29],[OBI30],[PrintDiag],[OBIDdctStd],[OBISTDP],[OBIAP],[OBI1P],[OBI2P],[OBI3P],[OBI4P],[OBI5P],[OBI6P],[OBI7P],[OBI8P],[OBI9P],[OBI10P],[OBI11P],[OBI12P],[OBI13P],[OBI14P],[OBI15P],[OBI16P],[OBI17P],[OBI18P],[OBI19P],[OBI20P],[OBI21P],[OBI22P],[OBI23P],[OBI24P],[OBI25P],[OBI26P],[OBI27P],[OBI28P],[OBI29P],[OBI30P],[UnusedString],[TU1],[TU2],[TU3],[TU4],[TU5],[TU6],[TU7],[TU8],[TU9],[TU10],[PrintPattern1],[PrintPattern2],[PrintPattern3],[PrintPattern4],[PrintPattern5],[PrintPattern6],[PrintPattern7],[PrintPattern8],[PrintPattern9],[PrintPattern10],[PrintPattern1Diag],[PrintPattern2Diag],[PrintPattern3Diag],[PrintPattern4Diag],[PrintPattern5Diag],[PrintPattern6Diag],[PrintPattern7Diag],[PrintPattern8Diag],[PrintPattern9Diag],[PrintPattern10Diag]) VALUES (@ItemID,@PlanID,@Option,@Item,@StandardCategory,@Print,@ProjectID,@OptionCategoryID,@OBISTD,@OBIA,@OBI1,@OBI2,@OBI3,@OBI4,@OBI5,@OBI6,@OBI7,@OBI8,@OBI9,@OBI10,@OBI11,@OBI12,@OBI13,@OBI14,@OBI15,@OBI16,@OBI17,@OBI18,@OBI19,@OBI20,@OBI21,@OBI22,@OBI23,@OBI24,@OBI25,@OBI26,@OBI27,@OBI28,@OBI29,@OBI30,@PrintDiag,@OBIDdctStd,@OBISTDP,@OBIAP,@OBI1P,@OBI2P,@OBI3P,@OBI4P,@OBI5P,@OBI6P,@OBI7P,@OBI8P,@OBI9P,@OBI10P,@OBI11P,@OBI12P,@OBI13P,@OBI14P,@OBI15P,@OBI16P,@OBI17P,@OBI18P,@OBI19P,@OBI20P,@OBI21P,@OBI22P,@OBI23P,@OBI24P,@OBI25P,@OBI26P,@OBI27P,@OBI28P,@OBI29P,@OBI30P,@UnusedString,@TU1,@TU2,@TU3,@TU4,@TU5,@TU6,@TU7,@TU8,@TU9,@TU10,@PrintPattern1,@PrintPattern2,@PrintPattern3,@PrintPattern4,@PrintPattern5,@PrintPattern6,@PrintPattern7,@PrintPattern8,@PrintPattern9,@PrintPattern10,@PrintPattern1Diag,@PrintPattern2Diag,@PrintPattern3Diag,@PrintPattern4Diag,@PrintPattern5Diag,@PrintPattern6Diag,@PrintPattern7Diag,@PrintPattern8Diag,@PrintPattern9Diag,@PrintPattern10Diag)";
							// Parameters are bound by name, so their order here does not matter,
							// but every @ name in the VALUES list needs exactly one binding.
							SqlHelper.AddWithValue(cmd, "@ItemID", ItemID); 
							SqlHelper.AddWithValue(cmd, "@PlanID", PlanID); 
							SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option)); 
							SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item)); 
							SqlHelper.AddWithValue(cmd, "@StandardCategory", SqlDbType.VarChar, STANDARDCATEGORY_SIZE, EvalSqlString(false, true, StandardCategory)); 
							SqlHelper.AddWithValue(cmd, "@Print", Print); 
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID); 
							SqlHelper.AddWithValue(cmd, "@OptionCategoryID", OptionCategoryID); 
							SqlHelper.AddWithValue(cmd, "@OBISTD", OBISTD); 
							SqlHelper.AddWithValue(cmd, "@OBIA", OBIA); 
							SqlHelper.AddWithValue(cmd, "@OBI1", OBI1); 
							SqlHelper.AddWithValue(cmd, "@OBI2", OBI2); 
							SqlHelper.AddWithValue(cmd, "@OBI3", OBI3); 
							SqlHelper.AddWithValue(cmd, "@OBI4", OBI4); 
							SqlHelper.AddWithValue(cmd, "@OBI5", OBI5); 
							SqlHelper.AddWithValue(cmd, "@OBI6", OBI6); 
							SqlHelper.AddWithValue(cmd, "@OBI7", OBI7); 
							SqlHelper.AddWithValue(cmd, "@OBI8", OBI8); 
							SqlHelper.AddWithValue(cmd, "@OBI9", OBI9); 
							SqlHelper.AddWithValue(cmd, "@OBI10", OBI10); 
							SqlHelper.AddWithValue(cmd, "@OBI11", OBI11); 
							SqlHelper.AddWithValue(cmd, "@OBI12", OBI12); 
							SqlHelper.AddWithValue(cmd, "@OBI13", OBI13); 
							SqlHelper.AddWithValue(cmd, "@OBI14", OBI14); 
							SqlHelper.AddWithValue(cmd, "@OBI15", OBI15); 
							SqlHelper.AddWithValue(cmd, "@OBI16", OBI16); 
							SqlHelper.AddWithValue(cmd, "@OBI17", OBI17); 
							SqlHelper.AddWithValue(cmd, "@OBI18", OBI18); 
							SqlHelper.AddWithValue(cmd, "@OBI19", OBI19); 
							SqlHelper.AddWithValue(cmd, "@OBI20", OBI20); 
							SqlHelper.AddWithValue(cmd, "@OBI21", OBI21); 
							SqlHelper.AddWithValue(cmd, "@OBI22", OBI22); 
							SqlHelper.AddWithValue(cmd, "@OBI23", OBI23); 
							SqlHelper.AddWithValue(cmd, "@OBI24", OBI24); 
							SqlHelper.AddWithValue(cmd, "@OBI25", OBI25); 
							SqlHelper.AddWithValue(cmd, "@OBI26", OBI26); 
							SqlHelper.AddWithValue(cmd, "@OBI27", OBI27); 
							SqlHelper.AddWithValue(cmd, "@OBI28", OBI28); 
							SqlHelper.AddWithValue(cmd, "@OBI29", OBI29); 
							SqlHelper.AddWithValue(cmd, "@OBI30", OBI30); 
							SqlHelper.AddWithValue(cmd, "@PrintDiag", PrintDiag); 
							SqlHelper.AddWithValue(cmd, "@OBIDdctStd", OBIDdctStd); 
							SqlHelper.AddWithValue(cmd, "@OBISTDP", OBISTDP); 
							SqlHelper.AddWithValue(cmd, "@OBIAP", OBIAP); 
							SqlHelper.AddWithValue(cmd, "@OBI1P", OBI1P); 
							SqlHelper.AddWithValue(cmd, "@OBI2P", OBI2P); 
							SqlHelper.AddWithValue(cmd, "@OBI3P", OBI3P); 
							SqlHelper.AddWithValue(cmd, "@OBI4P", OBI4P); 
							SqlHelper.AddWithValue(cmd, "@OBI5P", OBI5P); 
							SqlHelper.AddWithValue(cmd, "@OBI6P", OBI6P); 
							SqlHelper.AddWithValue(cmd, "@OBI7P", OBI7P); 
							SqlHelper.AddWithValue(cmd, "@OBI8P", OBI8P); 
							SqlHelper.AddWithValue(cmd, "@OBI9P", OBI9P); 
							SqlHelper.AddWithValue(cmd, "@OBI10P", OBI10P); 
							SqlHelper.AddWithValue(cmd, "@OBI11P", OBI11P); 
							SqlHelper.AddWithValue(cmd, "@OBI12P", OBI12P); 
							SqlHelper.AddWithValue(cmd, "@OBI13P", OBI13P); 
							SqlHelper.AddWithValue(cmd, "@OBI14P", OBI14P); 
							SqlHelper.AddWithValue(cmd, "@OBI15P", OBI15P); 
							SqlHelper.AddWithValue(cmd, "@OBI16P", OBI16P); 
							SqlHelper.AddWithValue(cmd, "@OBI17P", OBI17P); 
							SqlHelper.AddWithValue(cmd, "@OBI18P", OBI18P); 
							SqlHelper.AddWithValue(cmd, "@OBI19P", OBI19P); 
							SqlHelper.AddWithValue(cmd, "@OBI20P", OBI20P); 
							SqlHelper.AddWithValue(cmd, "@OBI21P", OBI21P); 
							SqlHelper.AddWithValue(cmd, "@OBI22P", OBI22P); 
							SqlHelper.AddWithValue(cmd, "@OBI23P", OBI23P); 
							SqlHelper.AddWithValue(cmd, "@OBI24P", OBI24P); 
							SqlHelper.AddWithValue(cmd, "@OBI25P", OBI25P); 
							SqlHelper.AddWithValue(cmd, "@OBI26P", OBI26P); 
							SqlHelper.AddWithValue(cmd, "@OBI27P", OBI27P); 
							SqlHelper.AddWithValue(cmd, "@OBI28P", OBI28P); 
							SqlHelper.AddWithValue(cmd, "@OBI29P", OBI29P); 
							SqlHelper.AddWithValue(cmd, "@OBI30P", OBI30P); 
							// Same Char(1) binding as in the update branch.
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); 
							SqlHelper.AddWithValue(cmd, "@TU1", TU1); 
							SqlHelper.AddWithValue(cmd, "@TU2", TU2); 
							SqlHelper.AddWithValue(cmd, "@TU3", TU3); 
							SqlHelper.AddWithValue(cmd, "@TU4", TU4); 
							SqlHelper.AddWithValue(cmd, "@TU5", TU5); 
							SqlHelper.AddWithValue(cmd, "@TU6", TU6); 
							SqlHelper.AddWithValue(cmd, "@TU7", TU7); 
							SqlHelper.AddWithValue(cmd, "@TU8", TU8); 
							SqlHelper.AddWithValue(cmd, "@TU9", TU9); 
							SqlHelper.AddWithValue(cmd, "@TU10", TU10); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern1", PrintPattern1); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern2", PrintPattern2); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern3", PrintPattern3); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern4", PrintPattern4); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern5", PrintPattern5); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern6", PrintPattern6); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern7", PrintPattern7); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern8", PrintPattern8); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern9", PrintPattern9); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern10", PrintPattern10); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern1Diag", PrintPattern1Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern2Diag", PrintPattern2Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern3Diag", PrintPattern3Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern4Diag", PrintPattern4Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern5Diag", PrintPattern5Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern6Diag", PrintPattern6Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern7Diag", PrintPattern7Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern8Diag", PrintPattern8Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern9Diag", PrintPattern9Diag); 
							SqlHelper.AddWithValue(cmd, "@PrintPattern10Diag", PrintPattern10Diag); 

							// Executes the INSERT through the helper whose response carries the
							// new row's identity in resultInsert.Identity.
							SqlResponse resultInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retVal.AddResult("Save", resultInsert);
							if (!resultInsert.IsError)
							{
								// The key must be set before Refresh, because Refresh selects by
								// OptionByItemID. After this assignment ExistsInDatabase is true,
								// so a later Save updates this row instead of inserting again.
								OptionByItemID = resultInsert.Identity;
								// Init then sets the snapshot, including _optionByItemID, from the
								// stored row. If Refresh found no row, the snapshot key would
								// still be 0, and ResetFromCached would revert the key to it.
								Refresh(); // obtain InsertedDatetime,LastChangedDateTime,LastChangedBy
							}

							// As in the update branch, PostSave runs after the insert attempt
							// whether or not it succeeded.
							PostSave(retVal, skipValidation);
						}
					}
					#endregion
				}
			}
			catch(Exception exc)
			{
				// Any exception, whether from PreSave, the validator, SqlHelper or Refresh, is
				// logged here.
				LOG.Error(exc);
				// If the failure happened before either branch created the response, one is built
				// now. ExistsInDatabase is evaluated at this moment, so an instance with a
				// non-zero key is reported as an Update.
				if (retVal == null) retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception is attached to the response instead of propagating, so callers
				// learn of it only through the returned list.
				retVal.AddResult("Save", exc);
			}

			return retVal;
		}
		#endregion

		#region Delete
		/// <summary>
		/// Deletes the row with this instance's key. Validation runs first unless skipped, and the
		/// DELETE is issued only when the response records no error. On success the key and audit
		/// values are cleared while the other current values stay, so a later Save would insert
		/// them as a new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created up front, unlike in Save, so the catch block always has a response to add
			// to.
			OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						retVal.Validation = validator.Validate(ModelOperation.Delete);
					}

					// When the response already records an error, no SQL runs and PostDelete is
					// not called.
					if (!retVal.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[VOptionByItem] WHERE [OptionByItemID]=@OptionByItemID"; 
						SqlHelper.AddWithValue(cmd, "@OptionByItemID", OptionByItemID); 
						
						// The helper's SqlResponse is recorded under "Delete" before PostDelete
						// runs, so the outcome is already in retVal when PostDelete receives it.
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

						retVal.AddResult("Delete", result);
						
						// PostDelete runs whenever the DELETE was attempted, before the success
						// check below, so it also runs on failure.
						PostDelete(retVal);

						// Local state is cleared only after a successful delete. On failure the
						// instance keeps its key and stays tied to the row.
						if (!result.IsError)
						{
							// Zeroing both key and snapshot makes ExistsInDatabase false and stops
							// ResetFromCached from restoring the old key.
							OptionByItemID = _optionByItemID = 0;
{ 
	// Audit text and dates are cleared in both property and snapshot. The non-audit columns keep
	// their values and snapshots.
	string StringTemp = "";
	_insertedBy = StringTemp; InsertedBy = StringTemp; 
	DateTime? DateTimeTemp = null; InsertedDateTime = _insertedDateTime = DateTimeTemp; 
	_lastChangedBy = StringTemp; LastChangedBy = StringTemp; 
	LastChangedDateTime = _lastChangedDateTime = DateTimeTemp;
}
						}
					}
				}
			}
			catch(Exception exc)
			{
				// Exceptions are logged and added to the response. The key and audit values are
				// left unchanged in that case.
				LOG.Error(exc);
				retVal.AddResult("Delete", exc);
			}

			return retVal;
		}
		#endregion

		#region Object Overrides
		/// <summary>
		/// Returns the table name, so every instance prints the same text regardless of its key.
		/// </summary>
		public override string ToString() { return TABLE; }

		/// <summary>
		/// Equality is by key alone. Any two instances with the same OptionByItemID are equal
		/// whatever their other values, including two unsaved instances that both have key 0.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The "is" test also accepts derived types, so an instance of a subclass with the same
			// key compares equal.
			return obj != null && obj is VOptionByItem &&
				((VOptionByItem) obj).OptionByItemID == OptionByItemID;
		}

		/// <summary>
		/// The hash follows the key, consistent with Equals. The key changes when Save inserts and
		/// when Delete succeeds, so an instance held in a hash-based collection across those points
		/// stays filed under its old hash.
		/// </summary>
		public override int GetHashCode()
		{
			return OptionByItemID.GetHashCode();
		}
		#endregion
	}
}
