/*
 * Maps one row of the YRequestLine table to an object that can be loaded, edited, inserted,
 * updated and deleted. Each column has a public property and a private cached field. The cached
 * field holds the value last read from the database. Save compares each property with its cached
 * field and sends an UPDATE naming only the columns that differ, or an INSERT when LineID is 0.
 * After a successful write it calls Refresh, which reads the whole row back through Init so
 * properties and cache match again. All reads share BASE_QUERY, whose column order Init depends
 * on. ResetFromCached undoes unsaved edits by copying the cache back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using static Zenlavo.Utility.Utilities;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// YRequestLine
	/// </summary>

	public class YRequestLine : AbstractModel
	{
		/// <summary>
		/// Logger named after the full class name. The catch blocks in Save, Refresh, both Get
		/// overloads and Delete write exceptions here instead of rethrowing them.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger( typeof( YRequestLine ).FullName );

		#region Constants

		/// <summary>
		/// The table name
		/// </summary>
		public static readonly string TABLE = "YRequestLine";

		/// <summary>
		/// Name of the RequestID column
		/// </summary>
		public static readonly string CN_RequestID = "RequestID";

		/// <summary>
		/// Name of the LineID column
		/// </summary>
		public static readonly string CN_LineID = "LineID";

		/// <summary>
		/// Name of the Product column
		/// </summary>
		public static readonly string CN_Product = "Product";

		/// <summary>
		/// Name of the ZENLAVOProductID column
		/// </summary>
		public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";

		/// <summary>
		/// Name of the Color column
		/// </summary>
		public static readonly string CN_Color = "Color";

		/// <summary>
		/// Name of the ZENLAVOColorID column
		/// </summary>
		public static readonly string CN_ZENLAVOColorID = "ZENLAVOColorID";

		/// <summary>
		/// Name of the Description column
		/// </summary>
		public static readonly string CN_Description = "Description";

		/// <summary>
		/// Name of the DdctStd column
		/// </summary>
		public static readonly string CN_DdctStd = "DdctStd";

		/// <summary>
		/// Name of the Print column
		/// </summary>
		public static readonly string CN_Print = "Print";

		/// <summary>
		/// Name of the Qty column
		/// </summary>
		public static readonly string CN_Qty = "Qty";

		/// <summary>
		/// Name of the Units column
		/// </summary>
		public static readonly string CN_Units = "Units";

		/// <summary>
		/// Name of the Cost column
		/// </summary>
		public static readonly string CN_Cost = "Cost";

		/// <summary>
		/// Name of the UseTax column
		/// </summary>
		public static readonly string CN_UseTax = "UseTax";

		/// <summary>
		/// Name of the Labor column
		/// </summary>
		public static readonly string CN_Labor = "Labor";

		/// <summary>
		/// Name of the GP column
		/// </summary>
		public static readonly string CN_GP = "GP";

		/// <summary>
		/// Name of the GrossSell column
		/// </summary>
		public static readonly string CN_GrossSell = "GrossSell";

		/// <summary>
		/// Name of the SalesTax column
		/// </summary>
		public static readonly string CN_SalesTax = "SalesTax";

		/// <summary>
		/// Name of the NetSell column
		/// </summary>
		public static readonly string CN_NetSell = "NetSell";

		/// <summary>
		/// Name of the BldrPrice column
		/// </summary>
		public static readonly string CN_BldrPrice = "BldrPrice";

		/// <summary>
		/// Name of the BuyerPrice column
		/// </summary>
		public static readonly string CN_BuyerPrice = "BuyerPrice";

		/// <summary>
		/// Name of the Participation column
		/// </summary>
		public static readonly string CN_Participation = "Participation";

		/// <summary>
		/// Name of the PC column
		/// </summary>
		public static readonly string CN_PC = "PC";

		/// <summary>
		/// Name of the Width column
		/// </summary>
		public static readonly string CN_Width = "Width";

		/// <summary>
		/// Name of the Length column
		/// </summary>
		public static readonly string CN_Length = "Length";

		/// <summary>
		/// Name of the Instruct column
		/// </summary>
		public static readonly string CN_Instruct = "Instruct";

		/// <summary>
		/// Name of the Instruct2 column
		/// </summary>
		public static readonly string CN_Instruct2 = "Instruct2";

		/// <summary>
		/// Name of the ZENLAVOLaborID column
		/// </summary>
		public static readonly string CN_ZENLAVOLaborID = "ZENLAVOLaborID";

		/// <summary>
		/// Name of the PrivateProduct column
		/// </summary>
		public static readonly string CN_PrivateProduct = "PrivateProduct";

		/// <summary>
		/// Name of the Supplier column
		/// </summary>
		public static readonly string CN_Supplier = "Supplier";

		/// <summary>
		/// Name of the PrivateSupplier column
		/// </summary>
		public static readonly string CN_PrivateSupplier = "PrivateSupplier";

		/// <summary>
		/// Name of the GroutRFMSID column
		/// </summary>
		public static readonly string CN_GroutRFMSID = "GroutRFMSID";

		/// <summary>
		/// Name of the GroutProduct column
		/// </summary>
		public static readonly string CN_GroutProduct = "GroutProduct";

		/// <summary>
		/// Name of the GroutColor column
		/// </summary>
		public static readonly string CN_GroutColor = "GroutColor";

		/// <summary>
		/// Name of the GroutColorNum column
		/// </summary>
		public static readonly string CN_GroutColorNum = "GroutColorNum";

		/// <summary>
		/// Name of the InsertedBy column
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		/// Name of the InsertedDateTime column
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		/// Name of the LastChangedBy column
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		/// Name of the LastChangedDateTime column
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Size in characters of the Product column
		/// </summary>
		public static readonly int PRODUCT_SIZE = 80;

		/// <summary>
		/// Size in characters of the Color column
		/// </summary>
		public static readonly int COLOR_SIZE = 80;

		/// <summary>
		/// Size in characters of the Description column
		/// </summary>
		public static readonly int DESCRIPTION_SIZE = 30;

		/// <summary>
		/// Size in characters of the Units column
		/// </summary>
		public static readonly int UNITS_SIZE = 5;

		/// <summary>
		/// Size in characters of the PC column
		/// </summary>
		public static readonly int PC_SIZE = 2;

		/// <summary>
		/// Size in characters of the Instruct column
		/// </summary>
		public static readonly int INSTRUCT_SIZE = 50;

		/// <summary>
		/// Size in characters of the Instruct2 column
		/// </summary>
		public static readonly int INSTRUCT2_SIZE = 50;

		/// <summary>
		/// Size in characters of the PrivateProduct column
		/// </summary>
		public static readonly int PRIVATEPRODUCT_SIZE = 80;

		/// <summary>
		/// Size in characters of the Supplier column
		/// </summary>
		public static readonly int SUPPLIER_SIZE = 80;

		/// <summary>
		/// Size in characters of the PrivateSupplier column
		/// </summary>
		public static readonly int PRIVATESUPPLIER_SIZE = 80;

		/// <summary>
		/// Size in characters of the GroutProduct column
		/// </summary>
		public static readonly int GROUTPRODUCT_SIZE = 80;

		/// <summary>
		/// Size in characters of the GroutColor column
		/// </summary>
		public static readonly int GROUTCOLOR_SIZE = 80;

		/// <summary>
		/// Size in characters of the GroutColorNum column
		/// </summary>
		public static readonly int GROUTCOLORNUM_SIZE = 80;

		/// <summary>
		/// Size in characters of the InsertedBy column
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// Size in characters of the LastChangedBy column
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Selects all 38 columns, and Init reads them by position in exactly this order, so
		/// adding, removing or reordering a column here needs the same change in Init. The trailing
		/// space lets callers append a WHERE clause directly. WITH(NOLOCK) makes these reads skip
		/// waiting on row locks, so they can see data another transaction has not yet committed.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [YRequestLine].[RequestID],[YRequestLine].[LineID],[YRequestLine].[Product],[YRequestLine].[ZENLAVOProductID],[YRequestLine].[Color],[YRequestLine].[ZENLAVOColorID],[YRequestLine].[Description],[YRequestLine].[DdctStd],[YRequestLine].[Print],[YRequestLine].[Qty],[YRequestLine].[Units],[YRequestLine].[Cost],[YRequestLine].[UseTax],[YRequestLine].[Labor],[YRequestLine].[GP],[YRequestLine].[GrossSell],[YRequestLine].[SalesTax],[YRequestLine].[NetSell],[YRequestLine].[BldrPrice],[YRequestLine].[BuyerPrice],[YRequestLine].[Participation],[YRequestLine].[PC],[YRequestLine].[Width],[YRequestLine].[Length],[YRequestLine].[Instruct],[YRequestLine].[Instruct2],[YRequestLine].[ZENLAVOLaborID],[YRequestLine].[PrivateProduct],[YRequestLine].[Supplier],[YRequestLine].[PrivateSupplier],[YRequestLine].[GroutRFMSID],[YRequestLine].[GroutProduct],[YRequestLine].[GroutColor],[YRequestLine].[GroutColorNum],[YRequestLine].[InsertedBy],[YRequestLine].[InsertedDateTime],[YRequestLine].[LastChangedBy],[YRequestLine].[LastChangedDateTime] FROM [dbo].[YRequestLine] WITH(NOLOCK) ";

		#endregion

		#region Cached Values

		/// <summary>
		/// Snapshot of the row as last loaded. The constructors, Init, Delete and ResetFromCached
		/// write these fields, but a property setter never does. Save treats any property that
		/// differs from its field here as a change to send.
		/// </summary>
		private int _requestID;
		private int _lineID;
		private string _product;
		private int _zenlaVoProductID;
		private string _color;
		private int _zenlaVoColorID;
		private string _description;
		private bool _ddctStd;
		private bool _print;
		private double _qty;
		private string _units;
		private double _cost;
		private double _useTax;
		private double _labor;
		private double _gP;
		private double _grossSell;
		private double _salesTax;
		private double _netSell;
		private double _bldrPrice;
		private double _buyerPrice;
		private double _participation;
		private string _pC;
		private double _width;
		private double _length;
		private string _instruct;
		private string _instruct2;
		private int _zenlaVoLaborID;
		private string _privateProduct;
		private string _supplier;
		private string _privateSupplier;
		private int _groutRFMSID;
		private string _groutProduct;
		private string _groutColor;
		private string _groutColorNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a YRequestLine
		/// </summary>
		public YRequestLine()
		{
			// Both the property and the cached field get the same default: empty strings, zero
			// numbers and null dates. A new object therefore has no pending changes, and its
			// LineID of 0 makes ExistsInDatabase false, so its first Save inserts a new row.
			RequestID = _requestID = 0;
			LineID = _lineID = 0;
			Product = _product = "";
			ZENLAVOProductID = _zenlaVoProductID = 0;
			Color = _color = "";
			ZENLAVOColorID = _zenlaVoColorID = 0;
			Description = _description = "";
			DdctStd = _ddctStd = false;
			Print = _print = false;
			Qty = _qty = 0d;
			Units = _units = "";
			Cost = _cost = 0d;
			UseTax = _useTax = 0d;
			Labor = _labor = 0d;
			GP = _gP = 0d;
			GrossSell = _grossSell = 0d;
			SalesTax = _salesTax = 0d;
			NetSell = _netSell = 0d;
			BldrPrice = _bldrPrice = 0d;
			BuyerPrice = _buyerPrice = 0d;
			Participation = _participation = 0d;
			PC = _pC = "";
			Width = _width = 0d;
			Length = _length = 0d;
			Instruct = _instruct = "";
			Instruct2 = _instruct2 = "";
			ZENLAVOLaborID = _zenlaVoLaborID = 0;
			PrivateProduct = _privateProduct = "";
			Supplier = _supplier = "";
			PrivateSupplier = _privateSupplier = "";
			GroutRFMSID = _groutRFMSID = 0;
			GroutProduct = _groutProduct = "";
			GroutColor = _groutColor = "";
			GroutColorNum = _groutColorNum = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// This is the only place that passes true. The copy constructor, the reader
			// constructor and Merge pass false.
			AddOnInit( true );
		}


		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="yrequestline"></param>
		public YRequestLine( YRequestLine yrequestline, bool clearPrimaryKey = true ) : this()
		{
			// The copy constructor first runs the parameterless constructor, so AddOnInit(true)
			// has already run. A null source leaves that default object as it is. A non-null
			// source also triggers AddOnInit(false) at the end.
			if( yrequestline != null )
			{
				// RequestID is always copied, so the copy stays under the same parent request as
				// the source.
				RequestID = _requestID = yrequestline.RequestID;

				// With the default clearPrimaryKey of true, LineID stays 0 and saving the copy
				// inserts a new row. With false, the copy shares the source's LineID, Equals
				// reports the two as equal, and Save updates the same row.
				if( !clearPrimaryKey )
					LineID = _lineID = yrequestline.LineID;

				// Each value goes into both the property and the cache, including the audit
				// columns. The copy therefore starts with no pending changes relative to what it
				// copied.
				Product = _product = yrequestline.Product;
				ZENLAVOProductID = _zenlaVoProductID = yrequestline.ZENLAVOProductID;
				Color = _color = yrequestline.Color;
				ZENLAVOColorID = _zenlaVoColorID = yrequestline.ZENLAVOColorID;
				Description = _description = yrequestline.Description;
				DdctStd = _ddctStd = yrequestline.DdctStd;
				Print = _print = yrequestline.Print;
				Qty = _qty = yrequestline.Qty;
				Units = _units = yrequestline.Units;
				Cost = _cost = yrequestline.Cost;
				UseTax = _useTax = yrequestline.UseTax;
				Labor = _labor = yrequestline.Labor;
				GP = _gP = yrequestline.GP;
				GrossSell = _grossSell = yrequestline.GrossSell;
				SalesTax = _salesTax = yrequestline.SalesTax;
				NetSell = _netSell = yrequestline.NetSell;
				BldrPrice = _bldrPrice = yrequestline.BldrPrice;
				BuyerPrice = _buyerPrice = yrequestline.BuyerPrice;
				Participation = _participation = yrequestline.Participation;
				PC = _pC = yrequestline.PC;
				Width = _width = yrequestline.Width;
				Length = _length = yrequestline.Length;
				Instruct = _instruct = yrequestline.Instruct;
				Instruct2 = _instruct2 = yrequestline.Instruct2;
				ZENLAVOLaborID = _zenlaVoLaborID = yrequestline.ZENLAVOLaborID;
				PrivateProduct = _privateProduct = yrequestline.PrivateProduct;
				Supplier = _supplier = yrequestline.Supplier;
				PrivateSupplier = _privateSupplier = yrequestline.PrivateSupplier;
				GroutRFMSID = _groutRFMSID = yrequestline.GroutRFMSID;
				GroutProduct = _groutProduct = yrequestline.GroutProduct;
				GroutColor = _groutColor = yrequestline.GroutColor;
				GroutColorNum = _groutColorNum = yrequestline.GroutColorNum;
				InsertedBy = _insertedBy = yrequestline.InsertedBy;
				InsertedDateTime = _insertedDateTime = yrequestline.InsertedDateTime;
				LastChangedBy = _lastChangedBy = yrequestline.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = yrequestline.LastChangedDateTime;

				AddOnInit( false );
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="rs"></param>
		internal YRequestLine( SqlDataReader rs ) : this()
		{
			// The parameterless constructor sets defaults first, then Init overwrites them from
			// the reader's current row. The caller must already have called Read and gotten true.
			Init( rs );

			AddOnInit( false );
		}

		/// <summary>
		/// Reads columns by ordinal in BASE_QUERY order; i++ moves to the next ordinal after each
		/// read. Every value goes into both the property and the cache, so a freshly read object
		/// has no pending changes. GetInt32, GetString, GetByte and GetDouble are called without a
		/// NULL check, so those columns are expected to be non-NULL. Only the two date columns go
		/// through GetNullableDate.
		/// </summary>
		private void Init( SqlDataReader rs )
		{
			int i = 0;

			RequestID = _requestID = rs.GetInt32( i++ );
			LineID = _lineID = rs.GetInt32( i++ );
			// Each string read from the reader passes through EvalStringIgnoreTab before it is
			// stored.
			Product = _product = rs.GetString( i++ ).EvalStringIgnoreTab();
			ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32( i++ );
			Color = _color = rs.GetString( i++ ).EvalStringIgnoreTab();
			ZENLAVOColorID = _zenlaVoColorID = rs.GetInt32( i++ );
			Description = _description = rs.GetString( i++ ).EvalStringIgnoreTab();
			// DdctStd and Print are read as single bytes and turned into bool by ConvertType, with
			// false passed in. Save, by contrast, sends them as bool parameters.
			DdctStd = _ddctStd = rs.GetByte( i++ ).ConvertType( false );
			Print = _print = rs.GetByte( i++ ).ConvertType( false );
			Qty = _qty = rs.GetDouble( i++ );
			Units = _units = rs.GetString( i++ ).EvalStringIgnoreTab();
			Cost = _cost = rs.GetDouble( i++ );
			UseTax = _useTax = rs.GetDouble( i++ );
			Labor = _labor = rs.GetDouble( i++ );
			GP = _gP = rs.GetDouble( i++ );
			GrossSell = _grossSell = rs.GetDouble( i++ );
			SalesTax = _salesTax = rs.GetDouble( i++ );
			NetSell = _netSell = rs.GetDouble( i++ );
			BldrPrice = _bldrPrice = rs.GetDouble( i++ );
			BuyerPrice = _buyerPrice = rs.GetDouble( i++ );
			Participation = _participation = rs.GetDouble( i++ );
			PC = _pC = rs.GetString( i++ ).EvalStringIgnoreTab();
			Width = _width = rs.GetDouble( i++ );
			Length = _length = rs.GetDouble( i++ );
			Instruct = _instruct = rs.GetString( i++ ).EvalStringIgnoreTab();
			Instruct2 = _instruct2 = rs.GetString( i++ ).EvalStringIgnoreTab();
			ZENLAVOLaborID = _zenlaVoLaborID = rs.GetInt32( i++ );
			PrivateProduct = _privateProduct = rs.GetString( i++ ).EvalStringIgnoreTab();
			Supplier = _supplier = rs.GetString( i++ ).EvalStringIgnoreTab();
			PrivateSupplier = _privateSupplier = rs.GetString( i++ ).EvalStringIgnoreTab();
			GroutRFMSID = _groutRFMSID = rs.GetInt32( i++ );
			GroutProduct = _groutProduct = rs.GetString( i++ ).EvalStringIgnoreTab();
			GroutColor = _groutColor = rs.GetString( i++ ).EvalStringIgnoreTab();
			GroutColorNum = _groutColorNum = rs.GetString( i++ ).EvalStringIgnoreTab();
			InsertedBy = _insertedBy = rs.GetString( i++ ).EvalStringIgnoreTab();
			// InsertedDateTime and LastChangedDateTime are the only nullable columns read here. A
			// null LastChangedDateTime later changes how Save builds its WHERE clause.
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate( i++ );
			LastChangedBy = _lastChangedBy = rs.GetString( i++ ).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate( i++ );
		}

		#endregion

		#region Instance Methods

		/// <summary>
		/// Copies every column except LineID from the other object into the properties only,
		/// leaving the cache alone. On a row that exists, the next Save therefore sends every
		/// copied value that differs from what was loaded. Merge also copies LastChangedDateTime,
		/// and Save uses that value in its WHERE clause, so after a merge the update matches only
		/// if the source's value equals the one stored in the row. AddOnInit(false) runs even when
		/// the argument is null.
		/// </summary>
		public void Merge( YRequestLine yrequestline )
		{
			if( yrequestline != null )
			{
				RequestID = yrequestline.RequestID;
				Product = yrequestline.Product;
				ZENLAVOProductID = yrequestline.ZENLAVOProductID;
				Color = yrequestline.Color;
				ZENLAVOColorID = yrequestline.ZENLAVOColorID;
				Description = yrequestline.Description;
				DdctStd = yrequestline.DdctStd;
				Print = yrequestline.Print;
				Qty = yrequestline.Qty;
				Units = yrequestline.Units;
				Cost = yrequestline.Cost;
				UseTax = yrequestline.UseTax;
				Labor = yrequestline.Labor;
				GP = yrequestline.GP;
				GrossSell = yrequestline.GrossSell;
				SalesTax = yrequestline.SalesTax;
				NetSell = yrequestline.NetSell;
				BldrPrice = yrequestline.BldrPrice;
				BuyerPrice = yrequestline.BuyerPrice;
				Participation = yrequestline.Participation;
				PC = yrequestline.PC;
				Width = yrequestline.Width;
				Length = yrequestline.Length;
				Instruct = yrequestline.Instruct;
				Instruct2 = yrequestline.Instruct2;
				ZENLAVOLaborID = yrequestline.ZENLAVOLaborID;
				PrivateProduct = yrequestline.PrivateProduct;
				Supplier = yrequestline.Supplier;
				PrivateSupplier = yrequestline.PrivateSupplier;
				GroutRFMSID = yrequestline.GroutRFMSID;
				GroutProduct = yrequestline.GroutProduct;
				GroutColor = yrequestline.GroutColor;
				GroutColorNum = yrequestline.GroutColorNum;
				InsertedBy = yrequestline.InsertedBy;
				InsertedDateTime = yrequestline.InsertedDateTime;
				LastChangedBy = yrequestline.LastChangedBy;
				LastChangedDateTime = yrequestline.LastChangedDateTime;
			}

			AddOnInit( false );
		}
		#endregion

		#region Properties

		#region Column values Properties
		/// <summary>
		/// Foreign key reference to YRequest(RequestID)
		/// </summary>
		public int RequestID { get; set; } //Foreign Key

		/// <summary>
		/// Identity key of the row. Zero means the object has never been saved or has been deleted.
		/// Only code in this assembly can set it: Save sets it from the insert identity, and Init,
		/// Delete and ResetFromCached also set it.
		/// </summary>
		public int LineID { get; internal set; }

		public string Product { get; set; }

		public int ZENLAVOProductID { get; set; }

		public string Color { get; set; }

		public int ZENLAVOColorID { get; set; }

		public string Description { get; set; }

		public bool DdctStd { get; set; }

		public bool Print { get; set; }

		public double Qty { get; set; }

		public string Units { get; set; }

		public double Cost { get; set; }

		public double UseTax { get; set; }

		public double Labor { get; set; }

		public double GP { get; set; }

		public double GrossSell { get; set; }

		public double SalesTax { get; set; }

		public double NetSell { get; set; }

		public double BldrPrice { get; set; }

		public double BuyerPrice { get; set; }

		public double Participation { get; set; }

		public string PC { get; set; }

		public double Width { get; set; }

		public double Length { get; set; }

		public string Instruct { get; set; }

		public string Instruct2 { get; set; }

		public int ZENLAVOLaborID { get; set; }

		public string PrivateProduct { get; set; }

		public string Supplier { get; set; }

		public string PrivateSupplier { get; set; }

		public int GroutRFMSID { get; set; }

		public string GroutProduct { get; set; }

		public string GroutColor { get; set; }

		public string GroutColorNum { get; set; }

		/// <summary>
		/// The user who originally created this row.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// The date and time this row was originally created.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// The user who last changed this row.
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// The date and time this row was last changed.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region DerivedProperties
		/// <summary>
		/// Any nonzero LineID counts as an existing row; no database lookup is made. Save uses this
		/// to choose between UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase { get { return LineID != 0; } }

		/// <summary>
		/// Always the opposite of ExistsInDatabase, so IsInsert is true exactly when LineID is 0.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// Returns a friendly string that can uniquely identify this row.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// For an object that has not been inserted yet this returns "0".
				return LineID.ToString();
			}
		}

		/// <summary>
		/// Return the name of this Model.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				// Returns the table name constant, so every instance gives the same name.
				return TABLE;
			}
		}
		#endregion

		#endregion

		#region Public Methods

		/// <summary>
		/// Save Insert / Update this object in the backend database.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			// Both branches follow the same order: create the response list, call PreSave,
			// validate unless skipValidation is set, and stop if the list reports an error.
			// Otherwise they run the SQL and then call PostSave. When validation fails, neither
			// the SQL nor PostSave runs.
			OperationResponseList ret = null;
			IDataValidator dVal = null;

			try
			{
				// Each call to DbLogon.SqlCommand gives a command that this using block disposes
				// when Save finishes.
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					if( ExistsInDatabase )
					{
						ret = new OperationResponseList( ModelOperation.Update, skipValidation, this );

						PreSave( ret, skipValidation );

						if( !skipValidation )
						{
							dVal = GetDataValidator();
							// The validation result is attached to ret, and ret.IsError then
							// decides whether the UPDATE is built at all.
							ret.Validation = dVal.Validate( ModelOperation.Update );
						}

						if( !ret.IsError )
						{
							// bFirstPass decides whether a comma goes before the next SET item.
							// bDataColumnHasChanged records whether any SET item was added, since
							// an UPDATE with an empty SET list must not be sent.
							bool bFirstPass = true, bDataColumnHasChanged = false;

							cmd.CommandText = "UPDATE [dbo].[YRequestLine] SET ";

							// Each block compares a property with its cached value and adds a SET
							// item and parameter only when they differ. Example: if only Qty
							// changed from 2 to 3, the text becomes "UPDATE [dbo].[YRequestLine]
							// SET [Qty]=@Qty WHERE [LineID]=@LineID AND ..." with just @Qty,
							// @LineID and possibly @LastChangedDateTime bound.
							if( RequestID != _requestID )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[RequestID]=@RequestID";
								SqlHelper.AddWithValue( cmd, "@RequestID", RequestID );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							// String != in C# compares contents by ordinal value. A change only in
							// letter case or in trailing spaces therefore counts as a change.
							if( Product != _product )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Product]=@Product";
								// Strings are sent as VarChar with the column width from the
								// constants above.
								SqlHelper.AddWithValue( cmd, "@Product", SqlDbType.VarChar, PRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, Product ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( ZENLAVOProductID != _zenlaVoProductID )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[ZENLAVOProductID]=@ZENLAVOProductID";
								SqlHelper.AddWithValue( cmd, "@ZENLAVOProductID", ZENLAVOProductID );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Color != _color )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Color]=@Color";
								SqlHelper.AddWithValue( cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString( false, true, Color ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( ZENLAVOColorID != _zenlaVoColorID )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[ZENLAVOColorID]=@ZENLAVOColorID";
								SqlHelper.AddWithValue( cmd, "@ZENLAVOColorID", ZENLAVOColorID );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Description != _description )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Description]=@Description";
								SqlHelper.AddWithValue( cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString( false, true, Description ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							// Unlike the string columns, the bool, int and double parameters are
							// added without an explicit SQL type or size.
							if( DdctStd != _ddctStd )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[DdctStd]=@DdctStd";
								SqlHelper.AddWithValue( cmd, "@DdctStd", DdctStd );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Print != _print )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Print]=@Print";
								SqlHelper.AddWithValue( cmd, "@Print", Print );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							// Doubles are compared exactly. A value recomputed to the same amount
							// in a different way can differ in its last bit and be sent as a
							// change.
							if( Qty != _qty )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Qty]=@Qty";
								SqlHelper.AddWithValue( cmd, "@Qty", Qty );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Units != _units )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Units]=@Units";
								SqlHelper.AddWithValue( cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString( false, true, Units ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Cost != _cost )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Cost]=@Cost";
								SqlHelper.AddWithValue( cmd, "@Cost", Cost );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( UseTax != _useTax )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[UseTax]=@UseTax";
								SqlHelper.AddWithValue( cmd, "@UseTax", UseTax );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Labor != _labor )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Labor]=@Labor";
								SqlHelper.AddWithValue( cmd, "@Labor", Labor );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( GP != _gP )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GP]=@GP";
								SqlHelper.AddWithValue( cmd, "@GP", GP );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( GrossSell != _grossSell )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GrossSell]=@GrossSell";
								SqlHelper.AddWithValue( cmd, "@GrossSell", GrossSell );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( SalesTax != _salesTax )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[SalesTax]=@SalesTax";
								SqlHelper.AddWithValue( cmd, "@SalesTax", SalesTax );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( NetSell != _netSell )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[NetSell]=@NetSell";
								SqlHelper.AddWithValue( cmd, "@NetSell", NetSell );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( BldrPrice != _bldrPrice )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[BldrPrice]=@BldrPrice";
								SqlHelper.AddWithValue( cmd, "@BldrPrice", BldrPrice );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( BuyerPrice != _buyerPrice )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[BuyerPrice]=@BuyerPrice";
								SqlHelper.AddWithValue( cmd, "@BuyerPrice", BuyerPrice );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Participation != _participation )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Participation]=@Participation";
								SqlHelper.AddWithValue( cmd, "@Participation", Participation );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( PC != _pC )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[PC]=@PC";
								SqlHelper.AddWithValue( cmd, "@PC", SqlDbType.VarChar, PC_SIZE, AbstractBaseModel.EvalSqlString( false, true, PC ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Width != _width )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Width]=@Width";
								SqlHelper.AddWithValue( cmd, "@Width", Width );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Length != _length )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Length]=@Length";
								SqlHelper.AddWithValue( cmd, "@Length", Length );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Instruct != _instruct )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Instruct]=@Instruct";
								SqlHelper.AddWithValue( cmd, "@Instruct", SqlDbType.VarChar, INSTRUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, Instruct ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Instruct2 != _instruct2 )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Instruct2]=@Instruct2";
								SqlHelper.AddWithValue( cmd, "@Instruct2", SqlDbType.VarChar, INSTRUCT2_SIZE, AbstractBaseModel.EvalSqlString( false, true, Instruct2 ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( ZENLAVOLaborID != _zenlaVoLaborID )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[ZENLAVOLaborID]=@ZENLAVOLaborID";
								SqlHelper.AddWithValue( cmd, "@ZENLAVOLaborID", ZENLAVOLaborID );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( PrivateProduct != _privateProduct )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[PrivateProduct]=@PrivateProduct";
								SqlHelper.AddWithValue( cmd, "@PrivateProduct", SqlDbType.VarChar, PRIVATEPRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, PrivateProduct ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( Supplier != _supplier )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString( false, true, Supplier ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( PrivateSupplier != _privateSupplier )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[PrivateSupplier]=@PrivateSupplier";
								SqlHelper.AddWithValue( cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString( false, true, PrivateSupplier ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( GroutRFMSID != _groutRFMSID )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GroutRFMSID]=@GroutRFMSID";
								SqlHelper.AddWithValue( cmd, "@GroutRFMSID", GroutRFMSID );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( GroutProduct != _groutProduct )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GroutProduct]=@GroutProduct";
								SqlHelper.AddWithValue( cmd, "@GroutProduct", SqlDbType.VarChar, GROUTPRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutProduct ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							if( GroutColor != _groutColor )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GroutColor]=@GroutColor";
								SqlHelper.AddWithValue( cmd, "@GroutColor", SqlDbType.VarChar, GROUTCOLOR_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutColor ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}
							// LineID and the four audit columns never appear in the SET list, so
							// this class never writes them in an UPDATE.
							if( GroutColorNum != _groutColorNum )
							{
								cmd.CommandText += ( ( !bFirstPass ) ? "," : "" ) + "[GroutColorNum]=@GroutColorNum";
								SqlHelper.AddWithValue( cmd, "@GroutColorNum", SqlDbType.VarChar, GROUTCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutColorNum ) );
								bDataColumnHasChanged = true;
								bFirstPass = false;
							}

							// The row is matched by its key and by the LastChangedDateTime this
							// object holds. If another change has moved that timestamp since this
							// object was loaded, the UPDATE matches no row.
							cmd.CommandText += " WHERE [LineID]=@LineID ";
							SqlHelper.AddWithValue( cmd, "@LineID", LineID );
							// SQL never matches a comparison against NULL with =, so a null
							// timestamp needs IS NULL instead. A non-null value is bound as a
							// parameter.
							if( LastChangedDateTime == null ) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
							else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value ); }

							// When nothing changed, no SQL runs and Refresh is skipped, but
							// PostSave below still runs.
							if( bDataColumnHasChanged )
							{
								SqlResponse rsql = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								// The SQL result, including any error, is recorded in ret under
								// "Save". Callers see failures there rather than as exceptions.
								ret.AddResult( "Save", rsql );

								// Refresh reloads the whole row, so the cache now matches the
								// saved values and the audit columns show what the database holds.
								// Its return value is ignored.
								if( !rsql.IsError )
									Refresh();
							}

							PostSave( ret, skipValidation );
						}
					}
					else
					{
						ret = new OperationResponseList( ModelOperation.Insert, skipValidation, this );

						// The insert branch calls the same hooks and validation as the update
						// branch, but with ModelOperation.Insert.
						PreSave( ret, skipValidation );

						if( !skipValidation )
						{
							dVal = GetDataValidator();
							ret.Validation = dVal.Validate( ModelOperation.Insert );
						}

						if( !ret.IsError )
						{

							// Lists 33 columns: every column except the identity LineID and the
							// four audit columns. The parameters bound below must use the same
							// names as these placeholders. Unlike an update, every column is sent
							// whether or not it changed.
							cmd.CommandText = "INSERT INTO [dbo].[YRequestLine] ([RequestID],[Product],[ZENLAVOProductID],[Color],[ZENLAVOColorID],[Description],[DdctStd],[Print],[Qty],[Units],[Cost],[UseTax],[Labor],[GP],[GrossSell],[SalesTax],[NetSell],[BldrPrice],[BuyerPrice],[Participation],[PC],[Width],[Length],[Instruct],[Instruct2],[ZENLAVOLaborID],[PrivateProduct],[Supplier],[PrivateSupplier],[GroutRFMSID],[GroutProduct],[GroutColor],[GroutColorNum]) VALUES (@RequestID,@Product,@ZENLAVOProductID,@Color,@ZENLAVOColorID,@Description,@DdctStd,@Print,@Qty,@Units,@Cost,@UseTax,@Labor,@GP,@GrossSell,@SalesTax,@NetSell,@BldrPrice,@BuyerPrice,@Participation,@PC,@Width,@Length,@Instruct,@Instruct2,@ZENLAVOLaborID,@PrivateProduct,@Supplier,@PrivateSupplier,@GroutRFMSID,@GroutProduct,@GroutColor,@GroutColorNum)";
							SqlHelper.AddWithValue( cmd, "@RequestID", RequestID );
							SqlHelper.AddWithValue( cmd, "@Product", SqlDbType.VarChar, PRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, Product ) );
							SqlHelper.AddWithValue( cmd, "@ZENLAVOProductID", ZENLAVOProductID );
							SqlHelper.AddWithValue( cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString( false, true, Color ) );
							SqlHelper.AddWithValue( cmd, "@ZENLAVOColorID", ZENLAVOColorID );
							SqlHelper.AddWithValue( cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString( false, true, Description ) );
							SqlHelper.AddWithValue( cmd, "@DdctStd", DdctStd );
							SqlHelper.AddWithValue( cmd, "@Print", Print );
							SqlHelper.AddWithValue( cmd, "@Qty", Qty );
							SqlHelper.AddWithValue( cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString( false, true, Units ) );
							SqlHelper.AddWithValue( cmd, "@Cost", Cost );
							SqlHelper.AddWithValue( cmd, "@UseTax", UseTax );
							SqlHelper.AddWithValue( cmd, "@Labor", Labor );
							SqlHelper.AddWithValue( cmd, "@GP", GP );
							SqlHelper.AddWithValue( cmd, "@GrossSell", GrossSell );
							SqlHelper.AddWithValue( cmd, "@SalesTax", SalesTax );
							SqlHelper.AddWithValue( cmd, "@NetSell", NetSell );
							SqlHelper.AddWithValue( cmd, "@BldrPrice", BldrPrice );
							SqlHelper.AddWithValue( cmd, "@BuyerPrice", BuyerPrice );
							SqlHelper.AddWithValue( cmd, "@Participation", Participation );
							SqlHelper.AddWithValue( cmd, "@PC", SqlDbType.VarChar, PC_SIZE, AbstractBaseModel.EvalSqlString( false, true, PC ) );
							SqlHelper.AddWithValue( cmd, "@Width", Width );
							SqlHelper.AddWithValue( cmd, "@Length", Length );
							SqlHelper.AddWithValue( cmd, "@Instruct", SqlDbType.VarChar, INSTRUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, Instruct ) );
							SqlHelper.AddWithValue( cmd, "@Instruct2", SqlDbType.VarChar, INSTRUCT2_SIZE, AbstractBaseModel.EvalSqlString( false, true, Instruct2 ) );
							SqlHelper.AddWithValue( cmd, "@ZENLAVOLaborID", ZENLAVOLaborID );
							SqlHelper.AddWithValue( cmd, "@PrivateProduct", SqlDbType.VarChar, PRIVATEPRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, PrivateProduct ) );
							SqlHelper.AddWithValue( cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString( false, true, Supplier ) );
							SqlHelper.AddWithValue( cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString( false, true, PrivateSupplier ) );
							SqlHelper.AddWithValue( cmd, "@GroutRFMSID", GroutRFMSID );
							SqlHelper.AddWithValue( cmd, "@GroutProduct", SqlDbType.VarChar, GROUTPRODUCT_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutProduct ) );
							SqlHelper.AddWithValue( cmd, "@GroutColor", SqlDbType.VarChar, GROUTCOLOR_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutColor ) );
							SqlHelper.AddWithValue( cmd, "@GroutColorNum", SqlDbType.VarChar, GROUTCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString( false, true, GroutColorNum ) );

							// The insert runs through a helper that also returns the new identity
							// value in rsql.Identity.
							SqlResponse rsql = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							ret.AddResult( "Save", rsql );

							if( !rsql.IsError )
							{
								// LineID must be set before Refresh, because Refresh finds the row
								// by LineID. In the other order it would look up LineID 0 and find
								// nothing. From here on ExistsInDatabase is true and later saves
								// take the UPDATE branch.
								LineID = rsql.Identity;
								Refresh();
							}

							PostSave( ret, skipValidation );
						}
					}
				}
			}
			catch( Exception e )
			{
				// If the exception is thrown before either branch creates ret, for example
				// while getting the command, a list is created here to carry it.
				LOG.Error( e );
				// ExistsInDatabase is read again at this point, so an exception thrown after the
				// insert has set LineID is reported as an Update.
				if( ret == null ) ret = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				ret.AddResult( "Save", e );
			}

			// Exceptions are logged and added to ret rather than rethrown. A caller must check ret
			// to know whether the save worked.
			return ret;
		}

		/// <summary>
		/// Refresh all of the columns of this object's class from the database.
		/// </summary>
		public override bool Refresh()
		{
			// Returns true only when a row with this LineID was found and read. If no row is
			// found, for example because LineID is 0 or the row was deleted, the object keeps its
			// current values and false is returned. Exceptions are logged and also give false.
			bool bRet = false;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [LineID]=@LineID";
					SqlHelper.AddWithValue( cmd, "@LineID", LineID );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if( rs.Read() )
						{
							// Init overwrites both the properties and the cache, so any edits not
							// yet saved are lost.
							Init( rs );
							bRet = true;
						}
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error( e );
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Return a single YRequestLine object identified by its unique ID.
		/// </summary>
		/// <param name="LineID"></param>
		/// <returns></returns>
		public static YRequestLine Get( int LineID )
		{
			// Returns null both when no row has this LineID and when the query throws. Callers
			// cannot tell the two cases apart from the result alone.
			YRequestLine ret = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [LineID]=@LineID";
					SqlHelper.AddWithValue( cmd, "@LineID", LineID );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						// A single Read is enough because LineID identifies at most one row.
						if( rs.Read() )
							ret = new YRequestLine( rs );
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error( e );
				ret = null;
			}

			return ret;
		}


		/// <summary>
		/// Return a list of YRequestLine objects. If no objects are found an empty list is returned.
		/// </summary>
		/// <param name="LineID"></param>
		/// <returns></returns>
		public static List<YRequestLine> Get( List<int> LineID )
		{
			// The ID list goes to AddSqlInClause, which is given the "@Param" prefix and the
			// [LineID] column and adds to the WHERE clause started above. Rows come back in
			// whatever order the database returns them.
			List<YRequestLine> ret = new List<YRequestLine>();

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause<int>( cmd, "@Param", "[LineID]", LineID );

					using( SqlDataReader rs = cmd.ExecuteReader() )
					{
						while( rs.Read() )
							ret.Add( new YRequestLine( rs ) );
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error( e );
				// After an exception the rows already read are thrown away, and an empty list is
				// returned, the same as when nothing matched.
				ret = new List<YRequestLine>();
			}

			return ret;
		}

		/// <summary>
		/// Copies every cached value back into its property, including LineID and the audit
		/// columns. This drops edits made since the last load and any values brought in by Merge.
		/// An immediate Save afterwards sends no UPDATE, because no column differs.
		/// </summary>
		public void ResetFromCached()
		{
			RequestID = _requestID;
			LineID = _lineID;
			Product = _product;
			ZENLAVOProductID = _zenlaVoProductID;
			Color = _color;
			ZENLAVOColorID = _zenlaVoColorID;
			Description = _description;
			DdctStd = _ddctStd;
			Print = _print;
			Qty = _qty;
			Units = _units;
			Cost = _cost;
			UseTax = _useTax;
			Labor = _labor;
			GP = _gP;
			GrossSell = _grossSell;
			SalesTax = _salesTax;
			NetSell = _netSell;
			BldrPrice = _bldrPrice;
			BuyerPrice = _buyerPrice;
			Participation = _participation;
			PC = _pC;
			Width = _width;
			Length = _length;
			Instruct = _instruct;
			Instruct2 = _instruct2;
			ZENLAVOLaborID = _zenlaVoLaborID;
			PrivateProduct = _privateProduct;
			Supplier = _supplier;
			PrivateSupplier = _privateSupplier;
			GroutRFMSID = _groutRFMSID;
			GroutProduct = _groutProduct;
			GroutColor = _groutColor;
			GroutColorNum = _groutColorNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Delete this object from the database. The object must exist in the database.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			// Unlike Save, Delete does not call a PreSave hook. ret is created before the try, so
			// the catch block can always add to it.
			OperationResponseList ret = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator dVal = null;

			try
			{
				using( SqlCommand cmd = DbLogon.SqlCommand )
				{
					if( !skipValidation )
					{
						dVal = GetDataValidator();
						ret.Validation = dVal.Validate( ModelOperation.Delete );
					}

					// Only a validation error blocks the delete. The statement matches on LineID
					// alone, with no LastChangedDateTime check, so a row changed elsewhere since
					// loading is still deleted.
					if( !ret.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[YRequestLine] WHERE [LineID]=@LineID";
						SqlHelper.AddWithValue( cmd, "@LineID", LineID );
						SqlResponse rsql = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						ret.AddResult( "Delete", rsql );

						// PostDelete runs after the statement whether or not it succeeded. It can
						// read the outcome from ret.
						PostDelete( ret );

						if( !rsql.IsError )
						{
							// On success the key and audit columns are cleared in both property
							// and cache, which makes ExistsInDatabase false. The other columns
							// keep their values, so a later Save inserts them as a new row with a
							// new LineID.
							LineID = _lineID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch( Exception e )
			{
				LOG.Error( e );
				// The exception is logged and added to ret under "Delete" instead of being thrown.
				ret.AddResult( "Delete", e );
			}

			return ret;
		}
		#endregion

		#region ObjectOverrides
		public override string ToString()
		{
			// Returns the same constant for every instance. Use DefaultFriendlyIdentity to tell
			// rows apart.
			return "YRequestLine";
		}

		public override bool Equals( object obj )
		{
			// Equality depends only on LineID. Two objects that have never been saved both have
			// LineID 0, so they are equal whatever their other values.
			return obj != null && obj is YRequestLine && ( (YRequestLine)obj ).LineID == LineID;
		}

		public override int GetHashCode()
		{
			// Matches Equals by hashing only LineID. Insert and Delete change LineID, so the hash
			// changes too. An object stored in a hash-based collection before those calls is then
			// looked up under a different hash.
			return LineID.GetHashCode();
		}
		#endregion
	}
}
