/*
 * Converts a BillingGroup to a JSON shape for clients and back into a model. The public
 * constructor copies the group's scalar fields and converts the four contact phones with
 * JsonHelper.TelephoneToJson. It fetches the order headers for all group details in a single
 * Header.Get call and builds one detail model per GroupDetail. When asked, it also adds the
 * computed totals. GenerateModel goes the other way: it loads or creates the GroupHead for SeqNum,
 * overwrites its fields from this object, wraps it in a BillingGroup, and then merges the JSON
 * details into that group's details, using SeqNum as the key for both the head and the details.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class BillingGroupJsonModel
    {
        /// <summary>
        /// Called by Newtonsoft.Json during deserialization. Defaults make any absent key come out
        /// as zero, an empty string or null, and GroupDetails starts as an empty list, so
        /// GenerateModel's merge has a list to walk when the key is missing.
        /// </summary>
        [JsonConstructor]
        private BillingGroupJsonModel()
        {

            SeqNum = 0;
            PartialBillGroup = false;
            RetainagePercent = 0;
            RetainageAmount = 0;
            RetainageDays = 0;
            RetainageBilled = false;
            Description = "";
            PrimaryOrderSeqNum = 0;
            PrimaryOrderNumber = "";
            BillingGroupNumber = 0;
            ContractDate = null;
            FinanceCharge = false;
            FinalBilled = false;
            ProjectNumber = "";
            ContactName1 = "";
            ContactPhone1 = "";
            ContactEmail1 = "";
            ContactOther1 = "";
            ContactName2 = "";
            ContactPhone2 = "";
            ContactEmail2 = "";
            ContactOther2 = "";
            ContactName3 = "";
            ContactPhone3 = "";
            ContactEmail3 = "";
            ContactOther3 = "";
            ContactName4 = "";
            ContactPhone4 = "";
            ContactEmail4 = "";
            ContactOther4 = "";
            Contract = false;
            ContractAmount = 0;
            DateToContract = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SuspendTotalCalculation = false;
            GroupDetails = new List<BillingGroupDetailJsonModel>();
            // Totals stays null unless the public constructor is called with includeTotals set to
            // true.
            Totals = null;
        }

        public BillingGroupJsonModel(
            BillingGroup    billingGroup,
            bool            includeTotals
            ) : this()
        {
            // A null billingGroup yields an object holding only the defaults above.
            if (billingGroup != null)
            {
                SeqNum                  = billingGroup.SeqNum;
                PartialBillGroup        = billingGroup.PartialBillGroup;
                RetainagePercent        = billingGroup.RetainagePercent;
                RetainageAmount         = billingGroup.RetainageAmount;
                RetainageDays           = billingGroup.RetainageDays;
                RetainageBilled         = billingGroup.RetainageBilled;
                Description             = billingGroup.Description;
                PrimaryOrderSeqNum      = billingGroup.PrimaryInvoice;
                // PrimaryOrderNumber is derived from the primary invoice sequence number and is
                // output only; GenerateModel writes back PrimaryOrderSeqNum and never reads this
                // value.
                PrimaryOrderNumber      = Model.Common.Header.GetInvoiceNumber(billingGroup.PrimaryInvoice);
                BillingGroupNumber      = billingGroup.BillNo;
                ContractDate            = billingGroup.ContractDate;
                FinanceCharge           = billingGroup.FinanceCharge;
                FinalBilled             = billingGroup.FinalBilled;
                ProjectNumber           = billingGroup.ProjectNo;
                ContactName1            = billingGroup.ContactName1;
                // Phones are converted on the way out with TelephoneToJson, and GenerateModel
                // reverses this with TelephoneFromJson, so both conversions must change together.
                ContactPhone1           = JsonHelper.TelephoneToJson(billingGroup.ContactPhone1);
                ContactEmail1           = billingGroup.ContactEmail1;
                ContactOther1           = billingGroup.ContactOther1;
                ContactName2            = billingGroup.ContactName2;
                ContactPhone2           = JsonHelper.TelephoneToJson(billingGroup.ContactPhone2);
                ContactEmail2           = billingGroup.ContactEmail2;
                ContactOther2           = billingGroup.ContactOther2;
                ContactName3            = billingGroup.ContactName3;
                ContactPhone3           = JsonHelper.TelephoneToJson(billingGroup.ContactPhone3);
                ContactEmail3           = billingGroup.ContactEmail3;
                ContactOther3           = billingGroup.ContactOther3;
                ContactName4            = billingGroup.ContactName4;
                ContactPhone4           = JsonHelper.TelephoneToJson(billingGroup.ContactPhone4);
                ContactEmail4           = billingGroup.ContactEmail4;
                ContactOther4           = billingGroup.ContactOther4;
                Contract                = billingGroup.Contract;
                ContractAmount          = billingGroup.ContractAmount;
                DateToContract          = billingGroup.DateToContract;
                InsertedBy              = billingGroup.InsertedBy;
                InsertedDateTime        = billingGroup.InsertedDateTime;
                LastChangedBy           = billingGroup.LastChangedBy;
                LastChangedDateTime     = billingGroup.LastChangedDateTime;
                SuspendTotalCalculation = billingGroup.SuspendTotalCalc;

                //load the order number description
                List<int> headerSeqNums = new List<int>();
                // The header sequence numbers are gathered first, so all headers load in one
                // Header.Get call instead of one lookup per detail.
                foreach (GroupDetail groupDetail in billingGroup.GroupDetails)
                {
                    headerSeqNums.Add(groupDetail.HeaderSeqNum);
                }

                // Dictionary.Add throws ArgumentException if the returned headers contain the same
                // SeqNum twice.
                Dictionary<int, Header> headerDictionary = new Dictionary<int, Header>();
                foreach (var header in Header.Get(headerSeqNums))
                {
                    headerDictionary.Add(header.SeqNum, header);
                }

                // Details keep the order of billingGroup.GroupDetails. A detail whose header was
                // not returned still gets a model, with a null header. For example, with
                // HeaderSeqNum 5 and 9 where only 5 comes back, the second model receives null.
                foreach (GroupDetail groupDetail in billingGroup.GroupDetails)
                {
                    if (headerDictionary.ContainsKey(groupDetail.HeaderSeqNum))
                    {
                        GroupDetails.Add(new BillingGroupDetailJsonModel(groupDetail, headerDictionary[groupDetail.HeaderSeqNum]));
                    }
                    else
                    {
                        GroupDetails.Add(new BillingGroupDetailJsonModel(groupDetail, null));
                    }
                }

                // Totals are computed through GetTotals only when the caller asks for them;
                // otherwise Totals stays null in the output.
                if (includeTotals)
                {
                    BillingGroupTotalInfo groupTotals = billingGroup.GetTotals();
                    Totals = new Common.BillingGroupTotalInfoJsonModel(groupTotals);
                }
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public bool PartialBillGroup { get; set; }
        [JsonProperty]
        public double RetainagePercent { get; set; }
        [JsonProperty]
        public double RetainageAmount { get; set; }
        [JsonProperty]
        public int RetainageDays { get; set; }
        [JsonProperty]
        public bool RetainageBilled { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        [JsonProperty]
        public int PrimaryOrderSeqNum { get; set; }
        [JsonProperty]
        public string PrimaryOrderNumber { get; set; }
        [JsonProperty]
        public int BillingGroupNumber { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ContractDate { get; set; }
        [JsonProperty]
        public bool FinanceCharge { get; set; }
        [JsonProperty]
        public bool FinalBilled { get; set; }
        [JsonProperty]
        public string ProjectNumber { get; set; }
        [JsonProperty]
        public string ContactName1 { get; set; }
        [JsonProperty]
        public string ContactPhone1 { get; set; }
        [JsonProperty]
        public string ContactEmail1 { get; set; }
        [JsonProperty]
        public string ContactOther1 { get; set; }
        [JsonProperty]
        public string ContactName2 { get; set; }
        [JsonProperty]
        public string ContactPhone2 { get; set; }
        [JsonProperty]
        public string ContactEmail2 { get; set; }
        [JsonProperty]
        public string ContactOther2 { get; set; }
        [JsonProperty]
        public string ContactName3 { get; set; }
        [JsonProperty]
        public string ContactPhone3 { get; set; }
        [JsonProperty]
        public string ContactEmail3 { get; set; }
        [JsonProperty]
        public string ContactOther3 { get; set; }
        [JsonProperty]
        public string ContactName4 { get; set; }
        [JsonProperty]
        public string ContactPhone4 { get; set; }
        [JsonProperty]
        public string ContactEmail4 { get; set; }
        [JsonProperty]
        public string ContactOther4 { get; set; }
        [JsonProperty]
        public bool Contract { get; set; }
        [JsonProperty]
        public double ContractAmount { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateToContract { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public bool SuspendTotalCalculation { get; set; }

        /// <summary>
        /// The details a client sends here are the input to Merge. Any stored detail whose SeqNum
        /// is absent from this list is dropped from the generated model.
        /// </summary>
        [JsonProperty]
        public List<BillingGroupDetailJsonModel> GroupDetails { get; private set; }

        /// <summary>
        /// Output only: GenerateModel does not read Totals, so client edits to it have no effect.
        /// </summary>
        [JsonProperty]
        public Common.BillingGroupTotalInfoJsonModel Totals { get; private set; }


        /// <summary>
        /// Builds a BillingGroup from this JSON. It reads the stored GroupHead for SeqNum and falls
        /// back to a new GroupHead when Get returns null. It overwrites the fields below, wraps the
        /// head in a BillingGroup, and replaces that group's details with the merge result.
        /// </summary>
        public BillingGroup GenerateModel()
        {
            BillingGroup           model      = null;
            Zenlavo.Model.Common.GroupHead existing   = Model.Common.GroupHead.Get( SeqNum );

            if (existing == null)
            {
                // With no stored head for SeqNum, a fresh GroupHead is filled from the JSON alone.
                // SeqNum is still copied into it below.
                existing = new Zenlavo.Model.Common.GroupHead();
            }

            existing.SeqNum                  = SeqNum;
            existing.PartialBillGroup        = PartialBillGroup;
            existing.RetainagePercent        = RetainagePercent;
            existing.RetainageAmount         = RetainageAmount;
            existing.RetainageDays           = RetainageDays;
            existing.RetainageBilled         = RetainageBilled;
            existing.Description             = Description;
            existing.PrimaryInvoice          = PrimaryOrderSeqNum;
            existing.BillNo                  = BillingGroupNumber;
            existing.ContractDate            = ContractDate;
            existing.FinanceCharge           = FinanceCharge;
            existing.FinalBilled             = FinalBilled;
            existing.ProjectNo               = ProjectNumber;
            existing.ContactName1            = ContactName1;
            existing.ContactPhone1           = JsonHelper.TelephoneFromJson(ContactPhone1);
            existing.ContactEmail1           = ContactEmail1;
            existing.ContactOther1           = ContactOther1;
            existing.ContactName2            = ContactName2;
            existing.ContactPhone2           = JsonHelper.TelephoneFromJson(ContactPhone2);
            existing.ContactEmail2           = ContactEmail2;
            existing.ContactOther2           = ContactOther2;
            existing.ContactName3            = ContactName3;
            existing.ContactPhone3           = JsonHelper.TelephoneFromJson(ContactPhone3);
            existing.ContactEmail3           = ContactEmail3;
            existing.ContactOther3           = ContactOther3;
            existing.ContactName4            = ContactName4;
            existing.ContactPhone4           = JsonHelper.TelephoneFromJson(ContactPhone4);
            existing.ContactEmail4           = ContactEmail4;
            existing.ContactOther4           = ContactOther4;
            existing.Contract                = Contract;
            existing.ContractAmount          = ContractAmount;
            existing.DateToContract          = DateToContract;
            // The audit fields are copied from the client values as they arrive, not generated
            // here.
            existing.InsertedBy              = InsertedBy;
            existing.InsertedDateTime        = InsertedDateTime;
            existing.LastChangedBy           = LastChangedBy;
            existing.LastChangedDateTime     = LastChangedDateTime;
            existing.SuspendTotalCalc        = SuspendTotalCalculation;

            // The details that the new BillingGroup exposes are treated as the stored ones in the
            // merge below.
            model = new BillingGroup(existing);

            model.GroupDetails = Merge(model.GroupDetails, GroupDetails); // merge json models with db models
            return model;
        }

        /// <summary>
        /// Matches JSON details to stored details by SeqNum. A match is merged into the stored
        /// object, which is then kept. A JSON detail with no stored match becomes a new model to
        /// insert. A stored detail with no JSON match is left out. For example, stored {1,2,3} and
        /// JSON {2,0} give [stored 2 merged, new from 0], and 1 and 3 are dropped.
        /// </summary>
        private List<Zenlavo.Model.Common.GroupDetail> Merge(List<Zenlavo.Model.Common.GroupDetail> databaseModels, List<BillingGroupDetailJsonModel> jsonModels)
        {
            List<Zenlavo.Model.Common.GroupDetail> mergedModels = new List<Zenlavo.Model.Common.GroupDetail>();

            // drop anything that is not in the json class

            Dictionary<int, Zenlavo.Model.Common.GroupDetail> databaseDictionary = new Dictionary<int, Zenlavo.Model.Common.GroupDetail>();
            // Dictionary.Add throws if two stored details share a SeqNum.
            foreach (var dbModel in databaseModels)
            {
                databaseDictionary.Add(dbModel.SeqNum, dbModel);
            }

            List<Zenlavo.Model.Common.GroupDetail> inserts = new List<Zenlavo.Model.Common.GroupDetail>();
            foreach (var update in jsonModels)
            {
                // A SeqNum that appears twice in the JSON merges into the same stored object twice
                // and adds that object to the result twice.
                if (databaseDictionary.ContainsKey(update.SeqNum))
                {
                    // merge the updated info from the client into the database model
                    databaseDictionary[update.SeqNum].Merge(update.GetModel());

                    // add to the merged list
                    mergedModels.Add(databaseDictionary[update.SeqNum]);
                }
                else
                {
                    // add to the insert list
                    inserts.Add(update.GetModel());
                }

            }

            // Inserts are appended after all matched details, so the result lists updates in JSON
            // order, followed by new details in JSON order.
            foreach (Zenlavo.Model.Common.GroupDetail insert in inserts)
            {
                mergedModels.Add(insert);
            }

            return mergedModels;
        }
    }
}
