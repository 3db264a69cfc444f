/*
 * Wraps one EC_832Product record together with its cost rows, association rows and color
 * composites. Most properties read and write straight through to that record, and code strings are
 * converted to enum types by helper Get methods. Instances come from a SeqNum lookup, from one
 * data-reader row, or start empty. Save runs PreSave, writes the product, then stamps the
 * product's SeqNum onto each cost, association and color and saves them inside one transaction
 * that commits only when no result reports an error. Delete removes the children in reverse order
 * before the product row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Composite
{
	/// <summary>
	/// Composite over the EC_832Product record: the four fields below are the whole state, and
	/// every scalar property delegates to the wrapped record rather than keeping its own copy.
	/// </summary>
	public class EC832Product : AbstractCompositeModel
	{
		#region Member Variables

		// model member variables
		private Zenlavo.Model.Common.EC_832Product _ec832Product;
		/// <summary>
		/// Cost and association rows of this product, linked by ProdSeqNum; Save overwrites that
		/// link with the product's SeqNum before saving each row.
		/// </summary>
		private List<Zenlavo.Model.Common.EC_832ProdCost> _ec832ProdCosts;
		/// <summary>
		/// Keep this list and the cost list non-null when the product exists in the database:
		/// PreSave enumerates both directly, while Save and Delete only skip lists that are null.
		/// </summary>
		private List<Zenlavo.Model.Common.EC_832ProdAssoc> _ec832ProdAssocs;
		
		// composite member variables
		private List<EC832Color> _ec832Colors;
		
		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Gives a fresh record and three empty lists, so property access and the loops in PreSave,
		/// Save and Delete never start on null; Get(0) returns an instance built this way.
		/// </summary>
		public EC832Product()
		{
			this._ec832Product = new Zenlavo.Model.Common.EC_832Product();
			this._ec832ProdCosts = new List<Zenlavo.Model.Common.EC_832ProdCost>();
			this._ec832ProdAssocs = new List<Zenlavo.Model.Common.EC_832ProdAssoc>();
			this._ec832Colors = new List<EC832Color>();
		}

		/// <summary>
		/// A null product keeps the empty product and lists set by the chained constructor.
		/// </summary>
		public EC832Product(Zenlavo.Model.Common.EC_832Product ec832Product)
			: this()
		{
			
			// With a null argument, the empty state from the chained constructor stays in place
			// and nothing is loaded.
			if (ec832Product != null)
			{
				this._ec832Product = ec832Product;
				// The three child collections are looked up by the passed record's SeqNum, so a
				// record with SeqNum 42 pulls every cost, association and color stored under 42.
				this._ec832ProdCosts = Zenlavo.Model.Common.EC_832ProdCost.GetWith832ProductSeqNum(ec832Product.SeqNum);
				this._ec832ProdAssocs = Zenlavo.Model.Common.EC_832ProdAssoc.GetWith832ProductSeqNum(ec832Product.SeqNum);
				this._ec832Colors = EC832Color.GetEC832Colors(ec832Product.SeqNum);

                if (this._ec832Product != null)
                {
                    // A lookup that yields null or no rows is replaced by a new empty list, so
                    // later loops and Add calls work on a list rather than on null.
                    if (_ec832ProdCosts == null || !_ec832ProdCosts.Any())
                    {
                        _ec832ProdCosts = new List<Zenlavo.Model.Common.EC_832ProdCost>();
                    }

                    if (_ec832ProdAssocs == null || !_ec832ProdAssocs.Any())
                    {
                        _ec832ProdAssocs = new List<Zenlavo.Model.Common.EC_832ProdAssoc>();
                    }

                    if (_ec832Colors == null || !_ec832Colors.Any())
                    {
                        _ec832Colors = new List<EC832Color>();
                    }
                }
			}
		}

		/// <summary>
		/// Chaining to the parameterless constructor first creates the wrapped record, which the
		/// property setters in Init write into; without it the first setter would dereference null.
		/// </summary>
		internal EC832Product(System.Data.SqlClient.SqlDataReader rs)
			: this()
		{
			Init(rs);
		}

		/// <summary>
		/// Reads one row by fixed ordinals, so the column order of the query that produced the
		/// reader must match these indexes exactly; List supplies EC_832Product.BASE_QUERY for
		/// this.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			// Ordinal 0 is the SeqNum.
			this.SeqNum = rs.GetInt32(0);
			// SqlDataReader.GetString and GetInt32 throw on a database NULL, so these columns must
			// be non-null; only ContractPrice and the two audit timestamps go through the nullable
			// SqlHelper readers.
			this.Tag = rs.GetInt32(1);
			this.PrCode = rs.GetString(2);
			this.SenderID = rs.GetString(3);
			// The stored code string is converted to ElementIdI14 here, and the TestType setter
			// converts it back into the record's Test member.
			this.TestType = ElementIdI14Helper.Get(rs.GetString(4));
			this.GS_Date = Types.Date.DateFromString(rs.GetString(5));
			this.GS_Time = Types.Time.TimeOrNullFromDatabase(rs.GetString(6), false);
			this.GS_ControlNum = rs.GetString(7);
			this.VersionType = rs.GetString(8);
			this.CurrencyCodeType = ElementId100Helper.Get(rs.GetString(9));
			this.AccountNum = rs.GetString(10);
			this.PricingGroup = rs.GetString(11);
			this.Manufacturer = rs.GetString(12);
			this.StyleNum = rs.GetString(13);
			this.Backing = rs.GetString(14);
			this.SizeCode = rs.GetString(15);
			this.ManufStyleNum = rs.GetString(16);
			this.ManufStyleName = rs.GetString(17);
			this.EffectiveDate = Types.Date.DateFromString(rs.GetString(18));
			this.PendingDate = Types.Date.DateFromString(rs.GetString(19));
			this.DroppedDate = Types.Date.DateFromString(rs.GetString(20));
			this.BuyingGroup = rs.GetString(21);
            this.ContractPrice = Utility.SqlHelper.GetNullableString(rs, 22);
            this.SellingCompany = rs.GetString(23);
			this.AssocProdNum = rs.GetString(24);
			this.Gauge = rs.GetString(25);
			this.Pid_StyleName = rs.GetString(26);
			this.Pid_ColorName = rs.GetString(27);
			this.Pid_ColorNum = rs.GetString(28);
			this.Pid_MaterClass = rs.GetString(29);
			this.Pid_Collection = rs.GetString(30);
			this.Pid_PrimComp = rs.GetString(31);
			this.Pid_Composition = rs.GetString(32);
			this.Pid_Type = rs.GetString(33);
			this.Pid_WarrantyCode = rs.GetString(34);
			this.Pid_WarrantyDecs = rs.GetString(35);
			this.Pid_WarrantyCondition = rs.GetString(36);
			this.PatternRepeat_Qty = rs.GetString(37);
			this.PatternRepeat_UomType = fcB2BUOMHelper.Get(rs.GetString(38));
			this.StdLength_Qty = rs.GetString(39);
			this.StdLength_UomType = fcB2BUOMHelper.Get(rs.GetString(40));
			this.StdWidth_Qty = rs.GetString(41);
			this.StdWidth_UomType = fcB2BUOMHelper.Get(rs.GetString(42));
			this.ActLength_Qty = rs.GetString(43);
			this.ActLength_Uom = fcB2BUOMHelper.Get(rs.GetString(44));
			this.ActWidth_Qty = rs.GetString(45);
			this.ActWidth_UomType = fcB2BUOMHelper.Get(rs.GetString(46));
			this.Heigth_Qty = rs.GetString(47);
			this.Heigth_UomType = fcB2BUOMHelper.Get(rs.GetString(48));
			this.ShippingWeight_Qty = rs.GetString(49);
			this.ShippingWeight_UomType = fcB2BUOMHelper.Get(rs.GetString(50));
			this.FaceWeigth_Qty = rs.GetString(51);
			this.FaceWeigth_UomType = fcB2BUOMHelper.Get(rs.GetString(52));
			this.SellingUnit_Qty = rs.GetString(53);
			this.SellingUnit_UomType = fcB2BUOMHelper.Get(rs.GetString(54));
			this.PrivSupplier = rs.GetString(55);
			this.PrivStyle = rs.GetString(56);
			this.PrivStyleNum = rs.GetString(57);
			this.TransSetPur = rs.GetString(58);
			this.VendorName = rs.GetString(59);
			this.ErrorDate = Types.Date.DateFromString(rs.GetString(60));
			this.BuilderDesc = rs.GetString(61);
			this.BuilderResponse = rs.GetString(62);
			this.PatterDrop_Qty = rs.GetString(63);
			this.PatterDrop_UOMType = fcB2BUOMHelper.Get(rs.GetString(64));
			this.PatterLength_Qty = rs.GetString(65);
			this.PatterLength_UOMType = fcB2BUOMHelper.Get(rs.GetString(66));
			this.PatterWidth_Qty = rs.GetString(67);
			this.PatterWidth_UOMType = fcB2BUOMHelper.Get(rs.GetString(68));
			this.ECUniqueID = rs.GetString(69);
            this.InsertedBy = rs.GetString(70);
            this.InsertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 71);
            this.LastChangedBy = rs.GetString(72);
            this.LastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 73);
            // GetDouble performs no conversion, so ordinal 74 must come back as a SQL float
            // column.
            this.RecoveryFee = rs.GetDouble(74);
            this.RecoveryFeeUOMType = fcB2BUOMHelper.Get(rs.GetString(75));

			// Children are loaded only after SeqNum has been set from ordinal 0, because the
			// lookups are keyed on it; each row read by List therefore costs three further
			// lookups.
			this._ec832ProdCosts = Zenlavo.Model.Common.EC_832ProdCost.GetWith832ProductSeqNum(SeqNum);
			this._ec832ProdAssocs = Zenlavo.Model.Common.EC_832ProdAssoc.GetWith832ProductSeqNum(SeqNum);
			this._ec832Colors = EC832Color.GetEC832Colors(SeqNum);

            // Same normalization as the record constructor: a null or empty child result becomes a
            // new empty list.
            if (this._ec832Product != null)
            {
                if (_ec832ProdCosts == null || !_ec832ProdCosts.Any())
                {
                    _ec832ProdCosts = new List<Zenlavo.Model.Common.EC_832ProdCost>();
                }

                if (_ec832ProdAssocs == null || !_ec832ProdAssocs.Any())
                {
                    _ec832ProdAssocs = new List<Zenlavo.Model.Common.EC_832ProdAssoc>();
                }

                if (_ec832Colors == null || !_ec832Colors.Any())
                {
                    _ec832Colors = new List<EC832Color>();
                }
            }
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Exposes the wrapped record inside the assembly; ExistsInDatabase and the save and delete
		/// paths all work through it.
		/// </summary>
		internal Zenlavo.Model.Common.EC_832Product EC_832Product
		{
			get { return this._ec832Product; }
		}

		/// <summary>
		/// Setters replace the whole list; Save later sets ProdSeqNum on every row in whatever list
		/// is assigned here.
		/// </summary>
		public List<Zenlavo.Model.Common.EC_832ProdCost> EC_832ProdCosts
		{
			get { return _ec832ProdCosts; }
			set { _ec832ProdCosts = value; }
		}

		public List<EC832Color> EC832Colors
		{
			get { return _ec832Colors; }
			set { _ec832Colors = value; }
		}

		public List<Zenlavo.Model.Common.EC_832ProdAssoc> EC_832ProdAssocs
		{
			get { return _ec832ProdAssocs; }
			set { _ec832ProdAssocs = value; }
		}

		/// <summary>
		/// SeqNum is settable only within the assembly, where Init assigns it from the reader
		/// before the children are looked up.
		/// </summary>
		public int SeqNum
		{
			get { return this._ec832Product.SeqNum; }
			internal set { this._ec832Product.SeqNum = value; }
		}
		public int Tag
		{
			get { return this._ec832Product.Tag; }
			set { this._ec832Product.Tag = value; }
		}
		public string PrCode
		{
			get { return this._ec832Product.PrCode; }
			set { this._ec832Product.PrCode = value; }
		}
		/// <summary>
		/// Computed on every read from PrCode through ProdCode.InvType; nothing is stored, so
		/// changing PrCode changes this value at once.
		/// </summary>
		public InventoryType InventoryType
		{
			get { return ProdCode.InvType(this.PrCode); }
		}
		public string SenderID
		{
			get { return this._ec832Product.SenderID; }
			set { this._ec832Product.SenderID = value; }
		}
		/// <summary>
		/// Backed by the record's Test member, not a member named TestType; PreSave reverts it
		/// under the name "Test".
		/// </summary>
		public ElementIdI14 TestType
		{
			get { return ElementIdI14Helper.Get(this._ec832Product.Test); }
			set { this._ec832Product.Test = ElementIdI14Helper.Get(value); }
		}
		public Types.Date GS_Date
		{
			get { return this._ec832Product.GS_Date; }
			set { this._ec832Product.GS_Date = value; }
		}
		public Types.Time GS_Time
		{
			get { return this._ec832Product.GS_Time; }
			set { this._ec832Product.GS_Time = value; }
		}
		public string GS_ControlNum
		{
			get { return this._ec832Product.GS_ControlNum; }
			set { this._ec832Product.GS_ControlNum = value; }
		}
		// 100	2500	Version / Release / Industry Identifier Code
		/// <summary>
		/// @deprecated Use Version
		/// </summary>
		public string VersionType
		{
			get { return this._ec832Product.VersionType; }
			set { this._ec832Product.VersionType = value; }
		}
		/// <summary>
		/// 100	2500	Version / Release / Industry Identifier Code
		/// </summary>
		public FCB2BVersion Version
		{
			get { return FCB2BVersionHelper.Get(this._ec832Product.VersionType);}
			set { this._ec832Product.VersionType = FCB2BVersionHelper.Get(value);}
		}
		/// <summary>
		/// Backed by the record's CurrencyCode string, converted both ways with ElementId100Helper.
		/// </summary>
		public ElementId100 CurrencyCodeType
		{
			get { return ElementId100Helper.Get(this._ec832Product.CurrencyCode); }
			set { this._ec832Product.CurrencyCode = ElementId100Helper.Get(value); }
		}
		public string AccountNum
		{
			get { return this._ec832Product.AccountNum; }
			set { this._ec832Product.AccountNum = value; }
		}
		public string PricingGroup
		{
			get { return this._ec832Product.PricingGroup; }
			set { this._ec832Product.PricingGroup = value; }
		}
		public string Manufacturer
		{
			get { return this._ec832Product.Manufacturer; }
			set { this._ec832Product.Manufacturer = value; }
		}
		public string StyleNum
		{
			get { return this._ec832Product.StyleNum; }
			set { this._ec832Product.StyleNum = value; }
		}
		public string Backing
		{
			get { return this._ec832Product.Backing; }
			set { this._ec832Product.Backing = value; }
		}
		public string SizeCode
		{
			get { return this._ec832Product.SizeCode; }
			set { this._ec832Product.SizeCode = value; }
		}
		public string ManufStyleNum
		{
			get { return this._ec832Product.ManufStyleNum; }
			set { this._ec832Product.ManufStyleNum = value; }
		}
		public string ManufStyleName
		{
			get { return this._ec832Product.ManufStyleName; }
			set { this._ec832Product.ManufStyleName = value; }
		}
		public Types.Date EffectiveDate
		{
			get { return this._ec832Product.EffectiveDate; }
			set { this._ec832Product.EffectiveDate = value; }
		}
		public Types.Date PendingDate
		{
			get { return this._ec832Product.PendingDate; }
			set { this._ec832Product.PendingDate = value; }
		}
		public Types.Date DroppedDate
		{
			get { return this._ec832Product.DroppedDate; }
			set { this._ec832Product.DroppedDate = value; }
		}
		public string BuyingGroup
		{
			get { return this._ec832Product.BuyingGroup; }
			set { this._ec832Product.BuyingGroup = value; }
		}
		public string ContractPrice
		{
			get { return this._ec832Product.ContractPrice; }
			set { this._ec832Product.ContractPrice = value; }
		}
		public string SellingCompany
		{
			get { return this._ec832Product.SellingCompany; }
			set { this._ec832Product.SellingCompany = value; }
		}
		public string AssocProdNum
		{
			get { return this._ec832Product.AssocProdNum; }
			set { this._ec832Product.AssocProdNum = value; }
		}
		/// <summary>
		/// Maps to the record member spelled Guage; PreSave's RevertValue strings use the record's
		/// member names, so "Guage" there refers to this property.
		/// </summary>
		public string Gauge
		{
			get { return this._ec832Product.Guage; }
			set { this._ec832Product.Guage = value; }
		}
		public string Pid_StyleName
		{
			get { return this._ec832Product.Pid_StyleName; }
			set { this._ec832Product.Pid_StyleName = value; }
		}
		public string Pid_ColorName
		{
			get { return this._ec832Product.Pid_ColorName; }
			set { this._ec832Product.Pid_ColorName = value; }
		}
		public string Pid_ColorNum
		{
			get { return this._ec832Product.Pid_ColorNum; }
			set { this._ec832Product.Pid_ColorNum = value; }
		}
		public string Pid_MaterClass
		{
			get { return this._ec832Product.Pid_MaterClass; }
			set { this._ec832Product.Pid_MaterClass = value; }
		}
		public string Pid_Collection
		{
			get { return this._ec832Product.Pid_Collection; }
			set { this._ec832Product.Pid_Collection = value; }
		}
		public string Pid_PrimComp
		{
			get { return this._ec832Product.Pid_PrimComp; }
			set { this._ec832Product.Pid_PrimComp = value; }
		}
		public string Pid_Composition
		{
			get { return this._ec832Product.Pid_Composition; }
			set { this._ec832Product.Pid_Composition = value; }
		}
		public string Pid_Type
		{
			get { return this._ec832Product.Pid_Type; }
			set { this._ec832Product.Pid_Type = value; }
		}
		public string Pid_WarrantyCode
		{
			get { return this._ec832Product.Pid_WarrantyCode; }
			set { this._ec832Product.Pid_WarrantyCode = value; }
		}
		public string Pid_WarrantyDecs
		{
			get { return this._ec832Product.Pid_WarrantyDecs; }
			set { this._ec832Product.Pid_WarrantyDecs = value; }
		}
		public string Pid_WarrantyCondition
		{
			get { return this._ec832Product.Pid_WarrantyCondition; }
			set { this._ec832Product.Pid_WarrantyCondition = value; }
		}
		public string PatternRepeat_Qty
		{
			get { return this._ec832Product.PatternRepeat_Qty; }
			set { this._ec832Product.PatternRepeat_Qty = value; }
		}
		/// <summary>
		/// This and every other *_UomType or *_UOMType property store a unit string on the record
		/// (for example PatternRepeat_Uom) and convert it to fcB2BUOMType on each read and back on
		/// each write.
		/// </summary>
		public fcB2BUOMType PatternRepeat_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.PatternRepeat_Uom); }
			set { this._ec832Product.PatternRepeat_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string StdLength_Qty
		{
			get { return this._ec832Product.StdLength_Qty; }
			set { this._ec832Product.StdLength_Qty = value; }
		}
		public fcB2BUOMType StdLength_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.StdLength_Uom); }
			set { this._ec832Product.StdLength_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string StdWidth_Qty
		{
			get { return this._ec832Product.StdWidth_Qty; }
			set { this._ec832Product.StdWidth_Qty = value; }
		}
		public fcB2BUOMType StdWidth_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.StdWidth_Uom); }
			set { this._ec832Product.StdWidth_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string ActLength_Qty
		{
			get { return this._ec832Product.ActLength_Qty; }
			set { this._ec832Product.ActLength_Qty = value; }
		}
		/// <summary>
		/// Backed by the record's ActLength_Uom string like the other unit properties, even though
		/// it returns the converted fcB2BUOMType.
		/// </summary>
		public fcB2BUOMType ActLength_Uom
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.ActLength_Uom); }
			set { this._ec832Product.ActLength_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string ActWidth_Qty
		{
			get { return this._ec832Product.ActWidth_Qty; }
			set { this._ec832Product.ActWidth_Qty = value; }
		}
		public fcB2BUOMType ActWidth_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.ActWidth_Uom); }
			set { this._ec832Product.ActWidth_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string Heigth_Qty
		{
			get { return this._ec832Product.Heigth_Qty; }
			set { this._ec832Product.Heigth_Qty = value; }
		}
		public fcB2BUOMType Heigth_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.Heigth_Uom); }
			set { this._ec832Product.Heigth_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string ShippingWeight_Qty
		{
			get { return this._ec832Product.ShippingWeight_Qty; }
			set { this._ec832Product.ShippingWeight_Qty = value; }
		}
		public fcB2BUOMType ShippingWeight_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.ShippingWeight_Uom); }
			set { this._ec832Product.ShippingWeight_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string FaceWeigth_Qty
		{
			get { return this._ec832Product.FaceWeigth_Qty; }
			set { this._ec832Product.FaceWeigth_Qty = value; }
		}
		public fcB2BUOMType FaceWeigth_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.FaceWeigth_Uom); }
			set { this._ec832Product.FaceWeigth_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string SellingUnit_Qty
		{
			get { return this._ec832Product.SellingUnit_Qty; }
			set { this._ec832Product.SellingUnit_Qty = value; }
		}
		public fcB2BUOMType SellingUnit_UomType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.SellingUnit_Uom); }
			set { this._ec832Product.SellingUnit_Uom = fcB2BUOMHelper.Get(value); }
		}
		public string PrivSupplier
		{
			get { return this._ec832Product.PrivSupplier; }
			set { this._ec832Product.PrivSupplier = value; }
		}
		public string PrivStyle
		{
			get { return this._ec832Product.PrivStyle; }
			set { this._ec832Product.PrivStyle = value; }
		}
		public string PrivStyleNum
		{
			get { return this._ec832Product.PrivStyleNum; }
			set { this._ec832Product.PrivStyleNum = value; }
		}
		public string TransSetPur
		{
			get { return this._ec832Product.TransSetPur; }
			set { this._ec832Product.TransSetPur = value; }
		}
		public string VendorName
		{
			get { return this._ec832Product.VendorName; }
			set { this._ec832Product.VendorName = value; }
		}
		public Types.Date ErrorDate
		{
			get { return this._ec832Product.ErrorDate; }
			set { this._ec832Product.ErrorDate = value; }
		}
		public string BuilderDesc
		{
			get { return this._ec832Product.BuilderDesc; }
			set { this._ec832Product.BuilderDesc = value; }
		}
		public string BuilderResponse
		{
			get { return this._ec832Product.BuilderResponse; }
			set { this._ec832Product.BuilderResponse = value; }
		}
		public string PatterDrop_Qty
		{
			get { return this._ec832Product.PatterDrop_Qty; }
			set { this._ec832Product.PatterDrop_Qty = value; }
		}
		public fcB2BUOMType PatterDrop_UOMType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.PatterDrop_UOM); }
			set { this._ec832Product.PatterDrop_UOM = fcB2BUOMHelper.Get(value); }
		}
		public string PatterLength_Qty
		{
			get { return this._ec832Product.PatterLength_Qty; }
			set { this._ec832Product.PatterLength_Qty = value; }
		}
		public fcB2BUOMType PatterLength_UOMType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.PatterLength_UOM); }
			set { this._ec832Product.PatterLength_UOM = fcB2BUOMHelper.Get(value); }
		}
		public string PatterWidth_Qty
		{
			get { return this._ec832Product.PatterWidth_Qty; }
			set { this._ec832Product.PatterWidth_Qty = value; }
		}
		public fcB2BUOMType PatterWidth_UOMType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.PatterWidth_UOM); }
			set { this._ec832Product.PatterWidth_UOM = fcB2BUOMHelper.Get(value); }
		}
		public string ECUniqueID
		{
			get { return this._ec832Product.ECUniqueID; }
			set { this._ec832Product.ECUniqueID = value; }
		}
		public string InsertedBy
		{
			get { return this._ec832Product.InsertedBy; }
			set { this._ec832Product.InsertedBy = value; }
		}
		public DateTime? InsertedDateTime
		{
			get { return this._ec832Product.InsertedDateTime; }
			set { this._ec832Product.InsertedDateTime = value; }
		}
		public string LastChangedBy
		{
			get { return this._ec832Product.LastChangedBy; }
			set { this._ec832Product.LastChangedBy = value; }
		}
		public DateTime? LastChangedDateTime
		{
			get { return this._ec832Product.LastChangedDateTime; }
			set { this._ec832Product.LastChangedDateTime = value; }
		}
		/// <summary>
		/// RecoveryFee is a double on the record, unlike the string quantity fields above.
		/// </summary>
		public double RecoveryFee
		{
			get { return this._ec832Product.RecoveryFee; }
			set { this._ec832Product.RecoveryFee = value; }
		}
		public fcB2BUOMType RecoveryFeeUOMType
		{
			get { return fcB2BUOMHelper.Get(this._ec832Product.RecoveryFeeUOM); }
			set { this._ec832Product.RecoveryFeeUOM = fcB2BUOMHelper.Get(value); }
		}

		/// <summary>
		/// When true, PreSave leaves the cost rows unreverted so a newly appended cost keeps its
		/// values; AddProdCostRecord sets it and nothing in this class clears it.
		/// </summary>
		public bool AddingCostRecord { get; set; }

		/// <summary>
		/// True exactly when ExistsInDatabase is false.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				if (ExistsInDatabase)
                    return false;
                return true;
			}
		}

		public override bool ExistsInDatabase
		{
			get
			{
				// Delegates to the wrapped record's own ExistsInDatabase, so it also decides
				// whether Save reports an Update or an Insert and whether PreSave reverts
				// anything.
				return ((EC_832Product != null) && (EC_832Product.ExistsInDatabase));
			}
		}

		public override string DefaultFriendlyName
		{
			get { return "EC832Product"; }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Uses the wrapped record's SeqNum, so an instance created empty reports "0".
				return SeqNum.ToString();
			}
		}

		#endregion // Public Properties

		#region Public Static Methods

		/// <summary>
		/// Empty composite models should be returned with ID = 0
		/// </summary>
		/// <param name="ec832ProductSeqNum"></param>
		/// <returns>null if not found</returns>
		public static EC832Product Get(int ec832ProductSeqNum)
		{
			// Zero returns a new empty instance instead of null; any other value returns null when
			// no record is found, for example Get(42) with no row 42.
			EC832Product obj = null;
			if (ec832ProductSeqNum == 0)
			{
				obj = new EC832Product();
			}
			else
			{
				Zenlavo.Model.Common.EC_832Product zenlavoObj = Zenlavo.Model.Common.EC_832Product.Get(ec832ProductSeqNum);

				if (zenlavoObj != null)
				{
					obj = new EC832Product(zenlavoObj);
				}
			}

			return obj;
		}
		
		/// <summary>
		/// A null find yields an empty list; any exception, including one partway through reading,
		/// discards the rows gathered so far and also returns an empty list, the same result as no
		/// match.
		/// </summary>
		public static List<EC832Product> List(Zenlavo.Model.Find.EC832Find ec832Find)
		{
			List<EC832Product> list = new List<EC832Product>();
			try
			{
				if (ec832Find != null)
				{
					using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
					{
						// Build query
						ec832Find.SqlCommand = cmd;
						// The base query is placed on the command before BuildFilter runs, because
						// the filter is built on the command the find object holds.
						ec832Find.SqlCommand.CommandText = Common.EC_832Product.BASE_QUERY;
						ec832Find.BuildFilter(false);

						// execute	
						using (System.Data.SqlClient.SqlDataReader rs = ec832Find.SqlCommand.ExecuteReader())	
						{
							// build return list
							while(rs.Read())
							{
								// Each row goes through the reader constructor, which maps the
								// columns and loads that product's costs, associations and colors.
								list.Add(new EC832Product(rs));
							}
						}
					}
				}
			}		
			catch ( Exception )
			{
				list = new List<EC832Product>();
			}
			return( list );
		}

		/// <summary>
		/// Nulls all values to not be updated
		/// </summary>
		protected void PreSave()
		{
			// Only existing records are touched: for an insert every value is written as set.
			if (ExistsInDatabase)
			{
				// Nulling Fields not to be updated
				#region EC_PO EC_832Product
				this._ec832Product.RevertValue("AccountNum");
				this._ec832Product.RevertValue("ActLength_Qty");
				this._ec832Product.RevertValue("ActLength_Uom");
				this._ec832Product.RevertValue("ActWidth_Qty");
				this._ec832Product.RevertValue("ActWidth_Uom");
				this._ec832Product.RevertValue("AssocProdNum");
				this._ec832Product.RevertValue("Backing");
				this._ec832Product.RevertValue("BuilderDesc");
				this._ec832Product.RevertValue("BuilderResponse");
				this._ec832Product.RevertValue("BuyingGroup");
				this._ec832Product.RevertValue("ContractPrice");
				this._ec832Product.RevertValue("CurrencyCode");
				this._ec832Product.RevertValue("DroppedDate");
				this._ec832Product.RevertValue("ECUniqueID");
				this._ec832Product.RevertValue("EffectiveDate");
				this._ec832Product.RevertValue("ErrorDate");
				this._ec832Product.RevertValue("FaceWeigth_Qty");
				this._ec832Product.RevertValue("FaceWeigth_Uom");
				this._ec832Product.RevertValue("GS_ControlNum");
				this._ec832Product.RevertValue("GS_Date");
				this._ec832Product.RevertValue("GS_Time");
				this._ec832Product.RevertValue("Guage");
				this._ec832Product.RevertValue("Heigth_Qty");
				this._ec832Product.RevertValue("Heigth_Uom");
				this._ec832Product.RevertValue("ManufStyleName");
				this._ec832Product.RevertValue("ManufStyleNum");
				this._ec832Product.RevertValue("PatterDrop_Qty");
				this._ec832Product.RevertValue("PatterDrop_UOM");
				this._ec832Product.RevertValue("PatterLength_Qty");
				this._ec832Product.RevertValue("PatterLength_UOM");
				this._ec832Product.RevertValue("PatternRepeat_Qty");
				this._ec832Product.RevertValue("PatternRepeat_Uom");
				this._ec832Product.RevertValue("PatterWidth_Qty");
				this._ec832Product.RevertValue("PatterWidth_UOM");
				this._ec832Product.RevertValue("PendingDate");
				this._ec832Product.RevertValue("Pid_ColorName");
				this._ec832Product.RevertValue("Pid_ColorNum");
				this._ec832Product.RevertValue("Pid_Composition");
				this._ec832Product.RevertValue("Pid_MaterClass");
				this._ec832Product.RevertValue("Pid_PrimComp");
				this._ec832Product.RevertValue("Pid_StyleName");
				this._ec832Product.RevertValue("Pid_Type");
				this._ec832Product.RevertValue("Pid_WarrantyCode");
				this._ec832Product.RevertValue("Pid_WarrantyCondition");
				this._ec832Product.RevertValue("Pid_WarrantyDecs");
				this._ec832Product.RevertValue("PricingGroup");
				this._ec832Product.RevertValue("PrivSupplier");
				this._ec832Product.RevertValue("SellingUnit_Qty");
				this._ec832Product.RevertValue("SellingUnit_Uom");
				this._ec832Product.RevertValue("SenderID");
				this._ec832Product.RevertValue("ShippingWeight_Qty");
				this._ec832Product.RevertValue("ShippingWeight_Uom");
				this._ec832Product.RevertValue("SizeCode");
				this._ec832Product.RevertValue("StdLength_Qty");
				this._ec832Product.RevertValue("StdLength_Uom");
				this._ec832Product.RevertValue("StdWidth_Qty");
				this._ec832Product.RevertValue("StdWidth_Uom");
				this._ec832Product.RevertValue("StyleNum");
				this._ec832Product.RevertValue("Test");
				this._ec832Product.RevertValue("TransSetPur");
				this._ec832Product.RevertValue("VendorName");
				this._ec832Product.RevertValue("VersionType");
				// Skipped while AddingCostRecord is true, so the cost just appended by
				// AddProdCostRecord keeps the values it is to be saved with.
				if(!AddingCostRecord)
					foreach (Zenlavo.Model.Common.EC_832ProdCost cost in _ec832ProdCosts)
					{
						cost.RevertValue("BasisUnitCode");
						cost.RevertValue("BasisUnitCode");
						cost.RevertValue("ConditionalVal");
						cost.RevertValue("Conversion");
						cost.RevertValue("DroppedeDate");
						cost.RevertValue("EffectiveDate");
						cost.RevertValue("ErrorDate");
						cost.RevertValue("FOB");
						cost.RevertValue("MarginDollarAmt");
						cost.RevertValue("MarginPercent");
						cost.RevertValue("PendingDate");
						cost.RevertValue("PriceCode");
						cost.RevertValue("ProdSeqNum");
						cost.RevertValue("PromoEndDate");
						cost.RevertValue("PromoStartDate");
						cost.RevertValue("Quantity");
						cost.RevertValue("RebateDollarAmt");
						cost.RevertValue("RebatePercent");
						cost.RevertValue("UnitPrice");
						cost.RevertValue("UOM");
					}
				// Association rows are reverted on every save of an existing product, whatever
				// AddingCostRecord holds.
				foreach (Zenlavo.Model.Common.EC_832ProdAssoc assoc in _ec832ProdAssocs)
				{
					assoc.RevertValue("ProdSeqNum");
					assoc.RevertValue("AssocProdNum");
				}
				#endregion
			}
		}

		/// <summary>
		/// Loads the product fresh, appends the cost, sets AddingCostRecord and saves the whole
		/// composite; for seq num 0, Get returns an empty product rather than null, so Save runs on
		/// that empty product instead of reporting that it does not exist.
		/// </summary>
		public static OperationResponseList AddProdCostRecord(EC_832ProdCost pc, int EC832ProductSeqnum)
		{
			// This initial response is replaced by Save's result on the normal path and is kept
			// only when an error is added to it below.
			OperationResponseList orl = new OperationResponseList(ModelOperation.Update, false, "EC832Product");

			if (pc != null)
			{
				try
				{
					EC832Product ec = EC832Product.Get(EC832ProductSeqnum);
					if (ec != null)
					{
						ec.EC_832ProdCosts.Add(pc);
						ec.AddingCostRecord = true;
						orl = ec.Save();
					}
					else
					{
						orl.AddResult("AddProdCostRecord", "EC_832Product Seqnum does not exist");
					}
				}
				catch (Exception e)
				{
					// Exceptions are logged and returned inside the response instead of being
					// rethrown.
					LOG.Error(e, "Add Cost Record EC832Product");
					orl.AddResult("AddProdCostRecord", e);
				}
				
			}
			else
			{
				orl.AddResult("AddProdCostRecord", "Missing Prod Cost record");
			}
			return orl;
		}

		/// <summary>
		/// Each cost loads and saves the product separately, giving one response per cost in input
		/// order; a null list throws from the foreach.
		/// </summary>
		public static List<OperationResponseList> AddProdCostRecord(List<EC_832ProdCost> pcs, int EC832ProductSeqnum)
		{
			List<OperationResponseList> orlList = new List<OperationResponseList>();

			foreach (EC_832ProdCost pc in pcs)
			{
				orlList.Add(EC832Product.AddProdCostRecord(pc, EC832ProductSeqnum));
			}

			return orlList;
		}

		/// <summary>
		/// The cost row is fetched and deleted by its own seq num; it is not matched against this
		/// product's costs and is not removed from the in-memory cost list.
		/// </summary>
		public OperationResponseList DeleteProdCostRecord(int ProdCostSeqnum)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, false, this);

			// A seq num of 0 is refused without a lookup and reported in the response.
			if (ProdCostSeqnum != 0)
			{
					EC_832ProdCost pc = EC_832ProdCost.Get(ProdCostSeqnum);
					if (pc != null)
					{
						orl = pc.Delete();
					}
					else
					{
						orl.AddResult("DeleteProdCostRecord", "Missing Prod Cost record");
					}
			}
			else
			{
				orl.AddResult("DeleteProdCostRecord", "ProdCost Seqnum is 0, no matching records");
			}
			return orl;
		}

		/// <summary>
		/// Calls the single-item delete once for each seq num, giving one response per seq num in
		/// input order.
		/// </summary>
		public List<OperationResponseList> DeleteProdCostRecord(List<int> ProdCostSeqnums)
		{
			List<OperationResponseList> orlList = new List<OperationResponseList>();

			foreach (int pc in ProdCostSeqnums)
			{
				orlList.Add(this.DeleteProdCostRecord(pc));
			}

			return orlList;
		}

		/// <summary>
		/// Runs two statements with the same find filter on separate commands: a count, then the
		/// PrCode update. The returned count is taken before the update and includes rows with
		/// PrCode '01' or '02', which the update leaves out; for example 10 matches, 2 of them
		/// '01', returns 10 and updates 8.
		/// </summary>
		public static int ProdCodeRangeEdit(Zenlavo.Model.Find.EC832Find ec832Find, string newPC,bool tagRecord)
		{
			int count = 0;
			if (ec832Find != null)
			{

				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Build query
					ec832Find.SqlCommand = cmd;
					ec832Find.SqlCommand.CommandText = "Select Count(SeqNum) from dbo.EC_832Product";
					// The find is pointed at each new command in turn, so its filter is built once
					// for the count and again for the update.
					ec832Find.BuildFilter(false);

					// execute	
					count = (int)ec832Find.SqlCommand.ExecuteScalar();
				}

				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Build query
                    ec832Find.SqlCommand = cmd;
                    ec832Find.SqlCommand.CommandText = "Update dbo.EC_832Product Set [PrCode] = @newPrCode";
					if (tagRecord)
						ec832Find.SqlCommand.CommandText += ", [Tag] = 1";
                    ec832Find.BuildFilter(false);
					ec832Find.SqlCommand.CommandText += "And [PrCode] != '01' And [PrCode] != '02'";
					// The new code is passed as a parameter, and null becomes an empty string.
					ec832Find.SqlCommand.Parameters.AddWithValue("@newPrCode", newPC ?? string.Empty);

					ec832Find.SqlCommand.ExecuteNonQuery();
				}
			}
			return(count);
		}
		#endregion // Public Static Methods

		#region Abstract Member Implementation

		public override OperationResponseList Save(bool skipValidation = false)
		{
			// The operation kind is chosen from ExistsInDatabase before PreSave runs, and a
			// response that starts in error skips the whole transaction.
			OperationResponseList orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
			PreSave();

			// Transaction Start
			if (!orl.IsError)
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					DbLogon.BeginTransation(cmd);

					try
					{
						// The product is saved first so that its SeqNum, read after this call, can
						// be stamped onto every child below.
						orl.AddResults(this._ec832Product.Save());

						// Add Prod costs
						if (!orl.IsError)
						{
							// The steps are nested, so a null cost list also skips the
							// associations and colors, and any error stops the later stages.
							if (_ec832ProdCosts != null)
							{
								foreach (Zenlavo.Model.Common.EC_832ProdCost ppc in _ec832ProdCosts)
								{
									ppc.ProdSeqNum = this._ec832Product.SeqNum;
									orl.AddResults(ppc.Save());
								}

								// Add Prod Assocs
								if (!orl.IsError)
								{
									if (_ec832ProdAssocs != null)
									{
										foreach (Zenlavo.Model.Common.EC_832ProdAssoc ppa in _ec832ProdAssocs)
										{
											ppa.ProdSeqNum = this._ec832Product.SeqNum;
											orl.AddResults(ppa.Save());
										}
										// Add Colors
										if (!orl.IsError)
										{
											if (_ec832Colors != null)
											{
												foreach (EC832Color color in _ec832Colors)
												{
													// Colors carry their link on the inner EC_832Color
													// record rather than on the composite itself.
													color.EC_832Color.ProdSeqNum = this._ec832Product.SeqNum;
													orl.AddResults(color.Save());
												}
											}
										}
									}
								}
							}
						}

						// Commit happens only if no step reported an error; otherwise every step
						// in this transaction is rolled back together.
						if (!orl.IsError)
						{
							DbLogon.Commit(cmd);
						}
						else
						{
							DbLogon.RollBack(cmd);
						}
					}
					catch (Exception ex)
					{
						// An exception is logged, recorded in the response and rolled back rather
						// than thrown to the caller.
						LOG.Error(ex, "Save EC832Product");
						orl.AddResult("Save", ex);
						DbLogon.RollBack(cmd);
					}
				}
			}

			return orl;
		}

		/// <summary>
		/// Deletes children before the parent in the order colors, associations, costs, then the
		/// product, and each stage runs only while no error has been reported.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			
			// Transaction Start
			if (!orl.IsError)
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					DbLogon.BeginTransation(cmd);

					try
					{
						if (_ec832Colors != null)
						{
							foreach (EC832Color color in _ec832Colors)
							{
								orl.AddResults(color.Delete());
							}
						}

						if (!orl.IsError)
						{
							if (_ec832ProdAssocs != null)
							{
								foreach (Zenlavo.Model.Common.EC_832ProdAssoc ppa in _ec832ProdAssocs)
								{
									// Each delete result is added to the response, so the checks
									// after this loop see any reported error.
									orl.AddResults(ppa.Delete());
								}
							}

							if (!orl.IsError)
							{
								if (_ec832ProdCosts != null)
								{
									foreach (Zenlavo.Model.Common.EC_832ProdCost ppc in _ec832ProdCosts)
									{
										orl.AddResults(ppc.Delete());
									}
								}

								if (!orl.IsError)
								{
									// The product row goes last, after all child rows have been
									// removed without error.
									orl.AddResults(this._ec832Product.Delete());
								}
							}
						}

						if (!orl.IsError)
						{
							// Commit only when every delete succeeded; a single reported error
							// rolls back all of them.
							DbLogon.Commit(cmd);
						}
						else
						{
							DbLogon.RollBack(cmd);
						}
					}
					catch (Exception ex)
					{
						LOG.Error(ex, "Delete EC832Product");
						orl.AddResult("Delete", ex);
						DbLogon.RollBack(cmd);
					}
				}
			}

			return orl;
		}

        public override bool Refresh()
        {
            // Returns false without reloading anything.
            return false;
        }

        #endregion // Abstract Member Implementation

        #region Log

        /// <summary>
        /// One logger for the class, used by AddProdCostRecord, Save and Delete when they catch an
        /// exception.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC832Product).FullName);

		#endregion
	}
}
