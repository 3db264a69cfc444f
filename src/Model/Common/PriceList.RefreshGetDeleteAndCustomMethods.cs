/*
 * Loads, deletes and bulk-edits rows of the PriceList table, which are keyed by SeqNum, and turns
 * stored column codes into flag enums. Refresh and both Get overloads append a SeqNum filter to
 * BASE_QUERY. They log any failure and return false, null or an empty list instead of throwing.
 * Delete validates unless told to skip, removes the row and calls PostDelete; on success it clears
 * the key and audit fields in both the property and its underscore cached copy. The static range
 * edits start from the SQL template built by GetSqlCommand, fill its {0}, {1} and {2} slots in
 * each public Update overload, then run it through the private Update, which also writes a product
 * log entry. CopySupplierToPrivate and CopyStyleToPrivate each run two statements in one
 * transaction, so both commit or both roll back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
    public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// Re-reads the row whose key is this instance's SeqNum and loads it through Init. It
        /// returns true only when a row came back. When no row is found the fields are left
        /// untouched and the result is false, the same result as a logged exception.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // BASE_QUERY is joined straight onto "WHERE", so it must end in whitespace for
                    // the SQL to be valid.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read, so Init is applied at most once.
                        if (reader.Read())
                        {
                            Init(reader);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns a new instance built from the first matching row, or null both when no row
        /// matches and when an exception was logged, so callers must check for null.
        /// </summary>
        public static PriceList Get(int SeqNum)
        {
            PriceList result = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Uses the same filter as Refresh, but here the row becomes a new object and
                    // no existing instance is changed.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = new PriceList(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Fetches many rows in one query. The list follows the order the database returns, not the
        /// order of the input ids, and ids with no row are simply left out. On any exception the
        /// rows read so far are thrown away and an empty list is returned, so an empty result can
        /// mean either no matches or a logged failure.
        /// </summary>
        public static List<PriceList> Get(List<int> SeqNum)
        {
            List<PriceList> result = new List<PriceList>();
            
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The text ends with a bare "WHERE ", so AddSqlInClause has to append the
                    // [SeqNum] condition to CommandText along with its parameters, which use the
                    // @Param prefix.
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(new PriceList(reader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<PriceList>();
            }
            return result;
        }
        /// <summary>
        /// Copies each underscore cached field back into its public property, which undoes edits
        /// made since the values were cached. A new column needs both its cached field and a line
        /// here, or ResetFromCached will leave that property at its edited value.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Supplier = _supplier;
            Supplier_Style = _supplier_Style;
            Private_Style = _private_Style;
            FiberManf = _fiberManf;
            Roll_Price = _roll_Price;
            Cut_Price = _cut_Price;
            Contract_Labor = _contract_Labor;
            Retail_Labor = _retail_Labor;
            Pr_Code = _pr_Code;
            StyleType = _styleType;
            SampleType = _sampleType;
            FiberType = _fiberType;
            AdhesiveType = _adhesiveType;
            SeamSealer = _seamSealer;
            Load = _load;
            FreeNumeric = _freeNumeric;
            FreeText_ = _freeText_;
            Quality = _quality;
            Warranty = _warranty;
            Freight_Factor = _freight_Factor;
            Round = _round;
            Formula1 = _formula1;
            Formula2 = _formula2;
            Formula3 = _formula3;
            Formula4 = _formula4;
            Formula5 = _formula5;
            Formula6 = _formula6;
            Price1 = _price1;
            Price2 = _price2;
            Price3 = _price3;
            Price4 = _price4;
            Price5 = _price5;
            Price6 = _price6;
            Commission1 = _commission1;
            Commission2 = _commission2;
            Commission3 = _commission3;
            Commission4 = _commission4;
            Commission5 = _commission5;
            Commission6 = _commission6;
            PadCost = _padCost;
            SpecialRoll = _specialRoll;
            SpecialCut = _specialCut;
            PurRebate = _purRebate;
            AdvRebate = _advRebate;
            YarnType = _yarnType;
            StyleNum = _styleNum;
            Manufacturer = _manufacturer;
            PrivLabelCo = _privLabelCo;
            Units = _units;
            TransDate = _transDate;
            SerialNo = _serialNo;
            PrivStyleNum = _privStyleNum;
            ProdType = _prodType;
            ItemLength = _itemLength;
            ItemWidth = _itemWidth;
            BAProd = _bAProd;
            ProdSpec1 = _prodSpec1;
            ProdSpec2 = _prodSpec2;
            ProdSpec3 = _prodSpec3;
            RoundDollarsLow = _roundDollarsLow;
            FreeSpace = _freeSpace;
            FHANum = _fHANum;
            MSRP = _mSRP;
            EquipmentRental = _equipmentRental;
            NonCommission = _nonCommission;
            MP2 = _mP2;
            ActLength = _actLength;
            ActWidth = _actWidth;
            ActLengthUnits = _actLengthUnits;
            ActWidthUnits = _actWidthUnits;
            Price7 = _price7;
            Price8 = _price8;
            Price9 = _price9;
            Price10 = _price10;
            Price11 = _price11;
            Price12 = _price12;
            Formula7 = _formula7;
            Formula8 = _formula8;
            Formula9 = _formula9;
            Formula10 = _formula10;
            Formula11 = _formula11;
            Formula12 = _formula12;
            Commission7 = _commission7;
            Commission8 = _commission8;
            Commission9 = _commission9;
            Commission10 = _commission10;
            Commission11 = _commission11;
            Commission12 = _commission12;
            RoundCent = _roundCent;
            RoundDollar = _roundDollar;
            RoundDollarsHigh = _roundDollarsHigh;
            RoundCentsHigh = _roundCentsHigh;
            RoundCentsLow = _roundCentsLow;
            RoundToDollarReg = _roundToDollarReg;
            RoundToCentReg = _roundToCentReg;
            Store_Code = _store_Code;
            Comm7 = _comm7;
            Comm8 = _comm8;
            Comm9 = _comm9;
            Comm10 = _comm10;
            Comm11 = _comm11;
            Comm12 = _comm12;
            ECDownLoadFileName = _eCDownLoadFileName;
            ECProductID = _eCProductID;
            SRPFormula = _sRPFormula;
            PatternLength = _patternLength;
            PatternWidth = _patternWidth;
            PatternDrop = _patternDrop;
            BerberType = _berberType;
            OldSeqNum = _oldSeqNum;
            EcSizeID = _ecSizeID;
            XWarranty = _xWarranty;
            XRank = _xRank;
            XRanking = _xRanking;
            LastPriceChangeSRP = _lastPriceChangeSRP;
            LastPriceChangePrice1 = _lastPriceChangePrice1;
            LastPriceChangePrice2 = _lastPriceChangePrice2;
            LastPriceChangePrice3 = _lastPriceChangePrice3;
            LastPriceChangePrice4 = _lastPriceChangePrice4;
            LastPriceChangePrice5 = _lastPriceChangePrice5;
            LastPriceChangePrice6 = _lastPriceChangePrice6;
            LastPriceChangePrice7 = _lastPriceChangePrice7;
            LastPriceChangePrice8 = _lastPriceChangePrice8;
            LastPriceChangePrice9 = _lastPriceChangePrice9;
            LastPriceChangePrice10 = _lastPriceChangePrice10;
            LastPriceChangePrice11 = _lastPriceChangePrice11;
            LastPriceChangePrice12 = _lastPriceChangePrice12;
            LastTagPrintedSRP = _lastTagPrintedSRP;
            LastTagPrintedPrice1 = _lastTagPrintedPrice1;
            LastTagPrintedPrice2 = _lastTagPrintedPrice2;
            LastTagPrintedPrice3 = _lastTagPrintedPrice3;
            LastTagPrintedPrice4 = _lastTagPrintedPrice4;
            LastTagPrintedPrice5 = _lastTagPrintedPrice5;
            LastTagPrintedPrice6 = _lastTagPrintedPrice6;
            LastTagPrintedPrice7 = _lastTagPrintedPrice7;
            LastTagPrintedPrice8 = _lastTagPrintedPrice8;
            LastTagPrintedPrice9 = _lastTagPrintedPrice9;
            LastTagPrintedPrice10 = _lastTagPrintedPrice10;
            LastTagPrintedPrice11 = _lastTagPrintedPrice11;
            LastTagPrintedPrice12 = _lastTagPrintedPrice12;
            User1 = _user1;
            User2 = _user2;
            User3 = _user3;
            User4 = _user4;
            User5 = _user5;
            PtGroup = _ptGroup;
            RegRollPrice = _regRollPrice;
            RegCutPrice = _regCutPrice;
            PromoRollPrice = _promoRollPrice;
            PromoCutPrice = _promoCutPrice;
            UserReal1 = _userReal1;
            ECUniqueID = _eCUniqueID;
            ECPriComponent = _eCPriComponent;
            ECComposition = _eCComposition;
            ECType = _eCType;
            ECShipWeight = _eCShipWeight;
            ECShipWeightUOM = _eCShipWeightUOM;
            RegularStartDate = _regularStartDate;
            PromoStartDate = _promoStartDate;
            PromoEndDate = _promoEndDate;
            LastCostUsed = _lastCostUsed;
            LastRollCostUsed = _lastRollCostUsed;
            LastCostDate = _lastCostDate;
            LastPricingDate = _lastPricingDate;
            GWPrivStyleName = _gWPrivStyleName;
            GWPrivStyleNum = _gWPrivStyleNum;
            OldRollCost = _oldRollCost;
            OldCutCost = _oldCutCost;
            OldPrice1 = _oldPrice1;
            OldPrice2 = _oldPrice2;
            OldPrice3 = _oldPrice3;
            OldPrice4 = _oldPrice4;
            OldPrice5 = _oldPrice5;
            OldPrice6 = _oldPrice6;
            OldPrice7 = _oldPrice7;
            OldPrice8 = _oldPrice8;
            OldPrice9 = _oldPrice9;
            OldPrice10 = _oldPrice10;
            OldPrice11 = _oldPrice11;
            OldPrice12 = _oldPrice12;
            OldPriceSRP = _oldPriceSRP;
            PriceCode = _priceCode;
            Construction = _construction;
            CountryofOrigin = _countryofOrigin;
            LastUpdateEC = _lastUpdateEC;
            LastUpdateGW = _lastUpdateGW;
            PTLockPrice_1 = _pTLockPrice_1;
            PTLockPrice_2 = _pTLockPrice_2;
            PTLockPrice_3 = _pTLockPrice_3;
            PTLockPrice_4 = _pTLockPrice_4;
            PTLockPrice_5 = _pTLockPrice_5;
            PTLockPrice_6 = _pTLockPrice_6;
            PTLockPrice_7 = _pTLockPrice_7;
            PTLockPrice_8 = _pTLockPrice_8;
            PTLockPrice_9 = _pTLockPrice_9;
            PTLockPrice_10 = _pTLockPrice_10;
            PTLockPrice_11 = _pTLockPrice_11;
            PTLockPrice_12 = _pTLockPrice_12;
            GWFusionBaseStyle = _gWFusionBaseStyle;
            PTLockPrice_SRP = _pTLockPrice_SRP;
            NetCalcPercent = _netCalcPercent;
            MeasureProduct = _measureProduct;
            EstimatingUOM = _estimatingUOM;
            WasteFactor = _wasteFactor;
            TSeams = _tSeams;
            WasteFactorType = _wasteFactorType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            UseTaxRule = _useTaxRule;
            MinPlank_Length = _minPlank_Length;
            WasteRotation = _wasteRotation;
        }
        /// <summary>
        /// Delete runs validation through PriceListValidator unless skipValidation is true. The
        /// DELETE statement runs only when the response list holds no error. Errors are returned in
        /// the OperationResponseList and are not thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        // The validation result is stored on the response list, so any validation
                        // error makes IsError true and the DELETE below is skipped.
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[PriceList] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        operationResponseList.AddResult("Delete", deleteResponse);
                        // PostDelete runs whether or not the DELETE failed, and it receives the
                        // list that already holds the delete result, so it can check that result
                        // itself.
                        PostDelete(operationResponseList);

                        if (!deleteResponse.IsError)
                        {
                            // Each field is cleared in both the property and its cached copy, so a
                            // later ResetFromCached cannot bring back the deleted key. SeqNum 0
                            // also makes this instance equal to any other instance whose SeqNum is
                            // 0.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = default(DateTime?);
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The exception is logged and also added to the response as the "Delete" result,
                // so the caller sees the failure through IsError.
                operationResponseList.AddResult("Delete", ex);
            }

            return operationResponseList;
        }
        public override string ToString()
        {
            // Returns a fixed label with no row data, so two price lists look the same in logs.
            return "PriceList";
        }
        public override bool Equals(object obj)
        {
            // Two instances are equal when their SeqNum values match, and every other field is
            // ignored, so an edited copy still equals the stored row.
            return (obj != null && obj is PriceList && ((PriceList)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode()
        {
            // Matches Equals. Delete changes SeqNum to 0, and with it the hash code, so take an
            // instance out of any hash-based collection before deleting it.
            return SeqNum.GetHashCode();
        }

        #region NEW BP
        /// <summary>
        /// Worked out again from Pr_Code on each access, so changing Pr_Code at once changes the
        /// picture group and attachment parameters below.
        /// </summary>
        private InventoryType InventoryType => ProdCode.InvType(Pr_Code);

        public RoundingFlag RoundingFlag
        {
            // These wrappers keep no state of their own. Each getter decodes the stored column and
            // each setter writes the encoded value back into the column through an overload of the
            // same helper.
            get { return RoundingHelper.Get(Round); }
            set { Round = RoundingHelper.Get(value); }
        }
        public RoundToFlag RoundToDollar
        {
            get { return RoundToHelper.Get(RoundToDollarReg); }
            set { RoundToDollarReg = RoundToHelper.Get(value); }
        }
        public RoundToFlag RoundToCent
        {
            get { return RoundToHelper.Get(RoundToCentReg); }
            set { RoundToCentReg = RoundToHelper.Get(value); }
        }

        public MeasureStatusFlag MeasureStatusFlag
        {
            // Read-only. Decodes the MeasureProduct column into its cache status, and
            // MeasureProductFlag below is built on top of it.
            get { return MeasureStatusHelper.Get(MeasureProduct); }
        }
        public MeasureProductFlag MeasureProductFlag
        {
            // Cached, Insert and Update all read as Yes, and any other status reads as No.
            get
            {
                if ((MeasureStatusFlag == MeasureStatusFlag.Cached) ||
                    (MeasureStatusFlag == MeasureStatusFlag.Insert) ||
                    (MeasureStatusFlag == MeasureStatusFlag.Update))
                {
                    return MeasureProductFlag.Yes;
                }
                return MeasureProductFlag.No;
            }
            set
            {
                // The setter treats the status as a state machine instead of storing Yes or No
                // directly. Setting Yes turns NotCached into Insert and Delete back into Cached,
                // and any other status is left unchanged.
                if (value == MeasureProductFlag.Yes)
                {
                    switch (MeasureStatusFlag)
                    {
                        case MeasureStatusFlag.NotCached:
                            MeasureProduct = MeasureStatusHelper.Get(MeasureStatusFlag.Insert);
                            break;
                        case MeasureStatusFlag.Delete:
                            MeasureProduct = MeasureStatusHelper.Get(MeasureStatusFlag.Cached);
                            break;
                        default: break;
                    }
                }
                else
                {
                    // Setting No turns Cached or Update into Delete, and Insert into NotCached.
                    // Any other status is left unchanged. Round trips restore the start state:
                    // Cached goes to Delete on No and back to Cached on Yes, and Insert goes to
                    // NotCached and back to Insert.
                    switch (MeasureStatusFlag)
                    {
                        case MeasureStatusFlag.Cached:
                        case MeasureStatusFlag.Update:
                            MeasureProduct = MeasureStatusHelper.Get(MeasureStatusFlag.Delete);
                            break;
                        case MeasureStatusFlag.Insert:
                            MeasureProduct = MeasureStatusHelper.Get(MeasureStatusFlag.NotCached);
                            break;
                        default: break;
                    }
                }
            }
        }

        public PatternDropFlag PatternDropFlag
        {
            // Same two-way mapping as RoundingFlag, here for PatternDrop and its helper.
            get { return PatternDropHelper.Get(PatternDrop); }
            set { PatternDrop = PatternDropHelper.Get(value); }
        }
        public EstimatingUomFlag EstimatingUomFlag
        {
            get { return EstimatingUomHelper.Get(EstimatingUOM); }
            set { EstimatingUOM = EstimatingUomHelper.Get(value); }
        }
        public WasteFactorTypeFlag WasteFactorTypeFlag
        {
            get { return WasteFactorTypeHelper.Get(WasteFactorType); }
            set { WasteFactorType = WasteFactorTypeHelper.Get(value); }
        }
        public BerberTypeFlag BerberTypeFlag
        {
            get { return BerberHelper.Get(BerberType); }
            set { BerberType = BerberHelper.Get(value); }
        }
        public WasteRotationFlag WasteRotationFlag
        {
            // Same two-way mapping as RoundingFlag, here for WasteRotation and its helper.
            get { return WasteRotationHelper.Get(WasteRotation); }
            set { WasteRotation = WasteRotationHelper.Get(value); }
        }

        #endregion
        /// <summary>
        /// Attaches comments to this price list by its row key, so the value is 0 before an insert
        /// and after a delete.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get { return this.SeqNum; }
        }



        #region Attachment Picture Implementation
        /// <summary>
        /// Chooses the picture group from the inventory type worked out from Pr_Code. Roll, Item
        /// and Service each have their own group, and any other type gives Unknown.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                if (InventoryType == InventoryType.Roll)
                {
                    return PictureGroups.RollProduct;
                }
                if (InventoryType == InventoryType.Item)
                {
                    return PictureGroups.ItemProduct;
                }
                if (InventoryType == InventoryType.Service)
                {
                    return PictureGroups.ServicePictures;
                }
                return PictureGroups.Unknown;
            }
        }
        /// <summary>
        /// Roll and Item products need a positive SeqNum, meaning the row has been saved. Service
        /// products need a non-blank Supplier and Supplier_Style. For example, a Roll with SeqNum 0
        /// fails the first test and then also fails the Service test, so the result is false.
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                if (InventoryType == InventoryType.Roll ||
                    InventoryType == InventoryType.Item)
                {
                    if (SeqNum > 0) { return true; }
                }
                if (InventoryType == InventoryType.Service &&
                    !string.IsNullOrWhiteSpace(Supplier) &&
                    !string.IsNullOrWhiteSpace(Supplier_Style))
                {
                    return true;
                }
                return false;
            }
        }
        public string AttachmentParam1
        {
            // Service attachments are keyed by Supplier and Supplier_Style through Param1 and
            // Param2. Roll and Item attachments are keyed by SeqNum through Param3. Any parameter
            // not used by the current type is the empty string, which matches the checks in
            // HasValidParams.
            get { return (InventoryType == InventoryType.Service ? this.Supplier : ""); }
        }

        public string AttachmentParam2
        {
            get { return (InventoryType == InventoryType.Service ? this.Supplier_Style : ""); }
        }

        public string AttachmentParam3
        {
            get { return (InventoryType == InventoryType.Roll || InventoryType == InventoryType.Item) ? this.SeqNum.ToString() : ""; }
        }
        #endregion Attachment Picture Implementation

        #region Data Validator

        public override IDataValidator GetDataValidator()
        {
            // Builds a new validator for each call, bound to this instance's current values.
            return new PriceListValidator(this);
        }

        #endregion

        #region protected methods and overrides

        /// <summary>
        /// Acts only on inserts. It stamps TransDate with the current local time, and when an Item
        /// product has waste factor type NoCalc it defaults that to Units. Updates leave both
        /// values as they are, and skipValidation has no effect here.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (operationResponseList.Operation == ModelOperation.Insert)
            {
                TransDate = new Date(System.DateTime.Now);
                if (WasteFactorTypeFlag == WasteFactorTypeFlag.NoCalc && InventoryType == InventoryType.Item)
                {
                    WasteFactorTypeFlag = WasteFactorTypeFlag.Units;
                }
            }
        }
        /// <summary>
        /// Copies Supplier into PrivLabelCo and stamps TransDate, then copies ColorNum into
        /// PrivColorNum for the ColorAdd rows of the same price lists. Both statements share one
        /// transaction, so they commit or roll back together.
        /// </summary>
        public static OperationResponseList CopySupplierToPrivate(List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            string pricelistFilter = "";
            string colorAddFilter = "";
            // An empty list adds no filter. The subquery has no predicate and uses only left outer
            // joins, so it yields every PriceList SeqNum, and then every price list row and every
            // ColorAdd row that points at a price list is updated.
            if (seqnums.Count > 0)
            {
                // Each filter begins with " and " because it is appended after the subquery's
                // closing parenthesis, where it joins the outer WHERE. The @seqnums token must
                // match the name given to InlineAddCommaDelimitedList below.
                pricelistFilter = " and Seqnum in @seqnums ";
                colorAddFilter = " and ColorAdd.PricelistSeqnum in @seqnums ";
            }

            using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                try
                {
                    // Opens the transaction on this command, so both statements and the Commit or
                    // RollBack below must use the same command object.
                    Zenlavo.Database.DbLogon.BeginTransation(command);

                    //Update PrivLabelCo
                    command.CommandText =
                        " Update dbo.Pricelist Set PrivLabelCo = Supplier, [TransDate] = '" + Zenlavo.Model.Types.Date.Now.ToString() + "' " +
                        " Where Pricelist.Seqnum in (" +
                        " Select Pricelist.SeqNum " +
                        " FROM dbo.PriceList with (noLock) " +
                        " Left Outer Join " +
                        " dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum  " +
                        " Left Outer Join " +
                        " dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                        " LEFT OUTER JOIN " +
                        " dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                        " ) " + pricelistFilter;
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }
                    // TransDate above goes into the SQL text as a quoted literal from
                    // Date.Now.ToString(), so that string format must be one SQL Server can
                    // convert for the TransDate column.
                    SqlHelper.ExecuteNonQuery(command);

                    //Update PrivColorNum
                    command.CommandText =
                        " Update dbo.ColorAdd Set PrivColorNum = ColorNum " +
                        " Where " +
                        " ColorAdd.PricelistSeqnum in ( " +
                        " Select Pricelist.SeqNum " +
                        " FROM " +
                        " dbo.PriceList with (noLock) " +
                        " Left Outer Join " +
                        " dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                        " Left Outer Join " +
                        " dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                        " LEFT OUTER JOIN " +
                        " dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                        " ) " + colorAddFilter;

                    // The command is reused for the second statement, so the parameters added for
                    // the first statement are removed before the list is added again under the
                    // same name.
                    command.Parameters.Clear();
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }
                    SqlHelper.ExecuteNonQuery(command);
                    Zenlavo.Database.DbLogon.Commit(command);
                }
                catch (Exception ex)
                {
                    // RollBack undoes the PrivLabelCo update if the ColorAdd update fails. The
                    // exception goes into the response list and is not rethrown.
                    Zenlavo.Database.DbLogon.RollBack(command);
                    operationResponseList.AddResult("CopySupplierToPrivate", ex);
                }
            }
            return operationResponseList;
        }

        /// <summary>
        /// Same two-statement transaction as CopySupplierToPrivate, except the first statement
        /// copies Supplier_Style into Private_Style. The ColorAdd statement and the meaning of an
        /// empty list are the same.
        /// </summary>
        public static OperationResponseList CopyStyleToPrivate(List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            string pricelistFilter = "";
            string colorAddFilter = "";
            if (seqnums.Count > 0)
            {
                pricelistFilter = " and Seqnum in @seqnums ";
                colorAddFilter = " and ColorAdd.PricelistSeqnum in @seqnums ";
            }

            using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                try
                {
                    Zenlavo.Database.DbLogon.BeginTransation(command);

                    //Update Private_Style
                    command.CommandText =
                        " Update dbo.Pricelist Set Private_Style = Supplier_Style, [TransDate] = '" + Zenlavo.Model.Types.Date.Now.ToString() + "' " +
                        " Where Pricelist.Seqnum in (" +
                        " Select Pricelist.SeqNum " +
                        " FROM dbo.PriceList with (noLock) " +
                        " Left Outer Join " +
                        " dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                        " Left Outer Join " +
                        " dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                        " LEFT OUTER JOIN " +
                        " dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                        " ) " + pricelistFilter;
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }
                    SqlHelper.ExecuteNonQuery(command);

                    //Update PrivColorNum
                    command.CommandText =
                        " Update dbo.ColorAdd Set PrivColorNum = ColorNum " +
                        " Where " +
                        " ColorAdd.PricelistSeqnum in ( " +
                        " Select Pricelist.SeqNum " +
                        " FROM " +
                        " dbo.PriceList with (noLock) " +
                        " Left Outer Join " +
                        " dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                        " Left Outer Join " +
                        " dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                        " LEFT OUTER JOIN " +
                        " dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                        " ) " + colorAddFilter;

                    command.Parameters.Clear();
                    if (seqnums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
                    }
                    SqlHelper.ExecuteNonQuery(command);
                    Zenlavo.Database.DbLogon.Commit(command);
                }
                catch (Exception ex)
                {
                    Zenlavo.Database.DbLogon.RollBack(command);
                    operationResponseList.AddResult("CopyStyleToPrivate", ex);
                }
            }
            return operationResponseList;
        }
        /// <summary>
        /// Sets one numeric column on the chosen rows. The column name is wrapped in brackets, with
        /// any ] doubled, before it goes into slot {0}. For Freight_Factor or Load with
        /// AsPercentOfCost set, the value is multiplied by Cut_Price. For example, 0.05 on a row
        /// whose Cut_Price is 10 stores 0.5. Otherwise the value is stored as given.
        /// </summary>
        public static OperationResponseList Update(string columnName, double value, List<int> seqnums, bool AsPercentOfCost = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                string wherePredicate = "";
                // The name check below ignores case, so "load" also takes the Cut_Price branch.
                string quotedColumn = "[" + columnName.Replace("]", "]]") + "]";

                if (columnName.Equals("Freight_Factor", StringComparison.InvariantCultureIgnoreCase) & AsPercentOfCost == true)
                {
                    // Slot {1} follows @newValue directly, which makes the SQL "[Load]=@newValue *
                    // [Cut_Price]". wherePredicate is still empty here, so slot {2} adds no
                    // subquery filter.
                    command.CommandText = string.Format(command.CommandText, quotedColumn, " * [Cut_Price] ", wherePredicate);
                }
                else if (columnName.Equals("Load", StringComparison.InvariantCultureIgnoreCase) & AsPercentOfCost == true)
                {
                    command.CommandText = string.Format(command.CommandText, quotedColumn, " * [Cut_Price] ", wherePredicate);
                }
                else
                {
                    command.CommandText = string.Format(command.CommandText, quotedColumn, "", wherePredicate);
                }
                SqlHelper.AddWithValue(command, "@newValue", value);

                operationResponseList.AddResults(Update(command, seqnums));
            }
            return operationResponseList;
        }
        /// <summary>
        /// Enum overloads insert the enum member name without brackets, so each
        /// ProductRangeEditFieldNames name must spell a real PriceList column. Adding the parameter
        /// before formatting is harmless because the parameters and CommandText are separate.
        /// </summary>
        public static OperationResponseList Update(Zenlavo.Model.Flags.ProductRangeEditFieldNames columnName, int value, List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                SqlHelper.AddWithValue(command, "@newValue", value);
                command.CommandText = string.Format(command.CommandText, columnName.ToString(), "", "");

                operationResponseList.AddResults(Update(command, seqnums));
            }
            return operationResponseList;
        }
        public static OperationResponseList Update(Zenlavo.Model.Flags.ProductRangeEditFieldNames columnName, bool value, List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                SqlHelper.AddWithValue(command, "@newValue", value);
                command.CommandText = string.Format(command.CommandText, columnName.ToString(), "", "");

                operationResponseList.AddResults(Update(command, seqnums));
            }
            return operationResponseList;
        }
        /// <summary>
        /// Text update. Private_Style and Supplier_Style get extra subquery filters, and any other
        /// column is set on every selected row. The checks against CN_Private_Style and
        /// CN_Supplier_Style are case-sensitive, unlike the check in the double overload.
        /// </summary>
        public static OperationResponseList Update(string columnName, string value, List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            using (SqlCommand command = GetSqlCommand(seqnums))
            {
                string wherePredicate = "";
                string quotedColumn = "[" + columnName.Replace("]", "]]") + "]";
                if (columnName.Equals(CN_Private_Style))
                {
                    // Private_Style is changed only on rows with no positive ECProductID and a
                    // ProdAdd EntryType other than 6. Because of SQL NULL rules, rows with no
                    // ProdAdd row, or with a NULL ECProductID, make the test unknown and are also
                    // left unchanged.
                    wherePredicate = " where (NOT((Pricelist.[ECProductID] > 0)) AND (ProdAdd.[EntryType] <> 6)) ";
                    command.CommandText = string.Format(command.CommandText, quotedColumn, "", wherePredicate);
                }
                else if (columnName.Equals(CN_Supplier_Style))
                {
                    // Supplier_Style is skipped for EntryType 5 and 6. Price lists with no ProdAdd
                    // row have a NULL EntryType, which fails NOT IN, so they are skipped too.
                    wherePredicate = " where (ProdAdd.[EntryType] not in (5,6)) ";
                    command.CommandText = string.Format(command.CommandText, quotedColumn, "", wherePredicate);
                }
                else
                {
                    command.CommandText = string.Format(command.CommandText, quotedColumn, "", "");
                }
                SqlHelper.AddWithValue(command, "@newValue", value);

                operationResponseList.AddResults(Update(command, seqnums));
            }
            return operationResponseList;
        }
        /// <summary>
        /// Runs a fully formatted command, then records the executed SQL as a GeneralRangeEdit
        /// product log entry. If execution throws, no log entry is written and the exception goes
        /// into the returned list.
        /// </summary>
        private static OperationResponseList Update(SqlCommand command, List<int> seqnums)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, false, "PriceList");
            try
            {
                SqlHelper.DumpSqlCommand(command);
                SqlHelper.ExecuteUpdateWithErrorReporting(command);
                // DumpSqlCommand with true returns the command text, which is stored in the
                // product log. The first call's return value is discarded.
                operationResponseList.AddResults(prodlog.SaveProductLog(ProdLogActFlag.GeneralRangeEdit, SqlHelper.DumpSqlCommand(command, true)));
            }
            catch (Exception ex)
            {
                operationResponseList.AddResult("Update", ex);
            }
            return operationResponseList;
        }
        private static SqlCommand GetSqlCommand(List<int> seqnums)
        {
            SqlCommand command = DbLogon.SqlCommand;
            string seqnumsFilter = "";
            if (seqnums.Count > 0)
            {
                // The trailing "and" joins the list filter to the subquery condition. An empty
                // list leaves only the subquery, so every row that passes {2} is updated.
                seqnumsFilter = " [PriceList].[SeqNum] in @seqnums and ";
            }
            command.CommandText = "Update [dbo].[PriceList] set {0}=@newValue {1}, [TransDate]=@date " +
                " where " + seqnumsFilter +
                " SeqNum in " +
                "   (  Select Pricelist.SeqNum " +
                "  FROM " +
                "  dbo.PriceList with(noLock) " +
                "  Left Outer Join " +
                "  dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
                "  Left Outer Join " +
                "  dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
                "  LEFT OUTER JOIN " +
                "  dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
                "  {2} " +
                "  ) ";

            if (seqnums.Count > 0)
            {
                SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
            }
            // Every range edit also stamps TransDate with the current date through the @date
            // parameter.
            SqlHelper.AddWithValue(command, "@date", Date.Now);
            
            return command;
        }

        /// <summary>
        /// Converts ColorAdd sequence numbers into their price list SeqNums through ColorDesc, then
        /// updates the transaction date on those price lists. It runs on the caller's command, with
        /// whatever connection and transaction that command carries.
        /// </summary>
        public static OperationResponseList UpdateTransactionDateFromColorSeqNum(SqlCommand command, List<int> colorSeqnums)
        {
            List<int> pricelistSeqnums = ColorDesc.GetPriceListSeqNumList(colorSeqnums);
            
            return UpdateTransDate(command, pricelistSeqnums);
        }


        #endregion protected methods and overrides


    }

}
