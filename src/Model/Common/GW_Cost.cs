/*
 * Maps one row of the GW_Cost table onto an object and loads, inserts, updates and deletes that
 * row with parameterized SQL. Each column has a public property plus a private cached copy that
 * holds the value last read from or written to the database. Constructors, Init and Delete set
 * both, while callers change only the property. Save compares each property with its cached copy
 * to build an UPDATE naming just the changed columns, guarded by SeqNum and LastChangedDateTime,
 * or runs an INSERT when SeqNum is 0, then calls Refresh so the cache matches the stored row
 * again. Loading goes through BASE_QUERY, whose column order Init reads by position.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
namespace Zenlavo.Model.Common
{
   /// <summary>
   /// Equality and hashing use SeqNum alone, so any two unsaved instances (both with SeqNum 0)
   /// compare equal whatever their other values.
   /// </summary>
   public class GW_Cost : AbstractModel
   {
      /// <summary>
      /// Every catch block below writes its exception here before turning the failure into a return
      /// value (a response entry, false, null or an empty list), so callers never see these
      /// exceptions thrown.
      /// </summary>
      private static readonly Logger LOG = LogManager.GetLogger(typeof(GW_Cost).FullName);
      //Table name constant
      public static readonly string TABLE = "GW_Cost";

      //Column name constants
      public static readonly string CN_SeqNum = "SeqNum";
      /// <summary>
      /// The SQL text in Save, Delete and BASE_QUERY spells column names inline rather than using
      /// these constants, so renaming a column means changing both places.
      /// </summary>
      public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
      public static readonly string CN_Cost = "Cost";
      public static readonly string CN_CostTypeCode = "CostTypeCode";
      public static readonly string CN_UnitCode = "UnitCode";
      public static readonly string CN_FromDate = "FromDate";
      public static readonly string CN_ToDate = "ToDate";
      public static readonly string CN_Promo = "Promo";
      public static readonly string CN_SizeID = "SizeID";
      public static readonly string CN_ColorID = "ColorID";
      public static readonly string CN_WebPrice = "WebPrice";
      public static readonly string CN_MinimumSellingPrice = "MinimumSellingPrice";
      public static readonly string CN_SalePrice = "SalePrice";
      public static readonly string CN_EverydayPrice = "EverydayPrice";
      public static readonly string CN_CompareToPrice = "CompareToPrice";
      public static readonly string CN_BuilderPrice = "BuilderPrice";
      public static readonly string CN_CommercialPrice = "CommercialPrice";
      public static readonly string CN_RebateCode = "RebateCode";
      public static readonly string CN_Quantity = "Quantity";
      public static readonly string CN_fcB2BFOB = "fcB2BFOB";
      public static readonly string CN_InsertedBy = "InsertedBy";
      public static readonly string CN_InsertedDateTime = "InsertedDateTime";
      public static readonly string CN_LastChangedBy = "LastChangedBy";
      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

      //Column Size Constraints
      public static readonly int REVELATIONSTYLENUMBER_SIZE = 100;
      /// <summary>
      /// Each size is passed as the length of the matching VarChar parameter in Save. A column's
      /// size and its database definition have to change together.
      /// </summary>
      public static readonly int COST_SIZE = 100;
      public static readonly int COSTTYPECODE_SIZE = 100;
      public static readonly int UNITCODE_SIZE = 100;
      public static readonly int FROMDATE_SIZE = 100;
      public static readonly int TODATE_SIZE = 100;
      public static readonly int PROMO_SIZE = 100;
      public static readonly int SIZEID_SIZE = 100;
      public static readonly int COLORID_SIZE = 100;
      public static readonly int WEBPRICE_SIZE = 100;
      public static readonly int MINIMUMSELLINGPRICE_SIZE = 100;
      public static readonly int SALEPRICE_SIZE = 100;
      public static readonly int EVERYDAYPRICE_SIZE = 100;
      public static readonly int COMPARETOPRICE_SIZE = 100;
      public static readonly int BUILDERPRICE_SIZE = 100;
      public static readonly int COMMERCIALPRICE_SIZE = 100;
      public static readonly int REBATECODE_SIZE = 100;
      public static readonly int QUANTITY_SIZE = 100;
      public static readonly int FCB2BFOB_SIZE = 100;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;

      #region Column Cached Values
      /// <summary>
      /// Cached column values, written only by the constructors, Init and Delete. Save treats a
      /// property as changed when it differs from its cached copy, and ResetFromCached copies these
      /// back into the properties to drop unsaved edits.
      /// </summary>
      private int _seqNum;
      private string _revelationStyleNumber;
      private string _cost;
      private string _costTypeCode;
      private string _unitCode;
      /// <summary>
      /// The two dates use the model's own Date type. Init builds them from the strings read from
      /// reader columns 5 and 6, and a new instance starts with both null.
      /// </summary>
      private Zenlavo.Model.Types.Date _fromDate;
      private Zenlavo.Model.Types.Date _toDate;
      private string _promo;
      private string _sizeID;
      private string _colorID;
      private string _webPrice;
      private string _minimumSellingPrice;
      private string _salePrice;
      private string _everydayPrice;
      private string _compareToPrice;
      private string _builderPrice;
      private string _commercialPrice;
      private string _rebateCode;
      private string _quantity;
      private string _fcB2BFOB;
      private string _insertedBy;
      /// <summary>
      /// Nullable because the audit timestamps come from SqlHelper.GetNullableDate and stay null
      /// until the row has been read back from the database.
      /// </summary>
      private DateTime? _insertedDateTime;
      private string _lastChangedBy;
      private DateTime? _lastChangedDateTime;
      #endregion

      #region Constructors

      //Default / No Param
      public GW_Cost() : base()
      {

         //Init all non-nullable values
         SeqNum = _seqNum = 0;
         //RevelationStyleNumber
         RevelationStyleNumber = _revelationStyleNumber = "";
         //Cost
         Cost = _cost = "";
         //CostTypeCode
         CostTypeCode = _costTypeCode = "";
         //UnitCode
         UnitCode = _unitCode = "";
         //FromDate
         FromDate = _fromDate = null;
         //ToDate
         ToDate = _toDate = null;
         //Promo
         Promo = _promo = "";
         //SizeID
         SizeID = _sizeID = "";
         //ColorID
         ColorID = _colorID = "";
         //WebPrice
         WebPrice = _webPrice = "";
         //MinimumSellingPrice
         MinimumSellingPrice = _minimumSellingPrice = "";
         //SalePrice
         SalePrice = _salePrice = "";
         //EverydayPrice
         EverydayPrice = _everydayPrice = "";
         //CompareToPrice
         CompareToPrice = _compareToPrice = "";
         //BuilderPrice
         BuilderPrice = _builderPrice = "";
         //CommercialPrice
         CommercialPrice = _commercialPrice = "";
         //RebateCode
         RebateCode = _rebateCode = "";
         //Quantity
         Quantity = _quantity = "";
         //fcB2BFOB
         fcB2BFOB = _fcB2BFOB = "";
         //InsertedBy
         InsertedBy = _insertedBy = "";
         //InsertedDateTime
         InsertedDateTime = _insertedDateTime = null;
         //LastChangedBy
         LastChangedBy = _lastChangedBy = "";
         //LastChangedDateTime
         LastChangedDateTime = _lastChangedDateTime = null;

         //Call base abstract func
         AddOnInit(true);
      }

      //Clone
      public GW_Cost(GW_Cost gw_cost, bool clearPrimaryKey = true) : this()
      {

         // A null source leaves the defaults from this() and skips the extra AddOnInit(false), so
         // the base hook has then run only once, with true.
         if (gw_cost != null)
         {
            // With the default clearPrimaryKey = true, SeqNum stays 0, so the copy counts as new
            // and its first Save inserts a fresh row. Passing false keeps the key, so Save would
            // target the source's row instead.
            if (!clearPrimaryKey)
            {
               //Clone all fields
               SeqNum = _seqNum = gw_cost.SeqNum;;
            }

            //Clone all fields
            RevelationStyleNumber = _revelationStyleNumber = gw_cost.RevelationStyleNumber;
            // Property and cache are both set from the source's current properties, so the clone
            // starts with no pending changes. Any unsaved edits on the source become the clone's
            // baseline, and saving an unchanged key-preserving clone sends no UPDATE at all.
            Cost = _cost = gw_cost.Cost;
            CostTypeCode = _costTypeCode = gw_cost.CostTypeCode;
            UnitCode = _unitCode = gw_cost.UnitCode;
            FromDate = _fromDate = gw_cost.FromDate;
            ToDate = _toDate = gw_cost.ToDate;
            Promo = _promo = gw_cost.Promo;
            SizeID = _sizeID = gw_cost.SizeID;
            ColorID = _colorID = gw_cost.ColorID;
            WebPrice = _webPrice = gw_cost.WebPrice;
            MinimumSellingPrice = _minimumSellingPrice = gw_cost.MinimumSellingPrice;
            SalePrice = _salePrice = gw_cost.SalePrice;
            EverydayPrice = _everydayPrice = gw_cost.EverydayPrice;
            CompareToPrice = _compareToPrice = gw_cost.CompareToPrice;
            BuilderPrice = _builderPrice = gw_cost.BuilderPrice;
            CommercialPrice = _commercialPrice = gw_cost.CommercialPrice;
            RebateCode = _rebateCode = gw_cost.RebateCode;
            Quantity = _quantity = gw_cost.Quantity;
            fcB2BFOB = _fcB2BFOB = gw_cost.fcB2BFOB;
            InsertedBy = _insertedBy = gw_cost.InsertedBy;
            InsertedDateTime = _insertedDateTime = gw_cost.InsertedDateTime;
            LastChangedBy = _lastChangedBy = gw_cost.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = gw_cost.LastChangedDateTime;

            //Call base abstract func
            AddOnInit(false);
         }
      }

      //Load from database
      internal GW_Cost(SqlDataReader rs) : 
         this()
      {
         // The reader must already be positioned on a row, and that row must have its columns in
         // BASE_QUERY order, because Init reads them by index 0 to 23.
         Init(rs);

         //Call base abstract func
         AddOnInit(false);
      }

      //Init func, used for init on construct and refresh operations
      private void Init(SqlDataReader rs)
      {
         //SeqNum
         SeqNum = _seqNum = rs.GetInt32(0);

         //RevelationStyleNumber
         RevelationStyleNumber = _revelationStyleNumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));

         //Cost
         Cost = _cost = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));

         //CostTypeCode
         CostTypeCode = _costTypeCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));

         //UnitCode
         UnitCode = _unitCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));

         //FromDate
         FromDate = _fromDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));

         //ToDate
         ToDate = _toDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(6));

         //Promo
         Promo = _promo = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));

         //SizeID
         SizeID = _sizeID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));

         //ColorID
         ColorID = _colorID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));

         //WebPrice
         WebPrice = _webPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));

         //MinimumSellingPrice
         MinimumSellingPrice = _minimumSellingPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));

         //SalePrice
         SalePrice = _salePrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));

         //EverydayPrice
         EverydayPrice = _everydayPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));

         //CompareToPrice
         CompareToPrice = _compareToPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));

         //BuilderPrice
         BuilderPrice = _builderPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));

         //CommercialPrice
         CommercialPrice = _commercialPrice = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));

         //RebateCode
         RebateCode = _rebateCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));

         //Quantity
         Quantity = _quantity = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));

         //fcB2BFOB
         fcB2BFOB = _fcB2BFOB = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));

         //InsertedBy
         InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));

         //InsertedDateTime
         InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);

         //LastChangedBy
         LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));

         //LastChangedDateTime
         LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
      }

      //Merging...
      public void Merge(GW_Cost gw_cost)
      {

         // Only properties are overwritten, never the cached copies, so every merged value that
         // differs from this instance's cache becomes a pending change for the next Save. SeqNum
         // is left alone, but LastChangedDateTime is copied, which replaces the value Save uses in
         // its concurrency check. AddOnInit(false) runs even when the argument is null.
         if (gw_cost != null)
         {

            //RevelationStyleNumber
            RevelationStyleNumber = gw_cost.RevelationStyleNumber;

            //Cost
            Cost = gw_cost.Cost;

            //CostTypeCode
            CostTypeCode = gw_cost.CostTypeCode;

            //UnitCode
            UnitCode = gw_cost.UnitCode;

            //FromDate
            FromDate = gw_cost.FromDate;

            //ToDate
            ToDate = gw_cost.ToDate;

            //Promo
            Promo = gw_cost.Promo;

            //SizeID
            SizeID = gw_cost.SizeID;

            //ColorID
            ColorID = gw_cost.ColorID;

            //WebPrice
            WebPrice = gw_cost.WebPrice;

            //MinimumSellingPrice
            MinimumSellingPrice = gw_cost.MinimumSellingPrice;

            //SalePrice
            SalePrice = gw_cost.SalePrice;

            //EverydayPrice
            EverydayPrice = gw_cost.EverydayPrice;

            //CompareToPrice
            CompareToPrice = gw_cost.CompareToPrice;

            //BuilderPrice
            BuilderPrice = gw_cost.BuilderPrice;

            //CommercialPrice
            CommercialPrice = gw_cost.CommercialPrice;

            //RebateCode
            RebateCode = gw_cost.RebateCode;

            //Quantity
            Quantity = gw_cost.Quantity;

            //fcB2BFOB
            fcB2BFOB = gw_cost.fcB2BFOB;

            //InsertedBy
            InsertedBy = gw_cost.InsertedBy;

            //InsertedDateTime
            InsertedDateTime = gw_cost.InsertedDateTime;

            //LastChangedBy
            LastChangedBy = gw_cost.LastChangedBy;

            //LastChangedDateTime
            LastChangedDateTime = gw_cost.LastChangedDateTime;
         }

         //Call base abstract func
         AddOnInit(false);
      }
      #endregion

      #region Column Properties
      //SeqNum
      public int SeqNum {
         // The identity key. Only internal code sets it, and 0 means no database row yet. The data
         // properties below have public setters, and any value a caller sets that differs from the
         // cached copy is written by the next Save.
         get; internal set;
      }
      public string RevelationStyleNumber {
         get; set;
      }
      public string Cost {
         get; set;
      }
      public string CostTypeCode {
         get; set;
      }
      public string UnitCode {
         get; set;
      }
      /// <summary>
      /// FromDate and ToDate are compared with != against their cached copies in Save, and they are
      /// passed to SqlHelper without an explicit type or size.
      /// </summary>
      public Zenlavo.Model.Types.Date FromDate {
         get; set;
      }
      public Zenlavo.Model.Types.Date ToDate {
         get; set;
      }
      public string Promo {
         get; set;
      }
      public string SizeID {
         get; set;
      }
      public string ColorID {
         get; set;
      }
      public string WebPrice {
         get; set;
      }
      public string MinimumSellingPrice {
         get; set;
      }
      public string SalePrice {
         get; set;
      }
      public string EverydayPrice {
         get; set;
      }
      public string CompareToPrice {
         get; set;
      }
      public string BuilderPrice {
         get; set;
      }
      public string CommercialPrice {
         get; set;
      }
      public string RebateCode {
         get; set;
      }
      public string Quantity {
         get; set;
      }
      public string fcB2BFOB {
         get; set;
      }
      /// <summary>
      /// The four audit properties have internal setters and are never part of Save's INSERT or
      /// UPDATE. They change only through Init, Merge, cloning, ResetFromCached or Delete, so after
      /// a save they hold whatever Refresh reads back.
      /// </summary>
      public string InsertedBy {
         get; internal set;
      }
      public DateTime? InsertedDateTime {
         get; internal set;
      }
      public string LastChangedBy {
         get; internal set;
      }
      /// <summary>
      /// Also serves as the concurrency token: Save's UPDATE matches on this value, so it must
      /// still equal the stored value for an update to hit the row.
      /// </summary>
      public DateTime? LastChangedDateTime {
         get; internal set;
      }

      //Helpers

      //Returns true if this bean object exists in the database
      public override bool ExistsInDatabase {
         get
         {
            // Save chooses UPDATE or INSERT from this test alone. Because a successful Delete
            // resets SeqNum to 0, saving a deleted instance inserts its data as a new row.
            return SeqNum != 0;
         }
      }

      //Returns true is value validates as an insert operation (not fully enforced)
      public override bool IsInsert {
         get
         {
            // IsInsert is simply the inverse of ExistsInDatabase, so it is true for new,
            // cloned-with-cleared-key and deleted instances.
            return !ExistsInDatabase;
         }
      }
      #endregion

      #region Abstract Methods
      //Default friendly identity
      public override string DefaultFriendlyIdentity {
         // Returns SeqNum as text, which is "0" for an instance that has not been saved.
         get
         {
            //Use 'SeqNum'
            return SeqNum.ToString();
         }
      }
      public override string DefaultFriendlyName {
         get
         {
            // The friendly name is the table name constant, the same for every instance.
            return TABLE;
         }
      }
      #endregion

      #region Save and Refresh

      //Save changes to database
      public override OperationResponseList Save(bool skipValidation = false)
      {

         // Stays null until a branch creates the response, and the catch block checks for null so
         // a failure raised before that point still yields a response.
         var opResponse = (OperationResponseList)null;
         var validator = (IDataValidator)null;

         // Any exception from PreSave, validation, SQL execution, Refresh or PostSave ends up in
         // the catch below and is added to the response, not rethrown.
         try
         {
            // The command is disposed when this block ends. The UPDATE and INSERT paths both build
            // their text and parameters on this one command.
            using (var cmd = DbLogon.SqlCommand)
            {
               //Determine operation
               var USE_UPDATE = ExistsInDatabase;
               // An instance with a nonzero SeqNum takes the UPDATE path. Otherwise the INSERT
               // path runs.
               if (USE_UPDATE)
               {
                  opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                  // PreSave runs before validation, so any property it changes is both validated
                  // and compared against the cache below.
                  PreSave(opResponse, skipValidation);

                  //Validate
                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     // The validation result is attached to the response. If opResponse.IsError is
                     // then set, the SQL step and PostSave are both skipped.
                     opResponse.Validation = validator.Validate(ModelOperation.Update);
                  }

                  //Determine how to save changes
                  if (!opResponse.IsError)
                  {
                     // first decides whether a comma precedes the next assignment, and needsUpdate
                     // records whether any column was added. For example, if only Cost and Promo
                     // changed, the text becomes "UPDATE [dbo].[GW_Cost] SET
                     // [Cost]=@Cost,[Promo]=@Promo WHERE [SeqNum]=@SeqNum AND ...".
                     var first = true;
                     var needsUpdate = false;

                     //Using sql update
                     cmd.CommandText = "UPDATE [dbo].[GW_Cost] SET ";

                     //Check 'RevelationStyleNumber'
                     if (RevelationStyleNumber != _revelationStyleNumber)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[RevelationStyleNumber]=@RevelationStyleNumber";
                        // This pattern repeats for every data column: when the property differs
                        // from its cached copy, an assignment and its parameter are added. The
                        // string comparisons use ordinal equality, so a change in letter case
                        // alone counts as a change.
                        SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'Cost'
                     if (Cost != _cost)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[Cost]=@Cost";
                        SqlHelper.AddWithValue(cmd, "@Cost", SqlDbType.VarChar, COST_SIZE, EvalSqlString(false, true, Cost));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'CostTypeCode'
                     if (CostTypeCode != _costTypeCode)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[CostTypeCode]=@CostTypeCode";
                        SqlHelper.AddWithValue(cmd, "@CostTypeCode", SqlDbType.VarChar, COSTTYPECODE_SIZE, EvalSqlString(false, true, CostTypeCode));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'UnitCode'
                     if (UnitCode != _unitCode)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[UnitCode]=@UnitCode";
                        SqlHelper.AddWithValue(cmd, "@UnitCode", SqlDbType.VarChar, UNITCODE_SIZE, EvalSqlString(false, true, UnitCode));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'FromDate'
                     if (FromDate != _fromDate)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[FromDate]=@FromDate";
                        // The Date overload of AddWithValue takes no explicit type or size, so
                        // SqlHelper decides how the date is sent.
                        SqlHelper.AddWithValue(cmd, "@FromDate", FromDate);

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'ToDate'
                     if (ToDate != _toDate)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[ToDate]=@ToDate";
                        SqlHelper.AddWithValue(cmd, "@ToDate", ToDate);

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'Promo'
                     if (Promo != _promo)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[Promo]=@Promo";
                        SqlHelper.AddWithValue(cmd, "@Promo", SqlDbType.VarChar, PROMO_SIZE, EvalSqlString(false, true, Promo));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'SizeID'
                     if (SizeID != _sizeID)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[SizeID]=@SizeID";
                        SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'ColorID'
                     if (ColorID != _colorID)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[ColorID]=@ColorID";
                        SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'WebPrice'
                     if (WebPrice != _webPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[WebPrice]=@WebPrice";
                        SqlHelper.AddWithValue(cmd, "@WebPrice", SqlDbType.VarChar, WEBPRICE_SIZE, EvalSqlString(false, true, WebPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'MinimumSellingPrice'
                     if (MinimumSellingPrice != _minimumSellingPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[MinimumSellingPrice]=@MinimumSellingPrice";
                        SqlHelper.AddWithValue(cmd, "@MinimumSellingPrice", SqlDbType.VarChar, MINIMUMSELLINGPRICE_SIZE, EvalSqlString(false, true, MinimumSellingPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'SalePrice'
                     if (SalePrice != _salePrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[SalePrice]=@SalePrice";
                        SqlHelper.AddWithValue(cmd, "@SalePrice", SqlDbType.VarChar, SALEPRICE_SIZE, EvalSqlString(false, true, SalePrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'EverydayPrice'
                     if (EverydayPrice != _everydayPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[EverydayPrice]=@EverydayPrice";
                        SqlHelper.AddWithValue(cmd, "@EverydayPrice", SqlDbType.VarChar, EVERYDAYPRICE_SIZE, EvalSqlString(false, true, EverydayPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'CompareToPrice'
                     if (CompareToPrice != _compareToPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[CompareToPrice]=@CompareToPrice";
                        SqlHelper.AddWithValue(cmd, "@CompareToPrice", SqlDbType.VarChar, COMPARETOPRICE_SIZE, EvalSqlString(false, true, CompareToPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'BuilderPrice'
                     if (BuilderPrice != _builderPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[BuilderPrice]=@BuilderPrice";
                        SqlHelper.AddWithValue(cmd, "@BuilderPrice", SqlDbType.VarChar, BUILDERPRICE_SIZE, EvalSqlString(false, true, BuilderPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'CommercialPrice'
                     if (CommercialPrice != _commercialPrice)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[CommercialPrice]=@CommercialPrice";
                        SqlHelper.AddWithValue(cmd, "@CommercialPrice", SqlDbType.VarChar, COMMERCIALPRICE_SIZE, EvalSqlString(false, true, CommercialPrice));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'RebateCode'
                     if (RebateCode != _rebateCode)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[RebateCode]=@RebateCode";
                        SqlHelper.AddWithValue(cmd, "@RebateCode", SqlDbType.VarChar, REBATECODE_SIZE, EvalSqlString(false, true, RebateCode));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'Quantity'
                     if (Quantity != _quantity)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[Quantity]=@Quantity";
                        SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, EvalSqlString(false, true, Quantity));

                        //Continue building
                        needsUpdate = true;
                        first = false;
                     }

                     //Check 'fcB2BFOB'
                     if (fcB2BFOB != _fcB2BFOB)
                     {
                        //Build sql
                        cmd.CommandText += (first ? "" : ",") + "[fcB2BFOB]=@fcB2BFOB";
                        SqlHelper.AddWithValue(cmd, "@fcB2BFOB", SqlDbType.VarChar, FCB2BFOB_SIZE, EvalSqlString(false, true, fcB2BFOB));

                        //Continue building
                        needsUpdate = true;
                        // SeqNum and the four audit columns are never in the SET list; only these
                        // 19 data columns can be changed by Save.
                        first = false;
                     }

                     //Statement clause for update
                     cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     // The WHERE clause is appended even when nothing changed, but in that case
                     // the command is never executed.
                     SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                     //Concurrency
                     if (LastChangedDateTime == null)
                     {
                        // A null token must be matched with IS NULL because "= NULL" never matches
                        // in SQL, so an untouched row with no timestamp can still be updated.
                        cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                     }
                     else
                     {
                        cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        // If another writer has changed the row since it was loaded, its stored
                        // timestamp no longer equals this value, and the UPDATE matches no row.
                        SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                     }

                     //Update record
                     if (needsUpdate)
                     {
                        //Execute update
                        var rstResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                        // The result is recorded under "Save". Only on success does Refresh reload
                        // the row, overwriting properties and cache so the new timestamp becomes
                        // the next concurrency token. When no column changed, nothing is executed
                        // and nothing is reloaded.
                        opResponse.AddResult("Save", rstResponse);

                        //Check for success and reload if needed
                        if (!rstResponse.IsError)
                        {
                           //Reload
                           Refresh();
                        }
                     }

                     // PostSave runs after an executed, failed or skipped update alike, but not
                     // when validation has already set an error.
                     PostSave(opResponse, skipValidation);
                  }
               }
               else
               {
                  // The INSERT path follows the same order as the update: build the response, run
                  // PreSave, then validate.
                  opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                  PreSave(opResponse, skipValidation);

                  //Validate
                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     opResponse.Validation = validator.Validate(ModelOperation.Insert);
                  }

                  //Insert
                  if (!opResponse.IsError)
                  {
                     //Using sql insert
                     cmd.CommandText = "INSERT INTO [dbo].[GW_Cost] ([RevelationStyleNumber],[Cost],[CostTypeCode],[UnitCode],[FromDate],[ToDate],[Promo],[SizeID],[ColorID],[WebPrice],[MinimumSellingPrice],[SalePrice],[EverydayPrice],[CompareToPrice],[BuilderPrice],[CommercialPrice],[RebateCode],[Quantity],[fcB2BFOB]) VALUES (@RevelationStyleNumber,@Cost,@CostTypeCode,@UnitCode,@FromDate,@ToDate,@Promo,@SizeID,@ColorID,@WebPrice,@MinimumSellingPrice,@SalePrice,@EverydayPrice,@CompareToPrice,@BuilderPrice,@CommercialPrice,@RebateCode,@Quantity,@fcB2BFOB)";
                     // All 19 data columns are sent with their current values, changed or not.
                     // SeqNum comes from the table's identity, and the audit columns are left to
                     // the database.
                     SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
                     SqlHelper.AddWithValue(cmd, "@Cost", SqlDbType.VarChar, COST_SIZE, EvalSqlString(false, true, Cost));
                     SqlHelper.AddWithValue(cmd, "@CostTypeCode", SqlDbType.VarChar, COSTTYPECODE_SIZE, EvalSqlString(false, true, CostTypeCode));
                     SqlHelper.AddWithValue(cmd, "@UnitCode", SqlDbType.VarChar, UNITCODE_SIZE, EvalSqlString(false, true, UnitCode));
                     SqlHelper.AddWithValue(cmd, "@FromDate", FromDate);
                     SqlHelper.AddWithValue(cmd, "@ToDate", ToDate);
                     SqlHelper.AddWithValue(cmd, "@Promo", SqlDbType.VarChar, PROMO_SIZE, EvalSqlString(false, true, Promo));
                     SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID));
                     SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID));
                     SqlHelper.AddWithValue(cmd, "@WebPrice", SqlDbType.VarChar, WEBPRICE_SIZE, EvalSqlString(false, true, WebPrice));
                     SqlHelper.AddWithValue(cmd, "@MinimumSellingPrice", SqlDbType.VarChar, MINIMUMSELLINGPRICE_SIZE, EvalSqlString(false, true, MinimumSellingPrice));
                     SqlHelper.AddWithValue(cmd, "@SalePrice", SqlDbType.VarChar, SALEPRICE_SIZE, EvalSqlString(false, true, SalePrice));
                     SqlHelper.AddWithValue(cmd, "@EverydayPrice", SqlDbType.VarChar, EVERYDAYPRICE_SIZE, EvalSqlString(false, true, EverydayPrice));
                     SqlHelper.AddWithValue(cmd, "@CompareToPrice", SqlDbType.VarChar, COMPARETOPRICE_SIZE, EvalSqlString(false, true, CompareToPrice));
                     SqlHelper.AddWithValue(cmd, "@BuilderPrice", SqlDbType.VarChar, BUILDERPRICE_SIZE, EvalSqlString(false, true, BuilderPrice));
                     SqlHelper.AddWithValue(cmd, "@CommercialPrice", SqlDbType.VarChar, COMMERCIALPRICE_SIZE, EvalSqlString(false, true, CommercialPrice));
                     SqlHelper.AddWithValue(cmd, "@RebateCode", SqlDbType.VarChar, REBATECODE_SIZE, EvalSqlString(false, true, RebateCode));
                     SqlHelper.AddWithValue(cmd, "@Quantity", SqlDbType.VarChar, QUANTITY_SIZE, EvalSqlString(false, true, Quantity));
                     SqlHelper.AddWithValue(cmd, "@fcB2BFOB", SqlDbType.VarChar, FCB2BFOB_SIZE, EvalSqlString(false, true, fcB2BFOB));
                     // On success the returned identity is stored in SeqNum through the property
                     // only. Refresh then loads that row, and Init writes the key and every column
                     // into the cache. Save's outcome does not depend on whether that reload finds
                     // the row.
                     var rstResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                     opResponse.AddResult("Save", rstResponse);

                     //Check for success and reload if needed
                     if (!rstResponse.IsError)
                     {
                        //Save identity value
                        SeqNum = rstResponse.Identity;

                        //Reload
                        Refresh();
                     }

                     // As on the update path, PostSave runs whether or not the insert succeeded,
                     // and is skipped only when validation reported an error.
                     PostSave(opResponse, skipValidation);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // Failures are logged first, and then recorded in the returned response.
            LOG.Error(e);
            // This covers an exception raised before either branch built a response. The operation
            // type is picked with the same ExistsInDatabase test the try block uses.
            if (opResponse == null)
            {
               opResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            }
            // The exception is recorded under the same "Save" key that the SQL results use.
            opResponse.AddResult("Save", e);
         }

         // Every path assigns a response before reaching this point, so the return value is never
         // null.
         return opResponse;
      }

      //Refreshes the current instance by pulling the latest data from the database
      public override bool Refresh()
      {

         // Stays false unless a row is actually read.
         var refreshed = false;

         try
         {
            using (var cmd = DbLogon.SqlCommand)
            {
               // BASE_QUERY ends with a space, so the WHERE clause can be appended directly. It
               // carries a NOLOCK hint, which means the read may see data from transactions that
               // have not yet committed.
               cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               using (var rs = cmd.ExecuteReader())
               {
                  // When no row matches, for example when SeqNum is 0 or the row is gone, the
                  // instance is left untouched and false is returned.
                  if (rs.Read())
                  {
                     // Init overwrites both the properties and the cache, so any unsaved edits
                     // made since the last save are lost.
                     Init(rs);
                     refreshed = true;
                  }
               }
            }
         }
         catch (Exception e)
         {
            // A database error is logged and reported only as false, which is the same result as
            // finding no row.
            LOG.Error(e);
            refreshed = false;
         }

         return refreshed;
      }

      //Returns the instance of GW_Cost with the given SeqNum
      public static GW_Cost Get(int SeqNum)
      {

         // The method returns null both when no row has this key and when the query fails, so
         // callers cannot tell those two cases apart.
         GW_Cost gw_cost = null;

         try
         {
            using (var cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
               using (var rs = cmd.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     // The reader constructor runs the defaults, then Init, then AddOnInit(false),
                     // so the loaded instance starts with no pending changes.
                     gw_cost = new GW_Cost(rs);
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            gw_cost = null;
         }

         return gw_cost;
      }

      //Returns the instances of GW_Cost with the given SeqNum values
      public static List<GW_Cost> Get(List<int> SeqNum)
      {

         // Returns an empty list rather than null when nothing matches or an error occurs.
         var allOfThem = new List<GW_Cost>();

         try
         {
            using (var cmd = DbLogon.SqlCommand)
            {
               // SqlHelper.AddSqlInClause appends the [SeqNum] condition built from the list and
               // adds the parameters that go with it.
               cmd.CommandText = BASE_QUERY + "WHERE ";
               SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
               using (var rs = cmd.ExecuteReader())
               {
                  // Keys with no matching row are simply missing from the result. With no ORDER
                  // BY, the order is whatever the database returns, not the order of the input
                  // list.
                  while (rs.Read())
                  {
                     allOfThem.Add(new GW_Cost(rs));
                  }
               }
            }
         }
         catch (Exception e)
         {
            LOG.Error(e);
            // On any error, rows that were already read are discarded, so the caller gets either
            // the full result or an empty list.
            allOfThem = new List<GW_Cost>();
         }

         return allOfThem;
      }

      //Resets any changes to the bean by re-applying cached fields
      public void ResetFromCached()
      {
         //SeqNum
         SeqNum = _seqNum;
         //RevelationStyleNumber
         RevelationStyleNumber = _revelationStyleNumber;
         //Cost
         Cost = _cost;
         //CostTypeCode
         CostTypeCode = _costTypeCode;
         //UnitCode
         UnitCode = _unitCode;
         //FromDate
         FromDate = _fromDate;
         //ToDate
         ToDate = _toDate;
         //Promo
         Promo = _promo;
         //SizeID
         SizeID = _sizeID;
         //ColorID
         ColorID = _colorID;
         //WebPrice
         WebPrice = _webPrice;
         //MinimumSellingPrice
         MinimumSellingPrice = _minimumSellingPrice;
         //SalePrice
         SalePrice = _salePrice;
         //EverydayPrice
         EverydayPrice = _everydayPrice;
         //CompareToPrice
         CompareToPrice = _compareToPrice;
         //BuilderPrice
         BuilderPrice = _builderPrice;
         //CommercialPrice
         CommercialPrice = _commercialPrice;
         //RebateCode
         RebateCode = _rebateCode;
         //Quantity
         Quantity = _quantity;
         //fcB2BFOB
         fcB2BFOB = _fcB2BFOB;
         //InsertedBy
         InsertedBy = _insertedBy;
         //InsertedDateTime
         InsertedDateTime = _insertedDateTime;
         //LastChangedBy
         LastChangedBy = _lastChangedBy;
         //LastChangedDateTime
         LastChangedDateTime = _lastChangedDateTime;
      }
      #endregion

      #region Delete

      //Delete
      public override OperationResponseList Delete(bool skipValidation = false)
      {

         // The response is created before the try block, so the catch block can always add to it.
         var opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
         var validator = (IDataValidator)null;
         try
         {
            using (var cmd = DbLogon.SqlCommand)
            {
               //Validate
               if (!skipValidation)
               {
                  // As in Save, a validation error stops the DELETE from running.
                  validator = GetDataValidator();
                  opResponse.Validation = validator.Validate(ModelOperation.Delete);
               }

               //Delete
               if (!opResponse.IsError)
               {
                  // The row is matched on SeqNum alone, with no LastChangedDateTime check, so this
                  // delete succeeds even if another writer has changed the row since it was
                  // loaded.
                  cmd.CommandText = "DELETE FROM [dbo].[GW_Cost] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                  var rstResult = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                  // The result is recorded under "Delete", and PostDelete then runs whether the
                  // delete succeeded or failed.
                  opResponse.AddResult("Delete", rstResult);

                  //Delete event
                  PostDelete(opResponse);

                  //Clear instance
                  if (!rstResult.IsError)
                  {
                     // On success only the key and the audit fields are cleared, in both property
                     // and cache. The data columns keep their values, so ExistsInDatabase turns
                     // false and a later Save would insert them as a new row under a new SeqNum.
                     SeqNum = _seqNum = 0;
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
            // Exceptions are logged and added to the response under "Delete"; the instance's
            // fields are left as they were.
            LOG.Error(e);
            opResponse.AddResult("Delete", e);
         }

         return opResponse;
      }
      #endregion

      #region Utilities

      //Custom toString method
      public override string ToString()
      {
         // Returns the fixed table name, not any of the row's values, so two different rows print
         // the same way.
         return "GW_Cost";
      }

      //Equals/Hash
      public override bool Equals(Object obj)
      {
         // Compares SeqNum only, so a key-preserving clone equals its source even after its other
         // properties change.
         return (
            obj != null &&
            obj is GW_Cost &&
            ((GW_Cost)obj).SeqNum.Equals(SeqNum)
         );
      }

      //Hash
      public override int GetHashCode()
      {
         // The hash is consistent with Equals, but it changes when an insert assigns SeqNum or a
         // delete clears it. An instance stored in a hash-based collection before either operation
         // may no longer be found afterwards.
         return SeqNum.GetHashCode();
      }
      #endregion

      #region Local Queries
      //Base query, used for all load operations
      internal static String BASE_QUERY = "SELECT [GW_Cost].[SeqNum],[GW_Cost].[RevelationStyleNumber],[GW_Cost].[Cost],[GW_Cost].[CostTypeCode],[GW_Cost].[UnitCode],[GW_Cost].[FromDate],[GW_Cost].[ToDate],[GW_Cost].[Promo],[GW_Cost].[SizeID],[GW_Cost].[ColorID],[GW_Cost].[WebPrice],[GW_Cost].[MinimumSellingPrice],[GW_Cost].[SalePrice],[GW_Cost].[EverydayPrice],[GW_Cost].[CompareToPrice],[GW_Cost].[BuilderPrice],[GW_Cost].[CommercialPrice],[GW_Cost].[RebateCode],[GW_Cost].[Quantity],[GW_Cost].[fcB2BFOB],[GW_Cost].[InsertedBy],[GW_Cost].[InsertedDateTime],[GW_Cost].[LastChangedBy],[GW_Cost].[LastChangedDateTime] FROM [dbo].[GW_Cost] WITH(NOLOCK) ";
      #endregion
   }
}
