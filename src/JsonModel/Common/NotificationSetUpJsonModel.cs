/*
 * Translates a notification set-up record (NotificationSetUp) between its stored form and a JSON
 * shape for clients. Stored codes become enum members, either through the Notification*Helpers
 * classes or by direct casts. The store, product-code and customer-type scope fields are turned
 * into text, where "AllStores", "AllProductCodes" and "AllCustomerTypes" mean no restriction.
 * GenerateModel reverses each mapping onto the record found by SeqNum, or onto a new one, and uses
 * those sentinel strings to choose between writing 0 or blank and writing the kept code. The
 * stored Status is the inverse of Active, and equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class NotificationSetUpJsonModel
    {

        /// <summary>
        /// The defaults describe an active set-up with no scope limits and Unknown or No* enum
        /// members, and JSON that omits a field keeps them. ApplicableProductCode starts as ""
        /// here, while the record-based constructor uses "AllProductCodes". GenerateModel writes ""
        /// for either value.
        /// </summary>
        [JsonConstructor]
        private NotificationSetUpJsonModel()
        {
            this.SeqNum = 0;
            this.NotificationName = null;
            this.Details = null;
            this.Active = true;
            this.Destination = NotificationDestinationType.Unknown;
            this.MessageType = NotificationMessageType.Unknown;
            this.NotificationMessage = null;
            this.SendToPerson = NotificationSendTo.Unknown;
            this.TriggerTableDescription = NotificationTriggerTables.Unknown;
            this.TriggerTableSeqNum = 0;
            this.TriggerActionDescription = NotificationTriggerActions.Unknown;
            this.ApplicableStore = "AllStores";
            this.ApplicableStoreCode = 0;
            this.ApplicableProductCode = "";
            this.ApplicableCustomerType = "AllCustomerTypes";
            this.ApplicableCustomerTypeSeqNum = 0;
            this.LeadDays = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.TriggerFieldDescription = NotificationTriggerField.NoTriggerField;
            this.TriggerFieldActionDescription = NotificationTriggerFieldAction.NoTriggerFieldAction;
            this.From = NotificationOwner.SystemGenerated;
            this.ReplyCode1 = "";
            this.ReplyCode2 = "";
            this.ReplyDescrip1 = "";
            this.ReplyDescrip2 = "";
            this.ActiveDate = null;
        }

        public NotificationSetUpJsonModel(NotificationSetUp notificationsetup) : this()
        {
            // A null record is accepted and leaves the defaults above.
            if (notificationsetup != null)
            {
                this.SeqNum = notificationsetup.SetUpSeqNum;
                this.NotificationName = notificationsetup.NotificationName;
                this.Details = notificationsetup.Details;
                // Status is inverted. Status false gives Active true, Status true gives false, and
                // a null Status also gives false. GenerateModel writes Status = !Active, so a
                // record read with a null Status is written back with true.
                this.Active = !notificationsetup.Status.HasValue ? false: !notificationsetup.Status.Value;
                this.Destination = NotificationDestinationTypeHelpers.GetDestinationType(notificationsetup.DestinationType);
                this.MessageType = NotificationMessageHelpers.GetMethod(notificationsetup.NotificationMethod);
                this.NotificationMessage = notificationsetup.NotificationMessage;
                this.SendToPerson = NotificationSendToHelpers.GetSendTo(notificationsetup.SendTo);

                // The stored number is cast straight to the enum with no range check, so a number
                // with no named member passes through as that number. Only a null TriggerTable
                // becomes Unknown.
                if (notificationsetup.TriggerTable.HasValue)
                {
                    this.TriggerTableDescription = (NotificationTriggerTables) notificationsetup.TriggerTable.Value;
                }
                else
                {
                    this.TriggerTableDescription = NotificationTriggerTables.Unknown;
                }

                this.TriggerTableSeqNum = notificationsetup.TriggerTableID;

                // Same rule as the trigger table: a direct cast when a value is present, and
                // Unknown for null.
                if (notificationsetup.TriggerAction.HasValue)
                {
                    this.TriggerActionDescription = (NotificationTriggerActions) notificationsetup.TriggerAction.Value;
                }
                else
                {
                    this.TriggerActionDescription = NotificationTriggerActions.Unknown;
                }

                // Null and 0 both mean every store. Otherwise the display text comes from
                // Store.GetStoreDisplay, and the raw code is kept beside it so GenerateModel can
                // write the code back without parsing the text.
                if (!notificationsetup.ApplyToStore.HasValue || (notificationsetup.ApplyToStore.HasValue && notificationsetup.ApplyToStore.Value == 0))
                {
                    this.ApplicableStore = "AllStores";
                    this.ApplicableStoreCode = 0;
                }
                else
                {
                    this.ApplicableStore = Store.GetStoreDisplay(notificationsetup.ApplyToStore.Value);
                    this.ApplicableStoreCode = notificationsetup.ApplyToStore.Value;
                }

                // Null, empty and whitespace-only values all become "AllProductCodes". For
                // example, "  " reads as every product code, and GenerateModel then stores it as
                // "".
                if (string.IsNullOrWhiteSpace(notificationsetup.ApplyToPC))
                {
                    this.ApplicableProductCode = "AllProductCodes";
                }
                else
                {
                    this.ApplicableProductCode = notificationsetup.ApplyToPC;
                }

                // Follows the store pattern: null or 0 means every customer type. Otherwise the
                // text is the full name from JobType.GetCustomerTypeFullName, and the raw number
                // is kept for the way back.
                if (!notificationsetup.ApplyToJobType.HasValue || (notificationsetup.ApplyToJobType.HasValue && notificationsetup.ApplyToJobType.Value == 0))
                {
                    this.ApplicableCustomerType = "AllCustomerTypes";
                    this.ApplicableCustomerTypeSeqNum = 0;
                }
                else
                {
                    this.ApplicableCustomerType = JobType.GetCustomerTypeFullName(notificationsetup.ApplyToJobType.Value);
                    this.ApplicableCustomerTypeSeqNum = notificationsetup.ApplyToJobType.Value;
                }

                this.LeadDays = notificationsetup.LeadDays;
                this.InsertedBy = notificationsetup.InsertedBy;
                this.InsertedDateTime = notificationsetup.InsertedDateTime;
                this.LastChangedBy = notificationsetup.LastChangedBy;
                this.LastChangedDateTime = notificationsetup.LastChangedDateTime;
                this.TriggerFieldDescription = NotificationTriggerFieldHelpers.GetTriggerField(notificationsetup.TriggerField);
                this.TriggerFieldActionDescription = NotificationTriggerFieldActionHelpers.GetTriggerFieldAction(notificationsetup.TriggerFieldAction);
                this.From = NotificationOwnerHelpers.GetOwner(notificationsetup.Owner);
                this.ReplyCode1 = notificationsetup.ReplyCode1;
                this.ReplyCode2 = notificationsetup.ReplyCode2;
                this.ReplyDescrip1 = notificationsetup.ReplyDescrip1;
                this.ReplyDescrip2 = notificationsetup.ReplyDescrip2;
                this.ActiveDate = notificationsetup.ActiveDate;
            }
        }

        /// <summary>
        /// Holds the record's SetUpSeqNum, and GenerateModel uses it as the lookup key.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string NotificationName { get; set; }
        [JsonProperty]
        public string Details { get; set; }
        [JsonProperty]
        public bool Active { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationDestinationType.Unknown)]
        public NotificationDestinationType Destination { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationMessageType.Unknown)]
        public NotificationMessageType MessageType { get; set; }
        [JsonProperty]
        public string NotificationMessage { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationSendTo.Unknown)]
        public NotificationSendTo SendToPerson { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationTriggerTables.Unknown)]
        public NotificationTriggerTables TriggerTableDescription { get; set; }
        [JsonProperty]
        public int TriggerTableSeqNum { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationTriggerActions.Unknown)]
        public NotificationTriggerActions TriggerActionDescription { get; set; }
        [JsonProperty]
        public string ApplicableStore { get; set; }
        /// <summary>
        /// Because of JsonProperty, Json.NET can still set this private setter from incoming JSON.
        /// Code outside the class can only change the value through the record-based constructor.
        /// The same holds for ApplicableCustomerTypeSeqNum and ApplicableCustomerType below.
        /// </summary>
        [JsonProperty]
        public int ApplicableStoreCode { get; private set; }
        [JsonProperty]
        public string ApplicableProductCode { get; set; }
        [JsonProperty]
        public int ApplicableCustomerTypeSeqNum { get; private set; }
        [JsonProperty]
        public string ApplicableCustomerType { get; private set; }
        [JsonProperty]
        public short? LeadDays { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationTriggerField.NoTriggerField)]
        public NotificationTriggerField TriggerFieldDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationTriggerFieldAction.NoTriggerFieldAction)]
        public NotificationTriggerFieldAction TriggerFieldActionDescription { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), NotificationOwner.SystemGenerated)]
        public NotificationOwner From { get; set; }
        [JsonProperty]
        public string ReplyCode1 { get; set; }
        [JsonProperty]
        public string ReplyCode2 { get; set; }
        [JsonProperty]
        public string ReplyDescrip1 { get; set; }
        [JsonProperty]
        public string ReplyDescrip2 { get; set; }
        /// <summary>
        /// ActiveDate uses the model's own Date type rather than DateTime, and ZenlavoDateConverter
        /// reads and writes it.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ActiveDate { get; set; }

        /// <summary>
        /// Looks up the record by SeqNum and falls back to a new NotificationSetUp when Get returns
        /// null. Every listed field is overwritten, and the record is returned without being saved
        /// here.
        /// </summary>
        public NotificationSetUp GenerateModel()
        {
            var model = NotificationSetUp.Get(this.SeqNum);

            if (model == null)
            {
                model = new NotificationSetUp();
            }

            model.SetUpSeqNum = this.SeqNum;
            model.NotificationName = this.NotificationName;
            model.Details = this.Details;
            model.Status = !this.Active;
            model.DestinationType = NotificationDestinationTypeHelpers.GetDestinationType(this.Destination);
            model.NotificationMethod = NotificationMessageHelpers.GetMethod(this.MessageType);
            model.NotificationMessage = this.NotificationMessage;
            model.SendTo = NotificationSendToHelpers.GetSendTo(this.SendToPerson);
            // The enums are cast back to the stored widths: byte for the table and short for the
            // action. Unknown is written as its numeric value, not null, so a record read with a
            // null TriggerTable comes back holding that number.
            model.TriggerTable = (byte) this.TriggerTableDescription;
            model.TriggerTableID = this.TriggerTableSeqNum;
            model.TriggerAction = (short) this.TriggerActionDescription;

            // The text decides, not the code. The exact, case-sensitive "AllStores" writes 0 even
            // when ApplicableStoreCode is not 0. Any other text, including "allstores", writes
            // ApplicableStoreCode as it stands.
            if (this.ApplicableStore == "AllStores")
            {
                model.ApplyToStore = 0;
            }
            else
            {
                model.ApplyToStore = this.ApplicableStoreCode;
            }

            // Only the exact "AllProductCodes" is stored as an empty string. Every other value,
            // including "", is stored as given.
            if (this.ApplicableProductCode == "AllProductCodes")
            {
                model.ApplyToPC = "";
            }
            else
            {
                model.ApplyToPC = this.ApplicableProductCode;
            }

            // As with stores, the exact "AllCustomerTypes" writes 0. Any other text writes the
            // kept ApplicableCustomerTypeSeqNum.
            if (this.ApplicableCustomerType == "AllCustomerTypes")
            {
                model.ApplyToJobType = 0;
            }
            else
            {
                model.ApplyToJobType = this.ApplicableCustomerTypeSeqNum;
            }
            
            model.LeadDays = this.LeadDays;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.TriggerField = NotificationTriggerFieldHelpers.GetTriggerField(this.TriggerFieldDescription);
            model.TriggerFieldAction = NotificationTriggerFieldActionHelpers.GetTriggerFieldAction(this.TriggerFieldActionDescription);
            model.Owner = NotificationOwnerHelpers.GetOwner(this.From);
            model.ReplyCode1 = this.ReplyCode1;
            model.ReplyCode2 = this.ReplyCode2;
            model.ReplyDescrip1 = this.ReplyDescrip1;
            model.ReplyDescrip2 = this.ReplyDescrip2;
            model.ActiveDate = this.ActiveDate;

            return model;
        }

        public override string ToString()
        {
            return "NotificationSetUpJsonModel";
        }

        /// <summary>
        /// Equality rests only on SeqNum, which matches GetHashCode below. Unsaved models that
        /// share SeqNum 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is NotificationSetUpJsonModel && ((NotificationSetUpJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Each entry, null ones included, goes through the
        /// constructor above.
        /// </summary>
        public static List<NotificationSetUpJsonModel> ToJsonModel(List<NotificationSetUp> models)
        {
            var list = new List<NotificationSetUpJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    list.Add(new NotificationSetUpJsonModel(model));
                }
            }
            return list;
        }
    }
}
