/*
 * Maps one row of the dbo.PriceTag table to a PriceTag object and carries that row's reads,
 * inserts, updates and deletes. Rows are loaded through BASE_QUERY and Init, which read columns by
 * position and set each property together with a private cached copy. Save compares each property
 * with its cached copy, so an UPDATE sets only the columns that changed, while an object whose
 * SeqNum is 0 is inserted instead. After a successful write the row is reloaded through Refresh,
 * which makes the stored values the new baseline. Save, Delete, Refresh and both Get methods log
 * exceptions and report them through their return value instead of throwing. TagProduct either
 * creates tags in bulk from PriceList rows or deletes them by price-list key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// PriceTag data model object
    /// </summary>
    public class PriceTag : AbstractModel
    {

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
		public PriceTag()
		{

            // Each property and its cached twin get the same starting value, so a fresh object
            // reports no changed columns until a property is edited. SeqNum 0 is the marker that
            // ExistsInDatabase reads as "not stored yet", so Save on a default-built object takes
            // the INSERT branch.
            SeqNum = _seqNum = 0;
            // String columns start as empty strings rather than null, so an untouched new object
            // inserts "" into each of these columns.
            Supplier = _supplier = "";
            PriceToUse = _priceToUse = 0;
            Supplier_Style = _supplier_Style = "";
            Private_Style = _private_Style = "";
            BlankSpace1 = _blankSpace1 = 0;
            BlankSpace2 = _blankSpace2 = 0;
            Roll_Price = _roll_Price = 0;
            Cut_Price = _cut_Price = 0;
            Contract_Labor = _contract_Labor = 0;
            Retail_Labor = _retail_Labor = 0;
            Pr_Code = _pr_Code = "";
            StyleType = _styleType = 0;
            SampleType = _sampleType = 0;
            FiberType = _fiberType = 0;
            AdhesiveType = _adhesiveType = 0;
            SeamSealer = _seamSealer = 0;
            Load = _load = 0;
            FreeNumeric = _freeNumeric = 0;
            FreeText_ = _freeText_ = "";
            Quality = _quality = 0;
            Warranty = _warranty = 0;
            Freight_Factor = _freight_Factor = 0;
            Round = _round = "";
            Formula1 = _formula1 = "";
            Formula2 = _formula2 = "";
            Formula3 = _formula3 = "";
            Formula4 = _formula4 = "";
            Formula5 = _formula5 = "";
            Formula6 = _formula6 = "";
            Price1 = _price1 = 0;
            Price2 = _price2 = 0;
            Price3 = _price3 = 0;
            Price4 = _price4 = 0;
            Price5 = _price5 = 0;
            Price6 = _price6 = 0;
            Commission1 = _commission1 = 0;
            Commission2 = _commission2 = 0;
            Commission3 = _commission3 = 0;
            Commission4 = _commission4 = 0;
            Commission5 = _commission5 = 0;
            Commission6 = _commission6 = 0;
            PadCost = _padCost = 0;
            SpecialRoll = _specialRoll = 0;
            SpecialCut = _specialCut = 0;
            PurRebate = _purRebate = 0;
            AdvRebate = _advRebate = 0;
            YarnType = _yarnType = "";
            Item_Num = _item_Num = "";
            Manufacturer = _manufacturer = "";
            PrivLabelCo = _privLabelCo = "";
            Units = _units = "";
            PriceListSeqNum = _priceListSeqNum = 0;
            // TransDate and the two audit timestamps are the only reference-typed columns that
            // start as null; every other column begins as "", 0 or false.
            TransDate = _transDate = null;
            SerialNo = _serialNo = "";
            PrivStyleNum = _privStyleNum = "";
            Collection = _collection = "";
            ProdType = _prodType = "";
            ItemLength = _itemLength = "";
            ItemWidth = _itemWidth = "";
            // BAProd starts false; rows loaded from the database get it from a byte column that
            // Init converts to bool.
            BAProd = _bAProd = false;
            ProdSpec1 = _prodSpec1 = 0;
            ProdSpec2 = _prodSpec2 = 0;
            ProdSpec3 = _prodSpec3 = 0;
            FreeSpace = _freeSpace = "";
            FHANum = _fHANum = "";
            MSRP = _mSRP = 0;
            Price7 = _price7 = 0;
            Price8 = _price8 = 0;
            Price9 = _price9 = 0;
            Price10 = _price10 = 0;
            Price11 = _price11 = 0;
            Price12 = _price12 = 0;
            Store_Code = _store_Code = 0;
            UserName = _userName = "";
            InsertedBy = _insertedBy = "";
            // The audit columns are not written by Save's INSERT or UPDATE, so on a new object
            // they keep these empty values until Refresh reloads them from the stored row.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // The default constructor passes true here. The copy constructor, the reader
            // constructor and Merge pass false, so an object built through either of those two
            // constructors gets both calls: true first, through this(), and then false.
            AddOnInit(true);

		}


		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="pricetag"></param>
		/// <param name="clearPrimaryKey">optionally clear primary key</param>
		public PriceTag( PriceTag pricetag , bool clearPrimaryKey = true )
			: this()
		{

			// A null source leaves the object exactly as the default constructor built it, and the
			// second AddOnInit call is skipped.
			if ( pricetag != null )
			{

				// SeqNum

				if ( clearPrimaryKey == false )
				{
                    // The key is copied only when the caller passes clearPrimaryKey as false. With
                    // the default of true the copy keeps SeqNum 0, so its Save inserts a new row
                    // with the copied values. With false the copy points at the same row, and
                    // since the cached fields are set too, its Save finds nothing changed until a
                    // property is edited.
                    this.SeqNum = _seqNum = pricetag.SeqNum;
                }


				// Supplier

				this.Supplier = _supplier = pricetag.Supplier;


				// PriceToUse

				this.PriceToUse = _priceToUse = pricetag.PriceToUse;


				// Supplier_Style

				this.Supplier_Style = _supplier_Style = pricetag.Supplier_Style;


				// Private_Style

				this.Private_Style = _private_Style = pricetag.Private_Style;


				// BlankSpace1

				this.BlankSpace1 = _blankSpace1 = pricetag.BlankSpace1;


				// BlankSpace2

				this.BlankSpace2 = _blankSpace2 = pricetag.BlankSpace2;


				// Roll_Price

				this.Roll_Price = _roll_Price = pricetag.Roll_Price;


				// Cut_Price

				this.Cut_Price = _cut_Price = pricetag.Cut_Price;


				// Contract_Labor

				this.Contract_Labor = _contract_Labor = pricetag.Contract_Labor;


				// Retail_Labor

				this.Retail_Labor = _retail_Labor = pricetag.Retail_Labor;


				// Pr_Code

				this.Pr_Code = _pr_Code = pricetag.Pr_Code;


				// StyleType

				this.StyleType = _styleType = pricetag.StyleType;


				// SampleType

				this.SampleType = _sampleType = pricetag.SampleType;


				// FiberType

				this.FiberType = _fiberType = pricetag.FiberType;


				// AdhesiveType

				this.AdhesiveType = _adhesiveType = pricetag.AdhesiveType;


				// SeamSealer

				this.SeamSealer = _seamSealer = pricetag.SeamSealer;


				// Load

				this.Load = _load = pricetag.Load;


				// FreeNumeric

				this.FreeNumeric = _freeNumeric = pricetag.FreeNumeric;


				// FreeText_

				this.FreeText_ = _freeText_ = pricetag.FreeText_;


				// Quality

				this.Quality = _quality = pricetag.Quality;


				// Warranty

				this.Warranty = _warranty = pricetag.Warranty;


				// Freight_Factor

				this.Freight_Factor = _freight_Factor = pricetag.Freight_Factor;


				// Round

				this.Round = _round = pricetag.Round;


				// Formula1

				this.Formula1 = _formula1 = pricetag.Formula1;


				// Formula2

				this.Formula2 = _formula2 = pricetag.Formula2;


				// Formula3

				this.Formula3 = _formula3 = pricetag.Formula3;


				// Formula4

				this.Formula4 = _formula4 = pricetag.Formula4;


				// Formula5

				this.Formula5 = _formula5 = pricetag.Formula5;


				// Formula6

				this.Formula6 = _formula6 = pricetag.Formula6;


				// Price1

				this.Price1 = _price1 = pricetag.Price1;


				// Price2

				this.Price2 = _price2 = pricetag.Price2;


				// Price3

				this.Price3 = _price3 = pricetag.Price3;


				// Price4

				this.Price4 = _price4 = pricetag.Price4;


				// Price5

				this.Price5 = _price5 = pricetag.Price5;


				// Price6

				this.Price6 = _price6 = pricetag.Price6;


				// Commission1

				this.Commission1 = _commission1 = pricetag.Commission1;


				// Commission2

				this.Commission2 = _commission2 = pricetag.Commission2;


				// Commission3

				this.Commission3 = _commission3 = pricetag.Commission3;


				// Commission4

				this.Commission4 = _commission4 = pricetag.Commission4;


				// Commission5

				this.Commission5 = _commission5 = pricetag.Commission5;


				// Commission6

				this.Commission6 = _commission6 = pricetag.Commission6;


				// PadCost

				this.PadCost = _padCost = pricetag.PadCost;


				// SpecialRoll

				this.SpecialRoll = _specialRoll = pricetag.SpecialRoll;


				// SpecialCut

				this.SpecialCut = _specialCut = pricetag.SpecialCut;


				// PurRebate

				this.PurRebate = _purRebate = pricetag.PurRebate;


				// AdvRebate

				this.AdvRebate = _advRebate = pricetag.AdvRebate;


				// YarnType

				this.YarnType = _yarnType = pricetag.YarnType;


				// Item_Num

				this.Item_Num = _item_Num = pricetag.Item_Num;


				// Manufacturer

				this.Manufacturer = _manufacturer = pricetag.Manufacturer;


				// PrivLabelCo

				this.PrivLabelCo = _privLabelCo = pricetag.PrivLabelCo;


				// Units

				this.Units = _units = pricetag.Units;


				// PriceListSeqNum

				this.PriceListSeqNum = _priceListSeqNum = pricetag.PriceListSeqNum;


				// TransDate

				this.TransDate = _transDate = pricetag.TransDate;


				// SerialNo

				this.SerialNo = _serialNo = pricetag.SerialNo;


				// PrivStyleNum

				this.PrivStyleNum = _privStyleNum = pricetag.PrivStyleNum;


				// Collection

				this.Collection = _collection = pricetag.Collection;


				// ProdType

				this.ProdType = _prodType = pricetag.ProdType;


				// ItemLength

				this.ItemLength = _itemLength = pricetag.ItemLength;


				// ItemWidth

				this.ItemWidth = _itemWidth = pricetag.ItemWidth;


				// BAProd

				this.BAProd = _bAProd = pricetag.BAProd;


				// ProdSpec1

				this.ProdSpec1 = _prodSpec1 = pricetag.ProdSpec1;


				// ProdSpec2

				this.ProdSpec2 = _prodSpec2 = pricetag.ProdSpec2;


				// ProdSpec3

				this.ProdSpec3 = _prodSpec3 = pricetag.ProdSpec3;


				// FreeSpace

				this.FreeSpace = _freeSpace = pricetag.FreeSpace;


				// FHANum

				this.FHANum = _fHANum = pricetag.FHANum;


				// MSRP

				this.MSRP = _mSRP = pricetag.MSRP;


				// Price7

				this.Price7 = _price7 = pricetag.Price7;


				// Price8

				this.Price8 = _price8 = pricetag.Price8;


				// Price9

				this.Price9 = _price9 = pricetag.Price9;


				// Price10

				this.Price10 = _price10 = pricetag.Price10;


				// Price11

				this.Price11 = _price11 = pricetag.Price11;


				// Price12

				this.Price12 = _price12 = pricetag.Price12;


				// Store_Code

				this.Store_Code = _store_Code = pricetag.Store_Code;


				// UserName

				this.UserName = _userName = pricetag.UserName;


				// InsertedBy

				this.InsertedBy = _insertedBy = pricetag.InsertedBy;


				// InsertedDateTime

				this.InsertedDateTime = _insertedDateTime = pricetag.InsertedDateTime;


				// LastChangedBy

				this.LastChangedBy = _lastChangedBy = pricetag.LastChangedBy;


				// LastChangedDateTime

				this.LastChangedDateTime = _lastChangedDateTime = pricetag.LastChangedDateTime;
				// Reached only for a non-null source. By this point every property and cached
				// field, the audit columns included, mirrors the source, so the copy's change
				// tracking starts clean.
				AddOnInit(false);

			}

		}


		/// <summary>
		/// constructor that uses a SqlDataReader
		/// </summary>
        internal PriceTag( SqlDataReader rs )
			: this()
		{

			// contruct from SqlDataReader
			Init( rs );
			// this() has already run AddOnInit(true) before Init fills the properties and cached
			// fields from the reader's current row, so rows from Get see AddOnInit(true) and then
			// AddOnInit(false). Init reads by ordinal and expects the column order of BASE_QUERY:
			// ordinal 0 is SeqNum, 53 is TransDate parsed from text with Date.DateFromString, 60
			// is BAProd read as a byte, and 76 and 78 are the audit dates read with
			// GetNullableDate. The typed getters GetInt32, GetDouble, GetString and GetByte throw
			// when the column holds NULL.
			AddOnInit(false);

		}

		/// <summary>
		/// construct from sqldatareader
		/// </summary>
		/// <param name="rs"></param>
		private void Init( SqlDataReader rs )
		{
			// SeqNum

			this.SeqNum = _seqNum = rs.GetInt32(0);


			// Supplier

			this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(1));


			// PriceToUse

			this.PriceToUse = _priceToUse = rs.GetInt32(2);


			// Supplier_Style

			this.Supplier_Style = _supplier_Style = Utilities.EvalStringIgnoreTab(rs.GetString(3));


			// Private_Style

			this.Private_Style = _private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(4));


			// BlankSpace1

			this.BlankSpace1 = _blankSpace1 = rs.GetInt32(5);


			// BlankSpace2

			this.BlankSpace2 = _blankSpace2 = rs.GetInt32(6);


			// Roll_Price

			this.Roll_Price = _roll_Price = rs.GetDouble(7);


			// Cut_Price

			this.Cut_Price = _cut_Price = rs.GetDouble(8);


			// Contract_Labor

			this.Contract_Labor = _contract_Labor = rs.GetDouble(9);


			// Retail_Labor

			this.Retail_Labor = _retail_Labor = rs.GetDouble(10);


			// Pr_Code

			this.Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(11));


			// StyleType

			this.StyleType = _styleType = rs.GetInt32(12);


			// SampleType

			this.SampleType = _sampleType = rs.GetInt32(13);


			// FiberType

			this.FiberType = _fiberType = rs.GetInt32(14);


			// AdhesiveType

			this.AdhesiveType = _adhesiveType = rs.GetInt32(15);


			// SeamSealer

			this.SeamSealer = _seamSealer = rs.GetInt32(16);


			// Load

			this.Load = _load = rs.GetDouble(17);


			// FreeNumeric

			this.FreeNumeric = _freeNumeric = rs.GetDouble(18);


			// FreeText_

			this.FreeText_ = _freeText_ = Utilities.EvalStringIgnoreTab(rs.GetString(19));


			// Quality

			this.Quality = _quality = rs.GetInt32(20);


			// Warranty

			this.Warranty = _warranty = rs.GetInt32(21);


			// Freight_Factor

			this.Freight_Factor = _freight_Factor = rs.GetDouble(22);


			// Round

			this.Round = _round = Utilities.EvalStringIgnoreTab(rs.GetString(23));


			// Formula1

			this.Formula1 = _formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(24));


			// Formula2

			this.Formula2 = _formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(25));


			// Formula3

			this.Formula3 = _formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(26));


			// Formula4

			this.Formula4 = _formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(27));


			// Formula5

			this.Formula5 = _formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(28));


			// Formula6

			this.Formula6 = _formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(29));


			// Price1

			this.Price1 = _price1 = rs.GetDouble(30);


			// Price2

			this.Price2 = _price2 = rs.GetDouble(31);


			// Price3

			this.Price3 = _price3 = rs.GetDouble(32);


			// Price4

			this.Price4 = _price4 = rs.GetDouble(33);


			// Price5

			this.Price5 = _price5 = rs.GetDouble(34);


			// Price6

			this.Price6 = _price6 = rs.GetDouble(35);


			// Commission1

			this.Commission1 = _commission1 = rs.GetDouble(36);


			// Commission2

			this.Commission2 = _commission2 = rs.GetDouble(37);


			// Commission3

			this.Commission3 = _commission3 = rs.GetDouble(38);


			// Commission4

			this.Commission4 = _commission4 = rs.GetDouble(39);


			// Commission5

			this.Commission5 = _commission5 = rs.GetDouble(40);


			// Commission6

			this.Commission6 = _commission6 = rs.GetDouble(41);


			// PadCost

			this.PadCost = _padCost = rs.GetDouble(42);


			// SpecialRoll

			this.SpecialRoll = _specialRoll = rs.GetDouble(43);


			// SpecialCut

			this.SpecialCut = _specialCut = rs.GetDouble(44);


			// PurRebate

			this.PurRebate = _purRebate = rs.GetDouble(45);


			// AdvRebate

			this.AdvRebate = _advRebate = rs.GetDouble(46);


			// YarnType

			this.YarnType = _yarnType = Utilities.EvalStringIgnoreTab(rs.GetString(47));


			// Item_Num

			this.Item_Num = _item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(48));


			// Manufacturer

			this.Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(49));


			// PrivLabelCo

			this.PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(50));


			// Units

			this.Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(51));


			// PriceListSeqNum

			this.PriceListSeqNum = _priceListSeqNum = rs.GetInt32(52);


			// TransDate

			this.TransDate = _transDate = Date.DateFromString(rs.GetString(53));


			// SerialNo

			this.SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(54));


			// PrivStyleNum

			this.PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(55));


			// Collection

			this.Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(56));


			// ProdType

			this.ProdType = _prodType = Utilities.EvalStringIgnoreTab(rs.GetString(57));


			// ItemLength

			this.ItemLength = _itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(58));


			// ItemWidth

			this.ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(59));


			// BAProd

			this.BAProd = _bAProd = Utilities.ConvertType<bool>(rs.GetByte(60),false);


			// ProdSpec1

			this.ProdSpec1 = _prodSpec1 = rs.GetInt32(61);


			// ProdSpec2

			this.ProdSpec2 = _prodSpec2 = rs.GetInt32(62);


			// ProdSpec3

			this.ProdSpec3 = _prodSpec3 = rs.GetInt32(63);


			// FreeSpace

			this.FreeSpace = _freeSpace = Utilities.EvalStringIgnoreTab(rs.GetString(64));


			// FHANum

			this.FHANum = _fHANum = Utilities.EvalStringIgnoreTab(rs.GetString(65));


			// MSRP

			this.MSRP = _mSRP = rs.GetDouble(66);


			// Price7

			this.Price7 = _price7 = rs.GetDouble(67);


			// Price8

			this.Price8 = _price8 = rs.GetDouble(68);


			// Price9

			this.Price9 = _price9 = rs.GetDouble(69);


			// Price10

			this.Price10 = _price10 = rs.GetDouble(70);


			// Price11

			this.Price11 = _price11 = rs.GetDouble(71);


			// Price12

			this.Price12 = _price12 = rs.GetDouble(72);


			// Store_Code

			this.Store_Code = _store_Code = rs.GetInt32(73);


			// UserName

			this.UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(74));


			// InsertedBy

			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(75));


			// InsertedDateTime

			this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(76);


			// LastChangedBy

			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(77));


			// LastChangedDateTime

			this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(78);
		}

		/// <summary>
		/// copy all column values except the primary key from another PriceTag
		/// </summary>
		/// <param name="pricetag"></param>
		public void Merge( PriceTag pricetag )
		{
			// A null argument changes no property, but the AddOnInit(false) call after this block
			// still runs.
			if ( pricetag != null )
			{
				// Merge sets only the public properties and leaves the cached fields alone. Each
				// merged value that differs from the loaded baseline therefore shows up as a
				// changed column on the next Save. SeqNum is never touched, so the merge always
				// targets this object's own row.
				this.Supplier = pricetag.Supplier;
				this.PriceToUse = pricetag.PriceToUse;
				this.Supplier_Style = pricetag.Supplier_Style;
				this.Private_Style = pricetag.Private_Style;
				this.BlankSpace1 = pricetag.BlankSpace1;
				this.BlankSpace2 = pricetag.BlankSpace2;
				this.Roll_Price = pricetag.Roll_Price;
				this.Cut_Price = pricetag.Cut_Price;
				this.Contract_Labor = pricetag.Contract_Labor;
				this.Retail_Labor = pricetag.Retail_Labor;
				this.Pr_Code = pricetag.Pr_Code;
				this.StyleType = pricetag.StyleType;
				this.SampleType = pricetag.SampleType;
				this.FiberType = pricetag.FiberType;
				this.AdhesiveType = pricetag.AdhesiveType;
				this.SeamSealer = pricetag.SeamSealer;
				this.Load = pricetag.Load;
				this.FreeNumeric = pricetag.FreeNumeric;
				this.FreeText_ = pricetag.FreeText_;
				this.Quality = pricetag.Quality;
				this.Warranty = pricetag.Warranty;
				this.Freight_Factor = pricetag.Freight_Factor;
				this.Round = pricetag.Round;
				this.Formula1 = pricetag.Formula1;
				this.Formula2 = pricetag.Formula2;
				this.Formula3 = pricetag.Formula3;
				this.Formula4 = pricetag.Formula4;
				this.Formula5 = pricetag.Formula5;
				this.Formula6 = pricetag.Formula6;
				this.Price1 = pricetag.Price1;
				this.Price2 = pricetag.Price2;
				this.Price3 = pricetag.Price3;
				this.Price4 = pricetag.Price4;
				this.Price5 = pricetag.Price5;
				this.Price6 = pricetag.Price6;
				this.Commission1 = pricetag.Commission1;
				this.Commission2 = pricetag.Commission2;
				this.Commission3 = pricetag.Commission3;
				this.Commission4 = pricetag.Commission4;
				this.Commission5 = pricetag.Commission5;
				this.Commission6 = pricetag.Commission6;
				this.PadCost = pricetag.PadCost;
				this.SpecialRoll = pricetag.SpecialRoll;
				this.SpecialCut = pricetag.SpecialCut;
				this.PurRebate = pricetag.PurRebate;
				this.AdvRebate = pricetag.AdvRebate;
				this.YarnType = pricetag.YarnType;
				this.Item_Num = pricetag.Item_Num;
				this.Manufacturer = pricetag.Manufacturer;
				this.PrivLabelCo = pricetag.PrivLabelCo;
				this.Units = pricetag.Units;
				// The price-list link is merged like any other column, so after a merge the tag
				// can point at a different PriceList row.
				this.PriceListSeqNum = pricetag.PriceListSeqNum;
				// TransDate is assigned by reference here, so the same Date instance is shared
				// with the source object.
				this.TransDate = pricetag.TransDate;
				this.SerialNo = pricetag.SerialNo;
				this.PrivStyleNum = pricetag.PrivStyleNum;
				this.Collection = pricetag.Collection;
				this.ProdType = pricetag.ProdType;
				this.ItemLength = pricetag.ItemLength;
				this.ItemWidth = pricetag.ItemWidth;
				this.BAProd = pricetag.BAProd;
				this.ProdSpec1 = pricetag.ProdSpec1;
				this.ProdSpec2 = pricetag.ProdSpec2;
				this.ProdSpec3 = pricetag.ProdSpec3;
				this.FreeSpace = pricetag.FreeSpace;
				this.FHANum = pricetag.FHANum;
				this.MSRP = pricetag.MSRP;
				this.Price7 = pricetag.Price7;
				this.Price8 = pricetag.Price8;
				this.Price9 = pricetag.Price9;
				this.Price10 = pricetag.Price10;
				this.Price11 = pricetag.Price11;
				this.Price12 = pricetag.Price12;
				this.Store_Code = pricetag.Store_Code;
				// UserName is an ordinary updatable column, and TagProduct's untag branch can
				// filter on it.
				this.UserName = pricetag.UserName;
				// The four audit properties have internal setters, and Merge can set them because
				// it is inside the class. Save never writes these columns in its SET or INSERT
				// lists.
				this.InsertedBy = pricetag.InsertedBy;
				this.InsertedDateTime = pricetag.InsertedDateTime;
				this.LastChangedBy = pricetag.LastChangedBy;
				// Copying LastChangedDateTime matters for Save. The UPDATE's WHERE clause compares
				// the stored LastChangedDateTime with this property, so after a merge the update
				// matches the row only if the source carried the same timestamp that this row
				// holds.
				this.LastChangedDateTime = pricetag.LastChangedDateTime;
			}
			// Runs whether or not pricetag was null, unlike the copy constructor, which calls it
			// only for a non-null source.
			AddOnInit(false);
		}

		#endregion

		#region saved field values

		// _seqNum is the instantiation-time cached value of SeqNum
		private int _seqNum;

		// _supplier is the instantiation-time cached value of Supplier
		private string _supplier;

		// _priceToUse is the instantiation-time cached value of PriceToUse
		private int _priceToUse;

		// _supplier_Style is the instantiation-time cached value of Supplier_Style
		private string _supplier_Style;

		// _private_Style is the instantiation-time cached value of Private_Style
		private string _private_Style;

		// _blankSpace1 is the instantiation-time cached value of BlankSpace1
		private int _blankSpace1;

		// _blankSpace2 is the instantiation-time cached value of BlankSpace2
		private int _blankSpace2;

		// _roll_Price is the instantiation-time cached value of Roll_Price
		private double _roll_Price;

		// _cut_Price is the instantiation-time cached value of Cut_Price
		private double _cut_Price;

		// _contract_Labor is the instantiation-time cached value of Contract_Labor
		private double _contract_Labor;

		// _retail_Labor is the instantiation-time cached value of Retail_Labor
		private double _retail_Labor;

		// _pr_Code is the instantiation-time cached value of Pr_Code
		private string _pr_Code;

		// _styleType is the instantiation-time cached value of StyleType
		private int _styleType;

		// _sampleType is the instantiation-time cached value of SampleType
		private int _sampleType;

		// _fiberType is the instantiation-time cached value of FiberType
		private int _fiberType;

		// _adhesiveType is the instantiation-time cached value of AdhesiveType
		private int _adhesiveType;

		// _seamSealer is the instantiation-time cached value of SeamSealer
		private int _seamSealer;

		// _load is the instantiation-time cached value of Load
		private double _load;

		// _freeNumeric is the instantiation-time cached value of FreeNumeric
		private double _freeNumeric;

		// _freeText_ is the instantiation-time cached value of FreeText_
		private string _freeText_;

		// _quality is the instantiation-time cached value of Quality
		private int _quality;

		// _warranty is the instantiation-time cached value of Warranty
		private int _warranty;

		// _freight_Factor is the instantiation-time cached value of Freight_Factor
		private double _freight_Factor;

		// _round is the instantiation-time cached value of Round
		private string _round;

		// _formula1 is the instantiation-time cached value of Formula1
		private string _formula1;

		// _formula2 is the instantiation-time cached value of Formula2
		private string _formula2;

		// _formula3 is the instantiation-time cached value of Formula3
		private string _formula3;

		// _formula4 is the instantiation-time cached value of Formula4
		private string _formula4;

		// _formula5 is the instantiation-time cached value of Formula5
		private string _formula5;

		// _formula6 is the instantiation-time cached value of Formula6
		private string _formula6;

		// _price1 is the instantiation-time cached value of Price1
		private double _price1;

		// _price2 is the instantiation-time cached value of Price2
		private double _price2;

		// _price3 is the instantiation-time cached value of Price3
		private double _price3;

		// _price4 is the instantiation-time cached value of Price4
		private double _price4;

		// _price5 is the instantiation-time cached value of Price5
		private double _price5;

		// _price6 is the instantiation-time cached value of Price6
		private double _price6;

		// _commission1 is the instantiation-time cached value of Commission1
		private double _commission1;

		// _commission2 is the instantiation-time cached value of Commission2
		private double _commission2;

		// _commission3 is the instantiation-time cached value of Commission3
		private double _commission3;

		// _commission4 is the instantiation-time cached value of Commission4
		private double _commission4;

		// _commission5 is the instantiation-time cached value of Commission5
		private double _commission5;

		// _commission6 is the instantiation-time cached value of Commission6
		private double _commission6;

		// _padCost is the instantiation-time cached value of PadCost
		private double _padCost;

		// _specialRoll is the instantiation-time cached value of SpecialRoll
		private double _specialRoll;

		// _specialCut is the instantiation-time cached value of SpecialCut
		private double _specialCut;

		// _purRebate is the instantiation-time cached value of PurRebate
		private double _purRebate;

		// _advRebate is the instantiation-time cached value of AdvRebate
		private double _advRebate;

		// _yarnType is the instantiation-time cached value of YarnType
		private string _yarnType;

		// _item_Num is the instantiation-time cached value of Item_Num
		private string _item_Num;

		// _manufacturer is the instantiation-time cached value of Manufacturer
		private string _manufacturer;

		// _privLabelCo is the instantiation-time cached value of PrivLabelCo
		private string _privLabelCo;

		// _units is the instantiation-time cached value of Units
		private string _units;

		// _priceListSeqNum is the instantiation-time cached value of PriceListSeqNum
		private int _priceListSeqNum;

		// _transDate is the instantiation-time cached value of TransDate
		private Date _transDate;

		// _serialNo is the instantiation-time cached value of SerialNo
		private string _serialNo;

		// _privStyleNum is the instantiation-time cached value of PrivStyleNum
		private string _privStyleNum;

		// _collection is the instantiation-time cached value of Collection
		private string _collection;

		// _prodType is the instantiation-time cached value of ProdType
		private string _prodType;

		// _itemLength is the instantiation-time cached value of ItemLength
		private string _itemLength;

		// _itemWidth is the instantiation-time cached value of ItemWidth
		private string _itemWidth;

		// _bAProd is the instantiation-time cached value of BAProd
		private bool _bAProd;

		// _prodSpec1 is the instantiation-time cached value of ProdSpec1
		private int _prodSpec1;

		// _prodSpec2 is the instantiation-time cached value of ProdSpec2
		private int _prodSpec2;

		// _prodSpec3 is the instantiation-time cached value of ProdSpec3
		private int _prodSpec3;

		// _freeSpace is the instantiation-time cached value of FreeSpace
		private string _freeSpace;

		// _fHANum is the instantiation-time cached value of FHANum
		private string _fHANum;

		// _mSRP is the instantiation-time cached value of MSRP
		private double _mSRP;

		// _price7 is the instantiation-time cached value of Price7
		private double _price7;

		// _price8 is the instantiation-time cached value of Price8
		private double _price8;

		// _price9 is the instantiation-time cached value of Price9
		private double _price9;

		// _price10 is the instantiation-time cached value of Price10
		private double _price10;

		// _price11 is the instantiation-time cached value of Price11
		private double _price11;

		// _price12 is the instantiation-time cached value of Price12
		private double _price12;

		// _store_Code is the instantiation-time cached value of Store_Code
		private int _store_Code;

		// _userName is the instantiation-time cached value of UserName
		private string _userName;

		// _insertedBy is the instantiation-time cached value of InsertedBy
		private string _insertedBy;

		// _insertedDateTime is the instantiation-time cached value of InsertedDateTime
		private DateTime? _insertedDateTime;

		// _lastChangedBy is the instantiation-time cached value of LastChangedBy
		private string _lastChangedBy;

		// _lastChangedDateTime is the instantiation-time cached value of LastChangedDateTime
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Column name static readonlys

		/// <summary>
		/// Table name used by DefaultFriendlyName and ToString. The SQL text in this class spells
		/// out [dbo].[PriceTag] literally rather than building it from this value.
		/// </summary>
		public static readonly string TABLE = "PriceTag";

		/// <summary>
		/// The CN_ constants give each column name as it appears in the table. The SQL strings in
		/// this class embed the names directly, so renaming a column means changing both these
		/// constants and those strings.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// Each of these names matches a bracketed column in BASE_QUERY and the INSERT and UPDATE
        /// text, and also a property of the same name on this class.
        /// </summary>
        public static readonly string CN_Supplier = "Supplier";

        public static readonly string CN_PriceToUse = "PriceToUse";

        public static readonly string CN_Supplier_Style = "Supplier_Style";

        public static readonly string CN_Private_Style = "Private_Style";

        public static readonly string CN_BlankSpace1 = "BlankSpace1";

        public static readonly string CN_BlankSpace2 = "BlankSpace2";

        public static readonly string CN_Roll_Price = "Roll_Price";

        public static readonly string CN_Cut_Price = "Cut_Price";

        public static readonly string CN_Contract_Labor = "Contract_Labor";

        public static readonly string CN_Retail_Labor = "Retail_Labor";

        public static readonly string CN_Pr_Code = "Pr_Code";

        public static readonly string CN_StyleType = "StyleType";

        public static readonly string CN_SampleType = "SampleType";

        public static readonly string CN_FiberType = "FiberType";

        public static readonly string CN_AdhesiveType = "AdhesiveType";

        public static readonly string CN_SeamSealer = "SeamSealer";

        public static readonly string CN_Load = "Load";

        public static readonly string CN_FreeNumeric = "FreeNumeric";

        public static readonly string CN_FreeText_ = "FreeText_";

        public static readonly string CN_Quality = "Quality";

        public static readonly string CN_Warranty = "Warranty";

        public static readonly string CN_Freight_Factor = "Freight_Factor";

        public static readonly string CN_Round = "Round";

        public static readonly string CN_Formula1 = "Formula1";

        public static readonly string CN_Formula2 = "Formula2";

        public static readonly string CN_Formula3 = "Formula3";

        public static readonly string CN_Formula4 = "Formula4";

        public static readonly string CN_Formula5 = "Formula5";

        public static readonly string CN_Formula6 = "Formula6";

        public static readonly string CN_Price1 = "Price1";

        public static readonly string CN_Price2 = "Price2";

        public static readonly string CN_Price3 = "Price3";

        public static readonly string CN_Price4 = "Price4";

        public static readonly string CN_Price5 = "Price5";

        public static readonly string CN_Price6 = "Price6";

        public static readonly string CN_Commission1 = "Commission1";

        public static readonly string CN_Commission2 = "Commission2";

        public static readonly string CN_Commission3 = "Commission3";

        public static readonly string CN_Commission4 = "Commission4";

        public static readonly string CN_Commission5 = "Commission5";

        public static readonly string CN_Commission6 = "Commission6";

        public static readonly string CN_PadCost = "PadCost";

        public static readonly string CN_SpecialRoll = "SpecialRoll";

        public static readonly string CN_SpecialCut = "SpecialCut";

        public static readonly string CN_PurRebate = "PurRebate";

        public static readonly string CN_AdvRebate = "AdvRebate";

        public static readonly string CN_YarnType = "YarnType";

        public static readonly string CN_Item_Num = "Item_Num";

        public static readonly string CN_Manufacturer = "Manufacturer";

        public static readonly string CN_PrivLabelCo = "PrivLabelCo";

        public static readonly string CN_Units = "Units";

        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";

        /// <summary>
        /// TransDate is read from the database as a string and converted with Date.DateFromString,
        /// which is why it also has a size entry among the string guides.
        /// </summary>
        public static readonly string CN_TransDate = "TransDate";

        public static readonly string CN_SerialNo = "SerialNo";

        public static readonly string CN_PrivStyleNum = "PrivStyleNum";

        public static readonly string CN_Collection = "Collection";

        public static readonly string CN_ProdType = "ProdType";

        public static readonly string CN_ItemLength = "ItemLength";

        public static readonly string CN_ItemWidth = "ItemWidth";

        public static readonly string CN_BAProd = "BAProd";

        public static readonly string CN_ProdSpec1 = "ProdSpec1";

        public static readonly string CN_ProdSpec2 = "ProdSpec2";

        public static readonly string CN_ProdSpec3 = "ProdSpec3";

        public static readonly string CN_FreeSpace = "FreeSpace";

        public static readonly string CN_FHANum = "FHANum";

        public static readonly string CN_MSRP = "MSRP";

        public static readonly string CN_Price7 = "Price7";

        public static readonly string CN_Price8 = "Price8";

        public static readonly string CN_Price9 = "Price9";

        public static readonly string CN_Price10 = "Price10";

        public static readonly string CN_Price11 = "Price11";

        public static readonly string CN_Price12 = "Price12";

        public static readonly string CN_Store_Code = "Store_Code";

        public static readonly string CN_UserName = "UserName";

        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// InsertedDateTime and LastChangedDateTime are the only columns Init reads through
        /// GetNullableDate; the other date-like column, TransDate, goes through a string conversion
        /// instead.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion

        #region string column guides

        /// <summary>
        /// The _SIZE values are passed as the declared length of the VarChar parameters in Save, so
        /// each must match the width of its table column. For example, Supplier is sent as
        /// VarChar(80).
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;

        public static readonly int SUPPLIER_STYLE_SIZE = 80;

        public static readonly int PRIVATE_STYLE_SIZE = 80;

        /// <summary>
        /// Pr_Code is sent as VarChar(2) on both insert and update.
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;

        /// <summary>
        /// FreeText_ is sent as VarChar(81) on both insert and update.
        /// </summary>
        public static readonly int FREETEXT__SIZE = 81;

        public static readonly int FORMULA1_SIZE = 50;

        public static readonly int FORMULA2_SIZE = 50;

        public static readonly int FORMULA3_SIZE = 50;

        public static readonly int FORMULA4_SIZE = 50;

        public static readonly int FORMULA5_SIZE = 50;

        public static readonly int FORMULA6_SIZE = 50;

        public static readonly int ITEM_NUM_SIZE = 48;

        public static readonly int MANUFACTURER_SIZE = 80;

        public static readonly int PRIVLABELCO_SIZE = 80;

        /// <summary>
        /// Units is sent as VarChar(5); TagProduct copies this value straight from the PriceList
        /// row.
        /// </summary>
        public static readonly int UNITS_SIZE = 5;

        /// <summary>
        /// Save passes TransDate without an explicit type or length, so this size value plays no
        /// part in the parameters built here.
        /// </summary>
        public static readonly int TRANSDATE_SIZE = 9;

        public static readonly int SERIALNO_SIZE = 40;

        public static readonly int PRIVSTYLENUM_SIZE = 48;

        public static readonly int COLLECTION_SIZE = 80;

        public static readonly int ITEMLENGTH_SIZE = 7;

        public static readonly int ITEMWIDTH_SIZE = 7;

        public static readonly int FHANUM_SIZE = 15;

        /// <summary>
        /// UserName, InsertedBy and LastChangedBy share a width of 100. Of the three, only UserName
        /// is sent by Save, as VarChar(100).
        /// </summary>
        public static readonly int USERNAME_SIZE = 100;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion

        #region logging

        /// <summary>
        /// One NLog logger per class, named with the full type name, receives every exception
        /// caught by Save, Refresh, Get and Delete.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PriceTag).FullName);

        #endregion

        #region column properties

		/// <summary>
        /// property for SeqNum column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int SeqNum {get; internal set;}


        /// <summary>
        /// property for Supplier column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Supplier {get; set;}


        /// <summary>
        /// property for PriceToUse column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int PriceToUse {get; set;}


        /// <summary>
        /// property for Supplier_Style column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Supplier_Style {get; set;}


        /// <summary>
        /// property for Private_Style column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Private_Style {get; set;}


        /// <summary>
        /// property for BlankSpace1 column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int BlankSpace1 {get; set;}


        /// <summary>
        /// property for BlankSpace2 column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int BlankSpace2 {get; set;}


        /// <summary>
        /// property for Roll_Price column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Roll_Price {get; set;}


        /// <summary>
        /// property for Cut_Price column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Cut_Price {get; set;}


        /// <summary>
        /// property for Contract_Labor column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Contract_Labor {get; set;}


        /// <summary>
        /// property for Retail_Labor column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Retail_Labor {get; set;}


        /// <summary>
        /// property for Pr_Code column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Pr_Code {get; set;}


        /// <summary>
        /// property for StyleType column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int StyleType {get; set;}


        /// <summary>
        /// property for SampleType column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int SampleType {get; set;}


        /// <summary>
        /// property for FiberType column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int FiberType {get; set;}


        /// <summary>
        /// property for AdhesiveType column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int AdhesiveType {get; set;}


        /// <summary>
        /// property for SeamSealer column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int SeamSealer {get; set;}


        /// <summary>
        /// property for Load column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Load {get; set;}


        /// <summary>
        /// property for FreeNumeric column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double FreeNumeric {get; set;}


        /// <summary>
        /// property for FreeText_ column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string FreeText_ {get; set;}


        /// <summary>
        /// property for Quality column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int Quality {get; set;}


        /// <summary>
        /// property for Warranty column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int Warranty {get; set;}


        /// <summary>
        /// property for Freight_Factor column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Freight_Factor {get; set;}


        /// <summary>
        /// property for Round column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Round {get; set;}


        /// <summary>
        /// property for Formula1 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula1 {get; set;}


        /// <summary>
        /// property for Formula2 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula2 {get; set;}


        /// <summary>
        /// property for Formula3 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula3 {get; set;}


        /// <summary>
        /// property for Formula4 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula4 {get; set;}


        /// <summary>
        /// property for Formula5 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula5 {get; set;}


        /// <summary>
        /// property for Formula6 column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Formula6 {get; set;}


        /// <summary>
        /// property for Price1 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price1 {get; set;}


        /// <summary>
        /// property for Price2 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price2 {get; set;}


        /// <summary>
        /// property for Price3 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price3 {get; set;}


        /// <summary>
        /// property for Price4 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price4 {get; set;}


        /// <summary>
        /// property for Price5 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price5 {get; set;}


        /// <summary>
        /// property for Price6 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price6 {get; set;}


        /// <summary>
        /// property for Commission1 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission1 {get; set;}


        /// <summary>
        /// property for Commission2 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission2 {get; set;}


        /// <summary>
        /// property for Commission3 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission3 {get; set;}


        /// <summary>
        /// property for Commission4 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission4 {get; set;}


        /// <summary>
        /// property for Commission5 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission5 {get; set;}


        /// <summary>
        /// property for Commission6 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Commission6 {get; set;}


        /// <summary>
        /// property for PadCost column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double PadCost {get; set;}


        /// <summary>
        /// property for SpecialRoll column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double SpecialRoll {get; set;}


        /// <summary>
        /// property for SpecialCut column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double SpecialCut {get; set;}


        /// <summary>
        /// property for PurRebate column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double PurRebate {get; set;}


        /// <summary>
        /// property for AdvRebate column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double AdvRebate {get; set;}


        /// <summary>
        /// property for YarnType column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string YarnType {get; set;}


        /// <summary>
        /// property for Item_Num column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Item_Num {get; set;}


        /// <summary>
        /// property for Manufacturer column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Manufacturer {get; set;}


        /// <summary>
        /// property for PrivLabelCo column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string PrivLabelCo {get; set;}


        /// <summary>
        /// property for Units column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Units {get; set;}


        /// <summary>
        /// property for PriceListSeqNum column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int PriceListSeqNum {get; set;}


        /// <summary>
        /// property for TransDate column
		/// <para>
		/// Type: Zenlavo.Model.Types.Date
		/// </para>
        /// </summary>
		public Date TransDate {get; set;}


        /// <summary>
        /// property for SerialNo column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string SerialNo {get; set;}


        /// <summary>
        /// property for PrivStyleNum column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string PrivStyleNum {get; set;}


        /// <summary>
        /// property for Collection column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string Collection {get; set;}


        /// <summary>
        /// property for ProdType column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string ProdType {get; set;}


        /// <summary>
        /// property for ItemLength column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string ItemLength {get; set;}


        /// <summary>
        /// property for ItemWidth column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string ItemWidth {get; set;}


        /// <summary>
        /// property for BAProd column
		/// <para>
		/// Type: bool
		/// </para>
        /// </summary>
		public bool BAProd {get; set;}


        /// <summary>
        /// property for ProdSpec1 column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int ProdSpec1 {get; set;}


        /// <summary>
        /// property for ProdSpec2 column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int ProdSpec2 {get; set;}


        /// <summary>
        /// property for ProdSpec3 column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int ProdSpec3 {get; set;}


        /// <summary>
        /// property for FreeSpace column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string FreeSpace {get; set;}


        /// <summary>
        /// property for FHANum column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string FHANum {get; set;}


        /// <summary>
        /// property for MSRP column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double MSRP {get; set;}


        /// <summary>
        /// property for Price7 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price7 {get; set;}


        /// <summary>
        /// property for Price8 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price8 {get; set;}


        /// <summary>
        /// property for Price9 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price9 {get; set;}


        /// <summary>
        /// property for Price10 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price10 {get; set;}


        /// <summary>
        /// property for Price11 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price11 {get; set;}


        /// <summary>
        /// property for Price12 column
		/// <para>
		/// Type: double
		/// </para>
        /// </summary>
		public double Price12 {get; set;}


        /// <summary>
        /// property for Store_Code column
		/// <para>
		/// Type: int
		/// </para>
        /// </summary>
		public int Store_Code {get; set;}


        /// <summary>
        /// property for UserName column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string UserName {get; set;}


        /// <summary>
        /// property for InsertedBy column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string InsertedBy {get; internal set;}


        /// <summary>
        /// property for InsertedDateTime column
		/// <para>
		/// Type: DateTime?
		/// </para>
        /// </summary>
		public DateTime? InsertedDateTime {get; internal set;}


        /// <summary>
        /// property for LastChangedBy column
		/// <para>
		/// Type: string
		/// </para>
        /// </summary>
		public string LastChangedBy {get; internal set;}


        /// <summary>
        /// property for LastChangedDateTime column
		/// <para>
		/// Type: DateTime?
		/// </para>
        /// </summary>
		public DateTime? LastChangedDateTime {get; internal set;}

		#endregion
        #region enums




        #endregion


        #region abstract method implementations

        /// <summary>
        /// A stored row is recognised only by a nonzero key. SeqNum 0 means "insert on save" and
        /// any other value means "update the row with this key". For example, a copy made with
        /// clearPrimaryKey left at true reports false here.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A negative SeqNum also counts as existing, because the test is "not zero" rather
            // than "greater than zero".
            get { return this.SeqNum != 0; }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase, so it flips to false once Save's insert assigns
        /// the identity key.
        /// </summary>
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "0" for an object that has not been saved yet.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Always the table name, whatever row the object holds.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Picks UPDATE or INSERT from ExistsInDatabase. Each branch runs PreSave, then validation
        /// unless skipValidation is true, then the SQL, then Refresh on success, then PostSave. It
        /// returns the collected responses and never throws: any exception is logged and added to
        /// the list as a "Save" result.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it, which lets the catch block tell whether it
            // must build a response list itself.
            OperationResponseList responseList = null;
            // Assigned only when validation runs; it is not used again after Validate.
            IDataValidator validator = null;

            // The try covers PreSave, validation, SQL execution, Refresh and PostSave alike, so a
            // failure in any of them ends up as a "Save" result rather than an exception to the
            // caller.
            try
            {
				// The using block disposes the command when the save finishes, on success or
				// failure.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{

                // The branch is decided once, from the key as it stands on entry.
                if (this.ExistsInDatabase)
                {
                    // The response list records the operation as Update, along with skipValidation
                    // and this object.
                    responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    // PreSave runs before validation and before any change detection, so any
                    // property it changes is still compared with the cached values below.
                    this.PreSave(responseList, skipValidation);

                    // Validation is skipped only when the caller passes true. Its outcome is
                    // stored on the response list rather than returned.
                    if (skipValidation == false)
                    {
                        // validate update
                        validator = this.GetDataValidator();
                        // After this assignment, the IsError check below decides whether any SQL
                        // runs.
                        responseList.Validation = validator.Validate(ModelOperation.Update);
                    }

                    // When the list reports an error here, no SQL is built and PostSave is not
                    // reached either.
                    if ( ! responseList.IsError )
                    {

                        // first decides whether a comma goes before the next assignment. It turns
                        // false after the first changed column, so the SET list never starts with
                        // a comma.
                        bool first = true;
                        // dirty records whether at least one column was added. If none was, the
                        // UPDATE is never executed, although its text is still assembled.
                        bool dirty = false;

                        // Each changed column appends "[Col]=@Col". For example, if only Supplier
                        // and Price1 changed, the final text is UPDATE [dbo].[PriceTag] SET
                        // [Supplier]=@Supplier,[Price1]=@Price1 WHERE [SeqNum]=@SeqNum AND
                        // [LastChangedDateTime]=@LastChangedDateTime.
                        cmd.CommandText = "UPDATE [dbo].[PriceTag] SET ";
                        // C# string != compares contents, so re-assigning an equal string is not a
                        // change. Null against "" does count as a change.
                        if ( this.Supplier != this._supplier )
                        {
                            // Only the column name and a parameter placeholder go into the SQL
                            // text; the value itself always travels as a parameter.
                            cmd.CommandText += ( first ? "" : "," ) + "[Supplier]=@Supplier";
                            // String columns are sent with an explicit VarChar type and the
                            // matching size constant. The value goes through EvalSqlString first,
                            // exactly as the INSERT branch does it.
                            SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                            dirty = true;
                            first = false;
                        }

                        // Integer columns are compared by value; any difference, such as 1 against
                        // 2, adds the column.
                        if ( this.PriceToUse != this._priceToUse )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PriceToUse]=@PriceToUse";
                            // Numeric values go through the two-argument overload, which gives no
                            // explicit SqlDbType or length.
                            SqlHelper.AddWithValue(cmd, "@PriceToUse", this.PriceToUse);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Supplier_Style != this._supplier_Style )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Supplier_Style]=@Supplier_Style";
                            SqlHelper.AddWithValue(cmd, "@Supplier_Style", System.Data.SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, this.Supplier_Style));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Private_Style != this._private_Style )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Private_Style]=@Private_Style";
                            SqlHelper.AddWithValue(cmd, "@Private_Style", System.Data.SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, this.Private_Style));
                            dirty = true;
                            first = false;
                        }

                        if ( this.BlankSpace1 != this._blankSpace1 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[BlankSpace1]=@BlankSpace1";
                            SqlHelper.AddWithValue(cmd, "@BlankSpace1", this.BlankSpace1);
                            dirty = true;
                            first = false;
                        }

                        if ( this.BlankSpace2 != this._blankSpace2 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[BlankSpace2]=@BlankSpace2";
                            SqlHelper.AddWithValue(cmd, "@BlankSpace2", this.BlankSpace2);
                            dirty = true;
                            first = false;
                        }

                        // Doubles are compared exactly, so a price that differs only in its last
                        // binary digit still counts as changed. NaN never equals itself, so a NaN
                        // value is always written.
                        if ( this.Roll_Price != this._roll_Price )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Roll_Price]=@Roll_Price";
                            SqlHelper.AddWithValue(cmd, "@Roll_Price", this.Roll_Price);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Cut_Price != this._cut_Price )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Cut_Price]=@Cut_Price";
                            SqlHelper.AddWithValue(cmd, "@Cut_Price", this.Cut_Price);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Contract_Labor != this._contract_Labor )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Contract_Labor]=@Contract_Labor";
                            SqlHelper.AddWithValue(cmd, "@Contract_Labor", this.Contract_Labor);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Retail_Labor != this._retail_Labor )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Retail_Labor]=@Retail_Labor";
                            SqlHelper.AddWithValue(cmd, "@Retail_Labor", this.Retail_Labor);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Pr_Code != this._pr_Code )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Pr_Code]=@Pr_Code";
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                            dirty = true;
                            first = false;
                        }

                        if ( this.StyleType != this._styleType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[StyleType]=@StyleType";
                            SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
                            dirty = true;
                            first = false;
                        }

                        if ( this.SampleType != this._sampleType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[SampleType]=@SampleType";
                            SqlHelper.AddWithValue(cmd, "@SampleType", this.SampleType);
                            dirty = true;
                            first = false;
                        }

                        if ( this.FiberType != this._fiberType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[FiberType]=@FiberType";
                            SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
                            dirty = true;
                            first = false;
                        }

                        if ( this.AdhesiveType != this._adhesiveType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[AdhesiveType]=@AdhesiveType";
                            SqlHelper.AddWithValue(cmd, "@AdhesiveType", this.AdhesiveType);
                            dirty = true;
                            first = false;
                        }

                        if ( this.SeamSealer != this._seamSealer )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[SeamSealer]=@SeamSealer";
                            SqlHelper.AddWithValue(cmd, "@SeamSealer", this.SeamSealer);
                            dirty = true;
                            first = false;
                        }

                        // The Load column is tested the same way as the other doubles; its name is
                        // bracketed in the SQL like every other column.
                        if ( this.Load != this._load )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Load]=@Load";
                            SqlHelper.AddWithValue(cmd, "@Load", this.Load);
                            dirty = true;
                            first = false;
                        }

                        if ( this.FreeNumeric != this._freeNumeric )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[FreeNumeric]=@FreeNumeric";
                            SqlHelper.AddWithValue(cmd, "@FreeNumeric", this.FreeNumeric);
                            dirty = true;
                            first = false;
                        }

                        if ( this.FreeText_ != this._freeText_ )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[FreeText_]=@FreeText_";
                            SqlHelper.AddWithValue(cmd, "@FreeText_", System.Data.SqlDbType.VarChar, FREETEXT__SIZE, EvalSqlString(false, true, this.FreeText_));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Quality != this._quality )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Quality]=@Quality";
                            SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Warranty != this._warranty )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Warranty]=@Warranty";
                            SqlHelper.AddWithValue(cmd, "@Warranty", this.Warranty);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Freight_Factor != this._freight_Factor )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Freight_Factor]=@Freight_Factor";
                            SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
                            dirty = true;
                            first = false;
                        }

                        // Round, YarnType and ProdType have no size constant. Their parameters are
                        // declared as Char of length 1 directly in the calls.
                        if ( this.Round != this._round )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Round]=@Round";
                            // Declared Char(1) rather than VarChar, on both update and insert.
                            SqlHelper.AddWithValue(cmd, "@Round", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.Round));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula1 != this._formula1 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula1]=@Formula1";
                            SqlHelper.AddWithValue(cmd, "@Formula1", System.Data.SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, this.Formula1));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula2 != this._formula2 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula2]=@Formula2";
                            SqlHelper.AddWithValue(cmd, "@Formula2", System.Data.SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, this.Formula2));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula3 != this._formula3 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula3]=@Formula3";
                            SqlHelper.AddWithValue(cmd, "@Formula3", System.Data.SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, this.Formula3));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula4 != this._formula4 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula4]=@Formula4";
                            SqlHelper.AddWithValue(cmd, "@Formula4", System.Data.SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, this.Formula4));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula5 != this._formula5 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula5]=@Formula5";
                            SqlHelper.AddWithValue(cmd, "@Formula5", System.Data.SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, this.Formula5));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Formula6 != this._formula6 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Formula6]=@Formula6";
                            SqlHelper.AddWithValue(cmd, "@Formula6", System.Data.SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, this.Formula6));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price1 != this._price1 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price1]=@Price1";
                            SqlHelper.AddWithValue(cmd, "@Price1", this.Price1);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price2 != this._price2 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price2]=@Price2";
                            SqlHelper.AddWithValue(cmd, "@Price2", this.Price2);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price3 != this._price3 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price3]=@Price3";
                            SqlHelper.AddWithValue(cmd, "@Price3", this.Price3);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price4 != this._price4 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price4]=@Price4";
                            SqlHelper.AddWithValue(cmd, "@Price4", this.Price4);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price5 != this._price5 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price5]=@Price5";
                            SqlHelper.AddWithValue(cmd, "@Price5", this.Price5);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price6 != this._price6 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price6]=@Price6";
                            SqlHelper.AddWithValue(cmd, "@Price6", this.Price6);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission1 != this._commission1 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission1]=@Commission1";
                            SqlHelper.AddWithValue(cmd, "@Commission1", this.Commission1);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission2 != this._commission2 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission2]=@Commission2";
                            SqlHelper.AddWithValue(cmd, "@Commission2", this.Commission2);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission3 != this._commission3 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission3]=@Commission3";
                            SqlHelper.AddWithValue(cmd, "@Commission3", this.Commission3);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission4 != this._commission4 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission4]=@Commission4";
                            SqlHelper.AddWithValue(cmd, "@Commission4", this.Commission4);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission5 != this._commission5 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission5]=@Commission5";
                            SqlHelper.AddWithValue(cmd, "@Commission5", this.Commission5);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Commission6 != this._commission6 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Commission6]=@Commission6";
                            SqlHelper.AddWithValue(cmd, "@Commission6", this.Commission6);
                            dirty = true;
                            first = false;
                        }

                        if ( this.PadCost != this._padCost )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PadCost]=@PadCost";
                            SqlHelper.AddWithValue(cmd, "@PadCost", this.PadCost);
                            dirty = true;
                            first = false;
                        }

                        if ( this.SpecialRoll != this._specialRoll )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[SpecialRoll]=@SpecialRoll";
                            SqlHelper.AddWithValue(cmd, "@SpecialRoll", this.SpecialRoll);
                            dirty = true;
                            first = false;
                        }

                        if ( this.SpecialCut != this._specialCut )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[SpecialCut]=@SpecialCut";
                            SqlHelper.AddWithValue(cmd, "@SpecialCut", this.SpecialCut);
                            dirty = true;
                            first = false;
                        }

                        if ( this.PurRebate != this._purRebate )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PurRebate]=@PurRebate";
                            SqlHelper.AddWithValue(cmd, "@PurRebate", this.PurRebate);
                            dirty = true;
                            first = false;
                        }

                        if ( this.AdvRebate != this._advRebate )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[AdvRebate]=@AdvRebate";
                            SqlHelper.AddWithValue(cmd, "@AdvRebate", this.AdvRebate);
                            dirty = true;
                            first = false;
                        }

                        // The second Char(1) column; declared with the same literal length in the
                        // INSERT branch.
                        if ( this.YarnType != this._yarnType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[YarnType]=@YarnType";
                            SqlHelper.AddWithValue(cmd, "@YarnType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.YarnType));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Item_Num != this._item_Num )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Item_Num]=@Item_Num";
                            SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, this.Item_Num));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Manufacturer != this._manufacturer )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Manufacturer]=@Manufacturer";
                            SqlHelper.AddWithValue(cmd, "@Manufacturer", System.Data.SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, this.Manufacturer));
                            dirty = true;
                            first = false;
                        }

                        if ( this.PrivLabelCo != this._privLabelCo )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PrivLabelCo]=@PrivLabelCo";
                            SqlHelper.AddWithValue(cmd, "@PrivLabelCo", System.Data.SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Units != this._units )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Units]=@Units";
                            SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                            dirty = true;
                            first = false;
                        }

                        if ( this.PriceListSeqNum != this._priceListSeqNum )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PriceListSeqNum]=@PriceListSeqNum";
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum);
                            dirty = true;
                            first = false;
                        }

                        // TransDate is compared with the != operator as declared for the Date type
                        // and added whenever that comparison reports a difference.
                        if ( this.TransDate != this._transDate )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[TransDate]=@TransDate";
                            // The Date value is handed to SqlHelper without an explicit SqlDbType.
                            SqlHelper.AddWithValue(cmd, "@TransDate", this.TransDate);
                            dirty = true;
                            first = false;
                        }

                        if ( this.SerialNo != this._serialNo )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[SerialNo]=@SerialNo";
                            SqlHelper.AddWithValue(cmd, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                            dirty = true;
                            first = false;
                        }

                        if ( this.PrivStyleNum != this._privStyleNum )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[PrivStyleNum]=@PrivStyleNum";
                            SqlHelper.AddWithValue(cmd, "@PrivStyleNum", System.Data.SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
                            dirty = true;
                            first = false;
                        }

                        if ( this.Collection != this._collection )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Collection]=@Collection";
                            SqlHelper.AddWithValue(cmd, "@Collection", System.Data.SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, this.Collection));
                            dirty = true;
                            first = false;
                        }

                        if ( this.ProdType != this._prodType )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ProdType]=@ProdType";
                            SqlHelper.AddWithValue(cmd, "@ProdType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.ProdType));
                            dirty = true;
                            first = false;
                        }

                        if ( this.ItemLength != this._itemLength )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ItemLength]=@ItemLength";
                            SqlHelper.AddWithValue(cmd, "@ItemLength", System.Data.SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
                            dirty = true;
                            first = false;
                        }

                        if ( this.ItemWidth != this._itemWidth )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ItemWidth]=@ItemWidth";
                            SqlHelper.AddWithValue(cmd, "@ItemWidth", System.Data.SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
                            dirty = true;
                            first = false;
                        }

                        // Booleans compare by value. The parameter carries the bool itself, while
                        // Init reads this column back as a byte.
                        if ( this.BAProd != this._bAProd )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[BAProd]=@BAProd";
                            SqlHelper.AddWithValue(cmd, "@BAProd", this.BAProd);
                            dirty = true;
                            first = false;
                        }

                        if ( this.ProdSpec1 != this._prodSpec1 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ProdSpec1]=@ProdSpec1";
                            SqlHelper.AddWithValue(cmd, "@ProdSpec1", this.ProdSpec1);
                            dirty = true;
                            first = false;
                        }

                        if ( this.ProdSpec2 != this._prodSpec2 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ProdSpec2]=@ProdSpec2";
                            SqlHelper.AddWithValue(cmd, "@ProdSpec2", this.ProdSpec2);
                            dirty = true;
                            first = false;
                        }

                        if ( this.ProdSpec3 != this._prodSpec3 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[ProdSpec3]=@ProdSpec3";
                            SqlHelper.AddWithValue(cmd, "@ProdSpec3", this.ProdSpec3);
                            dirty = true;
                            first = false;
                        }

                        // FreeSpace is the one fixed-width column declared with length 3, given as
                        // a literal here and in the INSERT branch.
                        if ( this.FreeSpace != this._freeSpace )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[FreeSpace]=@FreeSpace";
                            SqlHelper.AddWithValue(cmd, "@FreeSpace", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, this.FreeSpace));
                            dirty = true;
                            first = false;
                        }

                        if ( this.FHANum != this._fHANum )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[FHANum]=@FHANum";
                            SqlHelper.AddWithValue(cmd, "@FHANum", System.Data.SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, this.FHANum));
                            dirty = true;
                            first = false;
                        }

                        if ( this.MSRP != this._mSRP )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[MSRP]=@MSRP";
                            SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price7 != this._price7 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price7]=@Price7";
                            SqlHelper.AddWithValue(cmd, "@Price7", this.Price7);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price8 != this._price8 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price8]=@Price8";
                            SqlHelper.AddWithValue(cmd, "@Price8", this.Price8);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price9 != this._price9 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price9]=@Price9";
                            SqlHelper.AddWithValue(cmd, "@Price9", this.Price9);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price10 != this._price10 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price10]=@Price10";
                            SqlHelper.AddWithValue(cmd, "@Price10", this.Price10);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price11 != this._price11 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price11]=@Price11";
                            SqlHelper.AddWithValue(cmd, "@Price11", this.Price11);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Price12 != this._price12 )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Price12]=@Price12";
                            SqlHelper.AddWithValue(cmd, "@Price12", this.Price12);
                            dirty = true;
                            first = false;
                        }

                        if ( this.Store_Code != this._store_Code )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[Store_Code]=@Store_Code";
                            SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
                            dirty = true;
                            first = false;
                        }

                        // UserName is the last column eligible for the SET list. SeqNum and the
                        // four audit columns never appear in it.
                        if ( this.UserName != this._userName )
                        {
                            cmd.CommandText += ( first ? "" : "," ) + "[UserName]=@UserName";
                            SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, this.UserName));
                            dirty = true;
                            first = false;
                        }


                        // The leading space keeps WHERE apart from the last assignment. The
                        // trailing space keeps the AND added below apart from @SeqNum.
                        cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                        // The key parameter is always added, even when nothing is dirty and the
                        // command never runs.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        // This is an optimistic check against the timestamp this object loaded. If
                        // the stored LastChangedDateTime no longer equals it, the WHERE matches no
                        // row. A null loaded value needs IS NULL because "= NULL" never matches in
                        // SQL.
                        if ( this.LastChangedDateTime == null )
                        {
                            // No parameter is added for the null case; the condition is written
                            // directly into the SQL text.
                            cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            // The comparison uses the property, which Init set from the row and
                            // Merge may have overwritten.
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            // .Value is read only on this branch, after the null test above has
                            // ruled null out.
                            SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                        }

                        // Without a changed column there is nothing to execute: no Save result is
                        // added and no Refresh happens, but PostSave below still runs.
                        if ( dirty )
                        {
                            // Runs the UPDATE and passes 1 along with the command; the result
                            // comes back as a SqlResponse rather than an exception.
                            SqlResponse rsp = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
						    // The response is recorded under the "Save" label before Refresh, so a
						    // later reload failure does not hide the update's own result.
						    responseList.AddResult("Save", rsp);

                            // Reload AbstractModel from database

                            if ( ! rsp.IsError ) 
							    this.Refresh();
                        }
					    // Runs whenever the branch got past the error check, whether or not an
					    // UPDATE was sent or succeeded.
					    this.PostSave(responseList, skipValidation);
                    }
                }
                else
                {
					// INSERT
					
                    responseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                    // PreSave for an insert runs before validation, mirroring the update branch.
                    this.PreSave(responseList, skipValidation);

                    // skipValidation true leaves Validation unset, so only a PreSave outcome could
                    // stop the insert at the check below.
                    if (skipValidation == false)
                    {
                        // validate insert
                        validator = this.GetDataValidator();
                        // Validates with ModelOperation.Insert; the outcome is stored on the list
                        // and read through IsError.
                        responseList.Validation = validator.Validate(ModelOperation.Insert);
                    }

                    // As in the update branch, an error here skips the INSERT and PostSave.
                    if ( ! responseList.IsError )
                    {



                        // Lists every column except SeqNum, which the database supplies as the
                        // identity value, and the four audit columns. The placeholders must stay
                        // in the same order as the column list, because SQL pairs columns with
                        // values by position.
                        cmd.CommandText = @"INSERT INTO [dbo].[PriceTag] ([Supplier],[PriceToUse],[Supplier_Style],[Private_Style],[BlankSpace1],[BlankSpace2],[Roll_Price],[Cut_Price],[Contract_Labor],[Retail_Labor],[Pr_Code],[StyleType],[SampleType],[FiberType],[AdhesiveType],[SeamSealer],[Load],[FreeNumeric],[FreeText_],[Quality],[Warranty],[Freight_Factor],[Round],[Formula1],[Formula2],[Formula3],[Formula4],[Formula5],[Formula6],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Commission1],[Commission2],[Commission3],[Commission4],[Commission5],[Commission6],[PadCost],[SpecialRoll],[SpecialCut],[PurRebate],[AdvRebate],[YarnType],[Item_Num],[Manufacturer],[PrivLabelCo],[Units],[PriceListSeqNum],[TransDate],[SerialNo],[PrivStyleNum],[Collection],[ProdType],[ItemLength],[ItemWidth],[BAProd],[ProdSpec1],[ProdSpec2],[ProdSpec3],[FreeSpace],[FHANum],[MSRP],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[Store_Code],[UserName]) VALUES (@Supplier,@PriceToUse,@Supplier_Style,@Private_Style,@BlankSpace1,@BlankSpace2,@Roll_Price,@Cut_Price,@Contract_Labor,@Retail_Labor,@Pr_Code,@StyleType,@SampleType,@FiberType,@AdhesiveType,@SeamSealer,@Load,@FreeNumeric,@FreeText_,@Quality,@Warranty,@Freight_Factor,@Round,@Formula1,@Formula2,@Formula3,@Formula4,@Formula5,@Formula6,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Commission1,@Commission2,@Commission3,@Commission4,@Commission5,@Commission6,@PadCost,@SpecialRoll,@SpecialCut,@PurRebate,@AdvRebate,@YarnType,@Item_Num,@Manufacturer,@PrivLabelCo,@Units,@PriceListSeqNum,@TransDate,@SerialNo,@PrivStyleNum,@Collection,@ProdType,@ItemLength,@ItemWidth,@BAProd,@ProdSpec1,@ProdSpec2,@ProdSpec3,@FreeSpace,@FHANum,@MSRP,@Price7,@Price8,@Price9,@Price10,@Price11,@Price12,@Store_Code,@UserName)";

                        // Each string parameter carries an explicit type and length, and these
                        // must match the table definition.
                        SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                        // Unlike UPDATE, INSERT adds a parameter for every column regardless of
                        // whether it changed from its default.
                        SqlHelper.AddWithValue(cmd, "@PriceToUse", this.PriceToUse);
                        SqlHelper.AddWithValue(cmd, "@Supplier_Style", System.Data.SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, this.Supplier_Style));
                        SqlHelper.AddWithValue(cmd, "@Private_Style", System.Data.SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, this.Private_Style));
                        SqlHelper.AddWithValue(cmd, "@BlankSpace1", this.BlankSpace1);
                        SqlHelper.AddWithValue(cmd, "@BlankSpace2", this.BlankSpace2);
                        SqlHelper.AddWithValue(cmd, "@Roll_Price", this.Roll_Price);
                        SqlHelper.AddWithValue(cmd, "@Cut_Price", this.Cut_Price);
                        SqlHelper.AddWithValue(cmd, "@Contract_Labor", this.Contract_Labor);
                        SqlHelper.AddWithValue(cmd, "@Retail_Labor", this.Retail_Labor);
                        SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                        SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
                        SqlHelper.AddWithValue(cmd, "@SampleType", this.SampleType);
                        SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
                        SqlHelper.AddWithValue(cmd, "@AdhesiveType", this.AdhesiveType);
                        SqlHelper.AddWithValue(cmd, "@SeamSealer", this.SeamSealer);
                        SqlHelper.AddWithValue(cmd, "@Load", this.Load);
                        SqlHelper.AddWithValue(cmd, "@FreeNumeric", this.FreeNumeric);
                        SqlHelper.AddWithValue(cmd, "@FreeText_", System.Data.SqlDbType.VarChar, FREETEXT__SIZE, EvalSqlString(false, true, this.FreeText_));
                        SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
                        SqlHelper.AddWithValue(cmd, "@Warranty", this.Warranty);
                        SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
                        // Round is declared Char(1), the same as in the UPDATE branch.
                        SqlHelper.AddWithValue(cmd, "@Round", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.Round));
                        SqlHelper.AddWithValue(cmd, "@Formula1", System.Data.SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, this.Formula1));
                        SqlHelper.AddWithValue(cmd, "@Formula2", System.Data.SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, this.Formula2));
                        SqlHelper.AddWithValue(cmd, "@Formula3", System.Data.SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, this.Formula3));
                        SqlHelper.AddWithValue(cmd, "@Formula4", System.Data.SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, this.Formula4));
                        SqlHelper.AddWithValue(cmd, "@Formula5", System.Data.SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, this.Formula5));
                        SqlHelper.AddWithValue(cmd, "@Formula6", System.Data.SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, this.Formula6));
                        SqlHelper.AddWithValue(cmd, "@Price1", this.Price1);
                        SqlHelper.AddWithValue(cmd, "@Price2", this.Price2);
                        SqlHelper.AddWithValue(cmd, "@Price3", this.Price3);
                        SqlHelper.AddWithValue(cmd, "@Price4", this.Price4);
                        SqlHelper.AddWithValue(cmd, "@Price5", this.Price5);
                        SqlHelper.AddWithValue(cmd, "@Price6", this.Price6);
                        SqlHelper.AddWithValue(cmd, "@Commission1", this.Commission1);
                        SqlHelper.AddWithValue(cmd, "@Commission2", this.Commission2);
                        SqlHelper.AddWithValue(cmd, "@Commission3", this.Commission3);
                        SqlHelper.AddWithValue(cmd, "@Commission4", this.Commission4);
                        SqlHelper.AddWithValue(cmd, "@Commission5", this.Commission5);
                        SqlHelper.AddWithValue(cmd, "@Commission6", this.Commission6);
                        SqlHelper.AddWithValue(cmd, "@PadCost", this.PadCost);
                        SqlHelper.AddWithValue(cmd, "@SpecialRoll", this.SpecialRoll);
                        SqlHelper.AddWithValue(cmd, "@SpecialCut", this.SpecialCut);
                        SqlHelper.AddWithValue(cmd, "@PurRebate", this.PurRebate);
                        SqlHelper.AddWithValue(cmd, "@AdvRebate", this.AdvRebate);
                        SqlHelper.AddWithValue(cmd, "@YarnType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.YarnType));
                        SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, EvalSqlString(false, true, this.Item_Num));
                        SqlHelper.AddWithValue(cmd, "@Manufacturer", System.Data.SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, this.Manufacturer));
                        SqlHelper.AddWithValue(cmd, "@PrivLabelCo", System.Data.SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
                        SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                        SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum);
                        // TransDate is passed as-is. Since a default-built object holds null here,
                        // any handling of null is left to SqlHelper.
                        SqlHelper.AddWithValue(cmd, "@TransDate", this.TransDate);
                        SqlHelper.AddWithValue(cmd, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                        SqlHelper.AddWithValue(cmd, "@PrivStyleNum", System.Data.SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
                        SqlHelper.AddWithValue(cmd, "@Collection", System.Data.SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, this.Collection));
                        SqlHelper.AddWithValue(cmd, "@ProdType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.ProdType));
                        SqlHelper.AddWithValue(cmd, "@ItemLength", System.Data.SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
                        SqlHelper.AddWithValue(cmd, "@ItemWidth", System.Data.SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
                        // The bool goes in as a parameter value; Refresh then reads the column
                        // back through GetByte and ConvertType.
                        SqlHelper.AddWithValue(cmd, "@BAProd", this.BAProd);
                        SqlHelper.AddWithValue(cmd, "@ProdSpec1", this.ProdSpec1);
                        SqlHelper.AddWithValue(cmd, "@ProdSpec2", this.ProdSpec2);
                        SqlHelper.AddWithValue(cmd, "@ProdSpec3", this.ProdSpec3);
                        // FreeSpace again uses the literal Char length 3.
                        SqlHelper.AddWithValue(cmd, "@FreeSpace", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, this.FreeSpace));
                        SqlHelper.AddWithValue(cmd, "@FHANum", System.Data.SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, this.FHANum));
                        SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
                        SqlHelper.AddWithValue(cmd, "@Price7", this.Price7);
                        SqlHelper.AddWithValue(cmd, "@Price8", this.Price8);
                        SqlHelper.AddWithValue(cmd, "@Price9", this.Price9);
                        SqlHelper.AddWithValue(cmd, "@Price10", this.Price10);
                        SqlHelper.AddWithValue(cmd, "@Price11", this.Price11);
                        SqlHelper.AddWithValue(cmd, "@Price12", this.Price12);
                        SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
                        // UserName is the final value in the list; the audit columns are left for
                        // the database to fill in.
                        SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, this.UserName));

                        // Runs the insert and reports the new identity value in rsp.Identity when
                        // it succeeds.
                        SqlResponse rsp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
						// The insert result is recorded under "Save", the same label the update
						// branch uses.
						responseList.AddResult("Save", rsp);

                        // Reload AbstractModel from database

						if ( ! rsp.IsError ) 
						{
							// SeqNum must be set before Refresh, because Refresh looks the row up
							// by this key. From here on ExistsInDatabase is true, so the next Save
							// updates this row.
							this.SeqNum = rsp.Identity;
							// Reloading sets every property and cached field from the stored row,
							// including the database-filled audit values, so the next Save starts
							// with nothing changed.
							this.Refresh();
						}

						// Runs even when the insert failed, as long as the list passed the error
						// check before the SQL was built.
						this.PostSave(responseList, skipValidation);
                    }
                }
				}
            }
            catch (Exception ex)
            {
                // The exception is logged before it is recorded, so it appears in the log even if
                // the caller ignores the result.
                LOG.Error(ex);
				// Needed when the failure happened before either branch created the list, such as
				// when the command property itself throws. The operation type is read from the key
				// as it stands after the failure.
				if (responseList == null) responseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception itself is stored as the "Save" result.
				responseList.AddResult("Save", ex);
            }

            // Never null on return: every path either creates the list in a branch or creates it
            // in the catch block.
            return responseList;
        }


        /// <summary>
        /// Reloads the row whose key is the current SeqNum and returns true only if one was found.
        /// When no row matches, for example with SeqNum 0 before an insert, the object is left
        /// unchanged and false is returned.
        /// </summary>
        public override bool Refresh()
        {
            // Stays false unless Init actually ran on a row.
            bool success = false;

            try
            {
                // The command is disposed when the reload ends.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // BASE_QUERY ends with a space, so appending the WHERE clause gives valid SQL
                    // without a separator.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    // The key parameter is taken from the current property, not the cached field,
                    // so Save's insert branch can set SeqNum and then call here.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    // The reader is closed before the command is disposed, because the inner using
                    // ends first.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. SeqNum is the key, so at most one row is
                        // expected.
                        if (rs.Read())
                        {
                            // Init overwrites the properties and the cached fields together, so
                            // any unsaved edits are lost and the reloaded values become the new
                            // baseline for change detection.
                            this.Init(rs);
                            // Set only after Init completes, so a throw inside Init still yields
                            // false.
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; callers learn of them only through the false
                // result.
                LOG.Error(ex);
                success = false;
            }

            // true means a row was found and loaded, false means no row or an error.
            return success;
        }



        /// <summary>
        /// gets instance of PriceTag
        /// </summary>
        /// <returns></returns>
        public static PriceTag Get( int SeqNum )
        {
            // Returns null both when no row has this key and when the query fails, so callers
            // cannot tell those two cases apart from the result alone.
            PriceTag result = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Uses the same base query and key filter as Refresh, but builds a new object
                    // instead of filling an existing one.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // At most the first matching row is used.
                        if (rs.Read())
                        {
                            // The internal reader constructor fills every field from the row, so
                            // the new object starts with nothing changed.
                            result = new PriceTag(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged here, and the null that follows is the only signal the
                // caller gets.
                LOG.Error(ex);
                result = null;
            }

            // The object is returned without any caching; each call queries the database again.
            return result;

        }


        public static List<PriceTag> Get( List<int >SeqNum )
        {
            // Starts empty, so keys that match no row simply contribute nothing.
            List<PriceTag> results = new List<PriceTag>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    // "WHERE " is appended before the helper adds the condition, so the helper is
                    // responsible for the text that follows it.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The two false flags are passed through to SqlHelper as given.
                    SqlHelper.AddSqlInClause( cmd , "@Param" , "[SeqNum]" , SeqNum , false , false  );


                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Every returned row becomes its own PriceTag, in the order the reader
                        // produces them; the SELECT has no ORDER BY.
                        while (rs.Read())
                        {
                            // Each object is built with the reader constructor, so each starts
                            // with clean change tracking.
                            results.Add( new PriceTag(rs) );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the rows read before the failure are thrown away.
                LOG.Error(ex);
                // On failure the caller gets an empty list, never null, which looks the same as
                // "no keys matched".
                results = new List<PriceTag>();
            }

            // The result is never null.
            return results;
        }

        /// <summary>
        ///  Reset Object to cached values
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, the key included, to the cached baseline. That baseline was
            // last set by a constructor, a load or a successful Delete, so this undoes every edit
            // made since then, including edits from Merge.
            this.SeqNum = this._seqNum;
            this.Supplier = this._supplier;
            this.PriceToUse = this._priceToUse;
            this.Supplier_Style = this._supplier_Style;
            this.Private_Style = this._private_Style;
            this.BlankSpace1 = this._blankSpace1;
            this.BlankSpace2 = this._blankSpace2;
            this.Roll_Price = this._roll_Price;
            this.Cut_Price = this._cut_Price;
            this.Contract_Labor = this._contract_Labor;
            this.Retail_Labor = this._retail_Labor;
            this.Pr_Code = this._pr_Code;
            this.StyleType = this._styleType;
            this.SampleType = this._sampleType;
            this.FiberType = this._fiberType;
            this.AdhesiveType = this._adhesiveType;
            this.SeamSealer = this._seamSealer;
            this.Load = this._load;
            this.FreeNumeric = this._freeNumeric;
            this.FreeText_ = this._freeText_;
            this.Quality = this._quality;
            this.Warranty = this._warranty;
            this.Freight_Factor = this._freight_Factor;
            this.Round = this._round;
            this.Formula1 = this._formula1;
            this.Formula2 = this._formula2;
            this.Formula3 = this._formula3;
            this.Formula4 = this._formula4;
            this.Formula5 = this._formula5;
            this.Formula6 = this._formula6;
            this.Price1 = this._price1;
            this.Price2 = this._price2;
            this.Price3 = this._price3;
            this.Price4 = this._price4;
            this.Price5 = this._price5;
            this.Price6 = this._price6;
            this.Commission1 = this._commission1;
            this.Commission2 = this._commission2;
            this.Commission3 = this._commission3;
            this.Commission4 = this._commission4;
            this.Commission5 = this._commission5;
            this.Commission6 = this._commission6;
            this.PadCost = this._padCost;
            this.SpecialRoll = this._specialRoll;
            this.SpecialCut = this._specialCut;
            this.PurRebate = this._purRebate;
            this.AdvRebate = this._advRebate;
            this.YarnType = this._yarnType;
            this.Item_Num = this._item_Num;
            this.Manufacturer = this._manufacturer;
            this.PrivLabelCo = this._privLabelCo;
            this.Units = this._units;
            this.PriceListSeqNum = this._priceListSeqNum;
            this.TransDate = this._transDate;
            this.SerialNo = this._serialNo;
            this.PrivStyleNum = this._privStyleNum;
            this.Collection = this._collection;
            this.ProdType = this._prodType;
            this.ItemLength = this._itemLength;
            this.ItemWidth = this._itemWidth;
            this.BAProd = this._bAProd;
            this.ProdSpec1 = this._prodSpec1;
            this.ProdSpec2 = this._prodSpec2;
            this.ProdSpec3 = this._prodSpec3;
            this.FreeSpace = this._freeSpace;
            this.FHANum = this._fHANum;
            this.MSRP = this._mSRP;
            this.Price7 = this._price7;
            this.Price8 = this._price8;
            this.Price9 = this._price9;
            this.Price10 = this._price10;
            this.Price11 = this._price11;
            this.Price12 = this._price12;
            this.Store_Code = this._store_Code;
            this.UserName = this._userName;
            // The audit properties are restored too, so LastChangedDateTime returns to the loaded
            // value that Save's WHERE clause uses.
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            // After this call Save on an existing row finds no changed column and executes
            // nothing.
            this.LastChangedDateTime = this._lastChangedDateTime;

        }

        /// <summary>
        /// Deletes the row for the current SeqNum after optional validation. On success it clears
        /// the key and audit fields so that the object reads as unsaved. Like Save, it returns its
        /// responses and logs exceptions instead of throwing.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation = false )
        {
			// Created up front, unlike in Save, so the catch block can always add to it.
			OperationResponseList responseList = new OperationResponseList( ModelOperation.Delete , skipValidation , this );
			IDataValidator validator = null;
			
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					// With skipValidation true, the delete runs without any Validate call.
					if ( skipValidation == false )
					{
						// validate delete
						validator = this.GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}


					// When validation reports an error, nothing is deleted and PostDelete is not
					// called.
					if ( ! responseList.IsError )
					{
					
						// Only the key is used here. Unlike Save's UPDATE, there is no
						// LastChangedDateTime check, so the row is removed whatever its current
						// timestamp.
						cmd.CommandText = "DELETE FROM [dbo].[PriceTag] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						// The delete's outcome comes back as a SqlResponse; SQL errors are
						// reported in it rather than thrown.
						SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", rsp);
						// PostDelete runs before the success check, so it sees both successful and
						// failed deletes.
						this.PostDelete(responseList);

						// The fields are cleared only if the delete succeeded, so a failed delete
						// leaves the object still pointing at its row.
						if ( !rsp.IsError )
						{
							// Clearing the cached key as well makes ExistsInDatabase false and
							// keeps ResetFromCached from bringing the old key back. A later Save
							// would then insert the remaining values as a new row.
							SeqNum = this._seqNum = 0;
							// The other columns keep their values. For example, Price1 is still
							// set after a delete, and a later Save would insert it.
							InsertedBy = this._insertedBy = "";
							InsertedDateTime = this._insertedDateTime = null;
							LastChangedBy = this._lastChangedBy = "";
							// A null LastChangedDateTime also matches what a freshly built object
							// holds.
							LastChangedDateTime = this._lastChangedDateTime = null;
						}
						
					}
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here and do not reach the caller.
                LOG.Error(ex);
				// The exception is recorded under "Delete", the same label a normal result uses.
				responseList.AddResult("Delete", ex);
            }
			
			// Always returns the list created at the top of the method.
			return responseList;
        }


        /// <summary>
        /// Untag deletes every tag whose PriceListSeqNum is in the list. Tag creates and saves one
        /// new tag per PriceList row loaded for those keys. There is no try/catch in this method,
        /// so an exception from the untag command reaches the caller, while Save handles its own
        /// failures.
        /// </summary>
        public static OperationResponseList TagProduct( List< int > SeqNums, TagType tagType )
        {
            // The list is labelled as an Update for the "PriceTag" name, whichever branch runs.
            OperationResponseList opResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceTag");

            // Any value other than Untag, which means Tag with this enum, takes the creation
            // branch.
            if (tagType == TagType.Untag)
            {
                // The delete command is disposed when the untag finishes.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // @workstation is a text marker, not a SQL parameter; both branches below
                    // replace it before execution. "Delete" with no FROM is valid T-SQL for this
                    // table.
                    cmd.CommandText = "Delete [dbo].[PriceTag] WHERE [PriceListSeqNum] in @PriceListSeqNum @workstation";

                    // The key list is handed to SqlHelper for the @PriceListSeqNum placeholder in
                    // the IN clause.
                    SqlHelper.InlineAddCommaDelimitedList(cmd, "@PriceListSeqNum", SeqNums);

                    // The system setting decides whether untagging removes only the current user's
                    // tags or every user's tags.
                    if (DbLogon.SystemConfiguration.ProductSettings.WorkstationTagPrintingOnly)
                    {
                        // For example, the text becomes "... in @PriceListSeqNum AND UserName =
                        // @User", so only rows saved under this login are deleted.
                        string value = "AND UserName = @User";
                        cmd.CommandText = cmd.CommandText.Replace("@workstation", value );
                        // The login name is upper-cased before the comparison, so the match
                        // depends on how UserName was stored and on the column's collation.
                        SqlHelper.AddWithValue(cmd, "@User", DbLogon.Username.ToUpper());
                    }
                    else
                    {
                        // With the marker removed, the delete covers every user's tags for the
                        // listed price lists.
                        cmd.CommandText = cmd.CommandText.Replace("@workstation", "");
                    }

                    // Runs the delete and records its outcome under "Delete"; no per-row objects
                    // are loaded.
                    SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    opResponseList.AddResult("Delete", rsp);
                }
            }
            else
            {
                // One tag is built for each PriceList that PriceList.Get returns for the given
                // keys.
                foreach (PriceList pl in PriceList.Get( SeqNums ))
                {
                    // Each new tag has SeqNum 0, so Save inserts it. Only the columns listed are
                    // copied; the rest keep the default-constructor values, for example empty
                    // Formula1 through Formula6 and zero for Commission1 through Commission6 and
                    // StyleType. Item_Num takes the price list's StyleNum, and UserName takes the
                    // current login as it is.
                    PriceTag priceTag = new PriceTag()
                    {
                        PriceListSeqNum = pl.SeqNum,
                        Units = pl.Units,
                        Private_Style = pl.Private_Style,
                        Pr_Code = pl.Pr_Code,
                        Supplier = pl.Supplier,
                        Supplier_Style = pl.Supplier_Style,
                        Item_Num = pl.StyleNum,
                        PrivStyleNum = pl.PrivStyleNum,
                        Price1 = pl.Price1,
                        Price2 = pl.Price2,
                        Price3 = pl.Price3,
                        Price4 = pl.Price4,
                        Price5 = pl.Price5,
                        Price6 = pl.Price6,
                        Price7 = pl.Price7,
                        Price8 = pl.Price8,
                        Price9 = pl.Price9,
                        Price10 = pl.Price10,
                        Price11 = pl.Price11,
                        Price12 = pl.Price12,
                        UserName = DbLogon.Username,
                        Manufacturer = pl.Manufacturer,
                        PrivLabelCo = pl.PrivLabelCo,
                        FiberType = pl.FiberType,
                        TransDate = pl.TransDate,
                        SerialNo = pl.SerialNo,
                        FreeText_ = pl.FreeText_,
                        Roll_Price = pl.Roll_Price,
                        AdvRebate = pl.AdvRebate,
                        PurRebate = pl.PurRebate,
                        SpecialRoll = pl.SpecialRoll,
                        SpecialCut = pl.SpecialCut,
                        SampleType = pl.SampleType,
                        MSRP = pl.MSRP
                    };

                    // Save(false) runs validation for every tag. Each Save's responses are merged
                    // into the combined list, and since Save does not throw, one failed tag does
                    // not stop the rest.
                    opResponseList.AddResults(priceTag.Save(false));
                }
            }

            // The combined list holds the single delete result for Untag, or one set of Save
            // results per created tag for Tag.
            return opResponseList;
        }
        #endregion


        #region system.object overrides

        /// <summary>
        /// Returns the table name for every instance, so it does not tell rows apart;
        /// DefaultFriendlyIdentity gives the key.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Two PriceTags are equal when their keys match. All unsaved objects have SeqNum 0, so any
        /// two of them compare as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type test makes a non-PriceTag argument return false before the cast is
            // attempted.
            return obj != null
                && obj is PriceTag 
                && ((PriceTag)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hashing the key keeps this consistent with Equals, so equal objects land in the same
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // Since SeqNum can change on insert or delete, an object's hash changes too. An object
            // stored in a hash set before Save may not be found there afterwards.
            return SeqNum.GetHashCode();
        }

        #endregion

        /// <summary>
        /// The column order here defines the ordinals that Init reads, 0 to 78, so any change to
        /// this list must be made in Init as well. WITH(NOLOCK) reads without shared locks, so rows
        /// being written by other transactions can be seen uncommitted. The trailing space lets
        /// callers append "WHERE ..." directly.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [PriceTag].[SeqNum],[PriceTag].[Supplier],[PriceTag].[PriceToUse],[PriceTag].[Supplier_Style],[PriceTag].[Private_Style],[PriceTag].[BlankSpace1],[PriceTag].[BlankSpace2],[PriceTag].[Roll_Price],[PriceTag].[Cut_Price],[PriceTag].[Contract_Labor],[PriceTag].[Retail_Labor],[PriceTag].[Pr_Code],[PriceTag].[StyleType],[PriceTag].[SampleType],[PriceTag].[FiberType],[PriceTag].[AdhesiveType],[PriceTag].[SeamSealer],[PriceTag].[Load],[PriceTag].[FreeNumeric],[PriceTag].[FreeText_],[PriceTag].[Quality],[PriceTag].[Warranty],[PriceTag].[Freight_Factor],[PriceTag].[Round],[PriceTag].[Formula1],[PriceTag].[Formula2],[PriceTag].[Formula3],[PriceTag].[Formula4],[PriceTag].[Formula5],[PriceTag].[Formula6],[PriceTag].[Price1],[PriceTag].[Price2],[PriceTag].[Price3],[PriceTag].[Price4],[PriceTag].[Price5],[PriceTag].[Price6],[PriceTag].[Commission1],[PriceTag].[Commission2],[PriceTag].[Commission3],[PriceTag].[Commission4],[PriceTag].[Commission5],[PriceTag].[Commission6],[PriceTag].[PadCost],[PriceTag].[SpecialRoll],[PriceTag].[SpecialCut],[PriceTag].[PurRebate],[PriceTag].[AdvRebate],[PriceTag].[YarnType],[PriceTag].[Item_Num],[PriceTag].[Manufacturer],[PriceTag].[PrivLabelCo],[PriceTag].[Units],[PriceTag].[PriceListSeqNum],[PriceTag].[TransDate],[PriceTag].[SerialNo],[PriceTag].[PrivStyleNum],[PriceTag].[Collection],[PriceTag].[ProdType],[PriceTag].[ItemLength],[PriceTag].[ItemWidth],[PriceTag].[BAProd],[PriceTag].[ProdSpec1],[PriceTag].[ProdSpec2],[PriceTag].[ProdSpec3],[PriceTag].[FreeSpace],[PriceTag].[FHANum],[PriceTag].[MSRP],[PriceTag].[Price7],[PriceTag].[Price8],[PriceTag].[Price9],[PriceTag].[Price10],[PriceTag].[Price11],[PriceTag].[Price12],[PriceTag].[Store_Code],[PriceTag].[UserName],[PriceTag].[InsertedBy],[PriceTag].[InsertedDateTime],[PriceTag].[LastChangedBy],[PriceTag].[LastChangedDateTime] FROM [dbo].[PriceTag] WITH(NOLOCK) ";

        /// <summary>
        /// Selects TagProduct's branch: Untag deletes tags, Tag creates them.
        /// </summary>
        public enum TagType
        {
            /// <summary>
            /// Untag is 0, the default value of the enum, so an uninitialised TagType selects
            /// deletion.
            /// </summary>
            Untag = 0,
            /// <summary>
            /// Tag is the only other declared value; any value other than Untag takes the creation
            /// branch in TagProduct.
            /// </summary>
            Tag = 1
        }
    }


}
