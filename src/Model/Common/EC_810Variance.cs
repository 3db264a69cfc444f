using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Data model representing the EC_810Variance table.
    /// </summary>
    public class EC_810Variance : AbstractModel {


        /// <summary>
        /// Table backing this model.
        /// </summary>
        public static readonly String TABLE = "EC_810Variance";

        /// <summary>
        /// Column name mapping for SenderID.
        /// </summary>
        public static readonly String CN_SenderID = "SenderID";

        /// <summary>
        /// Column name mapping for R_Qty_Type.
        /// </summary>
        public static readonly String CN_R_Qty_Type = "R_Qty_Type";

        /// <summary>
        /// Column name mapping for R_Qty.
        /// </summary>
        public static readonly String CN_R_Qty = "R_Qty";

        /// <summary>
        /// Column name mapping for R_Price_Type.
        /// </summary>
        public static readonly String CN_R_Price_Type = "R_Price_Type";

        /// <summary>
        /// Column name mapping for R_Price.
        /// </summary>
        public static readonly String CN_R_Price = "R_Price";

        /// <summary>
        /// Column name mapping for I_Qty_Type.
        /// </summary>
        public static readonly String CN_I_Qty_Type = "I_Qty_Type";

        /// <summary>
        /// Column name mapping for I_Qty.
        /// </summary>
        public static readonly String CN_I_Qty = "I_Qty";

        /// <summary>
        /// Column name mapping for I_Price_Type.
        /// </summary>
        public static readonly String CN_I_Price_Type = "I_Price_Type";

        /// <summary>
        /// Column name mapping for I_Price.
        /// </summary>
        public static readonly String CN_I_Price = "I_Price";

        /// <summary>
        /// Column name mapping for SeqNum.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";

        /// <summary>
        /// Column name mapping for InsertedBy.
        /// </summary>
        public static readonly String CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// Column name mapping for InsertedDateTime.
        /// </summary>
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// Column name mapping for LastChangedBy.
        /// </summary>
        public static readonly String CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// Column name mapping for LastChangedDateTime.
        /// </summary>
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";


        /// <summary>
        /// The maximum size of the SenderID column.
        /// </summary>
        public static readonly Int32 SENDERID_SIZE = 15;

        /// <summary>
        /// The maximum size of the InsertedBy column.
        /// </summary>
        public static readonly Int32 INSERTEDBY_SIZE = 100;

        /// <summary>
        /// The maximum size of the LastChangedBy column.
        /// </summary>
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Base select query for this table.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [EC_810Variance].[SenderID],[EC_810Variance].[R_Qty_Type],[EC_810Variance].[R_Qty],[EC_810Variance].[R_Price_Type],[EC_810Variance].[R_Price],[EC_810Variance].[I_Qty_Type],[EC_810Variance].[I_Qty],[EC_810Variance].[I_Price_Type],[EC_810Variance].[I_Price],[EC_810Variance].[SeqNum],[EC_810Variance].[InsertedBy],[EC_810Variance].[InsertedDateTime],[EC_810Variance].[LastChangedBy],[EC_810Variance].[LastChangedDateTime] FROM [dbo].[EC_810Variance] WITH(NOLOCK) ";


        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_810Variance).FullName);


        private String _senderID;
        private Int32 _r_Qty_Type;
        private Single _r_Qty;
        private Int32 _r_Price_Type;
        private Single _r_Price;
        private Int32 _i_Qty_Type;
        private Single _i_Qty;
        private Int32 _i_Price_Type;
        private Single _i_Price;
        private Int32 _seqNum;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        #region Initialization

        /// <summary>
        /// Default constructor, initializes all fields to default values.
        /// </summary>
        public EC_810Variance() {
            // Each field is set in both the property and its cached copy, so the change detection
            // in Save finds no differences until a property is set.
            this.SenderID = this._senderID = null;
            this.R_Qty_Type = this._r_Qty_Type = 0;
            this.R_Qty = this._r_Qty = 0F;
            this.R_Price_Type = this._r_Price_Type = 0;
            this.R_Price = this._r_Price = 0F;
            this.I_Qty_Type = this._i_Qty_Type = 0;
            this.I_Qty = this._i_Qty = 0F;
            this.I_Price_Type = this._i_Price_Type = 0;
            this.I_Price = this._i_Price = 0F;
            this.SeqNum = this._seqNum = 0;
            this._insertedBy = this.InsertedBy = "";
            this._insertedDateTime = this.InsertedDateTime = null;
            this._lastChangedBy = this.LastChangedBy = "";
            this._lastChangedDateTime = this.LastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor, copies the data from the given object.
        /// </summary>
        /// <param name="ec_810variance">EC_810Variance to copy.</param>
        /// <param name="clearPrimaryKey">Optional parameter to also copy primary key value.</param>
        public EC_810Variance(EC_810Variance ec_810variance, Boolean clearPrimaryKey = true) : this() {
            // With null, the object keeps the default values and AddOnInit runs only once, from
            // the default constructor.
            if (ec_810variance != null) {                
                this.SenderID = this._senderID = ec_810variance.SenderID;
                this.R_Qty_Type = this._r_Qty_Type = ec_810variance.R_Qty_Type;
                this.R_Qty = this._r_Qty = ec_810variance.R_Qty;
                this.R_Price_Type = this._r_Price_Type = ec_810variance.R_Price_Type;
                this.R_Price = this._r_Price = ec_810variance.R_Price;
                this.I_Qty_Type = this._i_Qty_Type = ec_810variance.I_Qty_Type;
                this.I_Qty = this._i_Qty = ec_810variance.I_Qty;
                this.I_Price_Type = this._i_Price_Type = ec_810variance.I_Price_Type;
                this.I_Price = this._i_Price = ec_810variance.I_Price;
                // clearPrimaryKey defaults to true, and then SeqNum stays 0, so saving the copy
                // inserts a new row.
                if (!clearPrimaryKey) {
                    this.SeqNum = this._seqNum = ec_810variance.SeqNum;
                }
                this.InsertedBy = this._insertedBy = ec_810variance.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ec_810variance.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ec_810variance.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ec_810variance.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Assignment constructor, initializes given data from the supplied SqlDataReader.
        /// </summary>
        /// <param name="rs">SqlDataReader contining the query results to load this object from.</param>
        internal EC_810Variance(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes all class members from the given SqlDataReader.
        /// </summary>
        /// <param name="rs">SqlDataReader containing column informaiton and values.</param>
        private void Init(SqlDataReader rs) {
            // Column order follows BASE_QUERY. Any change to the select list must change these
            // positions too.
            this.SenderID = this._senderID = SqlHelper.GetNullableString(rs, 0);
            this.R_Qty_Type = this._r_Qty_Type = rs.GetInt32(1);
            // GetFloat requires the SQL column to be real. A float column would make this read
            // throw.
            this.R_Qty = this._r_Qty = rs.GetFloat(2);
            this.R_Price_Type = this._r_Price_Type = rs.GetInt32(3);
            this.R_Price = this._r_Price = rs.GetFloat(4);
            this.I_Qty_Type = this._i_Qty_Type = rs.GetInt32(5);
            this.I_Qty = this._i_Qty = rs.GetFloat(6);
            this.I_Price_Type = this._i_Price_Type = rs.GetInt32(7);
            this.I_Price = this._i_Price = rs.GetFloat(8);
            this.SeqNum = this._seqNum = rs.GetInt32(9);
            // InsertedBy and LastChangedBy are read with GetString, so NULL in either column
            // throws.
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
        }

        /// <summary>
        /// Merges the data from the given EC_810Variance into this object.
        /// </summary>
        /// <param name="ec_810variance">EC_810Variance to merge from.</param>
        public void Merge(EC_810Variance ec_810variance) {
            // Only the properties are copied, not the cached fields, so Save writes the
            // differences. SeqNum is not merged, so the target row stays the same.
            if (ec_810variance != null) {                
                this.SenderID = ec_810variance.SenderID;
                this.R_Qty_Type = ec_810variance.R_Qty_Type;
                this.R_Qty = ec_810variance.R_Qty;
                this.R_Price_Type = ec_810variance.R_Price_Type;
                this.R_Price = ec_810variance.R_Price;
                this.I_Qty_Type = ec_810variance.I_Qty_Type;
                this.I_Qty = ec_810variance.I_Qty;
                this.I_Price_Type = ec_810variance.I_Price_Type;
                this.I_Price = ec_810variance.I_Price;
                this.InsertedBy = ec_810variance.InsertedBy;
                this.InsertedDateTime = ec_810variance.InsertedDateTime;
                this.LastChangedBy = ec_810variance.LastChangedBy;
                this.LastChangedDateTime = ec_810variance.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// SenderID property.
        /// </summary>
        public String SenderID {
            get;
            set;
        }

        /// <summary>
        /// R_Qty_Type property.
        /// </summary>
        public Int32 R_Qty_Type {
            get;
            set;
        }

        /// <summary>
        /// R_Qty property.
        /// </summary>
        public Single R_Qty {
            get;
            set;
        }

        /// <summary>
        /// R_Price_Type property.
        /// </summary>
        public Int32 R_Price_Type {
            get;
            set;
        }

        /// <summary>
        /// R_Price property.
        /// </summary>
        public Single R_Price {
            get;
            set;
        }

        /// <summary>
        /// I_Qty_Type property.
        /// </summary>
        public Int32 I_Qty_Type {
            get;
            set;
        }

        /// <summary>
        /// I_Qty property.
        /// </summary>
        public Single I_Qty {
            get;
            set;
        }

        /// <summary>
        /// I_Price_Type property.
        /// </summary>
        public Int32 I_Price_Type {
            get;
            set;
        }

        /// <summary>
        /// I_Price property.
        /// </summary>
        public Single I_Price {
            get;
            set;
        }

        /// <summary>
        /// SeqNum property.
        /// </summary>
        public Int32 SeqNum {
            get;
            internal set;
        }

        /// <summary>
        /// InsertedBy property.
        /// </summary>
        public String InsertedBy {
            get;
            internal set;
        }

        /// <summary>
        /// InsertedDateTime property.
        /// </summary>
        public DateTime? InsertedDateTime {
            get;
            internal set;
        }

        /// <summary>
        /// LastChangedBy property.
        /// </summary>
        public String LastChangedBy {
            get;
            internal set;
        }

        /// <summary>
        /// LastChangedDateTime property.
        /// </summary>
        public DateTime? LastChangedDateTime {
            get;
            internal set;
        }

        /// <summary>
        /// Flags if this object exists in the database or not.
        /// </summary>
        public override Boolean ExistsInDatabase {
            // Zero marks a row that was never saved or was deleted. Any other value is taken as
            // the identity of a stored row.
            get {
                return (this.SeqNum != 0);
            }
        }

        /// <summary>
        /// Returns true if this is an insert, otherwise false.
        /// </summary>
        public override Boolean IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }
        /// <summary>
        /// Typed view over R_Qty_Type. Setting it writes the stored integer, which Save then picks
        /// up as a change.
        /// </summary>
        public Zenlavo.Model.Flags.ECommerceInvoiceVarianceSetupRollLength RollQuantityType {
        get
        {
            return ECommerceInvoiceVarianceSetupRollLengthHelper.Get(R_Qty_Type);
        }
        set
        {
            R_Qty_Type = ECommerceInvoiceVarianceSetupRollLengthHelper.Get(value);
        }
    }

    /// <summary>
    /// The roll price uses the general setup type, while roll quantity uses the roll length type,
    /// which includes FollowMinMax.
    /// </summary>
    public Zenlavo.Model.Flags.ECommerceInvoiceVarianceSetup RollPriceType
    {
        get
        {
            return ECommerceInvoiceVarianceSetupHelper.Get(R_Price_Type);
        }
        set
        {
            R_Price_Type = ECommerceInvoiceVarianceSetupHelper.Get(value);
        }
    }

    public Zenlavo.Model.Flags.ECommerceInvoiceVarianceSetup ItemQuantityType
    {
        get
        {
            return ECommerceInvoiceVarianceSetupHelper.Get(I_Qty_Type);
        }
        set
        {
            I_Qty_Type = ECommerceInvoiceVarianceSetupHelper.Get(value);
        }
    }

    public Zenlavo.Model.Flags.ECommerceInvoiceVarianceSetup ItemPriceType
    {
        get
        {
            return ECommerceInvoiceVarianceSetupHelper.Get(I_Price_Type);
        }
        set
        {
            I_Price_Type = ECommerceInvoiceVarianceSetupHelper.Get(value);
        }
    }

    /// <summary>
    /// Gets an EC_810Variance for the given SenderID
    /// </summary>
    /// <param name="senderID">Sender ID to look up.</param>
    /// <returns>EC_810Variance object or null if not found.</returns>
    public static EC_810Variance Get(String senderID) {
            EC_810Variance ec_810variance = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // BASE_QUERY ends with a space, so this WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SenderID]=@SenderID";
                    SqlHelper.AddWithValue(cmd, "@SenderID", senderID);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ec_810variance = new EC_810Variance(rs);
                        }
                    }
                }

            } catch (Exception e) {
                LOG.Error(e);
                ec_810variance = null;
            }
            return ec_810variance;
        }

        /// <summary>
        /// Gets the Utilites.DataValidator for this object.
        /// </summary>
        public override IDataValidator GetDataValidator() {
            return new EC_810VarianceValidator(this);
        }
        /// <summary>
        /// Function that can be overriden to perform additional functionality on object creation.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor) {
            	
        }

        /// <summary>
        /// Called before Save occurs.
        /// </summary>
        /// <param name="OperationResponseList"></param>
        /// <param name="skipValidation">Indicates if validation should be skipped or not.</param>
        protected override void PreSave(OperationResponseList operationResponseList, Boolean skipValidation) {
            // On update, SenderID goes back to its cached value so the key column cannot be
            // changed. Because of this, the SenderID branch in the UPDATE is not expected to fire.
            if (operationResponseList.Operation == ModelOperation.Update) {
                // Revert fields that should not be changed.
                RevertValue("_senderID");
            }
        }

        /// <summary>
        /// Called after Save occurs.
        /// </summary>
        /// <param name="OperationResponseList"></param>
        /// <param name="skipValidation">Indicates if validation should be skipped or not.</param>
        protected override void PostSave(OperationResponseList OperationResponseList, Boolean skipValidation) {
        }
        
        /// <summary>
        /// Gets a list of EC_810Variance objects.
        /// </summary>
        /// <returns>List containing one or more EC_810Variance objects.</returns>
        public static List<EC_810Variance> List() {
            // The list comes back in whatever order the server returns, because BASE_QUERY has no
            // ORDER BY.
            List<EC_810Variance> EC_810VarianceList = new List<EC_810Variance>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            EC_810VarianceList.Add(new EC_810Variance(rs));
                        }
                    }
                }

            } catch (Exception) {
                // A failed read is not logged and gives an empty list, the same result as an empty
                // table.
                EC_810VarianceList = new List<EC_810Variance>();
            }

            // Runs on every call, even when the select fails, and its result is discarded.
            Zenlavo.BusinessLogic.ECommerce.EcommerceSuppliers.GetSupplierAndSenderIDs(true);

            return EC_810VarianceList;
        }

        /// <summary>
        /// Check if there is new user sender ids
        /// </summary>
        /// <param name="invoiceVarianceList">List of user sender ids</param>
        /// <param name="ecommerceSuppliersList">List of ecommerce suppliers</param>
        /// <returns>True if new sender ids were added, otherwise false.</returns>
        public static bool AddedNewSenderIDs(List<EC_810Variance> invoiceVarianceList, List<Zenlavo.BusinessLogic.ECommerce.EcommerceSuppliers> ecommerceSuppliersList)
        {
            Boolean newSenderIDsAdded = false;


            // Suppliers whose SenderID has no settings row. Sender IDs are compared with ordinal
            // string equality, so IDs that differ in case or trailing spaces count as new. This
            // query is deferred, so it runs again for both Count() and the loop.
            var newSuppliers = ecommerceSuppliersList.Where(item =>
                               !(invoiceVarianceList.Any(item2 => item2.SenderID == item.SenderID))
                               );


            // Each new sender is saved with all type and amount fields at 0, the values set by the
            // default constructor.
            if (newSuppliers.Count() != 0)
            {
                //user defined senderIDs added                
                newSenderIDsAdded = true;

                //add them to setup form
                foreach (var item in newSuppliers)
                {
                    // SeqNum stays 0, so Save takes the insert path.
                    var newSender = new EC_810Variance()
                    {
                        SenderID = item.SenderID
                    };

                    // Saves with validation and ignores the returned result, so a failed insert
                    // still reports the sender as added.
                    newSender.Save(false);
                }
            }

            return newSenderIDsAdded;
        }

        /// <summary>
        /// Check Autocost approval Item nondiscriminants
        /// </summary>
        /// <returns>True: if we are approved to autocost fabric, otherwise false.</returns>
        public static Boolean isItemAutoCostOk(String senderID, Double invoiceQuantity, Double invoicePrice, Double inventoryQuantity, Double inventoryPrice)
        {
            Boolean autoCostApproved = false;
            EC_810Variance ec_810Variance = Get(senderID);

            if(ec_810Variance != null)
            { 
                // && short-circuits, so the price check runs only when the quantity check passes.
                autoCostApproved = isItemVarianceQuantityOk(invoiceQuantity, inventoryQuantity, ec_810Variance.ItemQuantityType, ec_810Variance.I_Qty) &&
                isItemVariancePriceOk(invoicePrice, inventoryPrice, ec_810Variance.ItemPriceType, ec_810Variance.I_Price);
            }

            return autoCostApproved;
        }

        /// <summary>
        /// Check Autocost approval Roll nondiscriminants
        /// </summary>
        /// <param name="rollMin">Inventory MIN</param>
        /// <param name="rollMax">Inventory MAX</param>
        /// <returns>True: if we are approved to autocost fabric, otherwise false.</returns>
        public static Boolean isRollAutoCostOk(String senderID, Double invoiceQuantity, Double invoicePrice, Double inventoryQuantity, Double inventoryPrice, Double rollMin, Double rollMax)
        {
            Boolean autoCostApproved = false;
            EC_810Variance ec_810Variance = Get(senderID);

            if (ec_810Variance != null)
            {
                autoCostApproved = isRollVarianceQuantityOk(invoiceQuantity, inventoryQuantity, ec_810Variance.RollQuantityType, ec_810Variance.R_Qty, rollMin, rollMax) &&
                isRollVariancePriceOk(invoicePrice, inventoryPrice, ec_810Variance.RollPriceType, ec_810Variance.R_Price);
            }

            return autoCostApproved;
        }

        /// <summary>
        /// Check Autocost approval Roll nondiscriminants
        /// </summary>
        /// <param name="rollNumber">Inventory Roll Number to check for Variance MIN/MAX</param>
        /// <returns>True: if we are approved to autocost fabric, otherwise false.</returns>
        public static Boolean isRollAutoCostOk(String senderID, Double invoiceQuantity, Double invoicePrice, Double inventoryQuantity, Double inventoryPrice, String rollNumber)
        {
            Boolean autoCostApproved = false;
            Inv_SKU inv_SKU = Inv_SKU.Get(rollNumber, 0);

            if (inv_SKU != null)
            {
                autoCostApproved = isRollAutoCostOk(senderID, invoiceQuantity, invoicePrice, inventoryQuantity, inventoryPrice, inv_SKU.RollMin, inv_SKU.RollMax);
            } else
            {
                autoCostApproved = isRollAutoCostOk(senderID, invoiceQuantity, invoicePrice, inventoryQuantity, inventoryPrice, 0.0, 0.0);
            }

            return autoCostApproved;
        }

        /// <returns>True, if we are approved to autocost fabric, otherwise false.</returns>
        private static Boolean isItemVarianceQuantityOk(double invoiceQuantity, double inventoryAmount, ECommerceInvoiceVarianceSetup setUp, double varianceAmount)
        {
            //item non-discriminants are discrete only
            ECommerceInvoiceVarianceSetupRollLength rollLengthSetUp = ECommerceInvoiceVarianceSetupRollLengthHelper.Get(setUp);

            return isVarianceOk(invoiceQuantity, inventoryAmount, rollLengthSetUp, varianceAmount);
        }

        /// <returns>True, if we are approved to autocost fabric, otherwise false.</returns>
        private static Boolean isItemVariancePriceOk(double invoicePrice, double inventoryPrice, ECommerceInvoiceVarianceSetup setUp, double varianceAmount)
        {
            //item non-discriminants are discrete only
            ECommerceInvoiceVarianceSetupRollLength rollLengthSetUp = ECommerceInvoiceVarianceSetupRollLengthHelper.Get(ECommerceInvoiceVarianceSetupHelper.Get(setUp));

            return isVarianceOk(invoicePrice, inventoryPrice, rollLengthSetUp, varianceAmount);
        }

        /// <returns>True, if we are approved to autocost fabric, otherwise false.</returns>
        private static Boolean isRollVarianceQuantityOk(double invoicePrice, double inventoryPrice, ECommerceInvoiceVarianceSetupRollLength setUp, double varianceAmount, double rollMin = 0, double rollMax = 0)
        {
        

            // Roll quantity is the only check that passes roll limits, so it is the only one where
            // FollowMinMax uses real limits.
            return isVarianceOk(invoicePrice, inventoryPrice, setUp, varianceAmount, rollMin, rollMax);
        }

        /// <summary>
        /// Check for specific Roll Variance PRICE.
        /// </summary>
        /// <returns>True, if we are approved to autocost fabric, otherwise false.</returns>
        private static Boolean isRollVariancePriceOk(double invoicePrice, double inventoryPrice, ECommerceInvoiceVarianceSetup setUp, double varianceAmount)
        {
            // Roll price uses the general setup type, mapped as in the item checks, and passes no
            // roll limits.
            ECommerceInvoiceVarianceSetupRollLength rollLengthSetUp = ECommerceInvoiceVarianceSetupRollLengthHelper.Get(ECommerceInvoiceVarianceSetupHelper.Get(setUp));


            return isVarianceOk(invoicePrice, inventoryPrice, rollLengthSetUp, varianceAmount);
        }

        /// <summary>
        /// Decides whether one invoice figure is within tolerance of the stock figure. Unknown, and
        /// any value not listed, require an exact match. Discrete allows a fixed amount either
        /// side, so stock 100 with variance 2 accepts 98 to 102. Percentage treats the variance as
        /// a fraction, so stock 100 with variance 0.05 accepts 95 to 105. FollowMinMax ignores the
        /// stock figure and the variance and checks the invoice figure against rollMin and rollMax.
        /// </summary>
        private static Boolean isVarianceOk(double invoiceAmt, double inventoryAmt, ECommerceInvoiceVarianceSetupRollLength rollLengthSetUp, double varianceAmount, double rollMin = 0, double rollMax = 0)
        {
            Boolean autoCostApproved = false;

            switch(rollLengthSetUp)
            {
                // The default label shares the Unknown branch, so an unmapped setup value falls
                // back to an exact match and never to a looser rule.
                default:
                case ECommerceInvoiceVarianceSetupRollLength.Unknown:
                    // Doubles are compared exactly here, so values that differ only by rounding do
                    // not match.
                    if (invoiceAmt == inventoryAmt)
                    {
                        autoCostApproved = true;
                    }
                break;
                case ECommerceInvoiceVarianceSetupRollLength.Discrete:
                    if ((invoiceAmt >= (inventoryAmt - varianceAmount)) && (invoiceAmt <= (inventoryAmt + varianceAmount)))
                    {
                        autoCostApproved = true;
                    }
                    break;

                case ECommerceInvoiceVarianceSetupRollLength.Percentage:
                    // The variance is a fraction, not a whole percent. A stored 5 would accept
                    // anything from -4 to 6 times the stock figure.
                    if ((invoiceAmt >= (inventoryAmt * (1 - varianceAmount))) && (invoiceAmt <= (inventoryAmt * (1 + varianceAmount))))
                    {
                        autoCostApproved = true;
                    }
                    break;
                case ECommerceInvoiceVarianceSetupRollLength.FollowMinMax:
                    // When both limits default to 0, only an invoice figure of exactly 0 passes.
                    if ((invoiceAmt >= rollMin) && (invoiceAmt <= rollMax))
                    {
                        autoCostApproved = true;
                    }
                    break;
            }

            return autoCostApproved;
        }

        /// <summary>
        /// Saves the existing EC_810Variance, or creates a new EC_810Variance if it does not exist in the database.
        /// </summary>
        /// <param name="skipValidation">Set to true to skip data validation prior to save, otherwise set to false.</param>
        /// <returns>OperationResponseList containing list of operations, validation and results.</returns>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        // Update
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation) {
                            dataValidator = this.GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError) {
                            // Adds only the columns whose value differs from the cached copy.
                            // firstUpdate controls comma placement, and hasUpdates stops a SET
                            // with no columns from running.
                            Boolean firstUpdate = true;
                            Boolean hasUpdates = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_810Variance] SET ";

                            if (this.SenderID != this._senderID) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(
                                    cmd, "@SenderID",
                                    SqlDbType.VarChar,
                                    15,
                                    AbstractBaseModel.EvalSqlString(true, true, this.SenderID));
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.R_Qty_Type != this._r_Qty_Type) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[R_Qty_Type]=@R_Qty_Type";
                                SqlHelper.AddWithValue(cmd, "@R_Qty_Type", this.R_Qty_Type);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            // The Single values are compared exactly. Any change in the value,
                            // even a tiny one, causes that column to be written.
                            if (this.R_Qty != this._r_Qty) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[R_Qty]=@R_Qty";
                                SqlHelper.AddWithValue(cmd, "@R_Qty", this.R_Qty);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.R_Price_Type != this._r_Price_Type) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[R_Price_Type]=@R_Price_Type";
                                SqlHelper.AddWithValue(cmd, "@R_Price_Type", this.R_Price_Type);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.R_Price != this._r_Price) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[R_Price]=@R_Price";
                                SqlHelper.AddWithValue(cmd, "@R_Price", this.R_Price);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.I_Qty_Type != this._i_Qty_Type) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[I_Qty_Type]=@I_Qty_Type";
                                SqlHelper.AddWithValue(cmd, "@I_Qty_Type", this.I_Qty_Type);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.I_Qty != this._i_Qty) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[I_Qty]=@I_Qty";
                                SqlHelper.AddWithValue(cmd, "@I_Qty", this.I_Qty);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.I_Price_Type != this._i_Price_Type) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[I_Price_Type]=@I_Price_Type";
                                SqlHelper.AddWithValue(cmd, "@I_Price_Type", this.I_Price_Type);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            if (this.I_Price != this._i_Price) {
                                cmd.CommandText += (!firstUpdate ? "," : "") + "[I_Price]=@I_Price";
                                SqlHelper.AddWithValue(cmd, "@I_Price", this.I_Price);
                                hasUpdates = true;
                                firstUpdate = false;
                            }
                            
                            
                            // The leading and trailing spaces keep this clause apart from the SET
                            // list and from the AND clause that follows.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // Only update the record if it has not been changed.
                            // Prevents collisions of simaltaneous updates.
                            if (this.LastChangedDateTime == null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)this.LastChangedDateTime);
                            }

                            // If nothing changed, no statement runs and no Save result is added.
                            if (hasUpdates) {                                
                                // One affected row is expected. The concurrency check failing, or
                                // a missing row, leaves zero rows.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", response);
                                if (!response.IsError) {
                                    // Reloading resets the cached fields, so the next Save
                                    // compares against the database values. Audit columns are set
                                    // only by the database, and this is how they come back.
                                    Refresh();
                                }
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    } else {
                        // Insert
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation) {
                            dataValidator = this.GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError) {
                            // Audit columns and SeqNum are left out. SeqNum comes from the
                            // identity value returned by the insert.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_810Variance] ([SenderID],[R_Qty_Type],[R_Qty],[R_Price_Type],[R_Price],[I_Qty_Type],[I_Qty],[I_Price_Type],[I_Price]) VALUES (@SenderID,@R_Qty_Type,@R_Qty,@R_Price_Type,@R_Price,@I_Qty_Type,@I_Qty,@I_Price_Type,@I_Price)";
                            SqlHelper.AddWithValue(
                                cmd, "@SenderID",
                                SqlDbType.VarChar,
                                15,
                                AbstractBaseModel.EvalSqlString(true, true, this.SenderID));
                            SqlHelper.AddWithValue(cmd, "@R_Qty_Type", this.R_Qty_Type);
                            SqlHelper.AddWithValue(cmd, "@R_Qty", this.R_Qty);
                            SqlHelper.AddWithValue(cmd, "@R_Price_Type", this.R_Price_Type);
                            SqlHelper.AddWithValue(cmd, "@R_Price", this.R_Price);
                            SqlHelper.AddWithValue(cmd, "@I_Qty_Type", this.I_Qty_Type);
                            SqlHelper.AddWithValue(cmd, "@I_Qty", this.I_Qty);
                            SqlHelper.AddWithValue(cmd, "@I_Price_Type", this.I_Price_Type);
                            SqlHelper.AddWithValue(cmd, "@I_Price", this.I_Price);

                            
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", response);
                            if (!response.IsError) {
                                // SeqNum must be set before Refresh, which loads by SeqNum. After
                                // this, ExistsInDatabase is true and later saves update.
                                this.SeqNum = response.Identity;
                                Refresh();
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }

            } catch (Exception e) {
                LOG.Error(e);
                // If the exception happens before operationResponseList is created, a list is
                // created here so the error can still be reported.
                if (operationResponseList == null) {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", e);
            }
            return operationResponseList;
        }
        
        /// <summary>
        /// Refreshes this instance of EC_810Variance with current data from the database.
        /// </summary>
        /// <returns>Boolean value indicating if the refresh was successful oe not.</returns>
        public override Boolean Refresh() {
            Boolean success = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // On failure the current values stay unchanged and false is returned, the same
                    // result as a missing row.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                success = false;
            }
            return success;
        }
        
        /// <summary>
        /// Gets EC_810Variance with given Primary Key Identifiers:
        /// SeqNum.
        /// </summary>
        public static EC_810Variance Get(Int32 SeqNum) {
            EC_810Variance ec_810variance = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ec_810variance = new EC_810Variance(rs);
                        }
                    }
                }

            } catch (Exception e) {
                LOG.Error(e);
                ec_810variance = null;
            }
            return ec_810variance;
        }

        /// <summary>
        /// Gets EC_810Variance with given List<> of Primary Key Identifiers:s
        /// SeqNum.
        /// </summary>
        public static List<EC_810Variance> Get(List<Int32> SeqNum) {
            List<EC_810Variance> EC_810VarianceList = new List<EC_810Variance>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Builds one parameter per SeqNum for an IN clause. An empty list depends on
                    // how SqlHelper.AddSqlInClause handles it.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while(rs.Read()) {
                            EC_810VarianceList.Add(new EC_810Variance(rs));
                        }
                    }
                }

            } catch (Exception e) {
                LOG.Error(e);
                EC_810VarianceList = new List<EC_810Variance>();
            }
            return EC_810VarianceList;
        }

        /// <summary>
        /// Resets class members to previously cached values.
        /// </summary>
        public void ResetFromCached() {
            this.SenderID = this._senderID;
            this.R_Qty_Type = this._r_Qty_Type;
            this.R_Qty = this._r_Qty;
            this.R_Price_Type = this._r_Price_Type;
            this.R_Price = this._r_Price;
            this.I_Qty_Type = this._i_Qty_Type;
            this.I_Qty = this._i_Qty;
            this.I_Price_Type = this._i_Price_Type;
            this.I_Price = this._i_Price;
            this.SeqNum = this._seqNum;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;      
        }

        /// <summary>
        /// Deletes this EC_810Variance
        /// </summary>
        /// <param name="skipValidation">Set to true to skip data validation prior to delete, otherwise set to false</param>
        /// <returns>OperationResponseList containing list of operations, validation and results.</returns>
        public override OperationResponseList Delete(bool skipValidation = false) {
            // The list is created before the try block, so the catch can always add to it.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    if (!skipValidation) {
                        dataValidator = this.GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_810Variance] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete succeeded.
                        PostDelete(operationResponseList);
                        if (!response.IsError) {
                            // After a successful delete, SeqNum is 0, so the object counts as new
                            // again and a later Save inserts it. The setting values are kept for
                            // that insert.
                            SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Returns the default friendly identity for this EC_810Variance
        /// </summary>
        public override String DefaultFriendlyIdentity {
            get {
                StringBuilder friendlyIden = new StringBuilder();
                // The friendly identity is just the SeqNum, so it is "0" before the first save.
                friendlyIden.Append(this.SeqNum);
                return friendlyIden.ToString();
            }
        }

        /// <summary>
        /// Returns default friendly name for this EC_810Variance
        /// </summary>
        public override String DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>String containing a text representation of this object.</returns>
        public override String ToString() {
            return "EC_810Variance";
        }

        /// <summary>
        /// Returns a value indicating if the given object is equal to this object.
        /// </summary>
        /// <returns>True if the objects are equal, and false if they are note equal.</returns>
        public override Boolean Equals(Object obj) {
            // Equality uses only SeqNum, so any two unsaved objects count as equal whatever their
            // settings.
            return (obj != null && obj is EC_810Variance && ((EC_810Variance)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Returns the Hashcode for this object.
        /// </summary>
        /// <returns>Hashcode for this object.</returns>
        public override int GetHashCode() {
            // Matches Equals. All unsaved objects share one hash code.
            return this.SeqNum.GetHashCode();
        }

        #endregion

    }

}
