/*
 * Builds, stores and removes baseline snapshots: a BaseHead row with BaseLine child rows copied
 * from order headers (Header) and their line items (CustLine). CreateBaseline turns a request into
 * a list of BaselineOrder holders: one for a single order, or one per qualifying header of a
 * billing group or project collection. It then reads each header, adds its money totals, related
 * overage/add-on/credit memo invoices and expenses into one shared head, copies its lines, and
 * saves. Save writes the head before the lines inside a transaction and stamps each line with the
 * head's SeqNum, while Delete removes lines before the head. BaseLineExists and
 * DeleteExistingBaseline find an existing head by source id plus an origin code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Composite of a baseline head and its baseline lines.
    /// Baselines are created from an order, a billing group or a project collection.
    /// </summary>
    public class BaseLineComposite : AbstractCompositeModel
    {
        #region member variables

        /// <summary>
        /// Shared by every instance; used only by the catch blocks of Save and Delete to record the
        /// exception before rolling back.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BaseLineComposite).FullName);

        /// <summary>
        /// The head row; its SeqNum decides whether the composite counts as stored (non-zero) or
        /// new (zero).
        /// </summary>
        private BaseHead _baseHead;
        /// <summary>
        /// Child rows of the head; Save copies the head's SeqNum into each one before writing it.
        /// </summary>
        private List<BaseLine> _baseLines;
        #endregion

        #region construction

        /// <summary>
        /// Creates a new instance of BaseLineComposite
        /// </summary>
        public BaseLineComposite()
        {
            // Starts with an unsaved head (SeqNum 0) and no lines, so ExistsInDatabase is false
            // until a save assigns an id.
            _baseHead = new BaseHead();
            _baseLines = new List<BaseLine>();
        }

        /// <summary>
        /// Creates a new instance and initializes
        /// according to the given base head.
        /// </summary>
        /// <param name="inBaseHeadSeqNum"></param>
        public BaseLineComposite(int inBaseHeadSeqNum)
        {
            // Zero means "no stored baseline": build an empty composite, as the parameterless
            // constructor does, instead of querying for id 0.
            if (inBaseHeadSeqNum == 0)
            {
                _baseHead = new BaseHead();
                _baseLines = new List<BaseLine>();
            }
            else
            {
                // Head and lines are loaded by the same id, so the lines returned are the ones
                // whose BaseHeadSeqNum equals this head's SeqNum.
                _baseHead = BaseHead.Get(inBaseHeadSeqNum);
                _baseLines = BaseLine.GetWithBaseHeadSeqnum(inBaseHeadSeqNum);
            }

        }

        #endregion construction
        #region public member properties

        /// <summary>
        /// Gets or sets the base head for this composite instance
        /// </summary>
        public BaseHead BaseHead {
            get {
                return _baseHead;
            }
            set {
                _baseHead = value;
            }
        }

        /// <summary>
        /// Gets or sets the collection of baseline lines
        /// </summary>
        public List<BaseLine> BaseLines {
            get {
                return _baseLines;
            }
            set {
                _baseLines = value;

            }
        }


        #endregion public member properties

        #region public properties


        /// <summary>
        /// Returns true if base head exists in database.
        /// </summary>
        public override bool ExistsInDatabase {
            get {
                // A head that has never been saved keeps SeqNum 0, so any non-zero value is taken
                // to mean the row is in the database.
                return _baseHead.SeqNum != 0;
            }
        }


        /// <summary>
        /// Returns True if current instance has not yet been saved
        /// to the database.
        /// </summary>
        public override bool IsInsert {
            get {
                // Save uses the opposite of this value to choose between ModelOperation.Update and
                // ModelOperation.Insert.
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyName {
            get {
                // The friendly name is the head's table name constant, so all baselines share the
                // same label.
                return BaseHead.TABLE;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                // Falls back to an empty string so callers never receive null when the head has no
                // identity text.
                string id = "";
                if (BaseHead.DefaultFriendlyIdentity != null) {
                    id = BaseHead.DefaultFriendlyIdentity;
                }

                return id;

            }
        }
        #endregion public properties

        #region Static

        /// <summary>
        /// Get an instance of a BaseLineComposite
        /// with the given id.  A null value is returned
        /// if the given id is 0.
        /// </summary>
        /// <param name="inBaseHeadSeqNum"></param>
        /// <returns>BaseLineComposite (BaseHead and BaseLines)</returns>
        public static BaseLineComposite Get(int inBaseHeadSeqNum)
        {
            // Unlike the constructor, which builds an empty composite for id 0, this returns null
            // for 0, so callers can tell "nothing requested" apart from a loaded baseline.
            BaseLineComposite bLComp = null;

            if (inBaseHeadSeqNum != 0)
            {
                bLComp = new BaseLineComposite(inBaseHeadSeqNum);
            }

            return bLComp;
        }

        /// <summary>
        /// Checks whether a baseline exists in the database for the given record.
        /// </summary>
        /// <param name="inSeqnum"></param>
        /// <param name="inBaseLineType"></param>
        /// <returns></returns>
        public static bool BaseLineExists(int inSeqnum, BaseLineType inBaseLineType)
        {
            bool _bLExists = false;

            using (SqlCommand rCommand = DbLogon.SqlCommand)
            {
                // Order and project lookups both match the HeaderSeqNum column; a billing group
                // matches BGHeadSeqNum. CreateBaseline writes the request id into HeaderSeqNum for
                // every type and the group id into BGHeadSeqNum for groups, so each query finds
                // heads made from that request.
                switch (inBaseLineType)
                {
                    case BaseLineType.Order:
                        rCommand.CommandText = "Select Count(SeqNum) From dbo.BaseHead Where [HeaderSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                    case BaseLineType.BillingGroup:
                        rCommand.CommandText = "Select Count(SeqNum) From dbo.BaseHead Where [BGHeadSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                    case BaseLineType.CMMProject:
                        rCommand.CommandText = "Select Count(SeqNum) From dbo.BaseHead Where [HeaderSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                }
                SqlHelper.AddWithValue(rCommand, "@SeqNum", inSeqnum);

                // The origin code keeps an order, a group and a collection with the same numeric
                // id apart, because two of the three queries test the same column.
                SqlHelper.AddWithValue(rCommand, "@BaselineOrigin", BaseLineTypeHelper.BaseLineEnumToDBString(inBaseLineType));

                // COUNT always returns one int row, so the cast cannot meet DBNull. Any count of 1
                // or more, including duplicates, reports that a baseline exists.
                if ((int)rCommand.ExecuteScalar() == 0)
                {
                    _bLExists = false;
                }
                else
                {
                    _bLExists = true;
                }

                return _bLExists;
            }
        }

        /// <summary>
        /// Routine that calcualtes the expenses on a Baseline order outside of an Invoice create.
        /// It will find project actualize expensese, subs, and return a total.
        /// </summary>
        /// <param name="inHeaderSeqNum"></param>
        /// <returns></returns>
        public static double CalculateBaselineExpenses(int inHeaderSeqNum)
        {
            // Both parts start at 0, so an id of 0 skips every query and returns 0.
            double _dblExpenses = 0;
            double _dblSubEarnings = 0;

            if (inHeaderSeqNum != 0)
            {
                using (SqlCommand rCommand = DbLogon.SqlCommand)
                {
                    // First Add on Project Actualize Expense total
                    rCommand.CommandText = "Select ISNULL(Sum(C.Inv_Tot),0) From Header A With (NoLock) Inner Join APTOINS B With (NoLock) On A.Inv_Num = B.OEInv_Num Inner Join ActsPay C With (NoLock) On B.APInv_Num = C.Inv_Num And B.Supplier = C.Supplier Where A.SeqNum = @HeaderSeqNum";
                    SqlHelper.AddWithValue(rCommand, "@HeaderSeqNum", inHeaderSeqNum);
                    // ISNULL turns "no linked payables" into 0 instead of DBNull; the unboxing
                    // cast expects the sum to come back as a SQL float.
                    _dblExpenses = (double)rCommand.ExecuteScalar();
                    // Reuses the same command, so the @HeaderSeqNum parameter added above still
                    // binds this second query. Only installer rows with Pr_Code '00' and a
                    // Pay_Cycle other than 'Z' are read.
                    rCommand.CommandText = "Select B.SeqNum From Header A With (NoLock) Inner Join Installer B With (NoLock) On A.Inv_Num = B.Inv_Num Where B.Pay_Cycle <> 'Z' And B.Pr_Code = '00' And A.SeqNum = @HeaderSeqNum";
                    using (SqlDataReader r = rCommand.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // Earnings are computed one installer row at a time and summed. For
                            // example, rows earning 120 and 80 with a payables total of 300 return
                            // 500.
                            _dblSubEarnings += Provider.CalculateInstallerEarnings(r.GetInt32(0));
                        }
                    }
                }
            }

            return (_dblExpenses + _dblSubEarnings);
        }

        /// <summary>
        /// Creates a Baseline order from an incoming order (Header) record.
        /// </summary>
        /// <param name="inBaselineParameters"></param>
        /// <returns></returns>
        public static System.Tuple<OperationResponseList, BaseLineComposite> CreateBaseline(BaseLineProgressParameters inBaselineParameters)
        {
            // Starts as a Save response with validation not skipped. Every path returns it
            // together with the composite, which stays empty when nothing was created.
            OperationResponseList _rOpResList = new OperationResponseList(ModelOperation.Save, false, "BaseLineComposite");
            BaseLineComposite _rBLComposite = new BaseLineComposite();

            int _iAlt = 0;
            List<BaselineOrder> _rBOList = new List<BaselineOrder>();

            // A null request, a zero ReportID or an Unknown type skips all database work and only
            // records "No Identity" in the else branch.
            if (inBaselineParameters != null && inBaselineParameters.ReportID != 0 && inBaselineParameters.ReportType != BaseLineType.Unknown)
            {
                if (BaseLineExists(inBaselineParameters.ReportID, inBaselineParameters.ReportType))
                {
                    // A baseline that already exists blocks creation: a fresh validation list
                    // carries the message and nothing is read or saved.
                    _rOpResList.Validation = new Validation.ValidationResultList(ModelOperation.Save, "BaseLineComposite");
                    _rOpResList.Validation.AddResult("Baseline Exists", "Baseline exists. Delete existing baseline to create a new one for this record.");
                }
                else
                {
                    BaselineOrder newOrder;

                    // Switch to make CMMProject or BillingGroup match the format of an order.
                    switch (inBaselineParameters.ReportType)
                    {
                        case BaseLineType.BillingGroup:
                            using (SqlCommand rCommand = DbLogon.SqlCommand)
                            {
                                // First part of ths statement returns Header.Seqnum too
                                rCommand.CommandText = "Select A.SeqNum,A.Inv_Num,B.ChangeOrder,C.SeqNum,C.Contract,C.PrimaryInvoice From GroupHead C With (NoLock) Inner Join GroupDetail B With (NoLock) On C.SeqNum = B.GroupHeadSeqNum Inner Join Header A With (NoLock) On B.HeaderSeqNum = A.SeqNum Where C.SeqNum = @GroupHeadSeqNum And B.ChangeOrder = 0 And A.Inv_Type = ''";
                                SqlHelper.AddWithValue(rCommand, "@GroupHeadSeqNum", inBaselineParameters.ReportID);
                                using (SqlDataReader rReader = rCommand.ExecuteReader())
                                {
                                    while (rReader.Read())
                                    {
                                        // Build packet for processing baseline
                                        newOrder = new BaselineOrder();
                                        newOrder.HeaderSeqNum = rReader.GetInt32(0);
                                        newOrder.GroupHeadSeqNum = rReader.GetInt32(3);
                                        newOrder.CMMCollID = 0;
                                        _rBOList.Add(newOrder);

                                        int iPrimaryInv = rReader.GetInt32(5);
                                        if (_iAlt == iPrimaryInv)
                                        {
                                            string sControlNum = rReader.GetString(1);
                                            bool bContract = Convert.ToBoolean(rReader.GetByte(4));
                                        }
                                    }
                                    // This break sits in the switch section, not the loop, so it
                                    // leaves the switch once every row has been read; the using
                                    // blocks still dispose the reader and command.
                                    break;
                                }
                            }


                            break;
                        case BaseLineType.CMMProject:
                            using (SqlCommand rCommand = DbLogon.SqlCommand)
                            {
                                // The left joins to GroupDetail allow headers that belong to no
                                // billing group. ISNULL gives those a change-order value of 0, so
                                // they pass the filter below.
                                rCommand.CommandText = "Select A.CollectionID,A.CollectionName,B.RelatedTableID,ISNULL(D.ChangeOrder,0) From CMCOLHDR A With (NoLock) Left Outer Join CMCOLDTL B With (NoLock) On A.CollectionID = B.CollectionID Inner Join Header C With (NoLock) On B.RelatedTableID = C.SeqNum Left Outer Join GroupDetail D With (NoLock) On C.SeqNum = D.HeaderSeqNum Where A.CollectionID = @CollectionID And B.RelatedTable = 9 And C.Inv_Type = ''";
                                SqlHelper.AddWithValue(rCommand, "@CollectionID", inBaselineParameters.ReportID);
                                using (SqlDataReader rReader = rCommand.ExecuteReader())
                                {
                                    while (rReader.Read())
                                    {
                                        // Eliminate non Change Orders
                                        if (rReader.GetByte(3) != 1)
                                        {
                                            // Rows whose change-order flag is 1 are skipped. Every
                                            // kept header is stamped with the collection id from
                                            // the request and no group id.
                                            newOrder = new BaselineOrder();
                                            newOrder.CMMCollID = inBaselineParameters.ReportID;
                                            newOrder.GroupHeadSeqNum = 0;
                                            newOrder.HeaderSeqNum = rReader.GetInt32(2);
                                            _rBOList.Add(newOrder);
                                            string sDesc = rReader.GetString(1);
                                        }
                                    }
                                    // As in the billing group case, this break exits the switch
                                    // after the reader is exhausted.
                                    break;
                                }
                            }
                            break;
                        case BaseLineType.Order:
                            // Not a collection, just an order.  Multiple baselines can be generated against it.
                            newOrder = new BaselineOrder();
                            newOrder.CMMCollID = 0;
                            newOrder.GroupHeadSeqNum = 0;
                            newOrder.HeaderSeqNum = inBaselineParameters.ReportID;
                            _rBOList.Add(newOrder);
                            break;
                    }

                    // Loop through found header seqnums from above.
                    foreach (BaselineOrder bOrder in _rBOList)
                    {

                        using (SqlCommand rCommand = DbLogon.SqlCommand)
                        {
                            rCommand.CommandText = "Select Inv_Num,Inv_Type,Control_Num,Mat_Only,Labor,MiscCharge,CC_Tax,MiscTax,Inv_Total,Grand_Inv_Total,Disc_Amt, Tot_FC_Charge,FC_Current,Store,Job_City,Job_State,Job_Zip,Tax_Status,CA_RecycleFee From Header With (NoLock) Where SeqNum = @Seqnum";
                            // Falls back to the request id when a holder carries no header id; for
                            // the Order type both values are already the same.
                            if (bOrder.HeaderSeqNum == 0)
                            {
                                SqlHelper.AddWithValue(rCommand, "@Seqnum", inBaselineParameters.ReportID);
                            }
                            else
                            {
                                SqlHelper.AddWithValue(rCommand, "@Seqnum", bOrder.HeaderSeqNum);
                            }

                            using (SqlDataReader rReader = rCommand.ExecuteReader())
                            {
                                // Every header row found is merged into the one shared head, so a
                                // group or collection of several orders produces a single baseline
                                // with summed totals.
                                while (rReader.Read())
                                {
                                    // Create baslinehead object
                                    string sInvNum = rReader.GetString(0);
                                    InvoiceType rInvType = InvoiceTypeMethods.GetInvoiceType(rReader.GetString(1));
                                    string sControlNum = rReader.GetString(2);
                                    double dblMatOnly = rReader.GetDouble(3);
                                    double dblLabor = rReader.GetDouble(4);
                                    double dblMiscCharge = rReader.GetDouble(5);
                                    double dblCCTax = rReader.GetDouble(6);
                                    double dblMiscTax = rReader.GetDouble(7);
                                    double dblInvoiceTot = rReader.GetDouble(8);
                                    double dblGrandInvTot = rReader.GetDouble(9);
                                    double dblDiscTot = rReader.GetDouble(10);
                                    double dblFCTot = rReader.GetDouble(11);
                                    double dblFCCurrent = rReader.GetDouble(12);
                                    int iStore = rReader.GetInt32(13);
                                    string sJobCity = rReader.GetString(14);
                                    string sJobState = rReader.GetString(15);
                                    string sJobZip = rReader.GetString(16);
                                    string sTaxStatus = rReader.GetString(17);
                                    double dlbCARecycleFee = rReader.GetDouble(18);


                                    // Set again for every header read, so the head keeps the time
                                    // of the last order processed.
                                    Date baseLineDateCreated = new Date(DateTime.Now);
                                    _rBLComposite.BaseHead.DateCreated = baseLineDateCreated;
                                    _rBLComposite.BaseHead.CreatedBy = DbLogon.Username;
                                    // The head stores the request id here for every type. For a
                                    // billing group or a collection this is the group or
                                    // collection id, not an order's SeqNum, which is what
                                    // BaseLineExists and DeleteExistingBaseline search on.
                                    _rBLComposite.BaseHead.HeaderSeqNum = inBaselineParameters.ReportID;
                                    _rBLComposite.BaseHead.Inv_Num = sInvNum;
                                    _rBLComposite.BaseHead.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(rInvType);
                                    _rBLComposite.BaseHead.Control_Num = sControlNum;
                                    // The origin code and the matching foreign key are set per
                                    // type; the other key is forced to 0, so a head points at only
                                    // one kind of source.
                                    switch (inBaselineParameters.ReportType)
                                    {
                                        case BaseLineType.Order:
                                            _rBLComposite.BaseHead.BGHeadSeqNum = 0;
                                            _rBLComposite.BaseHead.BaselineOrigin = "O";
                                            _rBLComposite.BaseHead.CMMProjID = 0;

                                            break;
                                        case BaseLineType.BillingGroup:
                                            _rBLComposite.BaseHead.BGHeadSeqNum = bOrder.GroupHeadSeqNum;
                                            _rBLComposite.BaseHead.BaselineOrigin = "B";
                                            _rBLComposite.BaseHead.CMMProjID = 0;

                                            break;
                                        case BaseLineType.CMMProject:
                                            _rBLComposite.BaseHead.BGHeadSeqNum = 0;
                                            _rBLComposite.BaseHead.BaselineOrigin = "P";
                                            _rBLComposite.BaseHead.CMMProjID = bOrder.CMMCollID;
                                            break;
                                    }
                                    // Money fields accumulate across orders. For example, Labor of
                                    // 300 on the first order and 200 on the second leaves Labor at
                                    // 500.
                                    _rBLComposite.BaseHead.Mat_Only = _rBLComposite.BaseHead.Mat_Only + dblMatOnly;
                                    _rBLComposite.BaseHead.Labor = _rBLComposite.BaseHead.Labor + dblLabor;
                                    _rBLComposite.BaseHead.MiscCharge = _rBLComposite.BaseHead.MiscCharge + dblMiscCharge;
                                    _rBLComposite.BaseHead.CC_Tax = _rBLComposite.BaseHead.CC_Tax + dblCCTax;
                                    _rBLComposite.BaseHead.MiscTax = _rBLComposite.BaseHead.MiscTax + dblMiscTax;
                                    _rBLComposite.BaseHead.Inv_Total = _rBLComposite.BaseHead.Inv_Total + dblInvoiceTot;
                                    _rBLComposite.BaseHead.Disc_Amt = _rBLComposite.BaseHead.Disc_Amt + dblDiscTot;
                                    _rBLComposite.BaseHead.Total_FC_Charge = _rBLComposite.BaseHead.Total_FC_Charge + dblFCTot;
                                    _rBLComposite.BaseHead.FC_Current = _rBLComposite.BaseHead.FC_Current + dblFCCurrent;
                                    // Store, job location and tax status are overwritten rather
                                    // than summed, so the last order read decides them.
                                    _rBLComposite.BaseHead.Store = iStore;
                                    _rBLComposite.BaseHead.Job_City = sJobCity;
                                    _rBLComposite.BaseHead.Job_State = sJobState;
                                    _rBLComposite.BaseHead.Job_Zip = sJobZip;
                                    _rBLComposite.BaseHead.Tax_Status = sTaxStatus;
                                    _rBLComposite.BaseHead.CARecycleFee = _rBLComposite.BaseHead.CARecycleFee + dlbCARecycleFee;

                                    // Calc Expenses - Get expenses of project and subs
                                    _rBLComposite.BaseHead.Expenses = _rBLComposite.BaseHead.Expenses + CalculateBaselineExpenses(bOrder.HeaderSeqNum);
                                    // End Calc Expenses
                                    // Get overages, add ons, credit memos that are attached to this order
                                    using (SqlCommand rCommand2 = DbLogon.SqlCommand)
                                    {
                                        // Only an original invoice gathers related invoices,
                                        // matched on Control_Num against its own Inv_Num. Other
                                        // invoice types add nothing here and leave Grand_Inv_Total
                                        // untouched.
                                        if (rInvType == InvoiceType.OriginalInvoice)
                                        {
                                            rCommand2.CommandText = "Select Inv_Type,Inv_Total,Mat_Only,Labor,MiscCharge,CC_Tax,MiscTax,CA_RecycleFee From Header With (NoLock) Where Control_Num = @ControlNum";

                                            SqlHelper.AddWithValue(rCommand2, "@ControlNum", sInvNum);
                                            using (SqlDataReader rReader2 = rCommand2.ExecuteReader())
                                            {
                                                while (rReader2.Read())
                                                {
                                                    InvoiceType rInvType2 = InvoiceTypeMethods.GetInvoiceType(rReader2.GetString(0));
                                                    double dblInvoiceTotal2 = rReader2.GetDouble(1);
                                                    double dblMatOnly2 = rReader2.GetDouble(2);
                                                    double dblLabor2 = rReader2.GetDouble(3);
                                                    double dblMiscCharge2 = rReader2.GetDouble(4);
                                                    double dblCCTax2 = rReader2.GetDouble(5);
                                                    double dblMiscTax2 = rReader2.GetDouble(6);
                                                    double dblRecycleFee2 = rReader2.GetDouble(7);


                                                    // Rows of any other type, including another original
                                                    // invoice, are ignored. Each matching row goes to
                                                    // its own bucket by type and also adds its component
                                                    // amounts to the head.
                                                    if (Utilities.Inlist(rInvType2, new object[] { InvoiceType.Overage, InvoiceType.AddOn, InvoiceType.CreditMemo }))
                                                    {
                                                        switch (rInvType2)
                                                        {
                                                            case InvoiceType.Overage:
                                                                _rBLComposite.BaseHead.Overages = _rBLComposite.BaseHead.Overages + dblInvoiceTotal2;
                                                                break;
                                                            case InvoiceType.AddOn:
                                                                _rBLComposite.BaseHead.AddOns = _rBLComposite.BaseHead.AddOns + dblInvoiceTotal2;
                                                                break;
                                                            case InvoiceType.CreditMemo:
                                                                _rBLComposite.BaseHead.CreditMemos = _rBLComposite.BaseHead.CreditMemos + dblInvoiceTotal2;
                                                                break;
                                                        }
                                                        _rBLComposite.BaseHead.Mat_Only = _rBLComposite.BaseHead.Mat_Only + dblMatOnly2;
                                                        _rBLComposite.BaseHead.Labor = _rBLComposite.BaseHead.Labor + dblLabor2;
                                                        _rBLComposite.BaseHead.MiscCharge = _rBLComposite.BaseHead.MiscCharge + dblMiscCharge2;
                                                        _rBLComposite.BaseHead.CC_Tax = _rBLComposite.BaseHead.CC_Tax + dblCCTax2;
                                                        _rBLComposite.BaseHead.MiscTax = _rBLComposite.BaseHead.MiscTax + dblMiscTax2;
                                                        _rBLComposite.BaseHead.CARecycleFee = _rBLComposite.BaseHead.CARecycleFee + dblRecycleFee2;
                                                    }
                                                }
                                            }
                                            // Recomputed from the running totals after each
                                            // original invoice, so it covers every order merged so
                                            // far. For example, Inv_Total 1000, Overages 200,
                                            // AddOns 50 and CreditMemos 30 give 1280; credit memos
                                            // are added with whatever sign they are stored with.
                                            _rBLComposite.BaseHead.Grand_Inv_Total = _rBLComposite.BaseHead.Inv_Total + _rBLComposite.BaseHead.Overages + _rBLComposite.BaseHead.AddOns + _rBLComposite.BaseHead.CreditMemos;
                                        }
                                        // End obtaining overages, addons and credit memos

                                        // Add line items
                                        rCommand2.CommandText = "Select SeqNum,Pr_Code,Roll_Item_Num,Style,Color,Qty,Net_Cost,Grs_Cost,Freight,Price,Line_Tot,Width,Prof_perc, ItemSeqNum,Supplier,SerialNo,UseTaxLine,Overhead,[Load] From CustLine With (NoLock) Where Inv_Num = @InvNum";
                                        SqlHelper.AddWithValue(rCommand2, "@InvNum", sInvNum);
                                        using (SqlDataReader rReader2 = rCommand2.ExecuteReader())
                                        {
                                            while (rReader2.Read())
                                            {
                                                int _iLineSeqNum = rReader2.GetInt32(0);
                                                string _sPrCode = rReader2.GetString(1);
                                                string _sRollItemNum = rReader2.GetString(2);
                                                string _sStyleName = rReader2.GetString(3);
                                                string _sColor = rReader2.GetString(4);
                                                double _dblQty = rReader2.GetDouble(5);
                                                double _dblNetCost = rReader2.GetDouble(6);
                                                double _dblGrossCost = rReader2.GetDouble(7);
                                                double _dblFreight = rReader2.GetDouble(8);
                                                double _dblPrice = rReader2.GetDouble(9);
                                                double _dblLineTotal = rReader2.GetDouble(10);
                                                double _dblWidth = rReader2.GetDouble(11);
                                                double _dblProfPerc = rReader2.GetDouble(12);
                                                int _iItemSeqNum = rReader2.GetInt32(13);
                                                string _sSupplier = rReader2.GetString(14);
                                                string _sSerialNo = rReader2.GetString(15);
                                                // The byte column becomes a bool: 0 is false and any
                                                // other value is true.
                                                bool _bUseTaxLine = Convert.ToBoolean(rReader2.GetByte(16));
                                                double _dblOverhead = rReader2.GetDouble(17);
                                                double _dblLoad = rReader2.GetDouble(18);

                                                BaseLine _rBaseLine = new BaseLine();
                                                _rBaseLine.Pr_Code = _sPrCode;
                                                _rBaseLine.Inv_Num = _rBLComposite.BaseHead.Inv_Num;
                                                _rBaseLine.Roll_Item_Num = _sRollItemNum;
                                                _rBaseLine.Style = _sStyleName;
                                                _rBaseLine.Color = _sColor;
                                                _rBaseLine.Qty = _dblQty;
                                                _rBaseLine.Net_Cost = _dblNetCost;
                                                _rBaseLine.Grs_Cost = _dblGrossCost;
                                                _rBaseLine.Freight = _dblFreight;
                                                _rBaseLine.Price = _dblPrice;
                                                _rBaseLine.Line_Tot = _dblLineTotal;
                                                _rBaseLine.Width = _dblWidth;
                                                _rBaseLine.Prof_Perc = _dblProfPerc;
                                                _rBaseLine.ItemSeqNum = _iItemSeqNum;
                                                _rBaseLine.Supplier = _sSupplier;
                                                _rBaseLine.SerialNum = _sSerialNo;
                                                _rBaseLine.UseTaxLine = _bUseTaxLine;
                                                _rBaseLine.Overhead = _dblOverhead;
                                                _rBaseLine.LineLoad = _dblLoad;
                                                _rBaseLine.LineSeqNum = _iLineSeqNum;
                                                // The head may not have an id yet. Save overwrites
                                                // this from the head's SeqNum before each line is
                                                // written, so a 0 here does not stay.
                                                _rBaseLine.BaseHeadSeqNum = _rBLComposite.BaseHead.SeqNum;
                                                _rBaseLine.HeaderSeqNum = _rBLComposite.BaseHead.HeaderSeqNum;


                                                _rBLComposite.BaseLines.Add(_rBaseLine);
                                            }
                                        }
                                    }
                                    // End Add line items


                                }
                                // Called once per holder, after that order has been merged, so the
                                // composite is written after each order with the totals and lines
                                // gathered so far.
                                _rOpResList.AddResults(_rBLComposite.Save(false));
                            }
                        }
                    }
                }
            }
            else
            {
                _rOpResList.AddResult("CreateBaseline", "No Identity");
            }
            return new Tuple<OperationResponseList, BaseLineComposite>(_rOpResList, _rBLComposite);

        }

        #endregion static

        #region public methods

        /// <summary>
        /// Insert or Updates the current composite instance
        /// to the database.
        /// </summary>
        /// <returns>Returns OperationResponseList indicating success or failure
        /// and any validation messages which should have resulted.
        /// </returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is chosen from the head's SeqNum: Update when it is non-zero, Insert
            // otherwise.
            OperationResponseList _response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            // If the response is already an error when it is built, nothing is written and that
            // response is returned.
            if (_response.IsError)
            {
                //Skip validation - we already know it's bad.
            }
            else
            {
                using (SqlCommand rCommand = DbLogon.SqlCommand)
                {
                    // The head is saved before the lines because each line needs the head's
                    // SeqNum; lines are skipped entirely if the head save reported an error.
                    DbLogon.BeginTransation(rCommand);
                    try
                    {

                        // Save Collection
                        _response.AddResults(_baseHead.Save(skipValidation));
                        if (!_response.IsError)
                        {
                            foreach (BaseLine _bLine in _baseLines)
                            {
                                _bLine.BaseHeadSeqNum = _baseHead.SeqNum;
                                _response.AddResults(_bLine.Save(skipValidation));

                            }
                        }

                        // Commit or Rollback
                        if (!_response.IsError)
                        {
                            DbLogon.Commit(rCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(rCommand);
                        }
                    }
                    catch (System.Exception rE)
                    {
                        LOG.Error(rE, "Save BaseLineComposite");
                        _response.AddResult("Save", rE);
                        DbLogon.RollBack(rCommand);
                    }
                }

            }

            return _response;
        }

        /// <summary>
        /// Deletes the current instance.
        /// </summary>
        /// <returns>Returns OperationResponseList indicating success or failure
        /// and any validation messages which should have resulted.
        /// </returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList _response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            //Items located in BaseLine require deleting here as well.
            if (_response.IsError)
            {
                //Skip validation - we already know it's bad.
            }
            else
            {
                using (SqlCommand rCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(rCommand);
                    try
                    {

                        // Lines go before the head so child rows are removed first. Each line's
                        // Delete is called without the skipValidation flag.
                        foreach (BaseLine _baseLine in _baseLines)
                        {
                            _baseLine.Delete();
                        }

                        // The head is deleted only while the response holds no error; its result
                        // decides between commit and rollback.
                        if (!_response.IsError)
                        {
                            _response.AddResults(_baseHead.Delete(skipValidation));
                        }


                        // Commit or Rollback
                        if (!_response.IsError)
                        {
                            DbLogon.Commit(rCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(rCommand);
                        }
                    }
                    catch (System.Exception rE)
                    {
                        LOG.Error(rE, "Delete ProductBundleComposite");
                        _response.AddResult("Delete", rE);
                        DbLogon.RollBack(rCommand);
                    }
                }

            }

            return _response;
        }

        /// <summary>
        /// Reads the head again and reloads its lines; a snapshot not yet saved has nothing to read.
        /// </summary>
        public override bool Refresh()
        {
            // Short-circuits: an unsaved composite never calls the head's Refresh and returns
            // false.
            bool refreshed = ExistsInDatabase && _baseHead.Refresh();
            if (refreshed)
            {
                // Lines are reloaded by the refreshed head's id, replacing the list entirely,
                // including any lines added in memory.
                _baseLines = BaseLine.GetWithBaseHeadSeqnum(_baseHead.SeqNum);
            }
            return refreshed;
        }

        /// <summary>
        /// Delete current baseline if exists.
        /// </summary>
        /// <param name="inSeqnum"></param>
        /// <param name="inBaseLineType"></param>
        public static void DeleteExistingBaseline(int inSeqnum, BaseLineType inBaseLineType)
        {
            using (SqlCommand rCommand = DbLogon.SqlCommand)
            {
                // Uses the same column and origin rules as BaseLineExists, so it targets the same
                // heads that check would count.
                switch (inBaseLineType)
                {
                    case BaseLineType.Order:
                        rCommand.CommandText = "Select SeqNum From dbo.BaseHead Where [HeaderSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                    case BaseLineType.BillingGroup:
                        rCommand.CommandText = "Select SeqNum From dbo.BaseHead Where [BGHeadSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                    case BaseLineType.CMMProject:
                        rCommand.CommandText = "Select SeqNum From dbo.BaseHead Where [HeaderSeqNum] = @SeqNum AND BaselineOrigin = @BaselineOrigin";
                        break;
                }
                SqlHelper.AddWithValue(rCommand, "@SeqNum", inSeqnum);

                SqlHelper.AddWithValue(rCommand, "@BaselineOrigin", BaseLineTypeHelper.BaseLineEnumToDBString(inBaseLineType));

                // ExecuteScalar returns only the first row's SeqNum, so when several heads match,
                // a single call deletes just one of them. It returns null when none match.
                object rSeqNum = rCommand.ExecuteScalar();

                // Delete here
                if (rSeqNum != null && rSeqNum != DBNull.Value)
                {
                    int SeqNum = (int)rSeqNum;
                    // Loads the full composite so that Delete removes its lines together with the
                    // head.
                    BaseLineComposite rExisting = Get(SeqNum);
                    if (rExisting != null)
                    {
                        rExisting.Delete();
                    }
                }

            }
        }
        #endregion public methods
    }

    /// <summary>
    /// Holder for order, change order and Cmm collection Relationed Seqnums.
    /// </summary>
    public class BaselineOrder
    {
        /// <summary>
        /// Holds the ids linking one order to its source. An order fills only HeaderSeqNum, a
        /// billing group also fills GroupHeadSeqNum, and a collection also fills CMMCollID; unused
        /// ids stay 0.
        /// </summary>
        public BaselineOrder()
        {
            CMMCollID = 0;
            GroupHeadSeqNum = 0;
            HeaderSeqNum = 0;
        }

        /// <summary>
        /// Set to the request id for collection baselines and read into the head's CMMProjID; 0
        /// otherwise.
        /// </summary>
        public int CMMCollID { get; set; }
        /// <summary>
        /// Set from the group head's SeqNum for billing group baselines and read into the head's
        /// BGHeadSeqNum; 0 otherwise.
        /// </summary>
        public int GroupHeadSeqNum { get; set; }
        /// <summary>
        /// The order header to read; 0 makes CreateBaseline fall back to the request id, and
        /// CalculateBaselineExpenses returns 0 for it.
        /// </summary>
        public int HeaderSeqNum { get; set; }

    }


}
