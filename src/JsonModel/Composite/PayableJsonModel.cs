/*
 * Converts accounts-payable records between the Payable domain model and a JSON shape, and back
 * again through GenerateModel. When GST is included, the Payable constructor adds each GST or CAP
 * detail's tax into its amount and drops TAXPD rows. GenerateModel reverses that by splitting tax
 * back out and rebuilding one TAXPD detail per store. IsRecurring is never serialized, but it
 * drives which fields are copied and, through the ShouldSerialize methods, which are written, so
 * recurring and one-off payables expose different property sets. A caption-filling constructor and
 * a legacy constructor build on the same defaults.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class PayableJsonModel
    {
        /// <summary>
        /// Used by the JSON deserializer and chained by every other constructor, so each property
        /// starts from a known default: empty strings, zeros, null dates, an Open AP payable and an
        /// empty detail list. Because IsRecurring is ignored by JSON, a deserialized model keeps
        /// false from here.
        /// </summary>
        [JsonConstructor]
        internal PayableJsonModel()
        {
            IsRecurring = false;
            SeqNum = 0;
            Tagged = false;
            InvoiceNumber = "";
            IDNumber = "";
            InvoiceDate = null;
            Supplier = "";
            DueDate = null;
            DayofMonthDue = 0;
            DiscountRate = 0.0;
            Discountable = 0.0;
            InvoiceTotal = 0.0;
            NonDiscountable = 0.0;
            DatePaid = null;
            MaximumRecurrence = 0;
            CheckNumber = "";
            TimesPosted = 0;
            CheckAccount = "";
            NumberRemaining = 0;
            Origin = PayableOrigin.AP;
            Status = PayableStatus.Open;
            TransactionDate = null;
            GSTIncluded = false;
            GSTTaxActCode = "";
            GSTTaxRate = 0.0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            PayableDetails = new List<PayableDetailJsonModel>();
            ProjectedCheckAmount = 0.0;
            ProjectedDiscountAmount = 0.0;
            DaysUntilDue = 0;
            EditedAfterCosting = false;
            GSTIncludedAmount = 0.0;
            OrderAppliedTo = "";
            // Attachments stays null rather than empty unless a source payable supplies a list.
            Attachments = null;
            HasAttachments = 0;
            HasNotes = 0;
            HasRemarks = 0;
            HasContacts = 0;
            HasPDFHistory = 0;
            HasOrderTracking = 0;
            HasInterofficeMail = 0;
        }

        /// <summary>
        /// Copies a Payable into the JSON shape; a null payable yields the parameterless defaults.
        /// For GST-included payables the source details' Amount values are changed in place.
        /// </summary>
        public PayableJsonModel(Payable payable) : this()
        {
            if (payable != null)
            {
                IsRecurring = payable.IsRecurring;
                SeqNum = payable.SeqNum;
                Tagged = payable.Tagged;
                InvoiceDate = payable.InvoiceDate;
                Supplier = payable.Supplier;
                DiscountRate = payable.DiscountRate;
                Discountable = payable.Discountable;
                InvoiceTotal = payable.InvoiceTotal;
                NonDiscountable = payable.NonDiscountable;
                Origin = payable.OriginFlag;
                Status = payable.StatusFlag;
                TransactionDate = payable.TransDate;
                GSTIncluded = payable.GSTIncluded;
                GSTTaxActCode = payable.GSTTaxActCode;
                GSTTaxRate = payable.GSTTaxRate;
                InsertedBy = payable.InsertedBy;
                InsertedDateTime = payable.InsertedDateTime;
                LastChangedBy = payable.LastChangedBy;
                LastChangedDateTime = payable.LastChangedDateTime;
                HasAttachments = payable.HasAttachments;
                HasNotes = payable.HasNotes;
                HasRemarks = payable.HasRemarks;
                HasContacts = payable.HasContacts;
                HasPDFHistory = payable.HasPDFHistory;
                HasOrderTracking = payable.HasOrderTracking;
                HasInterofficeMail = payable.HasInterofficeMail;
                ProjectedCheckAmount = payable.ProjectedCheckAmount;
                ProjectedDiscountAmount = payable.ProjectedDiscountAmount;
                DaysUntilDue = payable.DaysUntilDue;
                EditedAfterCosting = payable.EditedAfterCosting;
                GSTIncludedAmount = payable.GSTIncludedAmount;

                // Recurring and one-off payables keep different fields. A recurring payable's
                // InvoiceNumber goes to IDNumber and its string counters are parsed to ints with 0
                // as the fallback. Date paid, due date and check data are copied only for one-off
                // payables.
                if (IsRecurring)
                {
                    IDNumber = payable.InvoiceNumber;
                    DayofMonthDue = Zenlavo.Utility.Utilities.ConvertType<int>(payable.DayOfMonth, 0);
                    TimesPosted = Zenlavo.Utility.Utilities.ConvertType<int>(payable.TimesPosted, 0);
                    MaximumRecurrence = Zenlavo.Utility.Utilities.ConvertType<int>(payable.MaximumRecurrence, 0);
                    NumberRemaining = Zenlavo.Utility.Utilities.ConvertType<int>(payable.NumberRemaining, 0);
                    // MaximumRecurrence ends up as the stored NumberRemaining, and NumberRemaining
                    // as that value minus TimesPosted. For example, stored NumberRemaining "12"
                    // and TimesPosted "5" give MaximumRecurrence 12 and NumberRemaining 7.
                    MaximumRecurrence = NumberRemaining;
                    NumberRemaining = MaximumRecurrence - TimesPosted;
                }
                else
                {
                    InvoiceNumber = payable.InvoiceNumber;
                    DatePaid = payable.DatePaid;
                    DueDate = payable.DueDate;
                    CheckNumber = payable.CheckNumber;
                    CheckAccount = payable.CheckAccount;
                }

                foreach (PayableDetail payableDet in payable.PayableDetails)
                {
                    // With GST included, GST and CAP details (matched case-insensitively) are sent
                    // with tax added back into Amount, so Amount 100 and GSTAmt 13 go out as 113.
                    // TAXPD details, matched exactly, are left out because GenerateModel rebuilds
                    // them. Any other code passes through unchanged.
                    if (GSTIncluded)
                    {   //Just send inventory, labour and misc
                        if (payableDet.GSTCode.ToUpper() == "GST" || payableDet.GSTCode.ToUpper() == "CAP")
                        {
                            // This writes to the source PayableDetail, so the caller's Payable
                            // holds the gross amounts afterwards.
                            payableDet.Amount += payableDet.GSTAmt;
                            PayableDetails.Add(new PayableDetailJsonModel(payableDet));
                        }
                        else if (payableDet.GSTCode == "TAXPD")
                        {   //Exclude

                        }
                        else
                        {
                            PayableDetails.Add(new PayableDetailJsonModel(payableDet));
                        }
                    }//Just send every PD
                    else
                    {
                        PayableDetails.Add(new PayableDetailJsonModel(payableDet));
                    }
                }

                //attachments
                if (payable.Attachments != null)
                {
                    // A fresh list is created only here, so a source without attachments leaves
                    // Attachments null in the JSON.
                    Attachments = new List<Common.AttachmentJsonModel>();
                    foreach (Model.Common.Attachments.Attachment attach in payable.Attachments)
                    {
                        Attachments.Add(new Common.AttachmentJsonModel(attach));
                    }
                }


                // Copied for both kinds of payable, but written to JSON only for non-recurring
                // ones.
                OrderAppliedTo = payable.OrderAppliedTo;
            }
        }

        /// <summary>
        /// Builds the model from the payable, then fills display captions on each converted detail.
        /// Store captions are keyed by store number, the account caption by account code, and the
        /// sub-account caption by account and sub-account joined with a pipe, such as "5100|2". A
        /// null dictionary or a missing key leaves that caption untouched, and TAXPD rows already
        /// dropped by this(payable) get no captions.
        /// </summary>
        public PayableJsonModel(Payable payable, Dictionary<int, StoreDisplay> storeDct, Dictionary<string, string> actCodeDct, Dictionary<string, string> subActCodeDct) : this(payable)
        {
            //assign the caption descriptions
            //0 store
            //1 account code
            //2 sub account code
            foreach (PayableDetailJsonModel payableDet in PayableDetails)
            {
                //store
                if (storeDct != null && storeDct.ContainsKey(payableDet.Store))
                {
                    payableDet.StoreCaptionLong = storeDct[payableDet.Store].StoreCaptionLong;
                    payableDet.StoreCaptionShort = storeDct[payableDet.Store].StoreCaptionShort;
                }

                //act code
                if (actCodeDct != null && actCodeDct.ContainsKey(payableDet.AccountCode))
                {
                    payableDet.AccountCodeCaption = actCodeDct[payableDet.AccountCode];
                }

                //subact code
                if (subActCodeDct != null)
                {
                    if (subActCodeDct.ContainsKey(payableDet.AccountCode + "|" + payableDet.SubAccountCode.ToString()))
                    {
                        payableDet.SubAccountCodeCaption = subActCodeDct[payableDet.AccountCode + "|" + payableDet.SubAccountCode.ToString()];
                    }
                }

            }
        }

        //Legacy constructor
        internal PayableJsonModel(Legacy.LegacyPayable payable) : this()
        {
            // Legacy records have no sequence number, tag or recurrence, so the result is always a
            // new, open, non-recurring AP payable whose transaction date is now.
            if (payable != null)
            {
                IsRecurring = false;
                SeqNum = 0;
                Tagged = false;
                // Legacy dates arrive as strings and are parsed with DateFromString.
                InvoiceDate = Zenlavo.Model.Types.Date.DateFromString(payable.InvoiceDate);
                Supplier = payable.Supplier;

                DiscountRate = payable.DiscountRate;
                Discountable = payable.Discountable;
                InvoiceTotal = 0.0; //Taken care of in GenerateModel
                NonDiscountable = payable.NonDiscountable;

                Origin = PayableOrigin.AP;
                Status = PayableStatus.Open;
                TransactionDate = Zenlavo.Model.Types.Date.Now;
                GSTIncluded = payable.GstIncluded;
                GSTTaxActCode = payable.GSTAccountCode;
                GSTTaxRate = 0.0;
                ProjectedCheckAmount = 0.0; //Taken care of in GenerateModel
                ProjectedDiscountAmount = 0.0; //Taken care of in GenerateModel
                // DaysUntilDue is the whole-day difference from now, with TimeSpan.Days truncating
                // toward zero. Due 10.5 days ahead gives 10, and due 2.5 days ago gives -2. If
                // DateFromString returns null, DaysUntilDue stays 0.
                Date dueDate = Zenlavo.Model.Types.Date.DateFromString(payable.DueDate);
                if (dueDate != null)
                {
                    var daysUntilDue = dueDate.ToDateTime() - Zenlavo.Model.Types.Date.Now.ToDateTime();
                    DaysUntilDue = daysUntilDue.Days;
                }

                EditedAfterCosting = false;
                GSTIncludedAmount = 0.0; //Taken care of in GenerateModel

                // The legacy payable never had the recuring logic, so there's no need to verify if
                // this is a recurring AP.

                // Apply legacy attributes
                InvoiceNumber = payable.InvoiceNumber;
                DatePaid = null;
                DueDate = Zenlavo.Model.Types.Date.DateFromString(payable.DueDate);
                CheckNumber = "";
                CheckAccount = "";

                OrderAppliedTo = payable.LinkToOrder;

                // GSTTaxRate was just set to 0.0, so every GST-included legacy payable takes its
                // rate from Store.GetGstTaxRate. GenerateModel later uses that rate to split tax
                // out of amounts.
                if (GSTIncluded && GSTTaxRate == 0.0)
                {
                    GSTTaxRate = Model.Common.Store.GetGstTaxRate();
                }

                PayableDetailJsonModel tempPD;
                foreach (Legacy.LegacyPayableDetail payableDet in payable.PayableDetails)
                {

                    // The parent model is passed to each detail only after GSTTaxRate and the
                    // other header fields are set.
                    tempPD = new PayableDetailJsonModel(this, payableDet);

                    // Same filter as the Payable constructor: TAXPD rows are dropped so
                    // GenerateModel can rebuild them per store, but GST and CAP amounts are kept
                    // as given.
                    if (GSTIncluded)
                    {
                        //Do not alter the PD here. All PD alteration is done in Generate model
                        if (tempPD.GSTCode.ToUpper() == "GST" || tempPD.GSTCode.ToUpper() == "CAP")
                        {

                            PayableDetails.Add(tempPD);
                        }
                        else if (tempPD.GSTCode == "TAXPD")
                        {   //Exclude

                        }
                        else
                        {
                            PayableDetails.Add(tempPD);
                        }


                    }//Just send every PD
                    else
                    {
                        PayableDetails.Add(tempPD);
                    }
                }
            }
        }


        //Not sent
        [JsonIgnore]
        public bool IsRecurring { get; set; }  

        /// <summary>
        /// SeqNum 0 marks a payable not yet stored; GenerateModel loads the existing record for any
        /// other value.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public bool Tagged { get; set; }

        /// <summary>
        /// InvoiceNumber holds the number for one-off payables and IDNumber the same source field
        /// for recurring ones. The ShouldSerialize methods write only the one that applies.
        /// </summary>
        [JsonProperty]
        public string InvoiceNumber { set; get; }
        [JsonProperty]
        public string IDNumber { set; get; }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date InvoiceDate { set; get; }

        [JsonProperty]
        public string Supplier { set; get; }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date DueDate { set; get; }

        [JsonProperty]
        public int DayofMonthDue { set; get; }

        [JsonProperty]
        public double DiscountRate { set; get; }

        [JsonProperty]
        public double Discountable { set; get; }

        [JsonProperty]
        public double InvoiceTotal { set; get; }

        [JsonProperty]
        public double NonDiscountable { set; get; }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date DatePaid { set; get; }

        [JsonProperty]
        public int MaximumRecurrence { set; get; }

        [JsonProperty]
        public string CheckNumber { set; get; }

        [JsonProperty]
        public int TimesPosted { set; get; }

        [JsonProperty]
        public string CheckAccount { set; get; }

        [JsonProperty]
        public int NumberRemaining { set; get; }

        /// <summary>
        /// Origin goes through ZenlavoEnumConverter with Unknown as its extra argument, and Status
        /// below uses Open.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), PayableOrigin.Unknown)]
        public PayableOrigin Origin { get; set; }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), PayableStatus.Open)]
        public PayableStatus Status { get; set; }

        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date TransactionDate { get; set; }

        [JsonProperty]
        public bool GSTIncluded { set; get; }

        [JsonProperty]
        public string GSTTaxActCode { set; get; }

        /// <summary>
        /// A fraction applied as 1 + rate in GenerateModel, so a 13 percent rate is 0.13.
        /// </summary>
        [JsonProperty]
        public double GSTTaxRate { set; get; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public List<PayableDetailJsonModel> PayableDetails { get; set; }

        [JsonProperty]
        public List<Common.AttachmentJsonModel> Attachments { get; set; }

        /// <summary>
        /// The projected amounts, DaysUntilDue, GSTIncludedAmount and the Has counters are output
        /// only; GenerateModel does not copy them back.
        /// </summary>
        [JsonProperty]
        public double ProjectedDiscountAmount { get; set; }

        [JsonProperty]
        public double ProjectedCheckAmount { get; set; }

        [JsonProperty]
        public int DaysUntilDue { get; set; }

        [JsonProperty]
        public bool EditedAfterCosting { get; set; }

        [JsonProperty]
        public double GSTIncludedAmount { get; set; }

        [JsonProperty]
        public string OrderAppliedTo { get; set; }

        [JsonProperty]
        public int HasAttachments { get; set; }

        [JsonProperty]
        public int HasNotes { get; set; }

        [JsonProperty]
        public int HasRemarks { get; set; }

        [JsonProperty]
        public int HasContacts { get; set; }

        [JsonProperty]
        public int HasPDFHistory { get; set; }

        [JsonProperty]
        public int HasOrderTracking { get; set; }

        [JsonProperty]
        public int HasInterofficeMail { get; set; }


        //Conversion JsonModel-->Model
        public Payable GenerateModel()
        {
            // Rebuilds a Payable from this model. It loads the stored RecurAP or ActsPay record
            // when SeqNum is nonzero, or starts a new one when it is 0, then copies header fields.
            // It replaces all details with the converted JSON details, and for GST-included
            // payables splits tax out of GST and CAP amounts and adds TAXPD details before
            // recalculating totals.
            Payable payable = null;

            // Per-store running total of extracted GST, keyed by store number.
            Dictionary<int, double> dctStoreTot = new Dictionary<int, double>();  //Poplate with gst total over original pds

            // IsRecurring picks the record type. For a model read from JSON it is false unless a
            // caller set it, so the ActsPay branch is taken.
            if (IsRecurring)
            {
                if (SeqNum != 0)
                    payable = new Payable(Zenlavo.Model.Common.RecurAP.Get(SeqNum), true, true);
                else
                    payable = new Payable(new Zenlavo.Model.Common.RecurAP(), true, true);
            }
            else
            {
                if (SeqNum != 0)
                    payable = new Payable(Zenlavo.Model.Common.ActsPay.Get(SeqNum), true, true, false);
                else
                    payable = new Payable(new Zenlavo.Model.Common.ActsPay(), true, true, false);
            }

            // Header fields are overwritten from the JSON even on a loaded record, so JSON values
            // replace the stored ones.
            payable.SeqNum = SeqNum;
            payable.Tagged = Tagged;
            payable.InvoiceDate = InvoiceDate;
            payable.Supplier = Supplier;
            payable.DiscountRate = DiscountRate;
            // Amounts are rounded to two decimals on the way in, while DiscountRate and GSTTaxRate
            // pass through unrounded.
            payable.Discountable = MathHelper.Round(Discountable, 2);
            payable.NonDiscountable = MathHelper.Round(NonDiscountable, 2);
            // The JSON enum flags are mapped back to the model's own values through the helper Get
            // methods.
            payable.Origin = PayableOriginHelper.Get(Origin);
            payable.Status = PayableStatusHelper.Get(Status);
            payable.GSTIncluded = GSTIncluded;
            payable.GSTTaxActCode = GSTTaxActCode;
            payable.GSTTaxRate = GSTTaxRate;

            // Recurring counters are written back as strings, and IDNumber becomes the payable's
            // InvoiceNumber, mirroring the constructor.
            if (IsRecurring)
            {
                payable.InvoiceNumber = IDNumber;
                payable.MaximumRecurrence = MaximumRecurrence.ToString();
                payable.DayOfMonth = DayofMonthDue.ToString();
                payable.TimesPosted = TimesPosted.ToString();
                payable.NumberRemaining = NumberRemaining.ToString();
            }
            else
            {
                payable.InvoiceNumber = InvoiceNumber;
                payable.DatePaid = DatePaid;
                payable.DueDate = DueDate;
                payable.CheckNumber = CheckNumber;
                payable.CheckAccount = CheckAccount;
            }

            if ((Origin == PayableOrigin.Inventory_EC) && (SeqNum == 0))  //If payable origin is inventory_ec then it should be set as a primitive
            {                                                           //this is generate in edited after costing process
                // In every other case the EditedAfterCosting value of the loaded or newly created
                // record is kept.
                payable.EditedAfterCosting = EditedAfterCosting;
            }

            ///When converted to model the following should occur
            /// 1. if generating from the Frontend json model (originals have been wiped out) all pds in json model should be included          *DONE*(no additional logic needed)
            ///     
            /// 2. if generating from the Backend json model (originals not wiped out) all pds in json model should be included                 *DONE*(additional logic in backend javascript)
            ///                    1.a(ie usual pd edit)all original pds should be dirtied before save
            ///                    2.a(ie additional logic required to edit since ICMF) pds that exist in the original pd arry and not in the json model pd array should be dirtyied and removed from arry
            payable.PayableDetails.Clear();

            //Must return a list first so can call conversion method withing original pds
            List<PayableDetail> posPDs = new List<PayableDetail>(); //Hold Positive or zero PDs
            // The detail list was cleared, so the payable ends up with exactly the JSON details in
            // their order, plus any TAXPD rows added below. Each detail is converted using the
            // payable's own IsRecurring value.
            foreach (PayableDetailJsonModel payableDetJson in PayableDetails)
            {
                PayableDetail payableDet = payableDetJson.GenerateModel(payable.IsRecurring);
                posPDs.Add(payableDet);
            }
            //Populate positive and zero PDs
            for (int i = 0; i < posPDs.Count; i++)
            {
                payable.PayableDetails.Add(posPDs[i]);
            }


            // Reverses the constructor's gross-up by treating GST and CAP amounts as
            // tax-inclusive.
            if (GSTIncluded)
            {
                //foreach PD, if act code = gst, extract tax and replace pd amount with the modified value
                double grpGstAmt;
                foreach (PayableDetail payableDet in payable.PayableDetails)
                {
                    if (payableDet.GSTCode.ToUpper() == "GST" || payableDet.GSTCode.ToUpper() == "CAP")
                    {
                        // Tax is the gross amount minus gross divided by 1 + rate, rounded to
                        // cents, and the net is gross minus that tax. At rate 0.13, Amount 113
                        // gives GSTAmt 13.00 and Amount 100.00, and Amount 10 gives GSTAmt 1.15
                        // and Amount 8.85.
                        payableDet.GSTAmt = MathHelper.Round(payableDet.Amount - (payableDet.Amount / (1 + GSTTaxRate)), 2);
                        payableDet.Amount = MathHelper.Round(payableDet.Amount - payableDet.GSTAmt, 2);

                        //add to tax tally dictionary
                        if (dctStoreTot.TryGetValue(payableDet.Store, out grpGstAmt))
                        {
                            // Store totals sum the already-rounded per-detail tax, so two details
                            // of 1.15 in store 3 produce a TAXPD amount of 2.30 for store 3.
                            dctStoreTot[payableDet.Store] = payableDet.GSTAmt + grpGstAmt;
                        }
                        else
                        {
                            dctStoreTot.Add(payableDet.Store, payableDet.GSTAmt);
                        }
                    }
                }

                // One TAXPD detail is added per store that had any GST or CAP detail, with that
                // store's total tax, zero GSTAmt and the GST tax account code. A payable with no
                // such details gets no TAXPD row.
                foreach (KeyValuePair<int, double> kvp in dctStoreTot)
                {
                    //add and populate new PDs with taxPD
                    PayableDetail payDetGst;

                    if (IsRecurring)
                        payDetGst = new PayableDetail(new Zenlavo.Model.Common.RecurAPDetail(), true, true);
                    else
                        payDetGst = new PayableDetail(new Zenlavo.Model.Common.APDetail(), true, true);

                    payDetGst.Amount = kvp.Value;
                    payDetGst.GSTAmt = 0.0;
                    payDetGst.GSTCode = "TAXPD";
                    payDetGst.Store = kvp.Key;
                    payDetGst.Act = GSTTaxActCode;
                    payDetGst.APSeqNum = payable.SeqNum;
                    // When Equals matches an original detail, the rebuilt tax row takes that
                    // detail's SeqNum; if several originals match, the last match is kept.
                    foreach (PayableDetail origPDGst in payable.OriginalPayableDetails)
                    {   //Set SeqNUm to identifiy as already in DB
                        if (origPDGst.Equals(payDetGst))
                        {
                            payDetGst.SeqNum = origPDGst.SeqNum;
                        }
                    }

                    payable.PayableDetails.Add(payDetGst);
                }
            }

            // Runs last so totals are computed over the final detail list, including the TAXPD
            // rows just added.
            payable.CalculateAPTotals();  //Recalculate the tax

            return payable;
        }


        /// <summary>
        /// Json.NET calls a ShouldSerialize method named after a property to decide whether to
        /// write it; Tagged is written only for non-recurring payables.
        /// </summary>
        public bool ShouldSerializeTagged()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeInvoiceNumber()
        {
            return !IsRecurring;
        }

        /// <summary>
        /// The recurring-only properties are IDNumber, MaximumRecurrence, DayofMonthDue,
        /// TimesPosted and NumberRemaining. They match the fields the recurring constructor branch
        /// fills.
        /// </summary>
        public bool ShouldSerializeIDNumber()
        {
            return IsRecurring;
        }

        /// <summary>
        /// DatePaid, DueDate, CheckNumber and CheckAccount are written only for one-off payables,
        /// matching the non-recurring constructor branch.
        /// </summary>
        public bool ShouldSerializeDatePaid()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeMaximumRecurrence()
        {
            return IsRecurring;
        }

        public bool ShouldSerializeDueDate()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeDayofMonthDue()
        {
            return IsRecurring;
        }

        public bool ShouldSerializeCheckNumber()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeTimesPosted()
        {
            return IsRecurring;
        }

        public bool ShouldSerializeCheckAccount()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeNumberRemaining()
        {
            return IsRecurring;
        }

        /// <summary>
        /// InvoiceDate, TransactionDate, DaysUntilDue, EditedAfterCosting and OrderAppliedTo are
        /// omitted for recurring payables even though the constructor copies most of them.
        /// </summary>
        public bool ShouldSerializeInvoiceDate()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeTransactionDate()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeDaysUntilDue()
        {
            return !IsRecurring;
        }

        public bool ShouldSerializeEditedAfterCosting()
        {
            return !IsRecurring;
        }

        /// <summary>
        /// These methods affect only output; reading JSON back sets any property present regardless
        /// of IsRecurring.
        /// </summary>
        public bool ShouldSerializeOrderAppliedTo()
        {
            return !IsRecurring;
        }

    }
}
