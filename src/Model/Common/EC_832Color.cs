using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// A single row of data from the table EC_832Color. AUTO GENERATED CODE - DO NOT EDIT.
	/// </summary>
	public class EC_832Color : AbstractModel
	{
		#region Logging
		/// <summary>NLog logger</summary>
		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EC_832Color).FullName);
		#endregion

		#region Table Metadata
		/// <summary>Table Name : EC_832Color</summary>
		public static readonly string TABLE = "EC_832Color";

		/// <summary>Column Name : SeqNum</summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>Column Name : ProdSeqNum</summary>
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		/// <summary>Column Name : SKU</summary>
		public static readonly string CN_SKU = "SKU";
		/// <summary>Column Name : UPC</summary>
		public static readonly string CN_UPC = "UPC";
		/// <summary>Column Name : ManufPartNum</summary>
		public static readonly string CN_ManufPartNum = "ManufPartNum";
		/// <summary>Column Name : Sln_StyleNum</summary>
		public static readonly string CN_Sln_StyleNum = "Sln_StyleNum";
		/// <summary>Column Name : Sln_Backing</summary>
		public static readonly string CN_Sln_Backing = "Sln_Backing";
		/// <summary>Column Name : Sln_SizeCode</summary>
		public static readonly string CN_Sln_SizeCode = "Sln_SizeCode";
		/// <summary>Column Name : Sln_ManufStyleNum</summary>
		public static readonly string CN_Sln_ManufStyleNum = "Sln_ManufStyleNum";
		/// <summary>Column Name : Sln_ManufStyleName</summary>
		public static readonly string CN_Sln_ManufStyleName = "Sln_ManufStyleName";
		/// <summary>Column Name : Pid_StyleName</summary>
		public static readonly string CN_Pid_StyleName = "Pid_StyleName";
		/// <summary>Column Name : Pid_ColorName</summary>
		public static readonly string CN_Pid_ColorName = "Pid_ColorName";
		/// <summary>Column Name : Pid_ColorNum</summary>
		public static readonly string CN_Pid_ColorNum = "Pid_ColorNum";
		/// <summary>Column Name : PatternRepeat_Qty</summary>
		public static readonly string CN_PatternRepeat_Qty = "PatternRepeat_Qty";
		/// <summary>Column Name : PatternRepeat_Uom</summary>
		public static readonly string CN_PatternRepeat_Uom = "PatternRepeat_Uom";
		/// <summary>Column Name : StdLength_Qty</summary>
		public static readonly string CN_StdLength_Qty = "StdLength_Qty";
		/// <summary>Column Name : StdLength_Uom</summary>
		public static readonly string CN_StdLength_Uom = "StdLength_Uom";
		/// <summary>Column Name : StdWidth_Qty</summary>
		public static readonly string CN_StdWidth_Qty = "StdWidth_Qty";
		/// <summary>Column Name : StdWidth_Uom</summary>
		public static readonly string CN_StdWidth_Uom = "StdWidth_Uom";
		/// <summary>Column Name : ActLength_Qty</summary>
		public static readonly string CN_ActLength_Qty = "ActLength_Qty";
		/// <summary>Column Name : ActLength_Uom</summary>
		public static readonly string CN_ActLength_Uom = "ActLength_Uom";
		/// <summary>Column Name : ActWidth_Qty</summary>
		public static readonly string CN_ActWidth_Qty = "ActWidth_Qty";
		/// <summary>Column Name : ActWidth_Uom</summary>
		public static readonly string CN_ActWidth_Uom = "ActWidth_Uom";
		/// <summary>Column Name : EffectiveDate</summary>
		public static readonly string CN_EffectiveDate = "EffectiveDate";
		/// <summary>Column Name : PendingDate</summary>
		public static readonly string CN_PendingDate = "PendingDate";
		/// <summary>Column Name : DroppedDate</summary>
		public static readonly string CN_DroppedDate = "DroppedDate";
		/// <summary>Column Name : PrivColor</summary>
		public static readonly string CN_PrivColor = "PrivColor";
		/// <summary>Column Name : PrivColorNum</summary>
		public static readonly string CN_PrivColorNum = "PrivColorNum";
		/// <summary>Column Name : ErrorDate</summary>
		public static readonly string CN_ErrorDate = "ErrorDate";
		/// <summary>Column Name : PromoStartDate</summary>
		public static readonly string CN_PromoStartDate = "PromoStartDate";
		/// <summary>Column Name : PromoEndDate</summary>
		public static readonly string CN_PromoEndDate = "PromoEndDate";
		/// <summary>Column Name : PatterDrop_Qty</summary>
		public static readonly string CN_PatterDrop_Qty = "PatterDrop_Qty";
		/// <summary>Column Name : PatterDrop_UOM</summary>
		public static readonly string CN_PatterDrop_UOM = "PatterDrop_UOM";
		/// <summary>Column Name : PatterLength_Qty</summary>
		public static readonly string CN_PatterLength_Qty = "PatterLength_Qty";
		/// <summary>Column Name : PatterLength_UOM</summary>
		public static readonly string CN_PatterLength_UOM = "PatterLength_UOM";
		/// <summary>Column Name : PatterWidth_Qty</summary>
		public static readonly string CN_PatterWidth_Qty = "PatterWidth_Qty";
		/// <summary>Column Name : PatterWidth_UOM</summary>
		public static readonly string CN_PatterWidth_UOM = "PatterWidth_UOM";
		/// <summary>Column Name : InsertedBy</summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>Column Name : InsertedDateTime</summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>Column Name : LastChangedBy</summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>Column Name : LastChangedDateTime</summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>Column Name : RecoveryFee</summary>
		public static readonly string CN_RecoveryFee = "RecoveryFee";
		/// <summary>Column Name : RecoveryFeeUOM</summary>
		public static readonly string CN_RecoveryFeeUOM = "RecoveryFeeUOM";
		/// <summary>Column Name : SellingUnit_Qty</summary>
		public static readonly string CN_SellingUnit_Qty = "SellingUnit_Qty";
		/// <summary>Column Name : SellingUnit_Uom</summary>
		public static readonly string CN_SellingUnit_Uom = "SellingUnit_Uom";

		/// <summary>Size : SKU</summary>
		public static readonly int SKU_SIZE = 48;
		/// <summary>Size : UPC</summary>
		public static readonly int UPC_SIZE = 48;
		/// <summary>Size : ManufPartNum</summary>
		public static readonly int MANUFPARTNUM_SIZE = 48;
		/// <summary>Size : Sln_StyleNum</summary>
		public static readonly int SLN_STYLENUM_SIZE = 48;
		/// <summary>Size : Sln_Backing</summary>
		public static readonly int SLN_BACKING_SIZE = 48;
		/// <summary>Size : Sln_SizeCode</summary>
		public static readonly int SLN_SIZECODE_SIZE = 48;
		/// <summary>Size : Sln_ManufStyleNum</summary>
		public static readonly int SLN_MANUFSTYLENUM_SIZE = 48;
		/// <summary>Size : Sln_ManufStyleName</summary>
		public static readonly int SLN_MANUFSTYLENAME_SIZE = 48;
		/// <summary>Size : Pid_StyleName</summary>
		public static readonly int PID_STYLENAME_SIZE = 80;
		/// <summary>Size : Pid_ColorName</summary>
		public static readonly int PID_COLORNAME_SIZE = 80;
		/// <summary>Size : Pid_ColorNum</summary>
		public static readonly int PID_COLORNUM_SIZE = 80;
		/// <summary>Size : PatternRepeat_Qty</summary>
		public static readonly int PATTERNREPEAT_QTY_SIZE = 20;
		/// <summary>Size : PatternRepeat_Uom</summary>
		public static readonly int PATTERNREPEAT_UOM_SIZE = 2;
		/// <summary>Size : StdLength_Qty</summary>
		public static readonly int STDLENGTH_QTY_SIZE = 20;
		/// <summary>Size : StdLength_Uom</summary>
		public static readonly int STDLENGTH_UOM_SIZE = 2;
		/// <summary>Size : StdWidth_Qty</summary>
		public static readonly int STDWIDTH_QTY_SIZE = 20;
		/// <summary>Size : StdWidth_Uom</summary>
		public static readonly int STDWIDTH_UOM_SIZE = 2;
		/// <summary>Size : ActLength_Qty</summary>
		public static readonly int ACTLENGTH_QTY_SIZE = 20;
		/// <summary>Size : ActLength_Uom</summary>
		public static readonly int ACTLENGTH_UOM_SIZE = 2;
		/// <summary>Size : ActWidth_Qty</summary>
		public static readonly int ACTWIDTH_QTY_SIZE = 20;
		/// <summary>Size : ActWidth_Uom</summary>
		public static readonly int ACTWIDTH_UOM_SIZE = 2;
		/// <summary>Size : EffectiveDate</summary>
		public static readonly int EFFECTIVEDATE_SIZE = 8;
		/// <summary>Size : PendingDate</summary>
		public static readonly int PENDINGDATE_SIZE = 8;
		/// <summary>Size : DroppedDate</summary>
		public static readonly int DROPPEDDATE_SIZE = 8;
		/// <summary>Size : PrivColor</summary>
		public static readonly int PRIVCOLOR_SIZE = 80;
		/// <summary>Size : PrivColorNum</summary>
		public static readonly int PRIVCOLORNUM_SIZE = 80;
		/// <summary>Size : ErrorDate</summary>
		public static readonly int ERRORDATE_SIZE = 8;
		/// <summary>Size : PromoStartDate</summary>
		public static readonly int PROMOSTARTDATE_SIZE = 8;
		/// <summary>Size : PromoEndDate</summary>
		public static readonly int PROMOENDDATE_SIZE = 8;
		/// <summary>Size : PatterDrop_Qty</summary>
		public static readonly int PATTERDROP_QTY_SIZE = 20;
		/// <summary>Size : PatterDrop_UOM</summary>
		public static readonly int PATTERDROP_UOM_SIZE = 2;
		/// <summary>Size : PatterLength_Qty</summary>
		public static readonly int PATTERLENGTH_QTY_SIZE = 20;
		/// <summary>Size : PatterLength_UOM</summary>
		public static readonly int PATTERLENGTH_UOM_SIZE = 2;
		/// <summary>Size : PatterWidth_Qty</summary>
		public static readonly int PATTERWIDTH_QTY_SIZE = 20;
		/// <summary>Size : PatterWidth_UOM</summary>
		public static readonly int PATTERWIDTH_UOM_SIZE = 2;
		/// <summary>Size : InsertedBy</summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>Size : LastChangedBy</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>Size : RecoveryFeeUOM</summary>
		public static readonly int RECOVERYFEEUOM_SIZE = 2;
		/// <summary>Size : SellingUnit_Qty</summary>
		public static readonly int SELLINGUNIT_QTY_SIZE = 20;
		/// <summary>Size : SellingUnit_Uom</summary>
		public static readonly int SELLINGUNIT_UOM_SIZE = 2;
		#endregion

		#region Select Statement
		/// <summary>Default Select Query</summary>
		internal static string BASE_QUERY = "SELECT "
				+ "[EC_832Color].[SeqNum],"
				+ "[EC_832Color].[ProdSeqNum],"
				+ "[EC_832Color].[SKU],"
				+ "[EC_832Color].[UPC],"
				+ "[EC_832Color].[ManufPartNum],"
				+ "[EC_832Color].[Sln_StyleNum],"
				+ "[EC_832Color].[Sln_Backing],"
				+ "[EC_832Color].[Sln_SizeCode],"
				+ "[EC_832Color].[Sln_ManufStyleNum],"
				+ "[EC_832Color].[Sln_ManufStyleName],"
				+ "[EC_832Color].[Pid_StyleName],"
				+ "[EC_832Color].[Pid_ColorName],"
				+ "[EC_832Color].[Pid_ColorNum],"
				+ "[EC_832Color].[PatternRepeat_Qty],"
				+ "[EC_832Color].[PatternRepeat_Uom],"
				+ "[EC_832Color].[StdLength_Qty],"
				+ "[EC_832Color].[StdLength_Uom],"
				+ "[EC_832Color].[StdWidth_Qty],"
				+ "[EC_832Color].[StdWidth_Uom],"
				+ "[EC_832Color].[ActLength_Qty],"
				+ "[EC_832Color].[ActLength_Uom],"
				+ "[EC_832Color].[ActWidth_Qty],"
				+ "[EC_832Color].[ActWidth_Uom],"
				+ "[EC_832Color].[EffectiveDate],"
				+ "[EC_832Color].[PendingDate],"
				+ "[EC_832Color].[DroppedDate],"
				+ "[EC_832Color].[PrivColor],"
				+ "[EC_832Color].[PrivColorNum],"
				+ "[EC_832Color].[ErrorDate],"
				+ "[EC_832Color].[PromoStartDate],"
				+ "[EC_832Color].[PromoEndDate],"
				+ "[EC_832Color].[PatterDrop_Qty],"
				+ "[EC_832Color].[PatterDrop_UOM],"
				+ "[EC_832Color].[PatterLength_Qty],"
				+ "[EC_832Color].[PatterLength_UOM],"
				+ "[EC_832Color].[PatterWidth_Qty],"
				+ "[EC_832Color].[PatterWidth_UOM],"
				+ "[EC_832Color].[InsertedBy],"
				+ "[EC_832Color].[InsertedDateTime],"
				+ "[EC_832Color].[LastChangedBy],"
				+ "[EC_832Color].[LastChangedDateTime],"
				+ "[EC_832Color].[RecoveryFee],"
				+ "[EC_832Color].[RecoveryFeeUOM],"
				+ "[EC_832Color].[SellingUnit_Qty],"
				+ "[EC_832Color].[SellingUnit_Uom] "
				+ "FROM [dbo].[EC_832Color] WITH(NOLOCK) ";
		#endregion

		#region Cached Values
		private int _seqNum;
		private int _prodSeqNum;
		private string _sKU;
		private string _uPC;
		private string _manufPartNum;
		private string _sln_StyleNum;
		private string _sln_Backing;
		private string _sln_SizeCode;
		private string _sln_ManufStyleNum;
		private string _sln_ManufStyleName;
		private string _pid_StyleName;
		private string _pid_ColorName;
		private string _pid_ColorNum;
		private string _patternRepeat_Qty;
		private string _patternRepeat_Uom;
		private string _stdLength_Qty;
		private string _stdLength_Uom;
		private string _stdWidth_Qty;
		private string _stdWidth_Uom;
		private string _actLength_Qty;
		private string _actLength_Uom;
		private string _actWidth_Qty;
		private string _actWidth_Uom;
		private Zenlavo.Model.Types.Date _effectiveDate;
		private Zenlavo.Model.Types.Date _pendingDate;
		private Zenlavo.Model.Types.Date _droppedDate;
		private string _privColor;
		private string _privColorNum;
		private Zenlavo.Model.Types.Date _errorDate;
		private Zenlavo.Model.Types.Date _promoStartDate;
		private Zenlavo.Model.Types.Date _promoEndDate;
		private string _patterDrop_Qty;
		private string _patterDrop_UOM;
		private string _patterLength_Qty;
		private string _patterLength_UOM;
		private string _patterWidth_Qty;
		private string _patterWidth_UOM;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private double _recoveryFee;
		private string _recoveryFeeUOM;
		private string _sellingUnit_Qty;
		private string _sellingUnit_Uom;
		#endregion
		
		#region Constructors
		/// <summary>Empty constructor (all values set to default values).</summary>
		public EC_832Color()
		{
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			SKU = _sKU = "";
			UPC = _uPC = "";
			ManufPartNum = _manufPartNum = "";
			Sln_StyleNum = _sln_StyleNum = "";
			Sln_Backing = _sln_Backing = "";
			Sln_SizeCode = _sln_SizeCode = "";
			Sln_ManufStyleNum = _sln_ManufStyleNum = "";
			Sln_ManufStyleName = _sln_ManufStyleName = "";
			Pid_StyleName = _pid_StyleName = "";
			Pid_ColorName = _pid_ColorName = "";
			Pid_ColorNum = _pid_ColorNum = "";
			PatternRepeat_Qty = _patternRepeat_Qty = "";
			PatternRepeat_Uom = _patternRepeat_Uom = "";
			StdLength_Qty = _stdLength_Qty = "";
			StdLength_Uom = _stdLength_Uom = "";
			StdWidth_Qty = _stdWidth_Qty = "";
			StdWidth_Uom = _stdWidth_Uom = "";
			ActLength_Qty = _actLength_Qty = "";
			ActLength_Uom = _actLength_Uom = "";
			ActWidth_Qty = _actWidth_Qty = "";
			ActWidth_Uom = _actWidth_Uom = "";
			EffectiveDate = _effectiveDate = null;
			PendingDate = _pendingDate = null;
			DroppedDate = _droppedDate = null;
			PrivColor = _privColor = "";
			PrivColorNum = _privColorNum = "";
			ErrorDate = _errorDate = null;
			PromoStartDate = _promoStartDate = null;
			PromoEndDate = _promoEndDate = null;
			PatterDrop_Qty = _patterDrop_Qty = "";
			PatterDrop_UOM = _patterDrop_UOM = "";
			PatterLength_Qty = _patterLength_Qty = "";
			PatterLength_UOM = _patterLength_UOM = "";
			PatterWidth_Qty = _patterWidth_Qty = "";
			PatterWidth_UOM = _patterWidth_UOM = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			RecoveryFee = _recoveryFee = 0.0;
			RecoveryFeeUOM = _recoveryFeeUOM = "";
			SellingUnit_Qty = _sellingUnit_Qty = "";
			SellingUnit_Uom = _sellingUnit_Uom = "";

			AddOnInit(true);
		}

		/// <summary>Copy constructor.</summary>
		/// <param name="ec_832color">EC_832Color to copy</param>
		/// <param name="clearPrimaryKey">Force object to be inserted as a new object</param>
		public EC_832Color(EC_832Color ec_832color, bool clearPrimaryKey = true) : this()
		{
			if(ec_832color != null)
			{
				if(!clearPrimaryKey)
				{
					SeqNum = _seqNum = ec_832color.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = ec_832color.ProdSeqNum;
				SKU = _sKU = ec_832color.SKU;
				UPC = _uPC = ec_832color.UPC;
				ManufPartNum = _manufPartNum = ec_832color.ManufPartNum;
				Sln_StyleNum = _sln_StyleNum = ec_832color.Sln_StyleNum;
				Sln_Backing = _sln_Backing = ec_832color.Sln_Backing;
				Sln_SizeCode = _sln_SizeCode = ec_832color.Sln_SizeCode;
				Sln_ManufStyleNum = _sln_ManufStyleNum = ec_832color.Sln_ManufStyleNum;
				Sln_ManufStyleName = _sln_ManufStyleName = ec_832color.Sln_ManufStyleName;
				Pid_StyleName = _pid_StyleName = ec_832color.Pid_StyleName;
				Pid_ColorName = _pid_ColorName = ec_832color.Pid_ColorName;
				Pid_ColorNum = _pid_ColorNum = ec_832color.Pid_ColorNum;
				PatternRepeat_Qty = _patternRepeat_Qty = ec_832color.PatternRepeat_Qty;
				PatternRepeat_Uom = _patternRepeat_Uom = ec_832color.PatternRepeat_Uom;
				StdLength_Qty = _stdLength_Qty = ec_832color.StdLength_Qty;
				StdLength_Uom = _stdLength_Uom = ec_832color.StdLength_Uom;
				StdWidth_Qty = _stdWidth_Qty = ec_832color.StdWidth_Qty;
				StdWidth_Uom = _stdWidth_Uom = ec_832color.StdWidth_Uom;
				ActLength_Qty = _actLength_Qty = ec_832color.ActLength_Qty;
				ActLength_Uom = _actLength_Uom = ec_832color.ActLength_Uom;
				ActWidth_Qty = _actWidth_Qty = ec_832color.ActWidth_Qty;
				ActWidth_Uom = _actWidth_Uom = ec_832color.ActWidth_Uom;
				EffectiveDate = _effectiveDate = ec_832color.EffectiveDate;
				PendingDate = _pendingDate = ec_832color.PendingDate;
				DroppedDate = _droppedDate = ec_832color.DroppedDate;
				PrivColor = _privColor = ec_832color.PrivColor;
				PrivColorNum = _privColorNum = ec_832color.PrivColorNum;
				ErrorDate = _errorDate = ec_832color.ErrorDate;
				PromoStartDate = _promoStartDate = ec_832color.PromoStartDate;
				PromoEndDate = _promoEndDate = ec_832color.PromoEndDate;
				PatterDrop_Qty = _patterDrop_Qty = ec_832color.PatterDrop_Qty;
				PatterDrop_UOM = _patterDrop_UOM = ec_832color.PatterDrop_UOM;
				PatterLength_Qty = _patterLength_Qty = ec_832color.PatterLength_Qty;
				PatterLength_UOM = _patterLength_UOM = ec_832color.PatterLength_UOM;
				PatterWidth_Qty = _patterWidth_Qty = ec_832color.PatterWidth_Qty;
				PatterWidth_UOM = _patterWidth_UOM = ec_832color.PatterWidth_UOM;
				InsertedBy = _insertedBy = ec_832color.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_832color.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_832color.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_832color.LastChangedDateTime;
				RecoveryFee = _recoveryFee = ec_832color.RecoveryFee;
				RecoveryFeeUOM = _recoveryFeeUOM = ec_832color.RecoveryFeeUOM;
				SellingUnit_Qty = _sellingUnit_Qty = ec_832color.SellingUnit_Qty;
				SellingUnit_Uom = _sellingUnit_Uom = ec_832color.SellingUnit_Uom;

				AddOnInit(false);
			}
		}

		/// <summary>Constructor from already "opened" SqlDataReader (at correct row)</summary>
		/// <param name="rs">Already opened SqlDataReader (will not be closed by this method)</param>
		internal EC_832Color(SqlDataReader rs) : this()
		{
			Init(rs);
			
			AddOnInit(false);
		}

		/// <summary>Initialize from SqlDataReader</summary>
		/// <param name="rs">Already opened SqlDataReader (will not be closed by this method)</param>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			ManufPartNum = _manufPartNum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Sln_StyleNum = _sln_StyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Sln_Backing = _sln_Backing = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Sln_SizeCode = _sln_SizeCode = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Sln_ManufStyleNum = _sln_ManufStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			Sln_ManufStyleName = _sln_ManufStyleName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Pid_StyleName = _pid_StyleName = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Pid_ColorName = _pid_ColorName = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Pid_ColorNum = _pid_ColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			PatternRepeat_Qty = _patternRepeat_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			PatternRepeat_Uom = _patternRepeat_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			StdLength_Qty = _stdLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			StdLength_Uom = _stdLength_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			StdWidth_Qty = _stdWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			StdWidth_Uom = _stdWidth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			ActLength_Qty = _actLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			ActLength_Uom = _actLength_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			ActWidth_Qty = _actWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			ActWidth_Uom = _actWidth_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			EffectiveDate = _effectiveDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(23));
			PendingDate = _pendingDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(24));
			DroppedDate = _droppedDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(25));
			PrivColor = _privColor = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			PrivColorNum = _privColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			ErrorDate = _errorDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(28));
			PromoStartDate = _promoStartDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(29));
			PromoEndDate = _promoEndDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(30));
			PatterDrop_Qty = _patterDrop_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			PatterDrop_UOM = _patterDrop_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			PatterLength_Qty = _patterLength_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			PatterLength_UOM = _patterLength_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			PatterWidth_Qty = _patterWidth_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			PatterWidth_UOM = _patterWidth_UOM = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 38);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 40);
			RecoveryFee = _recoveryFee = rs.GetDouble(41);
			RecoveryFeeUOM = _recoveryFeeUOM = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			SellingUnit_Qty = _sellingUnit_Qty = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			SellingUnit_Uom = _sellingUnit_Uom = Utilities.EvalStringIgnoreTab(rs.GetString(44));
		}
		#endregion

		#region Public Instance Methods
		/// <summary>
		/// Merge another EC_832Color into this one. 
		/// Any fields that have been updated in the supplied object will overwrite those in this one. 
		/// KeyValues are not copied. This AbstractModel is not saved to the database during this process.
		/// </summary>
		/// <param name="ec_832color">EC_832Color with attributes to copy into this EC_832Color</param>
		public void Merge(EC_832Color ec_832color)
		{
			if(ec_832color != null)
			{
				ProdSeqNum = ec_832color.ProdSeqNum;
				SKU = ec_832color.SKU;
				UPC = ec_832color.UPC;
				ManufPartNum = ec_832color.ManufPartNum;
				Sln_StyleNum = ec_832color.Sln_StyleNum;
				Sln_Backing = ec_832color.Sln_Backing;
				Sln_SizeCode = ec_832color.Sln_SizeCode;
				Sln_ManufStyleNum = ec_832color.Sln_ManufStyleNum;
				Sln_ManufStyleName = ec_832color.Sln_ManufStyleName;
				Pid_StyleName = ec_832color.Pid_StyleName;
				Pid_ColorName = ec_832color.Pid_ColorName;
				Pid_ColorNum = ec_832color.Pid_ColorNum;
				PatternRepeat_Qty = ec_832color.PatternRepeat_Qty;
				PatternRepeat_Uom = ec_832color.PatternRepeat_Uom;
				StdLength_Qty = ec_832color.StdLength_Qty;
				StdLength_Uom = ec_832color.StdLength_Uom;
				StdWidth_Qty = ec_832color.StdWidth_Qty;
				StdWidth_Uom = ec_832color.StdWidth_Uom;
				ActLength_Qty = ec_832color.ActLength_Qty;
				ActLength_Uom = ec_832color.ActLength_Uom;
				ActWidth_Qty = ec_832color.ActWidth_Qty;
				ActWidth_Uom = ec_832color.ActWidth_Uom;
				EffectiveDate = ec_832color.EffectiveDate;
				PendingDate = ec_832color.PendingDate;
				DroppedDate = ec_832color.DroppedDate;
				PrivColor = ec_832color.PrivColor;
				PrivColorNum = ec_832color.PrivColorNum;
				ErrorDate = ec_832color.ErrorDate;
				PromoStartDate = ec_832color.PromoStartDate;
				PromoEndDate = ec_832color.PromoEndDate;
				PatterDrop_Qty = ec_832color.PatterDrop_Qty;
				PatterDrop_UOM = ec_832color.PatterDrop_UOM;
				PatterLength_Qty = ec_832color.PatterLength_Qty;
				PatterLength_UOM = ec_832color.PatterLength_UOM;
				PatterWidth_Qty = ec_832color.PatterWidth_Qty;
				PatterWidth_UOM = ec_832color.PatterWidth_UOM;
				InsertedBy = ec_832color.InsertedBy;
				InsertedDateTime = ec_832color.InsertedDateTime;
				LastChangedBy = ec_832color.LastChangedBy;
				LastChangedDateTime = ec_832color.LastChangedDateTime;
				RecoveryFee = ec_832color.RecoveryFee;
				RecoveryFeeUOM = ec_832color.RecoveryFeeUOM;
				SellingUnit_Qty = ec_832color.SellingUnit_Qty;
				SellingUnit_Uom = ec_832color.SellingUnit_Uom;
			}

			AddOnInit(false);
		}
		#endregion

		#region Public Properties and Indexers
		/// <summary>Column : SeqNum</summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		/// <summary>Column : ProdSeqNum</summary>
		public int ProdSeqNum
		{
			get;
			set;
		}

		/// <summary>Column : SKU</summary>
		public string SKU
		{
			get;
			set;
		}

		/// <summary>Column : UPC</summary>
		public string UPC
		{
			get;
			set;
		}

		/// <summary>Column : ManufPartNum</summary>
		public string ManufPartNum
		{
			get;
			set;
		}

		/// <summary>Column : Sln_StyleNum</summary>
		public string Sln_StyleNum
		{
			get;
			set;
		}

		/// <summary>Column : Sln_Backing</summary>
		public string Sln_Backing
		{
			get;
			set;
		}

		/// <summary>Column : Sln_SizeCode</summary>
		public string Sln_SizeCode
		{
			get;
			set;
		}

		/// <summary>Column : Sln_ManufStyleNum</summary>
		public string Sln_ManufStyleNum
		{
			get;
			set;
		}

		/// <summary>Column : Sln_ManufStyleName</summary>
		public string Sln_ManufStyleName
		{
			get;
			set;
		}

		/// <summary>Column : Pid_StyleName</summary>
		public string Pid_StyleName
		{
			get;
			set;
		}

		/// <summary>Column : Pid_ColorName</summary>
		public string Pid_ColorName
		{
			get;
			set;
		}

		/// <summary>Column : Pid_ColorNum</summary>
		public string Pid_ColorNum
		{
			get;
			set;
		}

		/// <summary>Column : PatternRepeat_Qty</summary>
		public string PatternRepeat_Qty
		{
			get;
			set;
		}

		/// <summary>Column : PatternRepeat_Uom</summary>
		public string PatternRepeat_Uom
		{
			get;
			set;
		}

		/// <summary>Column : StdLength_Qty</summary>
		public string StdLength_Qty
		{
			get;
			set;
		}

		/// <summary>Column : StdLength_Uom</summary>
		public string StdLength_Uom
		{
			get;
			set;
		}

		/// <summary>Column : StdWidth_Qty</summary>
		public string StdWidth_Qty
		{
			get;
			set;
		}

		/// <summary>Column : StdWidth_Uom</summary>
		public string StdWidth_Uom
		{
			get;
			set;
		}

		/// <summary>Column : ActLength_Qty</summary>
		public string ActLength_Qty
		{
			get;
			set;
		}

		/// <summary>Column : ActLength_Uom</summary>
		public string ActLength_Uom
		{
			get;
			set;
		}

		/// <summary>Column : ActWidth_Qty</summary>
		public string ActWidth_Qty
		{
			get;
			set;
		}

		/// <summary>Column : ActWidth_Uom</summary>
		public string ActWidth_Uom
		{
			get;
			set;
		}

		/// <summary>Column : EffectiveDate</summary>
		public Zenlavo.Model.Types.Date EffectiveDate
		{
			get;
			set;
		}

		/// <summary>Column : PendingDate</summary>
		public Zenlavo.Model.Types.Date PendingDate
		{
			get;
			set;
		}

		/// <summary>Column : DroppedDate</summary>
		public Zenlavo.Model.Types.Date DroppedDate
		{
			get;
			set;
		}

		/// <summary>Column : PrivColor</summary>
		public string PrivColor
		{
			get;
			set;
		}

		/// <summary>Column : PrivColorNum</summary>
		public string PrivColorNum
		{
			get;
			set;
		}

		/// <summary>Column : ErrorDate</summary>
		public Zenlavo.Model.Types.Date ErrorDate
		{
			get;
			set;
		}

		/// <summary>Column : PromoStartDate</summary>
		public Zenlavo.Model.Types.Date PromoStartDate
		{
			get;
			set;
		}

		/// <summary>Column : PromoEndDate</summary>
		public Zenlavo.Model.Types.Date PromoEndDate
		{
			get;
			set;
		}

		/// <summary>Column : PatterDrop_Qty</summary>
		public string PatterDrop_Qty
		{
			get;
			set;
		}

		/// <summary>Column : PatterDrop_UOM</summary>
		public string PatterDrop_UOM
		{
			get;
			set;
		}

		/// <summary>Column : PatterLength_Qty</summary>
		public string PatterLength_Qty
		{
			get;
			set;
		}

		/// <summary>Column : PatterLength_UOM</summary>
		public string PatterLength_UOM
		{
			get;
			set;
		}

		/// <summary>Column : PatterWidth_Qty</summary>
		public string PatterWidth_Qty
		{
			get;
			set;
		}

		/// <summary>Column : PatterWidth_UOM</summary>
		public string PatterWidth_UOM
		{
			get;
			set;
		}

		/// <summary>Column : InsertedBy</summary>
		public string InsertedBy
		{
			get;
			internal set;
		}

		/// <summary>Column : InsertedDateTime</summary>
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		/// <summary>Column : LastChangedBy</summary>
		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>Column : LastChangedDateTime</summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>Column : RecoveryFee</summary>
		public double RecoveryFee
		{
			get;
			set;
		}

		/// <summary>Column : RecoveryFeeUOM</summary>
		public string RecoveryFeeUOM
		{
			get;
			set;
		}

		/// <summary>Column : SellingUnit_Qty</summary>
		public string SellingUnit_Qty
		{
			get;
			set;
		}

		/// <summary>Column : SellingUnit_Uom</summary>
		public string SellingUnit_Uom
		{
			get;
			set;
		}
		#endregion

		#region AbstractModel impl
		/// <summary>
		/// Does this actually exist in the database?
		/// False indicates that this will be an INSERT, true that this will be an UPDATE
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Does this object (when passed to a View via the Layout) indicate that we are performing
		/// an INSERT or UPDATE? Used for Screen titles (e.g. "Add New Foo" vs. "Edit Foo")
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// String uniquely identifying this row from any other row. Typically built from the primary key(s)
		/// this will be a PromptsTid or similar value
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// User friendly name, if available, of this row. This string may be visible to the end user, 
		/// returned over an API or written to the logs to identify this row from any other row. 
		/// Typically built from a User Name, Description, or other user-friendly field on the object.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return EC_832Color.TABLE;
			}
		}
		#endregion

		#region Save Method
		/// <summary>
		/// Save or potentially update a EC_832Color object 
		/// If we have the primary key(s) then we check to see if this object already exists.
		/// If so, we contruct a SQL command with an UPDATE statement
		/// 		(setting parameters for all values so that only fields that have changed are actually updated).
		/// If this is a new record, we INSERT.
		/// Either way, we save the resulting value for any auto-increment field.
		/// </summary>
		/// <returns>A list of items (usually just one) related to the Save() operation and the results thereof</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responses = null;
			IDataValidator validator = null;
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					#region Update if we already exist
					if(ExistsInDatabase)
					{
						/////////////////////////////////////////////////////////////
						// UPDATE
						/////////////////////////////////////////////////////////////
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(responses, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!responses.IsError)
						{
							Boolean first = true;
							Boolean isUpdated = false;

							sqlCommand.CommandText = "UPDATE [dbo].[EC_832Color] SET ";
							
							if(ProdSeqNum != _prodSeqNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@ProdSeqNum", ProdSeqNum);
								isUpdated = true;
								first = false;
							}

							if(SKU != _sKU)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[SKU]=@SKU";
								SqlHelper.AddWithValue(sqlCommand, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
								isUpdated = true;
								first = false;
							}

							if(UPC != _uPC)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[UPC]=@UPC";
								SqlHelper.AddWithValue(sqlCommand, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC));
								isUpdated = true;
								first = false;
							}

							if(ManufPartNum != _manufPartNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ManufPartNum]=@ManufPartNum";
								SqlHelper.AddWithValue(sqlCommand, "@ManufPartNum", SqlDbType.VarChar, MANUFPARTNUM_SIZE, EvalSqlString(false, true, ManufPartNum));
								isUpdated = true;
								first = false;
							}

							if(Sln_StyleNum != _sln_StyleNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Sln_StyleNum]=@Sln_StyleNum";
								SqlHelper.AddWithValue(sqlCommand, "@Sln_StyleNum", SqlDbType.VarChar, SLN_STYLENUM_SIZE, EvalSqlString(false, true, Sln_StyleNum));
								isUpdated = true;
								first = false;
							}

							if(Sln_Backing != _sln_Backing)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Sln_Backing]=@Sln_Backing";
								SqlHelper.AddWithValue(sqlCommand, "@Sln_Backing", SqlDbType.VarChar, SLN_BACKING_SIZE, EvalSqlString(false, true, Sln_Backing));
								isUpdated = true;
								first = false;
							}

							if(Sln_SizeCode != _sln_SizeCode)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Sln_SizeCode]=@Sln_SizeCode";
								SqlHelper.AddWithValue(sqlCommand, "@Sln_SizeCode", SqlDbType.VarChar, SLN_SIZECODE_SIZE, EvalSqlString(false, true, Sln_SizeCode));
								isUpdated = true;
								first = false;
							}

							if(Sln_ManufStyleNum != _sln_ManufStyleNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Sln_ManufStyleNum]=@Sln_ManufStyleNum";
								SqlHelper.AddWithValue(sqlCommand, "@Sln_ManufStyleNum", SqlDbType.VarChar, SLN_MANUFSTYLENUM_SIZE, EvalSqlString(false, true, Sln_ManufStyleNum));
								isUpdated = true;
								first = false;
							}

							if(Sln_ManufStyleName != _sln_ManufStyleName)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Sln_ManufStyleName]=@Sln_ManufStyleName";
								SqlHelper.AddWithValue(sqlCommand, "@Sln_ManufStyleName", SqlDbType.VarChar, SLN_MANUFSTYLENAME_SIZE, EvalSqlString(false, true, Sln_ManufStyleName));
								isUpdated = true;
								first = false;
							}

							if(Pid_StyleName != _pid_StyleName)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Pid_StyleName]=@Pid_StyleName";
								SqlHelper.AddWithValue(sqlCommand, "@Pid_StyleName", SqlDbType.VarChar, PID_STYLENAME_SIZE, EvalSqlString(false, true, Pid_StyleName));
								isUpdated = true;
								first = false;
							}

							if(Pid_ColorName != _pid_ColorName)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Pid_ColorName]=@Pid_ColorName";
								SqlHelper.AddWithValue(sqlCommand, "@Pid_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, EvalSqlString(false, true, Pid_ColorName));
								isUpdated = true;
								first = false;
							}

							if(Pid_ColorNum != _pid_ColorNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Pid_ColorNum]=@Pid_ColorNum";
								SqlHelper.AddWithValue(sqlCommand, "@Pid_ColorNum", SqlDbType.VarChar, PID_COLORNUM_SIZE, EvalSqlString(false, true, Pid_ColorNum));
								isUpdated = true;
								first = false;
							}

							if(PatternRepeat_Qty != _patternRepeat_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatternRepeat_Qty]=@PatternRepeat_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@PatternRepeat_Qty", SqlDbType.VarChar, PATTERNREPEAT_QTY_SIZE, EvalSqlString(false, true, PatternRepeat_Qty));
								isUpdated = true;
								first = false;
							}

							if(PatternRepeat_Uom != _patternRepeat_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatternRepeat_Uom]=@PatternRepeat_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@PatternRepeat_Uom", SqlDbType.VarChar, PATTERNREPEAT_UOM_SIZE, EvalSqlString(false, true, PatternRepeat_Uom));
								isUpdated = true;
								first = false;
							}

							if(StdLength_Qty != _stdLength_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[StdLength_Qty]=@StdLength_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@StdLength_Qty", SqlDbType.VarChar, STDLENGTH_QTY_SIZE, EvalSqlString(false, true, StdLength_Qty));
								isUpdated = true;
								first = false;
							}

							if(StdLength_Uom != _stdLength_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[StdLength_Uom]=@StdLength_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@StdLength_Uom", SqlDbType.VarChar, STDLENGTH_UOM_SIZE, EvalSqlString(false, true, StdLength_Uom));
								isUpdated = true;
								first = false;
							}

							if(StdWidth_Qty != _stdWidth_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[StdWidth_Qty]=@StdWidth_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@StdWidth_Qty", SqlDbType.VarChar, STDWIDTH_QTY_SIZE, EvalSqlString(false, true, StdWidth_Qty));
								isUpdated = true;
								first = false;
							}

							if(StdWidth_Uom != _stdWidth_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[StdWidth_Uom]=@StdWidth_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@StdWidth_Uom", SqlDbType.VarChar, STDWIDTH_UOM_SIZE, EvalSqlString(false, true, StdWidth_Uom));
								isUpdated = true;
								first = false;
							}

							if(ActLength_Qty != _actLength_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ActLength_Qty]=@ActLength_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@ActLength_Qty", SqlDbType.VarChar, ACTLENGTH_QTY_SIZE, EvalSqlString(false, true, ActLength_Qty));
								isUpdated = true;
								first = false;
							}

							if(ActLength_Uom != _actLength_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ActLength_Uom]=@ActLength_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@ActLength_Uom", SqlDbType.VarChar, ACTLENGTH_UOM_SIZE, EvalSqlString(false, true, ActLength_Uom));
								isUpdated = true;
								first = false;
							}

							if(ActWidth_Qty != _actWidth_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ActWidth_Qty]=@ActWidth_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@ActWidth_Qty", SqlDbType.VarChar, ACTWIDTH_QTY_SIZE, EvalSqlString(false, true, ActWidth_Qty));
								isUpdated = true;
								first = false;
							}

							if(ActWidth_Uom != _actWidth_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ActWidth_Uom]=@ActWidth_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@ActWidth_Uom", SqlDbType.VarChar, ACTWIDTH_UOM_SIZE, EvalSqlString(false, true, ActWidth_Uom));
								isUpdated = true;
								first = false;
							}

							if(EffectiveDate != _effectiveDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[EffectiveDate]=@EffectiveDate";
								SqlHelper.AddWithValue(sqlCommand, "@EffectiveDate", EffectiveDate);
								isUpdated = true;
								first = false;
							}

							if(PendingDate != _pendingDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PendingDate]=@PendingDate";
								SqlHelper.AddWithValue(sqlCommand, "@PendingDate", PendingDate);
								isUpdated = true;
								first = false;
							}

							if(DroppedDate != _droppedDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[DroppedDate]=@DroppedDate";
								SqlHelper.AddWithValue(sqlCommand, "@DroppedDate", DroppedDate);
								isUpdated = true;
								first = false;
							}

							if(PrivColor != _privColor)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PrivColor]=@PrivColor";
								SqlHelper.AddWithValue(sqlCommand, "@PrivColor", SqlDbType.VarChar, PRIVCOLOR_SIZE, EvalSqlString(false, true, PrivColor));
								isUpdated = true;
								first = false;
							}

							if(PrivColorNum != _privColorNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PrivColorNum]=@PrivColorNum";
								SqlHelper.AddWithValue(sqlCommand, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum));
								isUpdated = true;
								first = false;
							}

							if(ErrorDate != _errorDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ErrorDate]=@ErrorDate";
								SqlHelper.AddWithValue(sqlCommand, "@ErrorDate", ErrorDate);
								isUpdated = true;
								first = false;
							}

							if(PromoStartDate != _promoStartDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PromoStartDate]=@PromoStartDate";
								SqlHelper.AddWithValue(sqlCommand, "@PromoStartDate", PromoStartDate);
								isUpdated = true;
								first = false;
							}

							if(PromoEndDate != _promoEndDate)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PromoEndDate]=@PromoEndDate";
								SqlHelper.AddWithValue(sqlCommand, "@PromoEndDate", PromoEndDate);
								isUpdated = true;
								first = false;
							}

							if(PatterDrop_Qty != _patterDrop_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterDrop_Qty]=@PatterDrop_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@PatterDrop_Qty", SqlDbType.VarChar, PATTERDROP_QTY_SIZE, EvalSqlString(false, true, PatterDrop_Qty));
								isUpdated = true;
								first = false;
							}

							if(PatterDrop_UOM != _patterDrop_UOM)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterDrop_UOM]=@PatterDrop_UOM";
								SqlHelper.AddWithValue(sqlCommand, "@PatterDrop_UOM", SqlDbType.VarChar, PATTERDROP_UOM_SIZE, EvalSqlString(false, true, PatterDrop_UOM));
								isUpdated = true;
								first = false;
							}

							if(PatterLength_Qty != _patterLength_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterLength_Qty]=@PatterLength_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@PatterLength_Qty", SqlDbType.VarChar, PATTERLENGTH_QTY_SIZE, EvalSqlString(false, true, PatterLength_Qty));
								isUpdated = true;
								first = false;
							}

							if(PatterLength_UOM != _patterLength_UOM)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterLength_UOM]=@PatterLength_UOM";
								SqlHelper.AddWithValue(sqlCommand, "@PatterLength_UOM", SqlDbType.VarChar, PATTERLENGTH_UOM_SIZE, EvalSqlString(false, true, PatterLength_UOM));
								isUpdated = true;
								first = false;
							}

							if(PatterWidth_Qty != _patterWidth_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterWidth_Qty]=@PatterWidth_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@PatterWidth_Qty", SqlDbType.VarChar, PATTERWIDTH_QTY_SIZE, EvalSqlString(false, true, PatterWidth_Qty));
								isUpdated = true;
								first = false;
							}

							if(PatterWidth_UOM != _patterWidth_UOM)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[PatterWidth_UOM]=@PatterWidth_UOM";
								SqlHelper.AddWithValue(sqlCommand, "@PatterWidth_UOM", SqlDbType.VarChar, PATTERWIDTH_UOM_SIZE, EvalSqlString(false, true, PatterWidth_UOM));
								isUpdated = true;
								first = false;
							}

							if(RecoveryFee != _recoveryFee)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[RecoveryFee]=@RecoveryFee";
								SqlHelper.AddWithValue(sqlCommand, "@RecoveryFee", RecoveryFee);
								isUpdated = true;
								first = false;
							}

							if(RecoveryFeeUOM != _recoveryFeeUOM)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[RecoveryFeeUOM]=@RecoveryFeeUOM";
								SqlHelper.AddWithValue(sqlCommand, "@RecoveryFeeUOM", SqlDbType.VarChar, RECOVERYFEEUOM_SIZE, EvalSqlString(false, true, RecoveryFeeUOM));
								isUpdated = true;
								first = false;
							}

							if(SellingUnit_Qty != _sellingUnit_Qty)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[SellingUnit_Qty]=@SellingUnit_Qty";
								SqlHelper.AddWithValue(sqlCommand, "@SellingUnit_Qty", SqlDbType.VarChar, SELLINGUNIT_QTY_SIZE, EvalSqlString(false, true, SellingUnit_Qty));
								isUpdated = true;
								first = false;
							}

							if(SellingUnit_Uom != _sellingUnit_Uom)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[SellingUnit_Uom]=@SellingUnit_Uom";
								SqlHelper.AddWithValue(sqlCommand, "@SellingUnit_Uom", SqlDbType.VarChar, SELLINGUNIT_UOM_SIZE, EvalSqlString(false, true, SellingUnit_Uom));
								isUpdated = true;
								first = false;
							}
							
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

							if (!LastChangedDateTime.HasValue)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							if (isUpdated)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								responses.AddResult("Save", response);

								if(!response.IsError)
								{
									Refresh();
								}
							}
							
							PostSave(responses, skipValidation);
						}
					}
					#endregion
					else
					{
						/////////////////////////////////////////////////////////////
						// INSERT
						/////////////////////////////////////////////////////////////
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(responses, skipValidation);
						
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!responses.IsError)
						{
							sqlCommand.CommandText = "INSERT INTO [dbo].[EC_832Color] "
								+"([ProdSeqNum],[SKU],[UPC],[ManufPartNum],[Sln_StyleNum],[Sln_Backing],[Sln_SizeCode],[Sln_ManufStyleNum],[Sln_ManufStyleName],[Pid_StyleName],[Pid_ColorName],[Pid_ColorNum],[PatternRepeat_Qty],[PatternRepeat_Uom],[StdLength_Qty],[StdLength_Uom],[StdWidth_Qty],[StdWidth_Uom],[ActLength_Qty],[ActLength_Uom],[ActWidth_Qty],[ActWidth_Uom],[EffectiveDate],[PendingDate],[DroppedDate],[PrivColor],[PrivColorNum],[ErrorDate],[PromoStartDate],[PromoEndDate],[PatterDrop_Qty],[PatterDrop_UOM],[PatterLength_Qty],[PatterLength_UOM],[PatterWidth_Qty],[PatterWidth_UOM],[RecoveryFee],[RecoveryFeeUOM],[SellingUnit_Qty],[SellingUnit_Uom]) "

								+"VALUES "
								+"(@ProdSeqNum,@SKU,@UPC,@ManufPartNum,@Sln_StyleNum,@Sln_Backing,@Sln_SizeCode,@Sln_ManufStyleNum,@Sln_ManufStyleName,@Pid_StyleName,@Pid_ColorName,@Pid_ColorNum,@PatternRepeat_Qty,@PatternRepeat_Uom,@StdLength_Qty,@StdLength_Uom,@StdWidth_Qty,@StdWidth_Uom,@ActLength_Qty,@ActLength_Uom,@ActWidth_Qty,@ActWidth_Uom,@EffectiveDate,@PendingDate,@DroppedDate,@PrivColor,@PrivColorNum,@ErrorDate,@PromoStartDate,@PromoEndDate,@PatterDrop_Qty,@PatterDrop_UOM,@PatterLength_Qty,@PatterLength_UOM,@PatterWidth_Qty,@PatterWidth_UOM,@RecoveryFee,@RecoveryFeeUOM,@SellingUnit_Qty,@SellingUnit_Uom)";
							
							SqlHelper.AddWithValue(sqlCommand, "@ProdSeqNum", ProdSeqNum);
							SqlHelper.AddWithValue(sqlCommand, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
							SqlHelper.AddWithValue(sqlCommand, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC));
							SqlHelper.AddWithValue(sqlCommand, "@ManufPartNum", SqlDbType.VarChar, MANUFPARTNUM_SIZE, EvalSqlString(false, true, ManufPartNum));
							SqlHelper.AddWithValue(sqlCommand, "@Sln_StyleNum", SqlDbType.VarChar, SLN_STYLENUM_SIZE, EvalSqlString(false, true, Sln_StyleNum));
							SqlHelper.AddWithValue(sqlCommand, "@Sln_Backing", SqlDbType.VarChar, SLN_BACKING_SIZE, EvalSqlString(false, true, Sln_Backing));
							SqlHelper.AddWithValue(sqlCommand, "@Sln_SizeCode", SqlDbType.VarChar, SLN_SIZECODE_SIZE, EvalSqlString(false, true, Sln_SizeCode));
							SqlHelper.AddWithValue(sqlCommand, "@Sln_ManufStyleNum", SqlDbType.VarChar, SLN_MANUFSTYLENUM_SIZE, EvalSqlString(false, true, Sln_ManufStyleNum));
							SqlHelper.AddWithValue(sqlCommand, "@Sln_ManufStyleName", SqlDbType.VarChar, SLN_MANUFSTYLENAME_SIZE, EvalSqlString(false, true, Sln_ManufStyleName));
							SqlHelper.AddWithValue(sqlCommand, "@Pid_StyleName", SqlDbType.VarChar, PID_STYLENAME_SIZE, EvalSqlString(false, true, Pid_StyleName));
							SqlHelper.AddWithValue(sqlCommand, "@Pid_ColorName", SqlDbType.VarChar, PID_COLORNAME_SIZE, EvalSqlString(false, true, Pid_ColorName));
							SqlHelper.AddWithValue(sqlCommand, "@Pid_ColorNum", SqlDbType.VarChar, PID_COLORNUM_SIZE, EvalSqlString(false, true, Pid_ColorNum));
							SqlHelper.AddWithValue(sqlCommand, "@PatternRepeat_Qty", SqlDbType.VarChar, PATTERNREPEAT_QTY_SIZE, EvalSqlString(false, true, PatternRepeat_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@PatternRepeat_Uom", SqlDbType.VarChar, PATTERNREPEAT_UOM_SIZE, EvalSqlString(false, true, PatternRepeat_Uom));
							SqlHelper.AddWithValue(sqlCommand, "@StdLength_Qty", SqlDbType.VarChar, STDLENGTH_QTY_SIZE, EvalSqlString(false, true, StdLength_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@StdLength_Uom", SqlDbType.VarChar, STDLENGTH_UOM_SIZE, EvalSqlString(false, true, StdLength_Uom));
							SqlHelper.AddWithValue(sqlCommand, "@StdWidth_Qty", SqlDbType.VarChar, STDWIDTH_QTY_SIZE, EvalSqlString(false, true, StdWidth_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@StdWidth_Uom", SqlDbType.VarChar, STDWIDTH_UOM_SIZE, EvalSqlString(false, true, StdWidth_Uom));
							SqlHelper.AddWithValue(sqlCommand, "@ActLength_Qty", SqlDbType.VarChar, ACTLENGTH_QTY_SIZE, EvalSqlString(false, true, ActLength_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@ActLength_Uom", SqlDbType.VarChar, ACTLENGTH_UOM_SIZE, EvalSqlString(false, true, ActLength_Uom));
							SqlHelper.AddWithValue(sqlCommand, "@ActWidth_Qty", SqlDbType.VarChar, ACTWIDTH_QTY_SIZE, EvalSqlString(false, true, ActWidth_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@ActWidth_Uom", SqlDbType.VarChar, ACTWIDTH_UOM_SIZE, EvalSqlString(false, true, ActWidth_Uom));
							SqlHelper.AddWithValue(sqlCommand, "@EffectiveDate", EffectiveDate);
							SqlHelper.AddWithValue(sqlCommand, "@PendingDate", PendingDate);
							SqlHelper.AddWithValue(sqlCommand, "@DroppedDate", DroppedDate);
							SqlHelper.AddWithValue(sqlCommand, "@PrivColor", SqlDbType.VarChar, PRIVCOLOR_SIZE, EvalSqlString(false, true, PrivColor));
							SqlHelper.AddWithValue(sqlCommand, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum));
							SqlHelper.AddWithValue(sqlCommand, "@ErrorDate", ErrorDate);
							SqlHelper.AddWithValue(sqlCommand, "@PromoStartDate", PromoStartDate);
							SqlHelper.AddWithValue(sqlCommand, "@PromoEndDate", PromoEndDate);
							SqlHelper.AddWithValue(sqlCommand, "@PatterDrop_Qty", SqlDbType.VarChar, PATTERDROP_QTY_SIZE, EvalSqlString(false, true, PatterDrop_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@PatterDrop_UOM", SqlDbType.VarChar, PATTERDROP_UOM_SIZE, EvalSqlString(false, true, PatterDrop_UOM));
							SqlHelper.AddWithValue(sqlCommand, "@PatterLength_Qty", SqlDbType.VarChar, PATTERLENGTH_QTY_SIZE, EvalSqlString(false, true, PatterLength_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@PatterLength_UOM", SqlDbType.VarChar, PATTERLENGTH_UOM_SIZE, EvalSqlString(false, true, PatterLength_UOM));
							SqlHelper.AddWithValue(sqlCommand, "@PatterWidth_Qty", SqlDbType.VarChar, PATTERWIDTH_QTY_SIZE, EvalSqlString(false, true, PatterWidth_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@PatterWidth_UOM", SqlDbType.VarChar, PATTERWIDTH_UOM_SIZE, EvalSqlString(false, true, PatterWidth_UOM));
							SqlHelper.AddWithValue(sqlCommand, "@RecoveryFee", RecoveryFee);
							SqlHelper.AddWithValue(sqlCommand, "@RecoveryFeeUOM", SqlDbType.VarChar, RECOVERYFEEUOM_SIZE, EvalSqlString(false, true, RecoveryFeeUOM));
							SqlHelper.AddWithValue(sqlCommand, "@SellingUnit_Qty", SqlDbType.VarChar, SELLINGUNIT_QTY_SIZE, EvalSqlString(false, true, SellingUnit_Qty));
							SqlHelper.AddWithValue(sqlCommand, "@SellingUnit_Uom", SqlDbType.VarChar, SELLINGUNIT_UOM_SIZE, EvalSqlString(false, true, SellingUnit_Uom));
							
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							responses.AddResult("Save", response);

							if(!response.IsError)
							{
								SeqNum = response.Identity;
								Refresh();
							}
							
							PostSave(responses, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// ****************************** LOG THE ERROR ******************************
				LOG.Error(ex);
				if (responses == null)
				{
					responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				responses.AddResult("Save", ex);
			}
			return responses;
		}
		#endregion

		#region Refresh method
		/// <summary>
		/// Reset all values back to whatever was returned from a fresh SELECT query from the database 
		/// (i.e. Undo any local changes)
		/// </summary>
		/// <returns>True if we read a record from the database. False indicates an error condition OR
		/// the record was deleted</returns>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if(rs.Read())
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
		#endregion

		#region Static GET Methods
		/// <summary>
		/// Load an existing EC_832Color object from the database
		/// </summary>
		/// <param name="SeqNum">EC_832Color.SeqNum</param>
		/// <returns>Populated EC_832Color object (or null if it was not found)</returns>
		public static EC_832Color Get(int SeqNum)
		{
			EC_832Color outec_832color = null;
			try
			{

				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if(rs.Read())
						{
							outec_832color = new EC_832Color(rs);
						}
					}
				}

			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				outec_832color = null;
			}
			return outec_832color;
		}

		/// <summary>
		/// Load a collection of EC_832Color objects from the database
		/// </summary>
		/// <param name="SeqNum">List of EC_832Color.SeqNum values to fetch</param>
		/// <returns>List of populated EC_832Color objects</returns>
		public static List<EC_832Color> Get(List<int> SeqNum)
		{
			List<EC_832Color> ec_832colors = new List<EC_832Color>();
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";

					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum);

					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while(rs.Read())
						{
							ec_832colors.Add(new EC_832Color(rs));
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				ec_832colors = new List<EC_832Color>();
			}
			return ec_832colors;
		}
		#endregion

		#region Override Object Methods
		/// <summary>
		/// Reset all values back to our cached values, discarding any changes
		/// you may have made to those values since the last time we loaded from the database 
		/// (or called Refresh())
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			SKU = _sKU;
			UPC = _uPC;
			ManufPartNum = _manufPartNum;
			Sln_StyleNum = _sln_StyleNum;
			Sln_Backing = _sln_Backing;
			Sln_SizeCode = _sln_SizeCode;
			Sln_ManufStyleNum = _sln_ManufStyleNum;
			Sln_ManufStyleName = _sln_ManufStyleName;
			Pid_StyleName = _pid_StyleName;
			Pid_ColorName = _pid_ColorName;
			Pid_ColorNum = _pid_ColorNum;
			PatternRepeat_Qty = _patternRepeat_Qty;
			PatternRepeat_Uom = _patternRepeat_Uom;
			StdLength_Qty = _stdLength_Qty;
			StdLength_Uom = _stdLength_Uom;
			StdWidth_Qty = _stdWidth_Qty;
			StdWidth_Uom = _stdWidth_Uom;
			ActLength_Qty = _actLength_Qty;
			ActLength_Uom = _actLength_Uom;
			ActWidth_Qty = _actWidth_Qty;
			ActWidth_Uom = _actWidth_Uom;
			EffectiveDate = _effectiveDate;
			PendingDate = _pendingDate;
			DroppedDate = _droppedDate;
			PrivColor = _privColor;
			PrivColorNum = _privColorNum;
			ErrorDate = _errorDate;
			PromoStartDate = _promoStartDate;
			PromoEndDate = _promoEndDate;
			PatterDrop_Qty = _patterDrop_Qty;
			PatterDrop_UOM = _patterDrop_UOM;
			PatterLength_Qty = _patterLength_Qty;
			PatterLength_UOM = _patterLength_UOM;
			PatterWidth_Qty = _patterWidth_Qty;
			PatterWidth_UOM = _patterWidth_UOM;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			RecoveryFee = _recoveryFee;
			RecoveryFeeUOM = _recoveryFeeUOM;
			SellingUnit_Qty = _sellingUnit_Qty;
			SellingUnit_Uom = _sellingUnit_Uom;
		}

		/// <summary>
		/// Delete the corresponding row from EC_832Color
		/// </summary>
		/// <returns>The status of this operation both as a user-friendly message and as an error code we can check against</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responses.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!responses.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[EC_832Color] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						responses.AddResult("Delete", response);
						
						PostDelete(responses);

						if(!response.IsError)
						{
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				responses.AddResult("Delete", ex);
			}
			return responses;
		}

		/// <summary>Text representation of this object</summary>
		public override string ToString()
		{
			return "EC_832Color";
		}

		/// <summary>Equals Implementation for a single object</summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is EC_832Color && ((EC_832Color)obj).SeqNum == SeqNum;
		}

		/// <summary>GetHashCode Implementation for a single object</summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Check if exists with sku in table.
		/// </summary>
		/// <param name="sku">sku</param>
		/// <returns>True if exists</returns>
		public static bool SkuExist(string sku)
		{
			bool outBool = false;
			try
			{
				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = "Select Count(*) from EC_832Color with (NoLock) WHERE [SKU]=@sku";
					SqlHelper.AddWithValue(sqlCommand, "@sku", sku);
					int rowCount = SqlHelper.ExecuteScalar<int>(sqlCommand, 0);
					if(rowCount > 0)
					{
						outBool = true;
					}
				}

			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				outBool = false;
			}
			return outBool;
		}

		/// <summary>
		/// Return all EC832Color list matching with the given ProductSeqNum
		/// </summary>
		/// <param name="ec832ProductSeqNum">EC_832Color.ProdSeqNum</param>
		/// <returns>List of EC832Color</returns>
		public static List<EC_832Color> GetWith832ProductSeqNum(int ec832ProductSeqNum)
		{
			List<EC_832Color> ec_832colors = new List<EC_832Color>();
			try
			{

				using(SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [ProdSeqNum]=@ProdSeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@ProdSeqNum", ec832ProductSeqNum);

					using(SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while(rs.Read())
						{
							ec_832colors.Add(new EC_832Color(rs));
						}
					}
				}

			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				ec_832colors = null;
			}
			return ec_832colors;
		}

		/// <summary>
		/// Conversion of a EC_832Color to a ColorDesc. Not available; always returns null.
		/// </summary>
		/// <param name="ec832Color">EC_832Color to convert</param>
		/// <returns>Always null</returns>
		public static ColorDesc ConvertEC382ColorToColorDesc(EC_832Color ec832Color)
		{
			return null;
		}

		/// <summary>
		/// Copy From Parent.RecoveryFee to EC_832Color.RecoveryFee for Roll good if there is nothing in Product color
		/// </summary>
		public static void CopyRecoverFeeForRollGoods()
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "UPDATE EC_832Color "
					+ "SET [RecoveryFee] = B.[RecoveryFee] "
					+ "FROM EC_832Color A WITH (NOLOCK) "
					+ "LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) "
					+ "ON (A.[ProdSeqNum] = B.[SeqNum]) "
					+ "WHERE A.[RecoveryFee] = 0 "
					+ "AND B.[RecoveryFee] <> 0 "
					+ "AND dbo.InvType([PrCode]) = @Roll " ;
				SqlHelper.AddWithValue(cmd, "@Roll", "R");

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Copy From Parent.RecoveryFee to EC_832Color.RecoveryFee for Item if the UOMs match and there is nothing in EC_832Color
		/// </summary>
		public static void CopyRecoveryFeeForItemsWithMatchingUOM()
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "UPDATE EC_832Color "
					+ " SET [RecoveryFee] = B.[RecoveryFee], "
					+ " [RecoveryFeeUOM] = B.[RecoveryFeeUOM] "
					+ "FROM EC_832Color A WITH (NOLOCK) "
					+ "LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) "
					+ "ON (A.[ProdSeqNum] = B.[SeqNum]) "
					+ "WHERE A.[RecoveryFee] = 0 "
					+ "AND B.[RecoveryFee] <> 0 "
					+ "AND dbo.InvType([PrCode]) = @Item "
					+ "AND B.[SellingUnit_Uom] = B.[RecoveryFeeUOM] " ;
				SqlHelper.AddWithValue(cmd, "@Item", "I");

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Copy From Parent.RecoveryFee to EC_832Color.RecoveryFee for Item and convert SF to SY (RecoveryUOM*9 => SellingUnitUOM) if there is nothing in EC_832Color 
		/// and the parent's is both not empty and equals to SF
		/// </summary>
		public static void CopyRecoveryFeeForItemsConvertSFToSY()
		{
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "UPDATE EC_832Color "
					+ " SET [RecoveryFee] = B.[RecoveryFee] * 9 "
					+ "FROM EC_832Color A WITH (NOLOCK) "
					+ "LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) "
					+ "ON (A.[ProdSeqNum] = B.[SeqNum]) "
					+ "WHERE A.[RecoveryFee] = 0 "
					+ "AND B.[RecoveryFee] <> 0 "
					+ "AND dbo.InvType([PrCode]) = @Item "
					+ "AND B.[RecoveryFeeUOM] = @SF " ;
				SqlHelper.AddWithValue(cmd, "@Item", "I");
				SqlHelper.AddWithValue(cmd, "@SF", "SF");

				cmd.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
