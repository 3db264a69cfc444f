using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Represents a record in the database file PurOrder.
	/// </summary>
	public class PurOrder : AbstractModel, ILockable, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		#region Private Fields

		/// <summary>
		/// Each underscore field holds the value last loaded from or written to the database. Save
		/// compares it with the matching property to decide which columns go into the UPDATE, so
		/// the two copies must stay in step everywhere except through user edits.
		/// </summary>
		private string _poNum;
		private int _poLine;
		private string _supplier;
		private Date _orderDate;
		private string _styleItem;
		private string _colorDesc;
		private string _manufacturer;
		private double _amtOrdered;
		private double _amtRecevied;
		private string _units;
		private Date _promiseDate;
		private string _pr_Code;
		private string _itemNum;
		private double _width;
		private double _poLength;
		private string _rollCut;
		private string _orderedBy;
		private string _takenBy;
		private string _sideMark;
		private string _comments;
		private double _quotedPrice;
		private string _status;
		private int _timesPrinted;
		private string _privateStyle;
		private string _privateColor;
		private string _privLabelCo;
		private string _serialNo;
		private int _itemSeqNum;
		private string _supStyleNum;
		private string _supColorNum;
		private string _privStyleNum;
		private string _privColorNum;
		private string _refNum;
		private int _store_Loc;
		private int _colorSeqNum;
		private int _willAdvise;
		private Date _reqDelDate;
		private bool _stock;
		private int _count850;
		private bool _eC855Update;
		private int _priceListSeqNum;
		private int _seqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private double _userReal1;
		private bool _isECPO;
		private string _collection;
		private string _privCollection;
		private string _itemLength;
		private string _itemWidth;
		private string _freightCarrier;
		private string _trackingNumber;

		#endregion // Private Fields
		#region Constructors

		/// <summary>
		/// Sets each cached field and its property to the same default, so a new instance has no
		/// pending changes. AddOnInit(true) marks it as freshly created.
		/// </summary>
		public PurOrder() : base()
		{
			// Assigning the property and the cache together keeps them equal. If only one side
			// were set, Save would see a change that never happened.
			_poNum=PoNum="";
			PoLine=_poLine=0;
			_supplier=Supplier="";
			_orderDate=OrderDate=null;
			_styleItem=StyleItem="";
			_colorDesc=ColorDesc="";
			_manufacturer=Manufacturer="";
			_amtOrdered=AmtOrdered=0;
			_amtRecevied=AmtRecevied=0;
			_units=Units="";
			_promiseDate=PromiseDate=null;
			_pr_Code=Pr_Code="";
			_itemNum=ItemNum="";
			_width=Width=0;
			_poLength=PoLength=0;
			_rollCut=RollCut="";
			_orderedBy=OrderedBy="";
			_takenBy=TakenBy="";
			_sideMark=SideMark="";
			_comments=Comments="";
			_quotedPrice=QuotedPrice=0;
			_status=Status="";
			TimesPrinted=_timesPrinted=0;
			_privateStyle=PrivateStyle="";
			_privateColor=PrivateColor="";
			_privLabelCo=PrivLabelCo="";
			_serialNo=SerialNo="";
			ItemSeqNum=_itemSeqNum=0;
			_supStyleNum=SupStyleNum="";
			_supColorNum=SupColorNum="";
			_privStyleNum=PrivStyleNum="";
			_privColorNum=PrivColorNum="";
			_refNum=RefNum="";
			Store_Loc=_store_Loc=0;
			ColorSeqNum=_colorSeqNum=0;
			WillAdvise=_willAdvise=0;
			_reqDelDate=ReqDelDate=null;
			_stock=Stock=false;
			Count850=_count850=0;
			_eC855Update=EC855Update=false;
			PriceListSeqNum=_priceListSeqNum=0;
			SeqNum=_seqNum=0;
			_insertedBy=InsertedBy="";
			_insertedDateTime=InsertedDateTime=null;
			_lastChangedBy=LastChangedBy="";
			_lastChangedDateTime=LastChangedDateTime=null;
			UserReal1=_userReal1=0;
			IsECPO=_isECPO=false;
			Collection=_collection="";
			PrivCollection=_privCollection="";
			ItemLength=_itemLength="";
			ItemWidth=_itemWidth="";
			FreightCarrier=_freightCarrier="";
			TrackingNumber=_trackingNumber="";
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every value into both the cache and the property, so the copy starts with no
		/// pending changes. With clearPrimaryKey true, SeqNum stays 0 and the copy is treated as a
		/// new record, so its next Save inserts a new row.
		/// </summary>
		public PurOrder(PurOrder purorder, bool clearPrimaryKey=true) : this()
		{
			// A null source leaves the instance exactly as the default constructor built it.
			if (purorder!=null)
			{
				_poNum=PoNum=purorder.PoNum;
				_poLine=PoLine=purorder.PoLine;
				_supplier=Supplier=purorder.Supplier;
				_orderDate=OrderDate=purorder.OrderDate;
				_styleItem=StyleItem=purorder.StyleItem;
				_colorDesc=ColorDesc=purorder.ColorDesc;
				_manufacturer=Manufacturer=purorder.Manufacturer;
				_amtOrdered=AmtOrdered=purorder.AmtOrdered;
				_amtRecevied=AmtRecevied=purorder.AmtRecevied;
				_units=Units=purorder.Units;
				_promiseDate=PromiseDate=purorder.PromiseDate;
				_pr_Code=Pr_Code=purorder.Pr_Code;
				_itemNum=ItemNum=purorder.ItemNum;
				_width=Width=purorder.Width;
				_poLength=PoLength=purorder.PoLength;
				_rollCut=RollCut=purorder.RollCut;
				_orderedBy=OrderedBy=purorder.OrderedBy;
				_takenBy=TakenBy=purorder.TakenBy;
				_sideMark=SideMark=purorder.SideMark;
				_comments=Comments=purorder.Comments;
				_quotedPrice=QuotedPrice=purorder.QuotedPrice;
				_status=Status=purorder.Status;
				_timesPrinted=TimesPrinted=purorder.TimesPrinted;
				_privateStyle=PrivateStyle=purorder.PrivateStyle;
				_privateColor=PrivateColor=purorder.PrivateColor;
				_privLabelCo=PrivLabelCo=purorder.PrivLabelCo;
				_serialNo=SerialNo=purorder.SerialNo;
				_itemSeqNum=ItemSeqNum=purorder.ItemSeqNum;
				_supStyleNum=SupStyleNum=purorder.SupStyleNum;
				_supColorNum=SupColorNum=purorder.SupColorNum;
				_privStyleNum=PrivStyleNum=purorder.PrivStyleNum;
				_privColorNum=PrivColorNum=purorder.PrivColorNum;
				_refNum=RefNum=purorder.RefNum;
				_store_Loc=Store_Loc=purorder.Store_Loc;
				_colorSeqNum=ColorSeqNum=purorder.ColorSeqNum;
				_willAdvise=WillAdvise=purorder.WillAdvise;
				_reqDelDate=ReqDelDate=purorder.ReqDelDate;
				_stock=Stock=purorder.Stock;
				_count850=Count850=purorder.Count850;
				_eC855Update=EC855Update=purorder.EC855Update;
				_priceListSeqNum=PriceListSeqNum=purorder.PriceListSeqNum;
				// The key is copied only on request. Copying it would make the copy update, and
				// compete with, the source's row.
				if (!clearPrimaryKey)
				{
					_seqNum=SeqNum=purorder.SeqNum;
				}
				_insertedBy=InsertedBy=purorder.InsertedBy;
				_insertedDateTime=InsertedDateTime=purorder.InsertedDateTime;
				_lastChangedBy=LastChangedBy=purorder.LastChangedBy;
				_lastChangedDateTime=LastChangedDateTime=purorder.LastChangedDateTime;
				_userReal1=UserReal1=purorder.UserReal1;
				_isECPO=IsECPO=purorder.IsECPO;
				_collection=Collection=purorder.Collection;
				_privCollection=PrivCollection=purorder.PrivCollection;
				_itemLength=ItemLength=purorder.ItemLength;
				_itemWidth=ItemWidth=purorder.ItemWidth;
				_freightCarrier=FreightCarrier=purorder.FreightCarrier;
				_trackingNumber=TrackingNumber=purorder.TrackingNumber;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an instance from the current row of a reader whose columns follow BASE_QUERY's
		/// order.
		/// </summary>
		internal PurOrder(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column ordinals 0 to 53 must match the column order in BASE_QUERY exactly. Adding,
		/// removing or moving a column in one place without the other shifts every later field.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Fills both the cache and the property, so a freshly read record has no pending
			// changes. Refresh relies on this to clear the changes a save has just written.
			_poNum=PoNum=Utilities.EvalStringIgnoreTab(rs.GetString(0));
			_poLine=PoLine=rs.GetInt32(1);
			_supplier=Supplier=Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// The date columns are read as strings and converted with Date.DateFromString, so the
			// stored text form is what gets parsed.
			_orderDate=OrderDate=Date.DateFromString(rs.GetString(3));
			_styleItem=StyleItem=Utilities.EvalStringIgnoreTab(rs.GetString(4));
			_colorDesc=ColorDesc=Utilities.EvalStringIgnoreTab(rs.GetString(5));
			_manufacturer=Manufacturer=Utilities.EvalStringIgnoreTab(rs.GetString(6));
			_amtOrdered=AmtOrdered=rs.GetDouble(7);
			_amtRecevied=AmtRecevied=rs.GetDouble(8);
			_units=Units=Utilities.EvalStringIgnoreTab(rs.GetString(9));
			_promiseDate=PromiseDate=Date.DateFromString(rs.GetString(10));
			_pr_Code=Pr_Code=Utilities.EvalStringIgnoreTab(rs.GetString(11));
			_itemNum=ItemNum=Utilities.EvalStringIgnoreTab(rs.GetString(12));
			_width=Width=rs.GetDouble(13);
			_poLength=PoLength=rs.GetDouble(14);
			_rollCut=RollCut=Utilities.EvalStringIgnoreTab(rs.GetString(15));
			_orderedBy=OrderedBy=Utilities.EvalStringIgnoreTab(rs.GetString(16));
			_takenBy=TakenBy=Utilities.EvalStringIgnoreTab(rs.GetString(17));
			_sideMark=SideMark=Utilities.EvalStringIgnoreTab(rs.GetString(18));
			_comments=Comments=Utilities.EvalStringIgnoreTab(rs.GetString(19));
			_quotedPrice=QuotedPrice=rs.GetDouble(20);
			_status=Status=Utilities.EvalStringIgnoreTab(rs.GetString(21));
			_timesPrinted=TimesPrinted=rs.GetInt32(22);
			_privateStyle=PrivateStyle=Utilities.EvalStringIgnoreTab(rs.GetString(23));
			_privateColor=PrivateColor=Utilities.EvalStringIgnoreTab(rs.GetString(24));
			_privLabelCo=PrivLabelCo=Utilities.EvalStringIgnoreTab(rs.GetString(25));
			_serialNo=SerialNo=Utilities.EvalStringIgnoreTab(rs.GetString(26));
			_itemSeqNum=ItemSeqNum=rs.GetInt32(27);
			_supStyleNum=SupStyleNum=Utilities.EvalStringIgnoreTab(rs.GetString(28));
			_supColorNum=SupColorNum=Utilities.EvalStringIgnoreTab(rs.GetString(29));
			_privStyleNum=PrivStyleNum=Utilities.EvalStringIgnoreTab(rs.GetString(30));
			_privColorNum=PrivColorNum=Utilities.EvalStringIgnoreTab(rs.GetString(31));
			_refNum=RefNum=Utilities.EvalStringIgnoreTab(rs.GetString(32));
			_store_Loc=Store_Loc=rs.GetInt32(33);
			_colorSeqNum=ColorSeqNum=rs.GetInt32(34);
			_willAdvise=WillAdvise=rs.GetInt32(35);
			_reqDelDate=ReqDelDate=Date.DateFromString(rs.GetString(36));
			// The Stock, EC855Update and IsECPO flags are stored as bytes and converted to bool,
			// with false as the fallback.
			_stock=Stock=Utilities.ConvertType<bool>(rs.GetByte(37),false);
			_count850=Count850=rs.GetInt32(38);
			_eC855Update=EC855Update=Utilities.ConvertType<bool>(rs.GetByte(39),false);
			_priceListSeqNum=PriceListSeqNum=rs.GetInt32(40);
			_seqNum=SeqNum=rs.GetInt32(41);
			_insertedBy=InsertedBy=Utilities.EvalStringIgnoreTab(rs.GetString(42));
			// The audit timestamps may be NULL in the table, so they are read as nullable rather
			// than with GetDateTime.
			_insertedDateTime=InsertedDateTime=SqlHelper.GetNullableDate(rs,43); 
			_lastChangedBy=LastChangedBy=Utilities.EvalStringIgnoreTab(rs.GetString(44));
			_lastChangedDateTime=LastChangedDateTime=SqlHelper.GetNullableDate(rs,45); 
			_userReal1=UserReal1=rs.GetDouble(46);
			_isECPO=IsECPO=Utilities.ConvertType<bool>(rs.GetByte(47),false);
			_collection=Collection=Utilities.EvalStringIgnoreTab(rs.GetString(48));
			_privCollection=PrivCollection=Utilities.EvalStringIgnoreTab(rs.GetString(49));
			_itemLength=ItemLength=Utilities.EvalStringIgnoreTab(rs.GetString(50));
			_itemWidth=ItemWidth=Utilities.EvalStringIgnoreTab(rs.GetString(51));
			_freightCarrier=FreightCarrier=Utilities.EvalStringIgnoreTab(rs.GetString(52));
			_trackingNumber=TrackingNumber=Utilities.EvalStringIgnoreTab(rs.GetString(53));
		}

		/// <summary>
		/// Copies the values onto the properties only and leaves the cache untouched. Every
		/// differing value then counts as a change on the next Save. SeqNum is not merged, so the
		/// row being updated stays this instance's own.
		/// </summary>
		public void Merge(PurOrder purorder)
		{
			if (purorder!=null)
			{
				PoNum=purorder.PoNum;
				PoLine=purorder.PoLine;
				Supplier=purorder.Supplier;
				OrderDate=purorder.OrderDate;
				StyleItem=purorder.StyleItem;
				ColorDesc=purorder.ColorDesc;
				Manufacturer=purorder.Manufacturer;
				AmtOrdered=purorder.AmtOrdered;
				AmtRecevied=purorder.AmtRecevied;
				Units=purorder.Units;
				PromiseDate=purorder.PromiseDate;
				Pr_Code=purorder.Pr_Code;
				ItemNum=purorder.ItemNum;
				Width=purorder.Width;
				PoLength=purorder.PoLength;
				RollCut=purorder.RollCut;
				OrderedBy=purorder.OrderedBy;
				TakenBy=purorder.TakenBy;
				SideMark=purorder.SideMark;
				Comments=purorder.Comments;
				QuotedPrice=purorder.QuotedPrice;
				Status=purorder.Status;
				TimesPrinted=purorder.TimesPrinted;
				PrivateStyle=purorder.PrivateStyle;
				PrivateColor=purorder.PrivateColor;
				PrivLabelCo=purorder.PrivLabelCo;
				SerialNo=purorder.SerialNo;
				ItemSeqNum=purorder.ItemSeqNum;
				SupStyleNum=purorder.SupStyleNum;
				SupColorNum=purorder.SupColorNum;
				PrivStyleNum=purorder.PrivStyleNum;
				PrivColorNum=purorder.PrivColorNum;
				RefNum=purorder.RefNum;
				Store_Loc=purorder.Store_Loc;
				ColorSeqNum=purorder.ColorSeqNum;
				WillAdvise=purorder.WillAdvise;
				ReqDelDate=purorder.ReqDelDate;
				Stock=purorder.Stock;
				Count850=purorder.Count850;
				EC855Update=purorder.EC855Update;
				PriceListSeqNum=purorder.PriceListSeqNum;
				InsertedBy=purorder.InsertedBy;
				InsertedDateTime=purorder.InsertedDateTime;
				LastChangedBy=purorder.LastChangedBy;
				LastChangedDateTime=purorder.LastChangedDateTime;
				UserReal1=purorder.UserReal1;
				IsECPO=purorder.IsECPO;
				Collection=purorder.Collection;
				PrivCollection=purorder.PrivCollection;
				ItemLength=purorder.ItemLength;
				ItemWidth=purorder.ItemWidth;
				FreightCarrier=purorder.FreightCarrier;
				TrackingNumber=purorder.TrackingNumber;
			}
			// Runs even when the source is null.
			AddOnInit(false);
		}

		#endregion // Constructors
		#region Public Properties

		public string PoNum { get; set; }

		public int PoLine { get; set; }

		public string Supplier { get; set; }

		public Date OrderDate { get; set; }

		public string StyleItem { get; set; }

		public string ColorDesc { get; set; }

		public string Manufacturer { get; set; }

		public double AmtOrdered { get; set; }

		public double AmtRecevied { get; set; }

		public string Units { get; set; }

		public Date PromiseDate { get; set; }

		public string Pr_Code { get; set; }

		public string ItemNum { get; set; }

		public double Width { get; set; }

		public double PoLength { get; set; }

		public string RollCut { get; set; }

		public string OrderedBy { get; set; }

		public string TakenBy { get; set; }

		public string SideMark { get; set; }

		public string Comments { get; set; }

		public double QuotedPrice { get; set; }

		public string Status { get; set; }

		public int TimesPrinted { get; set; }

		public string PrivateStyle { get; set; }

		public string PrivateColor { get; set; }

		public string PrivLabelCo { get; set; }

		public string SerialNo { get; set; }

		public int ItemSeqNum { get; set; }

		public string SupStyleNum { get; set; }

		public string SupColorNum { get; set; }

		public string PrivStyleNum { get; set; }

		public string PrivColorNum { get; set; }

		public string RefNum { get; set; }

		public int Store_Loc { get; set; }

		public int ColorSeqNum { get; set; }

		public int WillAdvise { get; set; }

		public Date ReqDelDate { get; set; }

		public bool Stock { get; set; }

		public int Count850 { get; set; }

		public bool EC855Update { get; set; }

		public int PriceListSeqNum { get; set; }


		/// <summary>
		/// Gets the primary key for this record.
		/// </summary>
		public int SeqNum { get; internal set; }


		public string InsertedBy { get; internal set; }


		public DateTime? InsertedDateTime { get; internal set; }


		public string LastChangedBy { get; internal set; }


		public DateTime? LastChangedDateTime { get; internal set; }

		public double UserReal1 { get; set; }

		public bool IsECPO { get; set; }

		public string Collection { get; set; }

		public string PrivCollection { get; set; }

		public string ItemLength { get; set; }

		public string ItemWidth { get; set; }

		public string FreightCarrier { get; set; }

		public string TrackingNumber { get; set; }

		#endregion // Public Properties
		#region Public Abstract Members


		/// <summary>
		/// Gets a value indicating whether the record in this instance exists in the database:
		/// true if the instance exists in the database, false otherwise.
		/// </summary>
		public override bool ExistsInDatabase
		{
			// SeqNum 0 means not yet inserted. Insert takes the identity the database returns, and
			// Delete sets it back to 0.
			get { return (SeqNum!=0); }
		}


		/// <summary>
		/// Indicates whether this is a newly instantiated instance: true if this
		/// is a new instance of a record, false if instantiated from the database.
		/// </summary>
		public override bool IsInsert
		{
			get { return (!ExistsInDatabase); }
		}

		/// <summary>
		/// Generate a string to uniquely identify this record.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Identity is the primary key alone. An unsaved record shows "0".
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Generate a string to describe this record type.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return(TABLE); }
		}


		/// <summary>
		/// Saves the record. With a nonzero SeqNum it issues an UPDATE of the changed columns only;
		/// otherwise it issues an INSERT of all columns. Validation runs unless skipped, and any
		/// validation error stops the write. Errors and exceptions are reported through the
		/// returned list, not thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList operationResponseList=null;
			IDataValidator dataValidator=null;
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						#region Update Existing Chunk

						// New operation response list
						operationResponseList=new OperationResponseList(ModelOperation.Update,skipValidation,this);

						// Prepare for save
						PreSave(operationResponseList,skipValidation);

						// Validate data
						if (!skipValidation)
						{
							// Execute validation on subgroup
							dataValidator=GetDataValidator();
							operationResponseList.Validation=dataValidator.Validate(ModelOperation.Update);
						}

						// Still no errors after validation? Let's do this...
						if (!operationResponseList.IsError)
						{
							// isFirst controls the comma between SET items. isChange records
							// whether any column differs; if none does, no statement is sent.
							bool isFirst=true;
							bool isChange=false;
							cmd.CommandText="UPDATE [dbo].[PurOrder] SET ";

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PoNum!=_poNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PoNum]=@PoNum";
								SqlHelper.AddWithValue(cmd,"@PoNum",SqlDbType.VarChar,PONUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PoNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PoLine!=_poLine)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PoLine]=@PoLine";
								SqlHelper.AddWithValue(cmd,"@PoLine",PoLine);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Supplier!=_supplier)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd,"@Supplier",SqlDbType.VarChar,SUPPLIER_SIZE,AbstractBaseModel.EvalSqlString(false,true,Supplier));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (OrderDate!=_orderDate)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[OrderDate]=@OrderDate";
								SqlHelper.AddWithValue(cmd,"@OrderDate",OrderDate);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (StyleItem!=_styleItem)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[StyleItem]=@StyleItem";
								SqlHelper.AddWithValue(cmd,"@StyleItem",SqlDbType.VarChar,STYLEITEM_SIZE,AbstractBaseModel.EvalSqlString(false,true,StyleItem));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ColorDesc!=_colorDesc)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ColorDesc]=@ColorDesc";
								SqlHelper.AddWithValue(cmd,"@ColorDesc",SqlDbType.VarChar,COLORDESC_SIZE,AbstractBaseModel.EvalSqlString(false,true,ColorDesc));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Manufacturer!=_manufacturer)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd,"@Manufacturer",SqlDbType.VarChar,MANUFACTURER_SIZE,AbstractBaseModel.EvalSqlString(false,true,Manufacturer));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (AmtOrdered!=_amtOrdered)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[AmtOrdered]=@AmtOrdered";
								SqlHelper.AddWithValue(cmd,"@AmtOrdered",AmtOrdered);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (AmtRecevied!=_amtRecevied)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[AmtRecevied]=@AmtRecevied";
								SqlHelper.AddWithValue(cmd,"@AmtRecevied",AmtRecevied);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Units!=_units)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Units]=@Units";
								SqlHelper.AddWithValue(cmd,"@Units",SqlDbType.VarChar,UNITS_SIZE,AbstractBaseModel.EvalSqlString(false,true,Units));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PromiseDate!=_promiseDate)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PromiseDate]=@PromiseDate";
								SqlHelper.AddWithValue(cmd,"@PromiseDate",PromiseDate);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Pr_Code!=_pr_Code)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd,"@Pr_Code",SqlDbType.VarChar,PR_CODE_SIZE,AbstractBaseModel.EvalSqlString(false,true,Pr_Code));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ItemNum!=_itemNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ItemNum]=@ItemNum";
								SqlHelper.AddWithValue(cmd,"@ItemNum",SqlDbType.VarChar,ITEMNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Width!=_width)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Width]=@Width";
								SqlHelper.AddWithValue(cmd,"@Width",Width);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PoLength!=_poLength)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PoLength]=@PoLength";
								SqlHelper.AddWithValue(cmd,"@PoLength",PoLength);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (RollCut!=_rollCut)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[RollCut]=@RollCut";
								SqlHelper.AddWithValue(cmd,"@RollCut",SqlDbType.Char,1,AbstractBaseModel.EvalSqlString(false,true,RollCut));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (OrderedBy!=_orderedBy)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[OrderedBy]=@OrderedBy";
								SqlHelper.AddWithValue(cmd,"@OrderedBy",SqlDbType.VarChar,ORDEREDBY_SIZE,AbstractBaseModel.EvalSqlString(false,true,OrderedBy));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (TakenBy!=_takenBy)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[TakenBy]=@TakenBy";
								SqlHelper.AddWithValue(cmd,"@TakenBy",SqlDbType.VarChar,TAKENBY_SIZE,AbstractBaseModel.EvalSqlString(false,true,TakenBy));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (SideMark!=_sideMark)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[SideMark]=@SideMark";
								SqlHelper.AddWithValue(cmd,"@SideMark",SqlDbType.VarChar,SIDEMARK_SIZE,AbstractBaseModel.EvalSqlString(false,true,SideMark));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Comments!=_comments)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Comments]=@Comments";
								SqlHelper.AddWithValue(cmd,"@Comments",SqlDbType.VarChar,COMMENTS_SIZE,AbstractBaseModel.EvalSqlString(false,true,Comments));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (QuotedPrice!=_quotedPrice)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[QuotedPrice]=@QuotedPrice";
								SqlHelper.AddWithValue(cmd,"@QuotedPrice",QuotedPrice);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Status!=_status)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Status]=@Status";
								SqlHelper.AddWithValue(cmd,"@Status",SqlDbType.Char,1,AbstractBaseModel.EvalSqlString(false,true,Status));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (TimesPrinted!=_timesPrinted)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[TimesPrinted]=@TimesPrinted";
								SqlHelper.AddWithValue(cmd,"@TimesPrinted",TimesPrinted);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivateStyle!=_privateStyle)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivateStyle]=@PrivateStyle";
								SqlHelper.AddWithValue(cmd,"@PrivateStyle",SqlDbType.VarChar,PRIVATESTYLE_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivateStyle));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivateColor!=_privateColor)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivateColor]=@PrivateColor";
								SqlHelper.AddWithValue(cmd,"@PrivateColor",SqlDbType.VarChar,PRIVATECOLOR_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivateColor));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivLabelCo!=_privLabelCo)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd,"@PrivLabelCo",SqlDbType.VarChar,PRIVLABELCO_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivLabelCo));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (SerialNo!=_serialNo)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd,"@SerialNo",SqlDbType.VarChar,SERIALNO_SIZE,AbstractBaseModel.EvalSqlString(false,true,SerialNo));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ItemSeqNum!=_itemSeqNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ItemSeqNum]=@ItemSeqNum";
								SqlHelper.AddWithValue(cmd,"@ItemSeqNum",ItemSeqNum);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (SupStyleNum!=_supStyleNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[SupStyleNum]=@SupStyleNum";
								SqlHelper.AddWithValue(cmd,"@SupStyleNum",SqlDbType.VarChar,SUPSTYLENUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,SupStyleNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (SupColorNum!=_supColorNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[SupColorNum]=@SupColorNum";
								SqlHelper.AddWithValue(cmd,"@SupColorNum",SqlDbType.VarChar,SUPCOLORNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,SupColorNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivStyleNum!=_privStyleNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(cmd,"@PrivStyleNum",SqlDbType.VarChar,PRIVSTYLENUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivStyleNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivColorNum!=_privColorNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivColorNum]=@PrivColorNum";
								SqlHelper.AddWithValue(cmd,"@PrivColorNum",SqlDbType.VarChar,PRIVCOLORNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivColorNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (RefNum!=_refNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[RefNum]=@RefNum";
								SqlHelper.AddWithValue(cmd,"@RefNum",SqlDbType.VarChar,REFNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,RefNum));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Store_Loc!=_store_Loc)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Store_Loc]=@Store_Loc";
								SqlHelper.AddWithValue(cmd,"@Store_Loc",Store_Loc);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ColorSeqNum!=_colorSeqNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd,"@ColorSeqNum",ColorSeqNum);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (WillAdvise!=_willAdvise)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[WillAdvise]=@WillAdvise";
								SqlHelper.AddWithValue(cmd,"@WillAdvise",WillAdvise);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ReqDelDate!=_reqDelDate)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ReqDelDate]=@ReqDelDate";
								SqlHelper.AddWithValue(cmd,"@ReqDelDate",ReqDelDate);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Stock!=_stock)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Stock]=@Stock";
								SqlHelper.AddWithValue(cmd,"@Stock",Stock);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Count850!=_count850)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Count850]=@Count850";
								SqlHelper.AddWithValue(cmd,"@Count850",Count850);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (EC855Update!=_eC855Update)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[EC855Update]=@EC855Update";
								SqlHelper.AddWithValue(cmd,"@EC855Update",EC855Update);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PriceListSeqNum!=_priceListSeqNum)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(cmd,"@PriceListSeqNum",PriceListSeqNum);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (UserReal1!=_userReal1)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[UserReal1]=@UserReal1";
								SqlHelper.AddWithValue(cmd,"@UserReal1",UserReal1);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (IsECPO!=_isECPO)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[IsECPO]=@IsECPO";
								SqlHelper.AddWithValue(cmd,"@IsECPO",IsECPO);
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (Collection!=_collection)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[Collection]=@Collection";
								SqlHelper.AddWithValue(cmd,"@Collection",SqlDbType.VarChar,COLLECTION_SIZE,AbstractBaseModel.EvalSqlString(false,true,Collection));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (PrivCollection!=_privCollection)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[PrivCollection]=@PrivCollection";
								SqlHelper.AddWithValue(cmd,"@PrivCollection",SqlDbType.VarChar,PRIVCOLLECTION_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivCollection));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ItemLength!=_itemLength)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ItemLength]=@ItemLength";
								SqlHelper.AddWithValue(cmd,"@ItemLength",SqlDbType.VarChar,ITEMLENGTH_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemLength));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (ItemWidth!=_itemWidth)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[ItemWidth]=@ItemWidth";
								SqlHelper.AddWithValue(cmd,"@ItemWidth",SqlDbType.VarChar,ITEMWIDTH_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemWidth));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (FreightCarrier!=_freightCarrier)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[FreightCarrier]=@FreightCarrier";
								SqlHelper.AddWithValue(cmd,"@FreightCarrier",SqlDbType.VarChar,FREIGHTCARRIER_SIZE,AbstractBaseModel.EvalSqlString(false,true,FreightCarrier));
								isChange=true;
								isFirst=false;
							}

							///////////////////////////////////////////////////////////////
							// Could optimize this a bit by checking whether it has been
							// updated as well, but that requires pulling all fields in
							// the select statement, and that slows down overall loading.
							///////////////////////////////////////////////////////////////
							if (TrackingNumber!=_trackingNumber)
							{
								cmd.CommandText+=(isFirst ? "" : ",")+"[TrackingNumber]=@TrackingNumber";
								SqlHelper.AddWithValue(cmd,"@TrackingNumber",SqlDbType.VarChar,TRACKINGNUMBER_SIZE,AbstractBaseModel.EvalSqlString(false,true,TrackingNumber));
								isChange=true;
								isFirst=false;
							}

							// SeqNum identifies the row. The LastChangedDateTime test makes the
							// update apply only if nobody has saved the row since it was loaded.
							cmd.CommandText+=" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);

							// SQL "= NULL" never matches, so a record whose timestamp was never
							// set needs the IS NULL form.
							if (LastChangedDateTime==null)
							{
								cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd,"@LastChangedDateTime",LastChangedDateTime.Value);
							}
							
							// With no changed columns, the UPDATE text ends up as "SET  WHERE..."
							// and is never run. PostSave still runs.
							if (isChange)
							{
								// Exactly one affected row is expected. Zero rows means the record
								// was changed or removed by someone else in the meantime, and that
								// is reported as an error.
								SqlResponse result=SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
								operationResponseList.AddResult("Save",result);
								if (!result.IsError)
								{
									// Reloading refreshes the cache, the timestamps and any values
									// the database set. Without it, the next save would send stale
									// concurrency values and fail.
									Refresh();
								}
							}

							// Do any cleanup
							PostSave(operationResponseList,skipValidation);
						}

						#endregion // Update Existing Chunk
					}
					else
					{
						#region Insert New Chunk

						// New operation response list
						operationResponseList=new OperationResponseList(ModelOperation.Insert,skipValidation,this);

						// Prepare for save
						PreSave(operationResponseList,skipValidation);

						// Validate data
						if (!skipValidation)
						{
							// Execute validation on subgroup
							dataValidator=GetDataValidator();
							operationResponseList.Validation=dataValidator.Validate(ModelOperation.Insert);
						}

						// Still no errors after validation? Let's do this...
						if (!operationResponseList.IsError)
						{
							// Neither SeqNum nor the audit columns are sent; the database supplies
							// them. The column list and the parameters below must stay in matching
							// order and count.
							cmd.CommandText="INSERT INTO [dbo].[PurOrder] ([PoNum],[PoLine],[Supplier],[OrderDate],[StyleItem],[ColorDesc],[Manufacturer],[AmtOrdered],[AmtRecevied],[Units],[PromiseDate],[Pr_Code],[ItemNum],[Width],[PoLength],[RollCut],[OrderedBy],[TakenBy],[SideMark],[Comments],[QuotedPrice],[Status],[TimesPrinted],[PrivateStyle],[PrivateColor],[PrivLabelCo],[SerialNo],[ItemSeqNum],[SupStyleNum],[SupColorNum],[PrivStyleNum],[PrivColorNum],[RefNum],[Store_Loc],[ColorSeqNum],[WillAdvise],[ReqDelDate],[Stock],[Count850],[EC855Update],[PriceListSeqNum],[UserReal1],[IsECPO],[Collection],[PrivCollection],[ItemLength],[ItemWidth],[FreightCarrier],[TrackingNumber]) VALUES (@PoNum,@PoLine,@Supplier,@OrderDate,@StyleItem,@ColorDesc,@Manufacturer,@AmtOrdered,@AmtRecevied,@Units,@PromiseDate,@Pr_Code,@ItemNum,@Width,@PoLength,@RollCut,@OrderedBy,@TakenBy,@SideMark,@Comments,@QuotedPrice,@Status,@TimesPrinted,@PrivateStyle,@PrivateColor,@PrivLabelCo,@SerialNo,@ItemSeqNum,@SupStyleNum,@SupColorNum,@PrivStyleNum,@PrivColorNum,@RefNum,@Store_Loc,@ColorSeqNum,@WillAdvise,@ReqDelDate,@Stock,@Count850,@EC855Update,@PriceListSeqNum,@UserReal1,@IsECPO,@Collection,@PrivCollection,@ItemLength,@ItemWidth,@FreightCarrier,@TrackingNumber)";
							SqlHelper.AddWithValue(cmd,"@PoNum",SqlDbType.VarChar,PONUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PoNum));
							SqlHelper.AddWithValue(cmd,"@PoLine",PoLine);
							SqlHelper.AddWithValue(cmd,"@Supplier",SqlDbType.VarChar,SUPPLIER_SIZE,AbstractBaseModel.EvalSqlString(false,true,Supplier));
							SqlHelper.AddWithValue(cmd,"@OrderDate",OrderDate);
							SqlHelper.AddWithValue(cmd,"@StyleItem",SqlDbType.VarChar,STYLEITEM_SIZE,AbstractBaseModel.EvalSqlString(false,true,StyleItem));
							SqlHelper.AddWithValue(cmd,"@ColorDesc",SqlDbType.VarChar,COLORDESC_SIZE,AbstractBaseModel.EvalSqlString(false,true,ColorDesc));
							SqlHelper.AddWithValue(cmd,"@Manufacturer",SqlDbType.VarChar,MANUFACTURER_SIZE,AbstractBaseModel.EvalSqlString(false,true,Manufacturer));
							SqlHelper.AddWithValue(cmd,"@AmtOrdered",AmtOrdered);
							SqlHelper.AddWithValue(cmd,"@AmtRecevied",AmtRecevied);
							SqlHelper.AddWithValue(cmd,"@Units",SqlDbType.VarChar,UNITS_SIZE,AbstractBaseModel.EvalSqlString(false,true,Units));
							SqlHelper.AddWithValue(cmd,"@PromiseDate",PromiseDate);
							SqlHelper.AddWithValue(cmd,"@Pr_Code",SqlDbType.VarChar,PR_CODE_SIZE,AbstractBaseModel.EvalSqlString(false,true,Pr_Code));
							SqlHelper.AddWithValue(cmd,"@ItemNum",SqlDbType.VarChar,ITEMNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemNum));
							SqlHelper.AddWithValue(cmd,"@Width",Width);
							SqlHelper.AddWithValue(cmd,"@PoLength",PoLength);
							SqlHelper.AddWithValue(cmd,"@RollCut",SqlDbType.Char,1,AbstractBaseModel.EvalSqlString(false,true,RollCut));
							SqlHelper.AddWithValue(cmd,"@OrderedBy",SqlDbType.VarChar,ORDEREDBY_SIZE,AbstractBaseModel.EvalSqlString(false,true,OrderedBy));
							SqlHelper.AddWithValue(cmd,"@TakenBy",SqlDbType.VarChar,TAKENBY_SIZE,AbstractBaseModel.EvalSqlString(false,true,TakenBy));
							SqlHelper.AddWithValue(cmd,"@SideMark",SqlDbType.VarChar,SIDEMARK_SIZE,AbstractBaseModel.EvalSqlString(false,true,SideMark));
							SqlHelper.AddWithValue(cmd,"@Comments",SqlDbType.VarChar,COMMENTS_SIZE,AbstractBaseModel.EvalSqlString(false,true,Comments));
							SqlHelper.AddWithValue(cmd,"@QuotedPrice",QuotedPrice);
							SqlHelper.AddWithValue(cmd,"@Status",SqlDbType.Char,1,AbstractBaseModel.EvalSqlString(false,true,Status));
							SqlHelper.AddWithValue(cmd,"@TimesPrinted",TimesPrinted);
							SqlHelper.AddWithValue(cmd,"@PrivateStyle",SqlDbType.VarChar,PRIVATESTYLE_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivateStyle));
							SqlHelper.AddWithValue(cmd,"@PrivateColor",SqlDbType.VarChar,PRIVATECOLOR_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivateColor));
							SqlHelper.AddWithValue(cmd,"@PrivLabelCo",SqlDbType.VarChar,PRIVLABELCO_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivLabelCo));
							SqlHelper.AddWithValue(cmd,"@SerialNo",SqlDbType.VarChar,SERIALNO_SIZE,AbstractBaseModel.EvalSqlString(false,true,SerialNo));
							SqlHelper.AddWithValue(cmd,"@ItemSeqNum",ItemSeqNum);
							SqlHelper.AddWithValue(cmd,"@SupStyleNum",SqlDbType.VarChar,SUPSTYLENUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,SupStyleNum));
							SqlHelper.AddWithValue(cmd,"@SupColorNum",SqlDbType.VarChar,SUPCOLORNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,SupColorNum));
							SqlHelper.AddWithValue(cmd,"@PrivStyleNum",SqlDbType.VarChar,PRIVSTYLENUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivStyleNum));
							SqlHelper.AddWithValue(cmd,"@PrivColorNum",SqlDbType.VarChar,PRIVCOLORNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivColorNum));
							SqlHelper.AddWithValue(cmd,"@RefNum",SqlDbType.VarChar,REFNUM_SIZE,AbstractBaseModel.EvalSqlString(false,true,RefNum));
							SqlHelper.AddWithValue(cmd,"@Store_Loc",Store_Loc);
							SqlHelper.AddWithValue(cmd,"@ColorSeqNum",ColorSeqNum);
							SqlHelper.AddWithValue(cmd,"@WillAdvise",WillAdvise);
							SqlHelper.AddWithValue(cmd,"@ReqDelDate",ReqDelDate);
							SqlHelper.AddWithValue(cmd,"@Stock",Stock);
							SqlHelper.AddWithValue(cmd,"@Count850",Count850);
							SqlHelper.AddWithValue(cmd,"@EC855Update",EC855Update);
							SqlHelper.AddWithValue(cmd,"@PriceListSeqNum",PriceListSeqNum);
							SqlHelper.AddWithValue(cmd,"@UserReal1",UserReal1);
							SqlHelper.AddWithValue(cmd,"@IsECPO",IsECPO);
							SqlHelper.AddWithValue(cmd,"@Collection",SqlDbType.VarChar,COLLECTION_SIZE,AbstractBaseModel.EvalSqlString(false,true,Collection));
							SqlHelper.AddWithValue(cmd,"@PrivCollection",SqlDbType.VarChar,PRIVCOLLECTION_SIZE,AbstractBaseModel.EvalSqlString(false,true,PrivCollection));
							SqlHelper.AddWithValue(cmd,"@ItemLength",SqlDbType.VarChar,ITEMLENGTH_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemLength));
							SqlHelper.AddWithValue(cmd,"@ItemWidth",SqlDbType.VarChar,ITEMWIDTH_SIZE,AbstractBaseModel.EvalSqlString(false,true,ItemWidth));
							SqlHelper.AddWithValue(cmd,"@FreightCarrier",SqlDbType.VarChar,FREIGHTCARRIER_SIZE,AbstractBaseModel.EvalSqlString(false,true,FreightCarrier));
							SqlHelper.AddWithValue(cmd,"@TrackingNumber",SqlDbType.VarChar,TRACKINGNUMBER_SIZE,AbstractBaseModel.EvalSqlString(false,true,TrackingNumber));
							// Returns the new identity value, which becomes the key.
							SqlResponse result=SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save",result);
							if (!result.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by it.
								SeqNum=result.Identity;
								Refresh();
							}

							// Do any cleanup
							PostSave(operationResponseList,skipValidation);

						}
						#endregion // Insert New Chunk
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				if (operationResponseList == null) operationResponseList=new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save",ex);
			}
			return (operationResponseList);
		}

		/// <summary>
		/// Reloads this record by SeqNum into both the cache and the properties, discarding unsaved
		/// edits. Returns false if the row is gone or the read fails; the instance is then left
		/// unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool result=false;
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
					using (SqlDataReader rs=cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							result=true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result=false;
			}
			return (result);
		}

		/// <summary>
		/// Returns null when no row matches or when the query throws; the exception is only logged.
		/// </summary>
		public static PurOrder Get(int SeqNum)
		{
			PurOrder purorder=null;
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
					using (SqlDataReader rs=cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							purorder=new PurOrder(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				purorder=null;
			}
			return (purorder);
		}

		/// <summary>
		/// Returns the rows whose SeqNum is in the list, in the order the database returns them.
		/// Keys with no row are skipped, and a failure yields an empty list.
		/// </summary>
		public static List<PurOrder> Get(List<int> SeqNum)
		{
			List<PurOrder> purorders=new List<PurOrder>();
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+"WHERE ";
					SqlHelper.AddSqlInClause(cmd,"@Param","[SeqNum]",SeqNum,false,false);
					using (SqlDataReader rs=cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							purorders.Add(new PurOrder(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				purorders=new List<PurOrder>();
			}
			return (purorders);
		}

		/// <summary>
		/// Discards unsaved edits by putting the last loaded or saved values back on the
		/// properties. This includes SeqNum and the audit fields.
		/// </summary>
		public void ResetFromCached()
		{
			PoNum=_poNum;
			PoLine=_poLine;
			Supplier=_supplier;
			OrderDate=_orderDate;
			StyleItem=_styleItem;
			ColorDesc=_colorDesc;
			Manufacturer=_manufacturer;
			AmtOrdered=_amtOrdered;
			AmtRecevied=_amtRecevied;
			Units=_units;
			PromiseDate=_promiseDate;
			Pr_Code=_pr_Code;
			ItemNum=_itemNum;
			Width=_width;
			PoLength=_poLength;
			RollCut=_rollCut;
			OrderedBy=_orderedBy;
			TakenBy=_takenBy;
			SideMark=_sideMark;
			Comments=_comments;
			QuotedPrice=_quotedPrice;
			Status=_status;
			TimesPrinted=_timesPrinted;
			PrivateStyle=_privateStyle;
			PrivateColor=_privateColor;
			PrivLabelCo=_privLabelCo;
			SerialNo=_serialNo;
			ItemSeqNum=_itemSeqNum;
			SupStyleNum=_supStyleNum;
			SupColorNum=_supColorNum;
			PrivStyleNum=_privStyleNum;
			PrivColorNum=_privColorNum;
			RefNum=_refNum;
			Store_Loc=_store_Loc;
			ColorSeqNum=_colorSeqNum;
			WillAdvise=_willAdvise;
			ReqDelDate=_reqDelDate;
			Stock=_stock;
			Count850=_count850;
			EC855Update=_eC855Update;
			PriceListSeqNum=_priceListSeqNum;
			SeqNum=_seqNum;
			InsertedBy=_insertedBy;
			InsertedDateTime=_insertedDateTime;
			LastChangedBy=_lastChangedBy;
			LastChangedDateTime=_lastChangedDateTime;
			UserReal1=_userReal1;
			IsECPO=_isECPO;
			Collection=_collection;
			PrivCollection=_privCollection;
			ItemLength=_itemLength;
			ItemWidth=_itemWidth;
			FreightCarrier=_freightCarrier;
			TrackingNumber=_trackingNumber;
		}

		/// <summary>
		/// Deletes the row by SeqNum after validation, unless validation is skipped. PostDelete
		/// runs whether or not the delete succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false)
		{
			// Prepare response list
			OperationResponseList operationResponseList=
				new OperationResponseList(ModelOperation.Delete,skipValidation,this);

			IDataValidator dataValidator=null;
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					// Validate
					if (!skipValidation)
					{
						// Execute validation on subgroup
						dataValidator=GetDataValidator();
						operationResponseList.Validation=dataValidator.Validate(ModelOperation.Delete);
					}

					// Still no errors after validation? Let's do this...
					if (!operationResponseList.IsError)
					{
						cmd.CommandText="DELETE FROM [dbo].[PurOrder] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);

						SqlResponse result=SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete",result);

						// Do any cleanup
						PostDelete(operationResponseList);

						if (!result.IsError)
						{
							// Clears the key and the audit fields in both copies, so this instance
							// counts as unsaved and a later Save inserts it again as a new row.
							SeqNum=_seqNum=0;
							InsertedBy=_insertedBy="";
							InsertedDateTime=_insertedDateTime=null;
							LastChangedBy=_lastChangedBy="";
							LastChangedDateTime=_lastChangedDateTime=null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				operationResponseList.AddResult("Delete",ex);
			}
			return (operationResponseList);
		}

		public override string ToString()
		{
			return("PurOrder");
		}

		public override bool Equals(object obj)
		{
			// Equality compares only SeqNum. Any two unsaved instances (SeqNum 0) are therefore
			// equal, which matters when they are used as keys in sets or dictionaries.
			return ((obj!=null) && (obj is PurOrder) && (((PurOrder)obj).SeqNum==SeqNum));
		}

		public override int GetHashCode()
		{
			return (SeqNum.GetHashCode());
		}

		/// <summary>
		/// Locks are taken on the PO number and line pair, not on SeqNum, so they cover every
		/// record sharing that pair.
		/// </summary>
		public LockType LockType { get { return (LockType.PO); } }

		public object LockValue1 { get { return (PoNum); } }

		public object LockValue2 { get { return (PoLine); } }

		public object LockValue3 { get { return (null); } }

		#endregion // Public Methods

		public int CommentRecordSeqNum
		{
			get { return (SeqNum); }
		}

		#region Attachment Parameters
		public PictureGroups AttachmentPictureGroup
		{
			get { return(PictureGroups.PurchaseOrder); }
		}

		/// <summary>
		/// Attachments need a saved key, because the key is the only parameter used.
		/// </summary>
		public bool HasValidParams
		{
			get { return (SeqNum!=0); }
		}

		public string AttachmentParam1
		{
			get { return(SeqNum.ToString()); }
		}
	
		public string AttachmentParam2
		{
			get { return(null); }
		}
	
		public string AttachmentParam3
		{
			get { return(null); }
		}
		#endregion // Attachment
		#region Public Static Members

		public static readonly string TABLE="PurOrder";
		public static readonly string CN_PoNum="PoNum";
		public static readonly string CN_PoLine="PoLine";
		public static readonly string CN_Supplier="Supplier";
		public static readonly string CN_OrderDate="OrderDate";
		public static readonly string CN_StyleItem="StyleItem";
		public static readonly string CN_ColorDesc="ColorDesc";
		public static readonly string CN_Manufacturer="Manufacturer";
		public static readonly string CN_AmtOrdered="AmtOrdered";
		public static readonly string CN_AmtRecevied="AmtRecevied";
		public static readonly string CN_Units="Units";
		public static readonly string CN_PromiseDate="PromiseDate";
		public static readonly string CN_Pr_Code="Pr_Code";
		public static readonly string CN_ItemNum="ItemNum";
		public static readonly string CN_Width="Width";
		public static readonly string CN_PoLength="PoLength";
		public static readonly string CN_RollCut="RollCut";
		public static readonly string CN_OrderedBy="OrderedBy";
		public static readonly string CN_TakenBy="TakenBy";
		public static readonly string CN_SideMark="SideMark";
		public static readonly string CN_Comments="Comments";
		public static readonly string CN_QuotedPrice="QuotedPrice";
		public static readonly string CN_Status="Status";
		public static readonly string CN_TimesPrinted="TimesPrinted";
		public static readonly string CN_PrivateStyle="PrivateStyle";
		public static readonly string CN_PrivateColor="PrivateColor";
		public static readonly string CN_PrivLabelCo="PrivLabelCo";
		public static readonly string CN_SerialNo="SerialNo";
		public static readonly string CN_ItemSeqNum="ItemSeqNum";
		public static readonly string CN_SupStyleNum="SupStyleNum";
		public static readonly string CN_SupColorNum="SupColorNum";
		public static readonly string CN_PrivStyleNum="PrivStyleNum";
		public static readonly string CN_PrivColorNum="PrivColorNum";
		public static readonly string CN_RefNum="RefNum";
		public static readonly string CN_Store_Loc="Store_Loc";
		public static readonly string CN_ColorSeqNum="ColorSeqNum";
		public static readonly string CN_WillAdvise="WillAdvise";
		public static readonly string CN_ReqDelDate="ReqDelDate";
		public static readonly string CN_Stock="Stock";
		public static readonly string CN_Count850="Count850";
		public static readonly string CN_EC855Update="EC855Update";
		public static readonly string CN_PriceListSeqNum="PriceListSeqNum";
		public static readonly string CN_SeqNum="SeqNum";
		public static readonly string CN_InsertedBy="InsertedBy";
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		public static readonly string CN_LastChangedBy="LastChangedBy";
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";
		public static readonly string CN_UserReal1="UserReal1";
		public static readonly string CN_IsECPO="IsECPO";
		public static readonly string CN_Collection="Collection";
		public static readonly string CN_PrivCollection="PrivCollection";
		public static readonly string CN_ItemLength="ItemLength";
		public static readonly string CN_ItemWidth="ItemWidth";
		public static readonly string CN_FreightCarrier="FreightCarrier";
		public static readonly string CN_TrackingNumber="TrackingNumber";

		/// <summary>
		/// These lengths are passed as the SqlDbType sizes in Save.
		/// </summary>
		public static readonly int PONUM_SIZE=8;
		public static readonly int SUPPLIER_SIZE=80;
		public static readonly int ORDERDATE_SIZE=9;
		public static readonly int STYLEITEM_SIZE=80;
		public static readonly int COLORDESC_SIZE=80;
		public static readonly int MANUFACTURER_SIZE=80;
		public static readonly int UNITS_SIZE=5;
		public static readonly int PROMISEDATE_SIZE=9;
		public static readonly int PR_CODE_SIZE=2;
		public static readonly int ITEMNUM_SIZE=48;
		public static readonly int ORDEREDBY_SIZE=15;
		public static readonly int TAKENBY_SIZE=15;
		public static readonly int SIDEMARK_SIZE=20;
		public static readonly int COMMENTS_SIZE=34;
		public static readonly int PRIVATESTYLE_SIZE=80;
		public static readonly int PRIVATECOLOR_SIZE=80;
		public static readonly int PRIVLABELCO_SIZE=80;
		public static readonly int SERIALNO_SIZE=40;
		public static readonly int SUPSTYLENUM_SIZE=48;
		public static readonly int SUPCOLORNUM_SIZE=80;
		public static readonly int PRIVSTYLENUM_SIZE=48;
		public static readonly int PRIVCOLORNUM_SIZE=80;
		public static readonly int REFNUM_SIZE=20;
		public static readonly int REQDELDATE_SIZE=9;
		public static readonly int INSERTEDBY_SIZE=100;
		public static readonly int LASTCHANGEDBY_SIZE=100;
		public static readonly int COLLECTION_SIZE=80;
		public static readonly int PRIVCOLLECTION_SIZE=80;
		public static readonly int ITEMLENGTH_SIZE=7;
		public static readonly int ITEMWIDTH_SIZE=7;
		public static readonly int FREIGHTCARRIER_SIZE=80;
		public static readonly int TRACKINGNUMBER_SIZE=80;

		#endregion // Public Static Members
		#region Private Static Members

		/// <summary>
		/// The trailing space lets callers append "WHERE ..." directly. NOLOCK reads can see
		/// uncommitted data. The column order is relied on by Init.
		/// </summary>
		internal static string BASE_QUERY="SELECT [PurOrder].[PoNum],[PurOrder].[PoLine],[PurOrder].[Supplier],[PurOrder].[OrderDate],[PurOrder].[StyleItem],[PurOrder].[ColorDesc],[PurOrder].[Manufacturer],[PurOrder].[AmtOrdered],[PurOrder].[AmtRecevied],[PurOrder].[Units],[PurOrder].[PromiseDate],[PurOrder].[Pr_Code],[PurOrder].[ItemNum],[PurOrder].[Width],[PurOrder].[PoLength],[PurOrder].[RollCut],[PurOrder].[OrderedBy],[PurOrder].[TakenBy],[PurOrder].[SideMark],[PurOrder].[Comments],[PurOrder].[QuotedPrice],[PurOrder].[Status],[PurOrder].[TimesPrinted],[PurOrder].[PrivateStyle],[PurOrder].[PrivateColor],[PurOrder].[PrivLabelCo],[PurOrder].[SerialNo],[PurOrder].[ItemSeqNum],[PurOrder].[SupStyleNum],[PurOrder].[SupColorNum],[PurOrder].[PrivStyleNum],[PurOrder].[PrivColorNum],[PurOrder].[RefNum],[PurOrder].[Store_Loc],[PurOrder].[ColorSeqNum],[PurOrder].[WillAdvise],[PurOrder].[ReqDelDate],[PurOrder].[Stock],[PurOrder].[Count850],[PurOrder].[EC855Update],[PurOrder].[PriceListSeqNum],[PurOrder].[SeqNum],[PurOrder].[InsertedBy],[PurOrder].[InsertedDateTime],[PurOrder].[LastChangedBy],[PurOrder].[LastChangedDateTime],[PurOrder].[UserReal1],[PurOrder].[IsECPO],[PurOrder].[Collection],[PurOrder].[PrivCollection],[PurOrder].[ItemLength],[PurOrder].[ItemWidth],[PurOrder].[FreightCarrier],[PurOrder].[TrackingNumber] FROM [dbo].[PurOrder] WITH(NOLOCK) ";
		
		private static readonly NLog.Logger LOG=NLog.LogManager.GetLogger(typeof(PurOrder).FullName);
		#endregion // Private Static Members

		#region Override

		/// <summary>
		/// Every insert is forced to Open, whatever Status was set beforehand.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList,bool skipValidation)
		{
			if (IsInsert)
			{
				Status=PurchaseOrderStatusHelper.ToDatabaseString(PurchaseOrderStatus.Open);
			}
		}

		public override IDataValidator GetDataValidator()
		{
			return(new PurOrderValidator(this));
		}

		#endregion 
		#region Additional Properties

		/// <summary>
		/// Toggles between Open and Back Order and saves the change without validation.
		/// </summary>
		public OperationResponseList ToggleStatusOpenBackOrder()
		{
			bool change=false;
			// Only "O" and "B" swap with each other. Any other status is left alone and reported
			// as not allowed, without touching the database.
			if (Status=="O")
			{
				Status="B";
				change=true;
			}
			else if (Status=="B")
			{
				Status="O";
				change=true;
			}

			OperationResponseList result;
			if (change)
			{
				// Saves with validation skipped, so only the status change is written.
				result=Save(true);
			}
			else
			{
				result=new OperationResponseList(ModelOperation.Update,true,this);
				result.AddResult("ToggleOpenBackOrder","Purchase order is not in a state that allows this operation");
			}
			return (result);
		}


		public string FullPurchaseOrderNumber {get {return (FormatPurchaseOrderNumber(PoNum,PoLine));}}


		/// <summary>
		/// Gets a summary status flag for this purchase order. This may or may not align
		/// with the Status property, which is simply the actual value stored in the db.
		/// </summary>
		public PurchaseOrderStatus StatusFlag { get {return (PurchaseOrderStatusHelper.GetStatus(Status,OrderedBy,TakenBy,FullPurchaseOrderNumber));} }


		/// <summary>
		/// Create a string to uniquely identify this purchase order. This is the PO number
		/// plus the suffix (0001, 0002, 0003, etc.)
		/// </summary>
		public static string FormatPurchaseOrderNumber(PurOrder purOrder)
		{
			if (purOrder!=null)
			{
				return (FormatPurchaseOrderNumber(purOrder.PoNum,purOrder.PoLine));		
			}
			return ("");
		}


		/// <summary>
		/// Create a string to uniquely identify this purchase order. This is the PO number
		/// plus the suffix (0001, 0002, 0003, etc.)
		/// </summary>
		public static string FormatPurchaseOrderNumber(string poNumber,int lineNumber)
		{
			// The line is zero-padded to four digits, so ("AB1234", 1) gives "AB12340001". A line
			// above 9999 gives five digits and no longer splits back correctly through
			// DeformatPurchaseOrderNumber.
			return (poNumber+lineNumber.ToString("0000"));
		}


		/// <summary>
		/// Convert a full PO number (PO+line such as AB12340001) to its separate components. An
		/// unsuccessful deformat where no suitable number of characters was found (roll or item
		/// inventory number is also expected in here) will return an empty pair of PO and line 0.
		/// </summary>
		public static Tuple<string,int> DeformatPurchaseOrderNumber(string fullPoNumber)
		{
			// The last four characters are always taken as the line. "AB12340001" gives ("AB1234",
			// 1). A null, blank, or four-or-fewer-character input gives ("", 0).
			if (!string.IsNullOrWhiteSpace(fullPoNumber) && fullPoNumber.Length>4)
			{
				int len=fullPoNumber.Length;
				string ponum=fullPoNumber.Substring(0,len-4);
				// A suffix that is not numeric falls back to line 1, not 0.
				int pline=Utilities.ConvertType<int>(fullPoNumber.Substring(len-4),1);
				return (new Tuple<string,int>(ponum,pline));
			}
			return (new Tuple<string,int>("",0));
		}


		/// <summary>
		/// Unlike Get(int), this method and the one below let database exceptions reach the caller.
		/// A string that cannot be split looks up PO "" line 0.
		/// </summary>
		public static PurOrder Get(string fullPoNumber)
		{
			PurOrder purorder=null;
			using (SqlCommand cmd=DbLogon.SqlCommand)
			{
				cmd.CommandText=BASE_QUERY+" WHERE [PoNum]=@PoNum AND [PoLine]=@PoLine";
				Tuple<string,int> tuple=DeformatPurchaseOrderNumber(fullPoNumber);
				SqlHelper.AddWithValue(cmd,"@PoNum",tuple.Item1);
				SqlHelper.AddWithValue(cmd,"@PoLine",tuple.Item2);
				using (SqlDataReader rs=cmd.ExecuteReader())
				{
					if (rs.Read())
					{
						purorder=new PurOrder(rs);
					}
				}
			}
			return (purorder);
		}


		public static PurOrder Get(string poNumber,int poLine)
		{
			PurOrder purorder=null;
			using (SqlCommand cmd=DbLogon.SqlCommand)
			{
				cmd.CommandText=BASE_QUERY+" WHERE [PoNum]=@PoNum AND [PoLine]=@PoLine";
				SqlHelper.AddWithValue(cmd,"@PoNum",poNumber);
				SqlHelper.AddWithValue(cmd,"@PoLine",poLine);
				using (SqlDataReader rs=cmd.ExecuteReader())
				{
					if (rs.Read())
					{
						purorder=new PurOrder(rs);
					}
				}
			}
			return (purorder);
		}

		/// <summary>
		/// A null filter or any failure gives an empty list, and the exception is not logged.
		/// BuildFilter appends the WHERE clause and its parameters to the command.
		/// </summary>
		public static List<PurOrder> Find(PurchaseOrderFind purchaseOrderFind)
		{
			List<PurOrder> list=new List<PurOrder>();
			try
			{
				if (purchaseOrderFind!=null)
				{
					using (purchaseOrderFind.SqlCommand=DbLogon.SqlCommand)
					{
						purchaseOrderFind.SqlCommand.CommandText=BASE_QUERY;
						purchaseOrderFind.BuildFilter(false);
						using (SqlDataReader rs=purchaseOrderFind.SqlCommand.ExecuteReader())
						{
							while (rs.Read())
							{
								list.Add(new PurOrder(rs));
							}
						}
					}
				}
			}
			catch (Exception)
			{
				list=new List<PurOrder>();
			}
			return (list);
		}


		///<summary>
		/// For a Roll or Item inventory number, look up the PO in which it was recorded and return
		/// the promise date from the PO.
		///</summary>
		public static Date GetPromiseDate(InventoryType inventoryType,string rollItemNum,int itemSeqNum)
		{
			// Returns null when no inventory row matches, when the PO has no date, or on any
			// error.
			Date transDate=null;
			try
			{
				using (SqlCommand cmd=DbLogon.SqlCommand)
				{
					if (inventoryType==InventoryType.Roll)
					{
						// SQL SUBSTRING is 1-based. For "AB12340001" (LEN 10), SUBSTRING(x,0,7)
						// yields characters 1 to 6, "AB1234", and SUBSTRING(x,7,4) yields "0001".
						// This mirrors DeformatPurchaseOrderNumber.
						cmd.CommandText="SELECT [PromiseDate] FROM [dbo].[PurOrder] WITH(NOLOCK) WHERE"
							+"[PoNum]=(SELECT SUBSTRING([PONumber] ,0 , LEN([PONumber])-3)"
							+" FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [Roll_Num]=@RollNum)"
							+" AND [PoLine]=(SELECT SUBSTRING([PONumber] ,LEN([PONumber])-3 , 4) "
							+" FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [Roll_Num]=@RollNum)";
						SqlHelper.AddWithValue(cmd,"@RollNum",rollItemNum);
					}
					else
					{
						// Item stock is keyed by item number plus sequence number; roll stock is
						// keyed by roll number alone.
						cmd.CommandText="SELECT [PromiseDate] FROM [dbo].[PurOrder] WITH(NOLOCK) WHERE"
							+"[PoNum]=(SELECT SUBSTRING([PONumber] ,0 , LEN([PONumber])-3)"
							+" FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum)"
							+" AND [PoLine]=(SELECT SUBSTRING([PONumber] ,LEN([PONumber])-3 , 4)"
							+" FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum)";
						SqlHelper.AddWithValue(cmd,"@ItemNum",rollItemNum);
						SqlHelper.AddWithValue(cmd,"@SeqNum",itemSeqNum);
					}
					string date=SqlHelper.ExecuteScalar<string>(cmd,"");
					if (!string.IsNullOrWhiteSpace(date))
					{
						transDate=new Date(date);
					}
				}
			}
			catch (Exception)
			{
				transDate=null;
				// We are not concerned with failure here - return null
			}
			return (transDate);
		}


		///<summary>
		/// Mark whole or single line purchase orders as cancelled. Items and Rolls associated
		/// with cancellable purchase orders are removed from inventory and orders associated
		/// with those items or rolls have their statuses and will advise values reset.
		/// </summary>
		/// <param name="isSingleLine">True if single line is being cancelled, false if all lines are to be cancelled.</param>
		public OperationResponseList CancelPO(bool isSingleLine)
		{
			// Create holder for operation response
			OperationResponseList result=new OperationResponseList(ModelOperation.Delete,true,this);

			// Create SQL command
			using (SqlCommand cmd=DbLogon.SqlCommand)
			{
				// Create holders for the lock entries of PO, roll inventory, item inventory and order lines
				List<LockEntry> LockEntriesPO=new List<LockEntry>();
				List<LockEntry> LockEntriesRollInventory=new List<LockEntry>();
				List<LockEntry> LockEntriesItemInventory=new List<LockEntry>();
				List<List<LockEntry>> LockEntriesOrderLines=new List<List<LockEntry>>();

				// Create list of PO to cancel
				List<Tuple<PurOrder,InventoryType>> purOrdersToCancel=new List<Tuple<PurOrder,InventoryType>>();

				// Get list of PO eligible for cancellation - whole or single line only
				foreach (PurchaseOrderDataRow data in PurchaseOrderDataRow.Query(
					new PurchaseOrderFind() {PurchaseOrderNumber=PoNum}))
				{
					// When cancelling the whole PO, each line is reloaded and judged by its own
					// status. For a single line, this instance's in-memory status decides, and
					// this instance is the object that gets cancelled.
					if (!isSingleLine)
					{
						PurOrder purOrder=PurOrder.Get(data.PoNumber,data.PoLine);
						// Only Open or back-ordered lines qualify. Lines in other states are
						// skipped silently.
						if (Utilities.Inlist(purOrder.StatusFlag,PurchaseOrderStatus.Open,
							PurchaseOrderStatus.BackOrdered))
						{
							purOrdersToCancel.Add(new Tuple<PurOrder,InventoryType>(purOrder,data.InventoryType));
						}
					}
					else if (data.PoLine==PoLine && Utilities.Inlist(StatusFlag,
						PurchaseOrderStatus.Open,PurchaseOrderStatus.BackOrdered))
					{
						purOrdersToCancel.Add(new Tuple<PurOrder,InventoryType>(this,data.InventoryType));
					}
				}

				// For each PO to be cancelled, create locks
				foreach(Tuple<PurOrder,InventoryType> po in purOrdersToCancel)
				{
					List<Tuple<string,int>> orders=new List<Tuple<string,int>>();
					List<LockEntry> locksOrders=new List<LockEntry>();
					LockResults results=null;

					// Get corresponding order keys (we need any locks done without disconnects for these)
					if (!result.IsError)
					{
						// The inventory key depends on the type. Rolls use ItemNum; items use
						// PrivStyleNum together with ItemSeqNum.
						if (po.Item2==InventoryType.Roll)
						{
							orders=GetOrdersForPo(po.Item1.ItemNum,po.Item1.ItemSeqNum);
						}
						else if (po.Item2==InventoryType.Item)
						{
							orders=GetOrdersForPo(po.Item1.PrivStyleNum,po.Item1.ItemSeqNum);
						}

						// Lock the order header, if any
						foreach (Tuple<string,int> order in orders)
						{
							// The whole customer order header is locked, keyed by invoice number;
							// the line number is not part of the lock.
							results=DbLogon.RecordLocking.Lock(LockType.Header,order.Item1,null,null,true,cmd,false);
							if (results.OwnLock)
							{
								locksOrders.Add(results.LockEntry);
							}
							else
							{
								result.AddResult("CancelPO","Could not lock order: "+order.Item1);
							}
						}

						// Add to order's list of locks (we'll be unlocking these later)
						LockEntriesOrderLines.Add(locksOrders);
					}

					// Lock inventory, if any
					if (!result.IsError)
					{
						if (po.Item2==InventoryType.Roll)
						{
							results=DbLogon.RecordLocking.Lock(LockType.Roll,po.Item1.ItemNum,null,null,
								true,cmd,false);
							if (results.OwnLock)
							{
								LockEntriesRollInventory.Add(results.LockEntry);
							}
							else
							{
								result.AddResult("CancelPO","Could not roll inventory: "+po.Item1.ItemNum);
							}
						}
						else if (po.Item2==InventoryType.Item)
						{
							results=DbLogon.RecordLocking.Lock(LockType.Item,po.Item1.PrivStyleNum,
								po.Item1.ItemSeqNum,null,true,cmd,false);
							if (results.OwnLock)
							{
								LockEntriesItemInventory.Add(results.LockEntry);
							}
							else
							{
								result.AddResult("CancelPO",string.Format(
									"Could not lock item inventory: {0} {1}",po.Item1.ItemNum,po.Item1.ItemSeqNum));
							}
						}
					}

					// Lock PO, if any
					if (!result.IsError)
					{
						results=DbLogon.RecordLocking.Lock(LockType.PO,po.Item1.PoNum,po.Item1.PoLine,
							null,true,cmd,false);
						if (results.OwnLock)
						{
							LockEntriesPO.Add(results.LockEntry);
						}
						else
						{
							result.AddResult("CancelPO",string.Format(
								"Could not lock purchase order: {0} {1}",po.Item1.PoNum,po.Item1.PoLine));
						}
					}
				}

				// Begin transaction
				DbLogon.BeginTransation(cmd);

				// For each cancelable PO, delete any links and inventory it represented
				foreach (Tuple<PurOrder,InventoryType> po in purOrdersToCancel)
				{
					try
					{
						// Once any earlier PO or lock has failed, the remaining POs are skipped
						// and the transaction is rolled back.
						if (!result.IsError) // haven't had any issues, carry on...
						{
							// The command is reused for each statement, so parameters from the
							// previous one must be cleared first.
							cmd.Parameters.Clear();
							cmd.CommandText="Update CustLine SET [Status] = @P4, [Roll_Item_Num] = @P4, "+
								"[ItemSeqNum] = 0 FROM dbo.CustLine WHERE [Inv_Num] = @P5 AND [Line_Num] = @P6";
							// Replacing the placeholder puts a literal into the SQL text instead
							// of binding a parameter, and it sets both Status and Roll_Item_Num to
							// that literal.
							cmd.CommandText=cmd.CommandText.Replace("@P4","''");
							SqlHelper.AddWithValue(cmd,"@P5",po.Item1.PoNum);
							SqlHelper.AddWithValue(cmd,"@P6",po.Item1.PoLine);
							SqlHelper.ExecuteNonQuery(cmd);

							if (po.Item2==InventoryType.Item)
							{
								cmd.CommandText="Select Inv_Number, CustLineSeqNum FROM dbo.ItemHst with (NOLOCK)\r\n"+
								"                             Where Item_Num + Cast(SeqNum as VarChar(10)) IN (Select "+
								"Item_Num + Cast(SeqNum as VarChar(10)) From ItemInventory Where Item_Num  = @P1 "+
								"AND SeqNum = @P2 AND Date_Rcvd = @P4)\r\n                             AND Trans_Type "+
								"IN @P3";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.PrivStyleNum);
								SqlHelper.AddWithValue(cmd,"@P2",po.Item1.ItemSeqNum);
								// An IN list cannot be passed as a single parameter, so the
								// literal list is substituted into the text.
								cmd.CommandText=cmd.CommandText.Replace("@P3","('C','J')");
								cmd.CommandText=cmd.CommandText.Replace("@P4","''");
								using (SqlDataReader rs1=cmd.ExecuteReader())
								{
									while (rs1.Read())
									{
										// A separate command is used because rs1 still holds the
										// current command's connection open while reading.
										using (SqlCommand cmd2=DbLogon.SqlCommand)
										{
											cmd2.Parameters.Clear();
											cmd2.CommandText="Update CustLine SET [Status] = @P8, ItemSeqNum = 0 FROM "+
												"dbo.CustLine Where Inv_Num = @P5 AND Roll_Item_Num = @P6 AND ItemSeqNum = @P7";
											cmd2.CommandText=cmd2.CommandText.Replace("@P8","''");
											SqlHelper.AddWithValue(cmd2,"@P5",rs1.GetString(0));
											SqlHelper.AddWithValue(cmd2,"@P6",po.Item1.PrivStyleNum);
											SqlHelper.AddWithValue(cmd2,"@P7",po.Item1.ItemSeqNum);
											SqlHelper.ExecuteNonQuery(cmd2);
										}
									}
								}
								cmd.Parameters.Clear();
								cmd.CommandText="Select SystemRefNum From dbo.ItemInventory with (NOLOCK) Where "+
									"Item_Num = @P1 And SeqNum = @P2 AND Date_Rcvd = @P3";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.PrivStyleNum);
								SqlHelper.AddWithValue(cmd,"@P2",po.Item1.ItemSeqNum);
								cmd.CommandText=cmd.CommandText.Replace("@P3","''");
								using (SqlDataReader rs2=cmd.ExecuteReader())
								{
									while (rs2.Read())
									{
										// The note is looked up per inventory row; a comment is
										// deleted only when one exists.
										string refNum=CommentsBuffer.GetItemInventroyNote(rs2.GetInt32(0),false);
										if (!string.IsNullOrWhiteSpace(refNum))
										{
											DeleteMessage(26,refNum,"");
										}
									}
								}
								// History rows are deleted before the inventory row, because the
								// subquery finds them through that inventory row.
								cmd.Parameters.Clear();
								cmd.CommandText="Delete From ItemHst Where Item_Num + "+
									"Cast(SeqNum as VarChar(10)) IN (Select Item_Num + Cast(SeqNum as VarChar(10)) "+
									"From ItemInventory Where Item_Num  = @P1 AND SeqNum = @P2 AND Date_Rcvd = @P3)";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.PrivStyleNum);
								SqlHelper.AddWithValue(cmd,"@P2",po.Item1.ItemSeqNum);
								cmd.CommandText=cmd.CommandText.Replace("@P3","''");
								SqlHelper.ExecuteNonQuery(cmd);
								cmd.Parameters.Clear();
								cmd.CommandText="Delete from ItemInventory Where Item_Num = @P1 AND SeqNum = @P2 AND Date_Rcvd = @P3";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.PrivStyleNum);
								SqlHelper.AddWithValue(cmd,"@P2",po.Item1.ItemSeqNum);
								cmd.CommandText=cmd.CommandText.Replace("@P3","''");
								SqlHelper.ExecuteNonQuery(cmd);
							}
							else if (po.Item2==InventoryType.Roll)
							{
								// This command still carries the parameters left from the CustLine
								// update; only @P1 is added here.
								cmd.CommandText="Select Inv_Num, Line_Num FROM dbo.RollHst with (NOLOCK) Where "+
									"Roll_Num = @P1 AND [Status] IN @P2";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.ItemNum);
								cmd.CommandText=cmd.CommandText.Replace("@P2","('O','R','S','C','J')");
								using (SqlDataReader rs1=cmd.ExecuteReader())
								{
									while (rs1.Read())
									{
										using (SqlCommand cmd2=DbLogon.SqlCommand)
										{
											cmd2.Parameters.Clear();
											cmd2.CommandText="Update CustLine SET [Status] = @P4, [Roll_Item_Num] = @P4, "+
												"[ItemSeqNum] = 0 FROM dbo.CustLine WHERE [Inv_Num] = @P5   AND [Line_Num] = @P6";
											cmd2.CommandText=cmd2.CommandText.Replace("@P4","''");
											SqlHelper.AddWithValue(cmd2,"@P5",rs1.GetString(0));
											// Line_Num is read as a 16-bit value here, as it is in
											// GetOrdersForPo.
											SqlHelper.AddWithValue(cmd2,"@P6",rs1.GetInt16(1));
											SqlHelper.ExecuteNonQuery(cmd2);
										}
									}
								}
								cmd.Parameters.Clear();
								cmd.CommandText="Select SeqNum From dbo.RollInventory with (NOLOCK) Where "+
									"Roll_Num = @P1 AND Date_Rcvd = @P2";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.ItemNum);
								cmd.CommandText=cmd.CommandText.Replace("@P2","''");
								using (SqlDataReader rs2=cmd.ExecuteReader())
								{
									while (rs2.Read())
									{
										string refNum=CommentsBuffer.GetRollInventoryNote(rs2.GetInt32(0),false);
										if (!string.IsNullOrWhiteSpace(refNum))
										{
											DeleteMessage(14,refNum,"");
										}
									}
								}
								// Roll history is removed before the roll inventory row that the
								// subquery depends on.
								cmd.Parameters.Clear();
								cmd.CommandText="Delete RollHst Where Roll_Num IN (Select Roll_Num FROM "+
									"dbo.RollInventory with (NOLOCK) Where Roll_Num = @P1 AND Date_Rcvd = @P2)";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.ItemNum);
								cmd.CommandText=cmd.CommandText.Replace("@P2","''");
								SqlHelper.ExecuteNonQuery(cmd);
								cmd.Parameters.Clear();
								cmd.CommandText="Delete RollInventory Where Roll_Num = @P1 AND Date_Rcvd = @P2";
								SqlHelper.AddWithValue(cmd,"@P1",po.Item1.ItemNum);
								cmd.CommandText=cmd.CommandText.Replace("@P2","''");
								SqlHelper.ExecuteNonQuery(cmd);
							}

							cmd.Parameters.Clear();
							// Marks the line cancelled and clears WillAdvise through a direct
							// update. This instance's own properties and cache are not refreshed.
							cmd.CommandText="Update PurOrder Set [Status] = 'C',[WillAdvise] = 0 "+
								"WHERE PoNum = @P1 AND PoLine = @P2";
							SqlHelper.AddWithValue(cmd,"@P1",po.Item1.PoNum);
							SqlHelper.AddWithValue(cmd,"@P2",po.Item1.PoLine);
							SqlHelper.ExecuteNonQuery(cmd);
						}
					}

					catch (Exception ex)
					{
						// An exception is recorded in the result, which then forces a rollback;
						// the loop goes on but skips the rest of the POs.
						result.AddResult("CancelPO",string.Format("Exception occurred: {0}",ex));
					}
				}

				// Evaluate changes to DB based on errors tracked at this point 
				if (!result.IsError && !result.IsException)
				{
					DbLogon.Commit(cmd);
				}
				else
				{
					DbLogon.RollBack(cmd);
				}

				// Unlock purchase orders, if needed
				if (LockEntriesPO!=null && LockEntriesPO.Count>0)
				{
					foreach (LockEntry lockEntry in LockEntriesPO)
					{
						DbLogon.RecordLocking.UnLock(lockEntry,cmd);
					}
				}

				// Unlock inventory, if needed
				if (LockEntriesRollInventory!=null && LockEntriesRollInventory.Count>0)
				{
					foreach (LockEntry lockEntry in LockEntriesRollInventory)
					{
						DbLogon.RecordLocking.UnLock(lockEntry,cmd);
					}
				}

				// Unlock inventory, if needed
				if (LockEntriesItemInventory!=null && LockEntriesItemInventory.Count>0)
				{
					foreach (LockEntry lockEntry in LockEntriesItemInventory)
					{
						DbLogon.RecordLocking.UnLock(lockEntry,cmd);
					}
				}

				// Unlock order lines, if needed - outer list may be empty, but inner lists need checking
				if (LockEntriesOrderLines!=null && LockEntriesOrderLines.Count>0)
				{
					foreach (List<LockEntry> orderLocks in LockEntriesOrderLines)
					{
						foreach (LockEntry orderLocksEntry in orderLocks)
						{
							DbLogon.RecordLocking.UnLock(orderLocksEntry,cmd);
						}
					}
				}

				// Done!
			}

			// Result for this operation - caller can ignore the result if they wish
			return (result);
		}


		// This query is not a big deal to effect here - it is a helper to cancel PO
		private List<Tuple<string,int>> GetOrdersForPo(string rollItemNum,int seqnum)
		{
			List<Tuple<string,int>> orders=new List<Tuple<string,int>>();
			using (SqlCommand cmd=DbLogon.SqlCommand)
			{
				cmd.CommandText="SELECT DISTINCT [Inv_Num],[Line_Num] FROM [dbo].[CustLine] WITH(NOLOCK) "+
					"WHERE [Roll_Item_Num]=@Roll_Item_Num AND [ItemSeqNum]=@ItemSeqNum";
				SqlHelper.AddWithValue(cmd,"@Roll_Item_Num",rollItemNum);
				SqlHelper.AddWithValue(cmd,"@ItemSeqNum",seqnum);
				using (SqlDataReader rs=cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						orders.Add(new Tuple<string,int>(rs.GetString(0),rs.GetInt16(1)));
					}
				}
			}
			return (orders);
		}


		// This query is not a big deal to effect here - it is a helper to cancel PO
		private void DeleteMessage(int fileCode,string rollOrItemNum,string itemSeqNum)
		{
			// This uses a new command outside CancelPO's transaction, so its deletes are not
			// undone by a rollback.
			using (SqlCommand cmd=DbLogon.SqlCommand)
			{
				try 
				{
					if (fileCode==14)
					{
						cmd.CommandText="Delete dbo.Comments Where FileCode = 14 AND RecSeqNum = "+
							"(Select SeqNum From dbo.RollInventory with (NOLOCK) Where Roll_Num = @P1 AND Date_Rcvd = '')";
						SqlHelper.AddWithValue(cmd,"@P1",rollOrItemNum);
						SqlHelper.ExecuteNonQuery(cmd);
					}
					else if (fileCode==26)
					{
						cmd.CommandText="Delete dbo.Comments Where FileCode = 26 AND RecSeqNum = "+
							"(Select SystemRefNum From dbo.ItemInventory with (NOLOCK) Where Item_Num = @P1 "+
							"And SeqNum = @P2 AND Date_Rcvd = '')";
						SqlHelper.AddWithValue(cmd,"@P1",rollOrItemNum);
						SqlHelper.AddWithValue(cmd,"@P2",itemSeqNum);
						SqlHelper.ExecuteNonQuery(cmd);
					}
				}
				catch (Exception){}
			}
		}
		#endregion // Additional Features
	}
}
