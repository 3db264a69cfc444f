/*
 * Maps rows of the EC_832ProdCost table to objects and writes them back, using SqlCommand objects
 * taken from DbLogon. Each column is held twice: a public property that callers edit, and a
 * private cached field that records the value last read from or written to the database. Init
 * fills both from a reader whose column order is fixed by BASE_QUERY. Save compares each property
 * with its cache and UPDATEs only the changed columns, or INSERTs when SeqNum is 0, then calls
 * Refresh so both copies match the stored row. Static members read rows by key or by ProdSeqNum
 * and run two bulk DELETEs that prune rows by their UOM value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
	public class EC_832ProdCost : AbstractModel
	{
		#region Cached Values

		/// <summary>
		/// Cached copies of the values last loaded or saved. Save compares each property with its
		/// field here to decide which columns go into the UPDATE, and ResetFromCached copies these
		/// values back into the properties.
		/// </summary>
		private int _seqNum;
		private int _prodSeqNum;
		private String _priceCode;
		private float _unitPrice;
		private String _quantity;
		private String _uOM;
		private String _basisUnitCode;
		private Date _promoStartDate;
		private Date _promoEndDate;
		private String _fOB;
		private float _rebateDollarAmt;
		private String _rebatePercent;
		private float _marginDollarAmt;
		private String _marginPercent;
		private String _conditionalVal;
		private Date _effectiveDate;
		private Date _pendingDate;
		private Date _droppedeDate;
		private Date _errorDate;
		private String _conversion;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Constants
		/// <summary>
		/// The read, Save, Refresh and Delete methods log any exception they catch here and then
		/// report it through their return value rather than rethrowing it.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_832ProdCost).FullName);

		// Physical Characteristics
		
		public static readonly String TABLE = "EC_832ProdCost";
		/// <summary>
		/// These names mirror the columns in BASE_QUERY. Init reads by ordinal position in that
		/// query, not by these names, so changing the query's column order also means changing
		/// Init's indexes.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_ProdSeqNum = "ProdSeqNum";
		public static readonly String CN_PriceCode = "PriceCode";
		public static readonly String CN_UnitPrice = "UnitPrice";
		public static readonly String CN_Quantity = "Quantity";
		public static readonly String CN_UOM = "UOM";
		public static readonly String CN_BasisUnitCode = "BasisUnitCode";
		public static readonly String CN_PromoStartDate = "PromoStartDate";
		public static readonly String CN_PromoEndDate = "PromoEndDate";
		public static readonly String CN_FOB = "FOB";
		public static readonly String CN_RebateDollarAmt = "RebateDollarAmt";
		public static readonly String CN_RebatePercent = "RebatePercent";
		public static readonly String CN_MarginDollarAmt = "MarginDollarAmt";
		public static readonly String CN_MarginPercent = "MarginPercent";
		public static readonly String CN_ConditionalVal = "ConditionalVal";
		public static readonly String CN_EffectiveDate = "EffectiveDate";
		public static readonly String CN_PendingDate = "PendingDate";
		public static readonly String CN_DroppedeDate = "DroppedeDate";
		public static readonly String CN_ErrorDate = "ErrorDate";
		public static readonly String CN_Conversion = "Conversion";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		// Column Size Constants

		public static readonly int PRICECODE_SIZE = 3;

		/// <summary>
		/// Each *_SIZE value becomes the length of the VarChar parameter that Save sends for the
		/// matching string column, for example 2 for UOM and 80 for FOB.
		/// </summary>
		public static readonly int QUANTITY_SIZE = 15;

		public static readonly int UOM_SIZE = 2;

		public static readonly int BASISUNITCODE_SIZE = 2;

		public static readonly int PROMOSTARTDATE_SIZE = 8;

		public static readonly int PROMOENDDATE_SIZE = 8;

		public static readonly int FOB_SIZE = 80;

		public static readonly int REBATEPERCENT_SIZE = 6;

		public static readonly int MARGINPERCENT_SIZE = 6;

		public static readonly int CONDITIONALVAL_SIZE = 4;

		public static readonly int EFFECTIVEDATE_SIZE = 8;

		public static readonly int PENDINGDATE_SIZE = 8;

		public static readonly int DROPPEDEDATE_SIZE = 8;

		public static readonly int ERRORDATE_SIZE = 8;

		public static readonly int CONVERSION_SIZE = 2;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Flags
		
		public Zenlavo.Model.Flags.ElementId236 PriceCodeType
		{
			// Reads PriceCode through ElementId236Helper. The setter writes only the PriceCode
			// property, not _priceCode, so a value assigned here is a pending change that the next
			// Save of an existing row writes.
			get
			{
				return Zenlavo.Model.Flags.ElementId236Helper.Get(this.PriceCode);
			}
			set
			{
				this.PriceCode = Zenlavo.Model.Flags.ElementId236Helper.Get(value);
			}
		}
		
		public Zenlavo.Model.Flags.fcB2BUOMType UOMType
		{
			// UOMType and BasisUnitCodeType both convert through fcB2BUOMHelper, so the two string
			// columns share one set of codes. As with PriceCodeType, assigning here changes only
			// the property and is saved as an edit.
			get
			{
				return Zenlavo.Model.Flags.fcB2BUOMHelper.Get(this.UOM);
			}
			set
			{
				this.UOM = Zenlavo.Model.Flags.fcB2BUOMHelper.Get(value);
			}
		}
		
		public Zenlavo.Model.Flags.fcB2BUOMType BasisUnitCodeType
		{
			// Same conversion as UOMType, applied to BasisUnitCode.
			get
			{
				return Zenlavo.Model.Flags.fcB2BUOMHelper.Get(this.BasisUnitCode);
			}
			set
			{
				this.BasisUnitCode = Zenlavo.Model.Flags.fcB2BUOMHelper.Get(value);
			}
		}
		
		#endregion

		// Queries

		internal static string BASE_QUERY   = "SELECT [EC_832ProdCost].[SeqNum],[EC_832ProdCost].[ProdSeqNum],[EC_832ProdCost].[PriceCode],[EC_832ProdCost].[UnitPrice],[EC_832ProdCost].[Quantity],[EC_832ProdCost].[UOM],[EC_832ProdCost].[BasisUnitCode],[EC_832ProdCost].[PromoStartDate],[EC_832ProdCost].[PromoEndDate],[EC_832ProdCost].[FOB],[EC_832ProdCost].[RebateDollarAmt],[EC_832ProdCost].[RebatePercent],[EC_832ProdCost].[MarginDollarAmt],[EC_832ProdCost].[MarginPercent],[EC_832ProdCost].[ConditionalVal],[EC_832ProdCost].[EffectiveDate],[EC_832ProdCost].[PendingDate],[EC_832ProdCost].[DroppedeDate],[EC_832ProdCost].[ErrorDate],[EC_832ProdCost].[Conversion],[EC_832ProdCost].[InsertedBy],[EC_832ProdCost].[InsertedDateTime],[EC_832ProdCost].[LastChangedBy],[EC_832ProdCost].[LastChangedDateTime] FROM [dbo].[EC_832ProdCost] WITH(NOLOCK) ";
		/// <summary>
		/// Returns every row whose ProdSeqNum equals the argument, in whatever order the server
		/// returns them, since BASE_QUERY has no ORDER BY. Any exception is logged and replaced by
		/// an empty list, so a caller cannot tell a failed query from a ProdSeqNum with no rows.
		/// </summary>
		public static List<EC_832ProdCost> GetWith832ProductSeqNum(int ec832ProductSeqNum)
		{
			List<EC_832ProdCost> ret = new List<EC_832ProdCost>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so appending WHERE directly still yields valid
					// SQL.
					cmd.CommandText = BASE_QUERY + "WHERE [ProdSeqNum]=@ProdSeqNum";
					SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ec832ProductSeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row goes through the internal reader constructor, which fills
							// both the properties and the caches, so the returned objects start
							// with no pending changes.
							ret.Add(new EC_832ProdCost(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Rows added before the failure are discarded, so the caller gets an empty list
				// rather than a partial one.
				ret = new List<EC_832ProdCost>();
			}
			return ret;
		}
		/// <summary>
		/// Runs two DELETE statements in order on one command with no try/catch, so a database
		/// error reaches the caller. If the error comes from the second statement, the first
		/// statement's deletes have already been executed by then.
		/// </summary>
		public static void CleanUpPalletandCartonCost()
		{
		    using (SqlCommand cmd = DbLogon.SqlCommand)
		    {
				// Deletes rows whose joined EC_832Product row has a non-empty SellingUnit_Uom that
				// differs from the row's UOM, unless that product's SenderID is one of the two
				// listed values. Although the join is LEFT OUTER, rows with no matching product
				// are kept: their B columns are NULL, so the WHERE comparisons are not true.
				// Example: a product with SellingUnit_Uom 'CA' and rows with UOM 'CA' and 'EA'
				// loses only the 'EA' row.
				cmd.CommandText = "DELETE FROM EC_832ProdCost WHERE [SeqNum] IN (SELECT A.[SeqNum] FROM EC_832ProdCost A WITH (NOLOCK) LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (B.[SeqNum] = A.[ProdSeqNum]) WHERE B.[SellingUnit_Uom] <> '' AND B.[SellingUnit_Uom] <> A.[UOM] AND (B.[SenderID] <> '120930102100C' AND B.[SenderID] <> '0004236900000'))";
				cmd.ExecuteNonQuery();

				// Finds each ProdSeqNum that has more than one row, at least one row with a UOM in
				// the first list and at least one with a UOM in the second list, then deletes that
				// product's rows whose UOM is not in the second list. Example: a product with rows
				// 'PK' and 'EA' loses the 'PK' row, while rows 'PK' and 'BX' are left alone
				// because neither is in the second list. Because this runs after the first DELETE,
				// it sees only the rows that statement left.
				cmd.CommandText = "DELETE FROM EC_832ProdCost WHERE [ProdSeqNum] IN (      SELECT DISTINCT([ProdSeqNum]) 	   FROM EC_832ProdCost WITH (NOLOCK)     WHERE [ProdSeqNum] IN ( 	       SELECT DISTINCT([ProdSeqNum])         FROM EC_832ProdCost WITH (NOLOCK)         WHERE [ProdSeqNum] IN ( 			       SELECT DISTINCT([ProdSeqNum]) 			       FROM EC_832ProdCost WITH (NOLOCK)             WHERE [UOM] IN ('BG','BX','CA','CT','PA','PK','PL','ST','TC'))         GROUP BY [ProdSeqNum]         HAVING COUNT([ProdSeqNum]) > 1)     AND [UOM] IN ('EA','LB','LF','RL','SF','SY')) AND [UOM] NOT IN ('EA','LB','LF','RL','SF','SY') ";
				cmd.ExecuteNonQuery();
			}
		}
		#region Constructors
		
		/// <summary>
		/// Creates an unsaved record: SeqNum 0 makes ExistsInDatabase false, and because each
		/// cached field equals its property, no column counts as changed. This is the only place
		/// that passes true to AddOnInit; the other constructors call this one first and then pass
		/// false.
		/// </summary>
		public EC_832ProdCost()
		{
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			PriceCode = _priceCode = "";
			UnitPrice = _unitPrice = 0.0F;
			Quantity = _quantity = "";
			UOM = _uOM = "";
			BasisUnitCode = _basisUnitCode = "";
			PromoStartDate = _promoStartDate = null;
			PromoEndDate = _promoEndDate = null;
			FOB = _fOB = "";
			RebateDollarAmt = _rebateDollarAmt = 0.0F;
			RebatePercent = _rebatePercent = "";
			MarginDollarAmt = _marginDollarAmt = 0.0F;
			MarginPercent = _marginPercent = "";
			ConditionalVal = _conditionalVal = "";
			EffectiveDate = _effectiveDate = null;
			PendingDate = _pendingDate = null;
			DroppedeDate = _droppedeDate = null;
			ErrorDate = _errorDate = null;
			Conversion = _conversion = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copies every column from the source into both property and cache. With clearPrimaryKey
		/// left true, SeqNum stays 0, so Save on the copy inserts a new row. With false, the copy
		/// keeps the source's key; because the caches are set to the source's current property
		/// values, the copy shows no pending changes even if the source had unsaved edits. A null
		/// source leaves the defaults from this() and skips AddOnInit(false).
		/// </summary>
		public EC_832ProdCost(EC_832ProdCost ec_832prodcost, bool clearPrimaryKey = true) : this()
		{
			if (ec_832prodcost != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = ec_832prodcost.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = ec_832prodcost.ProdSeqNum;
				PriceCode = _priceCode = ec_832prodcost.PriceCode;
				UnitPrice = _unitPrice = ec_832prodcost.UnitPrice;
				Quantity = _quantity = ec_832prodcost.Quantity;
				UOM = _uOM = ec_832prodcost.UOM;
				BasisUnitCode = _basisUnitCode = ec_832prodcost.BasisUnitCode;
				PromoStartDate = _promoStartDate = ec_832prodcost.PromoStartDate;
				PromoEndDate = _promoEndDate = ec_832prodcost.PromoEndDate;
				FOB = _fOB = ec_832prodcost.FOB;
				RebateDollarAmt = _rebateDollarAmt = ec_832prodcost.RebateDollarAmt;
				RebatePercent = _rebatePercent = ec_832prodcost.RebatePercent;
				MarginDollarAmt = _marginDollarAmt = ec_832prodcost.MarginDollarAmt;
				MarginPercent = _marginPercent = ec_832prodcost.MarginPercent;
				ConditionalVal = _conditionalVal = ec_832prodcost.ConditionalVal;
				EffectiveDate = _effectiveDate = ec_832prodcost.EffectiveDate;
				PendingDate = _pendingDate = ec_832prodcost.PendingDate;
				DroppedeDate = _droppedeDate = ec_832prodcost.DroppedeDate;
				ErrorDate = _errorDate = ec_832prodcost.ErrorDate;
				Conversion = _conversion = ec_832prodcost.Conversion;
				InsertedBy = _insertedBy = ec_832prodcost.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_832prodcost.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_832prodcost.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_832prodcost.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used by the static readers: this() sets the defaults, then Init overwrites them from the
		/// reader's current row.
		/// </summary>
		internal EC_832ProdCost(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// Reads by ordinal, so indexes 0 to 23 must match the column order in BASE_QUERY. Every
		/// value goes into both property and cache, which is why Refresh leaves the object with no
		/// pending changes. GetInt32, GetString and GetFloat throw on a NULL column, so only the
		/// two DateTime columns, read through SqlHelper.GetNullableDate, may be NULL here. The six
		/// size-8 date columns are read as strings and parsed by Date.DateFromString.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			// EvalStringIgnoreTab is applied before storing, and the cache gets the same result,
			// so the processed text is what Save later compares against.
			PriceCode = _priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			UnitPrice = _unitPrice = rs.GetFloat(3);
			Quantity = _quantity = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			BasisUnitCode = _basisUnitCode = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			PromoStartDate = _promoStartDate = Date.DateFromString(rs.GetString(7));
			PromoEndDate = _promoEndDate = Date.DateFromString(rs.GetString(8));
			FOB = _fOB = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			RebateDollarAmt = _rebateDollarAmt = rs.GetFloat(10);
			RebatePercent = _rebatePercent = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			MarginDollarAmt = _marginDollarAmt = rs.GetFloat(12);
			MarginPercent = _marginPercent = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			ConditionalVal = _conditionalVal = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			EffectiveDate = _effectiveDate = Date.DateFromString(rs.GetString(15));
			PendingDate = _pendingDate = Date.DateFromString(rs.GetString(16));
			DroppedeDate = _droppedeDate = Date.DateFromString(rs.GetString(17));
			ErrorDate = _errorDate = Date.DateFromString(rs.GetString(18));
			Conversion = _conversion = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
		}

		#endregion

		/// <summary>
		/// Copies the source's values into the properties only, leaving SeqNum and all cached
		/// fields alone. Each copied value that differs from its cache therefore becomes a change
		/// that the next Save writes to this object's own row. The audit properties are copied too,
		/// and the source's LastChangedDateTime becomes the value Save checks in its WHERE clause.
		/// AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(EC_832ProdCost ec_832prodcost)
		{
			if(ec_832prodcost != null)
			{
				ProdSeqNum = ec_832prodcost.ProdSeqNum;
				PriceCode = ec_832prodcost.PriceCode;
				UnitPrice = ec_832prodcost.UnitPrice;
				Quantity = ec_832prodcost.Quantity;
				UOM = ec_832prodcost.UOM;
				BasisUnitCode = ec_832prodcost.BasisUnitCode;
				PromoStartDate = ec_832prodcost.PromoStartDate;
				PromoEndDate = ec_832prodcost.PromoEndDate;
				FOB = ec_832prodcost.FOB;
				RebateDollarAmt = ec_832prodcost.RebateDollarAmt;
				RebatePercent = ec_832prodcost.RebatePercent;
				MarginDollarAmt = ec_832prodcost.MarginDollarAmt;
				MarginPercent = ec_832prodcost.MarginPercent;
				ConditionalVal = ec_832prodcost.ConditionalVal;
				EffectiveDate = ec_832prodcost.EffectiveDate;
				PendingDate = ec_832prodcost.PendingDate;
				DroppedeDate = ec_832prodcost.DroppedeDate;
				ErrorDate = ec_832prodcost.ErrorDate;
				Conversion = ec_832prodcost.Conversion;
				InsertedBy = ec_832prodcost.InsertedBy;
				InsertedDateTime = ec_832prodcost.InsertedDateTime;
				LastChangedBy = ec_832prodcost.LastChangedBy;
				LastChangedDateTime = ec_832prodcost.LastChangedDateTime;
			}
			AddOnInit(false);
		}
			
		#region Properties

		/// <summary>
		/// Identity key assigned by the database on insert; 0 means the object is not yet stored.
		/// The internal setter keeps code outside this assembly from changing which row an object
		/// maps to.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		/// <summary>
		/// Links this row to the EC_832Product row with the same SeqNum, as the join in
		/// CleanUpPalletandCartonCost shows; GetWith832ProductSeqNum filters on it.
		/// </summary>
		public int ProdSeqNum
		{
			get;
			set;
		}

		public String PriceCode
		{
			get;
			set;
		}

		public float UnitPrice
		{
			get;
			set;
		}

		public String Quantity
		{
			get;
			set;
		}

		/// <summary>
		/// Both cleanup DELETEs test this column, and UOMType reads and writes it through
		/// fcB2BUOMHelper.
		/// </summary>
		public String UOM
		{
			get;
			set;
		}

		public String BasisUnitCode
		{
			get;
			set;
		}

		public Date PromoStartDate
		{
			get;
			set;
		}

		public Date PromoEndDate
		{
			get;
			set;
		}

		public String FOB
		{
			get;
			set;
		}

		public float RebateDollarAmt
		{
			get;
			set;
		}

		public String RebatePercent
		{
			get;
			set;
		}

		public float MarginDollarAmt
		{
			get;
			set;
		}

		public String MarginPercent
		{
			get;
			set;
		}

		public String ConditionalVal
		{
			get;
			set;
		}

		public Date EffectiveDate
		{
			get;
			set;
		}

		public Date PendingDate
		{
			get;
			set;
		}

		public Date DroppedeDate
		{
			get;
			set;
		}

		public Date ErrorDate
		{
			get;
			set;
		}

		public String Conversion
		{
			get;
			set;
		}

		/// <summary>
		/// The four audit properties are filled only from database reads or by copying another
		/// object. Neither the INSERT nor the UPDATE in Save sends them.
		/// </summary>
		public String InsertedBy
		{
			get;
			internal set;
		}

		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public String LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// Save uses this value as the concurrency check in its UPDATE WHERE clause, so it must
		/// still hold the value last read from the row.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		#endregion

		#region AbstractModel<EC_832ProdCost> Members

		/// <summary>
		/// Any nonzero SeqNum counts as stored; nothing here checks that the row is still present
		/// in the table.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return (SeqNum != 0);
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Identity and name reported to the AbstractModel base. The identity is the key as text,
		/// so an unsaved record gives "0".
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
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
		/// Chooses UPDATE when SeqNum is nonzero and INSERT otherwise. In both paths, PreSave runs
		/// before validation, validation is skipped when skipValidation is true, and the SQL runs
		/// only if the response list holds no error at that point. PostSave runs after the SQL
		/// attempt, or after finding nothing to update. Exceptions are logged and added to the
		/// returned list instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResultList = null;

			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Existing record: UPDATE
					if (ExistsInDatabase)
					{
						// The list is created before PreSave, so PreSave, validation and the SQL
						// result all add to the same list, and its IsError decides whether the SQL
						// runs.
						operationResultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResultList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResultList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!operationResultList.IsError)
						{
							// first decides whether a comma precedes the next assignment, and
							// changed records whether any column differs from its cache. Example:
							// if only UnitPrice and FOB changed, the text becomes UPDATE
							// [dbo].[EC_832ProdCost] SET [UnitPrice]=@UnitPrice,[FOB]=@FOB,
							// followed by the WHERE clause.
							bool first = true;
							bool changed = false;
							cmd.CommandText = "UPDATE [dbo].[EC_832ProdCost] SET ";
							// Each check compares the property with its cached field using !=. For
							// the float columns any difference, however small, counts as a change;
							// strings are compared by value.
							if (this.ProdSeqNum != this._prodSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum); changed = true; first = false;
							}
				
							if (this.PriceCode != this._priceCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceCode]=@PriceCode";
								// String columns are sent as VarChar parameters sized by the
								// matching *_SIZE constant, after EvalSqlString with the same
								// arguments the INSERT branch uses.
								SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, EvalSqlString(false, true, this.PriceCode)); changed = true; first = false;
							}
				
							if (this.UnitPrice != this._unitPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[UnitPrice]=@UnitPrice";
								SqlHelper.AddWithValue(cmd, "@UnitPrice", this.UnitPrice); changed = true; first = false;
							}
				
							if (this.Quantity != this._quantity)
							{
								cmd.CommandText += (first ? "" : ",") + "[Quantity]=@Quantity";
								SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, EvalSqlString(false, true, this.Quantity)); changed = true; first = false;
							}
				
							if (this.UOM != this._uOM)
							{
								cmd.CommandText += (first ? "" : ",") + "[UOM]=@UOM";
								SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.VarChar, UOM_SIZE, EvalSqlString(false, true, this.UOM)); changed = true; first = false;
							}
				
							if (this.BasisUnitCode != this._basisUnitCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[BasisUnitCode]=@BasisUnitCode";
								SqlHelper.AddWithValue(cmd, "@BasisUnitCode", SqlDbType.VarChar, BASISUNITCODE_SIZE, EvalSqlString(false, true, this.BasisUnitCode)); changed = true; first = false;
							}
				
							if (this.PromoStartDate != this._promoStartDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoStartDate]=@PromoStartDate";
								SqlHelper.AddWithValue(cmd, "@PromoStartDate", this.PromoStartDate); changed = true; first = false;
							}
				
							if (this.PromoEndDate != this._promoEndDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoEndDate]=@PromoEndDate";
								SqlHelper.AddWithValue(cmd, "@PromoEndDate", this.PromoEndDate); changed = true; first = false;
							}
				
							if (this.FOB != this._fOB)
							{
								cmd.CommandText += (first ? "" : ",") + "[FOB]=@FOB";
								SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, this.FOB)); changed = true; first = false;
							}
				
							if (this.RebateDollarAmt != this._rebateDollarAmt)
							{
								cmd.CommandText += (first ? "" : ",") + "[RebateDollarAmt]=@RebateDollarAmt";
								SqlHelper.AddWithValue(cmd, "@RebateDollarAmt", this.RebateDollarAmt); changed = true; first = false;
							}
				
							if (this.RebatePercent != this._rebatePercent)
							{
								cmd.CommandText += (first ? "" : ",") + "[RebatePercent]=@RebatePercent";
								SqlHelper.AddWithValue(cmd, "@RebatePercent", SqlDbType.VarChar, REBATEPERCENT_SIZE, EvalSqlString(false, true, this.RebatePercent)); changed = true; first = false;
							}
				
							if (this.MarginDollarAmt != this._marginDollarAmt)
							{
								cmd.CommandText += (first ? "" : ",") + "[MarginDollarAmt]=@MarginDollarAmt";
								SqlHelper.AddWithValue(cmd, "@MarginDollarAmt", this.MarginDollarAmt); changed = true; first = false;
							}
				
							if (this.MarginPercent != this._marginPercent)
							{
								cmd.CommandText += (first ? "" : ",") + "[MarginPercent]=@MarginPercent";
								SqlHelper.AddWithValue(cmd, "@MarginPercent", SqlDbType.VarChar, MARGINPERCENT_SIZE, EvalSqlString(false, true, this.MarginPercent)); changed = true; first = false;
							}
				
							if (this.ConditionalVal != this._conditionalVal)
							{
								cmd.CommandText += (first ? "" : ",") + "[ConditionalVal]=@ConditionalVal";
								SqlHelper.AddWithValue(cmd, "@ConditionalVal", SqlDbType.VarChar, CONDITIONALVAL_SIZE, EvalSqlString(false, true, this.ConditionalVal)); changed = true; first = false;
							}
				
							if (this.EffectiveDate != this._effectiveDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[EffectiveDate]=@EffectiveDate";
								SqlHelper.AddWithValue(cmd, "@EffectiveDate", this.EffectiveDate); changed = true; first = false;
							}
				
							if (this.PendingDate != this._pendingDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PendingDate]=@PendingDate";
								SqlHelper.AddWithValue(cmd, "@PendingDate", this.PendingDate); changed = true; first = false;
							}
				
							if (this.DroppedeDate != this._droppedeDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[DroppedeDate]=@DroppedeDate";
								SqlHelper.AddWithValue(cmd, "@DroppedeDate", this.DroppedeDate); changed = true; first = false;
							}
				
							if (this.ErrorDate != this._errorDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[ErrorDate]=@ErrorDate";
								SqlHelper.AddWithValue(cmd, "@ErrorDate", this.ErrorDate); changed = true; first = false;
							}
				
							if (this.Conversion != this._conversion)
							{
								cmd.CommandText += (first ? "" : ",") + "[Conversion]=@Conversion";
								SqlHelper.AddWithValue(cmd, "@Conversion", SqlDbType.VarChar, CONVERSION_SIZE, EvalSqlString(false, true, this.Conversion)); changed = true; first = false;
							}

							// Where Key
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The key is paired with LastChangedDateTime, so the UPDATE matches no
							// row if the stored timestamp differs from the one this object last
							// read. A null timestamp is tested with IS NULL, because an =
							// comparison with NULL is not true in SQL.
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// If Last Changed Date hasn't changed then don't update the record
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							
							// Only Execute Query if something Changed
							if (changed)
							{
								// Runs only when some column changed; with no changes the text,
								// which would hold SET with no assignments, is never executed and
								// no round trip is made.
								SqlResponse sqlResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResultList.AddResult("Save", sqlResult);
								if (!sqlResult.IsError)
								{
									// Reloads the row so the caches take the saved values and the
									// next Save sees no changes. If this reload fails, the caches
									// still hold the pre-save values, so a later Save treats the
									// same columns as changed again.
									Refresh();
								}
							}
							PostSave(operationResultList, skipValidation);
						}
					}
					else
					{
						operationResultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResultList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResultList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!operationResultList.IsError)
						{
							// Sends the 19 data columns; SeqNum and the four audit columns are not
							// listed, and Refresh afterwards reads back whatever the table then
							// holds for them.
							cmd.CommandText = "INSERT INTO [dbo].[EC_832ProdCost] ([ProdSeqNum],[PriceCode],[UnitPrice],[Quantity],[UOM],[BasisUnitCode],[PromoStartDate],[PromoEndDate],[FOB],[RebateDollarAmt],[RebatePercent],[MarginDollarAmt],[MarginPercent],[ConditionalVal],[EffectiveDate],[PendingDate],[DroppedeDate],[ErrorDate],[Conversion]) VALUES (@ProdSeqNum,@PriceCode,@UnitPrice,@Quantity,@UOM,@BasisUnitCode,@PromoStartDate,@PromoEndDate,@FOB,@RebateDollarAmt,@RebatePercent,@MarginDollarAmt,@MarginPercent,@ConditionalVal,@EffectiveDate,@PendingDate,@DroppedeDate,@ErrorDate,@Conversion)";
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", this.ProdSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, EvalSqlString(false, true, this.PriceCode));
							SqlHelper.AddWithValue(cmd, "@UnitPrice", this.UnitPrice);
							SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, EvalSqlString(false, true, this.Quantity));
							SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.VarChar, UOM_SIZE, EvalSqlString(false, true, this.UOM));
							SqlHelper.AddWithValue(cmd, "@BasisUnitCode", SqlDbType.VarChar, BASISUNITCODE_SIZE, EvalSqlString(false, true, this.BasisUnitCode));
							SqlHelper.AddWithValue(cmd, "@PromoStartDate", this.PromoStartDate);
							SqlHelper.AddWithValue(cmd, "@PromoEndDate", this.PromoEndDate);
							SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, this.FOB));
							SqlHelper.AddWithValue(cmd, "@RebateDollarAmt", this.RebateDollarAmt);
							SqlHelper.AddWithValue(cmd, "@RebatePercent", SqlDbType.VarChar, REBATEPERCENT_SIZE, EvalSqlString(false, true, this.RebatePercent));
							SqlHelper.AddWithValue(cmd, "@MarginDollarAmt", this.MarginDollarAmt);
							SqlHelper.AddWithValue(cmd, "@MarginPercent", SqlDbType.VarChar, MARGINPERCENT_SIZE, EvalSqlString(false, true, this.MarginPercent));
							SqlHelper.AddWithValue(cmd, "@ConditionalVal", SqlDbType.VarChar, CONDITIONALVAL_SIZE, EvalSqlString(false, true, this.ConditionalVal));
							SqlHelper.AddWithValue(cmd, "@EffectiveDate", this.EffectiveDate);
							SqlHelper.AddWithValue(cmd, "@PendingDate", this.PendingDate);
							SqlHelper.AddWithValue(cmd, "@DroppedeDate", this.DroppedeDate);
							SqlHelper.AddWithValue(cmd, "@ErrorDate", this.ErrorDate);
							SqlHelper.AddWithValue(cmd, "@Conversion", SqlDbType.VarChar, CONVERSION_SIZE, EvalSqlString(false, true, this.Conversion));
							// The helper's Identity becomes SeqNum before Refresh, so the reload
							// can find the new row by key. From then on ExistsInDatabase is true,
							// and the next Save updates that row.
							SqlResponse sqlResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResultList.AddResult("Save", sqlResult);
							if (!sqlResult.IsError)
							{
								SeqNum = sqlResult.Identity;
								Refresh();
							}
							PostSave(operationResultList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The list is still null if the exception came before either branch created it,
				// for example from DbLogon.SqlCommand. One is built here so the caller receives a
				// list carrying the error.
				if (operationResultList == null)
				{
					operationResultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResultList.AddResult("Save", e);
			}
			return operationResultList;
		}

		/// <summary>
		/// Re-reads the row for the current SeqNum and, through Init, overwrites both properties
		/// and caches, discarding unsaved edits. Returns false when no row has that key, leaving
		/// the object unchanged, or when an exception is caught and logged.
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns null both when no row has the key and when the query throws, so null alone does
		/// not say which happened.
		/// </summary>
		public static EC_832ProdCost Get(int SeqNum)
		{
			EC_832ProdCost ret = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new EC_832ProdCost(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// The WHERE clause is completed by SqlHelper.AddSqlInClause over the given keys. Rows come
		/// back in server order, not list order; keys with no row are simply absent; any exception
		/// yields an empty list.
		/// </summary>
		public static List<EC_832ProdCost> Get(List<int>SeqNum)
		{
			List<EC_832ProdCost> ret = new List<EC_832ProdCost>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new EC_832ProdCost(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = new List<EC_832ProdCost>();
			}
			return ret;
		}

		/// <summary>
		/// Reset all of the modified values within this model to their original values from the cache.
		/// </summary>
		public void ResetFromCached()
		{
			// Restoring SeqNum along with the data columns means ExistsInDatabase also reverts to
			// its state at the last load or save.
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			PriceCode = _priceCode;
			UnitPrice = _unitPrice;
			Quantity = _quantity;
			UOM = _uOM;
			BasisUnitCode = _basisUnitCode;
			PromoStartDate = _promoStartDate;
			PromoEndDate = _promoEndDate;
			FOB = _fOB;
			RebateDollarAmt = _rebateDollarAmt;
			RebatePercent = _rebatePercent;
			MarginDollarAmt = _marginDollarAmt;
			MarginPercent = _marginPercent;
			ConditionalVal = _conditionalVal;
			EffectiveDate = _effectiveDate;
			PendingDate = _pendingDate;
			DroppedeDate = _droppedeDate;
			ErrorDate = _errorDate;
			Conversion = _conversion;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike the UPDATE in Save, this DELETE matches on SeqNum alone, with no
		/// LastChangedDateTime condition.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						operationResultList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResultList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[EC_832ProdCost] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResultList.AddResult("Delete", sqlResult);
						// PostDelete runs whether or not the SQL reported an error, and before the
						// key is cleared below.
						PostDelete(operationResultList);
						if (!sqlResult.IsError)
						{
							// On success, the key and audit fields are cleared in both copies,
							// making the object a new record again. The data columns keep their
							// values, so a later Save inserts them as a fresh row with a new
							// SeqNum.
							this.SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResultList.AddResult("Delete", e);
			}
			return operationResultList;
		}

		#endregion

		#region AbstractModel<EC_832ProdCost> Object Members

		public override String ToString()
		{
			// Returns the table name for every instance, without any column values.
			return "EC_832ProdCost";
		}

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current System.Object.
		/// </summary>
		/// <param name="obj">The System.Object to compare with the current System.Object.</param>
		public override bool Equals(object obj)
		{
			// Equality rests on SeqNum alone, so any two unsaved objects, both with SeqNum 0, are
			// equal whatever their data.
			return obj != null
				&& obj is EC_832ProdCost
				&& ((EC_832ProdCost)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode()
		{
			// Matches Equals by hashing only SeqNum, so the value changes when Save assigns an
			// identity or Delete resets the key to 0.
			return this.SeqNum.GetHashCode();
		}
		#endregion
	}
}
