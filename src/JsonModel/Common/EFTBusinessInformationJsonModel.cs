/*
 * Moves one set of business EFT settings between the EBUSI domain type and JSON. The constructor
 * copies EBUSI fields into descriptively named properties and turns the stored account type and
 * standard entry code into enums through helper classes. GenerateModel reverses each conversion
 * onto the record loaded by SeqNum, or onto a new one. Newtonsoft.Json creates instances through
 * the private constructor and sets the properties present in the payload, while the two enum
 * properties use ZenlavoEnumConverter for their JSON form.
 */
using System;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EFTBusinessInformationJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing, so these are the values for
        /// any property absent from the JSON. The enums start at Checking and CCD, and FileName
        /// starts as null rather than empty.
        /// </summary>
        [JsonConstructor]
        private EFTBusinessInformationJsonModel()
        {
            this.SeqNum = 0;
            this.AccountDescription = "";
            this.DFIAccountNumber = "";
            this.AccountType = DirectDepositDepositType.Checking;
            this.BankName = "";
            this.BankRoutingNumber = "";
            this.FileName = null;
            this.BalancedFile = false;
            this.AccessType = 0;
            this.DataBits = 0;
            this.Parity = "";
            this.StopBits = 0;
            this.Baud = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.ImmediateDestination = "";
            this.ImmediateOrigin = "";
            this.ImmediateDestinationName = "";
            this.ImmediateOriginName = "";
            this.ReferenceCode = "";
            this.CompanyName = "";
            this.CompanyDiscretionary = "";
            this.CompanyID = "";
            this.DirectEntryCode = StandardEntryType.CCD;
            this.CompanyEntryDescription = "";
            this.ACHRecSep = 0;
        }

        /// <summary>
        /// Chains to the private constructor, so a null EBUSI yields an instance holding only the
        /// defaults.
        /// </summary>
        public EFTBusinessInformationJsonModel(EBUSI ebusi) : this()
        {
            if (ebusi != null)
            {
                this.SeqNum = ebusi.SeqNum;
                this.AccountDescription = ebusi.ActDesc;
                this.DFIAccountNumber = ebusi.ActNumber;
                // ActType is converted to the enum by GetDepositType. GenerateModel calls the
                // overload that takes the enum to store the value back, so both overloads must
                // stay in step.
                this.AccountType = DirectDepositDepositTypeHelper.GetDepositType(ebusi.ActType);
                this.BankName = ebusi.BankName;
                this.BankRoutingNumber = ebusi.BankTR;
                // ACHAccessNumber is exposed under the name FileName. GenerateModel writes it back
                // to the same field.
                this.FileName = ebusi.ACHAccessNumber;
                this.BalancedFile = ebusi.BalancedFile;
                this.AccessType = ebusi.AccessType;
                this.DataBits = ebusi.DataBits;
                this.Parity = ebusi.Parity;
                this.StopBits = ebusi.StopBits;
                this.Baud = ebusi.Baud;
                this.InsertedBy = ebusi.InsertedBy;
                this.InsertedDateTime = ebusi.InsertedDateTime;
                this.LastChangedBy = ebusi.LastChangedBy;
                this.LastChangedDateTime = ebusi.LastChangedDateTime;
                this.ImmediateDestination = ebusi.ImmDest;
                this.ImmediateOrigin = ebusi.ImmOrigin;
                this.ImmediateDestinationName = ebusi.ImmDestName;
                this.ImmediateOriginName = ebusi.ImmOriginName;
                this.ReferenceCode = ebusi.RefCode;
                this.CompanyName = ebusi.CompanyName;
                // The domain property CompanyDescretionary is exposed as CompanyDiscretionary.
                this.CompanyDiscretionary = ebusi.CompanyDescretionary;
                this.CompanyID = ebusi.CompanyID;
                // StandardEntryCode is turned into a StandardEntryType by the helper, and
                // GenerateModel converts it back with the matching overload.
                this.DirectEntryCode = StandardEntryFlagHelper.GetStandardEntryType(ebusi.StandardEntryCode);
                this.CompanyEntryDescription = ebusi.CompanyEntryDesc;
                this.ACHRecSep = ebusi.ACHRecSep;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string AccountDescription { get; set; }

        [JsonProperty]
        public string DFIAccountNumber { get; set; }

        /// <summary>
        /// The extra attribute argument, Checking, is passed to the ZenlavoEnumConverter
        /// constructor. It is the same value the private constructor sets as the default.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), DirectDepositDepositType.Checking)]
        public DirectDepositDepositType AccountType { get; set; }

        [JsonProperty]
        public string BankName { get; set; }

        [JsonProperty]
        public string BankRoutingNumber { get; set; }

        [JsonProperty]
        public string FileName { get; set; }

        [JsonProperty]
        public bool BalancedFile { get; set; }

        /// <summary>
        /// AccessType, DataBits, Parity, StopBits and Baud are copied unchanged in both directions.
        /// Nothing here checks their range, so any int read from JSON reaches EBUSI as-is.
        /// </summary>
        [JsonProperty]
        public int AccessType { get; set; }

        [JsonProperty]
        public int DataBits { get; set; }

        [JsonProperty]
        public string Parity { get; set; }

        [JsonProperty]
        public int StopBits { get; set; }

        [JsonProperty]
        public int Baud { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string ImmediateDestination { get; set; }

        [JsonProperty]
        public string ImmediateOrigin { get; set; }

        [JsonProperty]
        public string ImmediateDestinationName { get; set; }

        [JsonProperty]
        public string ImmediateOriginName { get; set; }

        [JsonProperty]
        public string ReferenceCode { get; set; }

        [JsonProperty]
        public string CompanyName { get; set; }

        [JsonProperty]
        public string CompanyDiscretionary { get; set; }

        [JsonProperty]
        public string CompanyID { get; set; }

        /// <summary>
        /// CCD is passed to the ZenlavoEnumConverter constructor and matches the default set in the
        /// private constructor.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), StandardEntryType.CCD)]
        public StandardEntryType DirectEntryCode { get; set; }

        [JsonProperty]
        public string CompanyEntryDescription { get; set; }

        [JsonProperty]
        public int ACHRecSep { get; set; }

        /// <summary>
        /// Fetches the record for this SeqNum with EBUSI.Get and creates a new EBUSI only when Get
        /// returns null. It then overwrites every mapped field, including the inserted and
        /// last-changed audit fields. An audit value missing from the payload arrives as an empty
        /// string or null and replaces the stored one. The record is returned, not saved.
        /// </summary>
        public EBUSI GenerateModel()
        {
            EBUSI ebusi = EBUSI.Get(this.SeqNum);

            if (ebusi == null)
            {
                ebusi = new EBUSI();
            }

            ebusi.SeqNum = this.SeqNum;
            ebusi.ActDesc = this.AccountDescription;
            ebusi.ActNumber = this.DFIAccountNumber;
            // Uses the enum-taking overload, the reverse of the conversion in the constructor.
            ebusi.ActType = DirectDepositDepositTypeHelper.GetDepositType(this.AccountType);
            ebusi.BankName = this.BankName;
            ebusi.BankTR = this.BankRoutingNumber;
            ebusi.ACHAccessNumber = this.FileName;
            ebusi.BalancedFile = this.BalancedFile;
            ebusi.AccessType = this.AccessType;
            ebusi.DataBits = this.DataBits;
            ebusi.Parity = this.Parity;
            ebusi.StopBits = this.StopBits;
            ebusi.Baud = this.Baud;
            ebusi.ImmDest = this.ImmediateDestination;
            ebusi.ImmOrigin = this.ImmediateOrigin;
            ebusi.ImmDestName = this.ImmediateDestinationName;
            ebusi.ImmOriginName = this.ImmediateOriginName;
            ebusi.RefCode = this.ReferenceCode;
            ebusi.CompanyName = this.CompanyName;
            ebusi.CompanyDescretionary = this.CompanyDiscretionary;
            ebusi.CompanyID = this.CompanyID;
            // Converts the enum back to the stored standard entry code, mirroring the constructor.
            ebusi.StandardEntryCode = StandardEntryFlagHelper.GetStandardEntryType(this.DirectEntryCode);
            ebusi.CompanyEntryDesc = this.CompanyEntryDescription;
            ebusi.ACHRecSep = this.ACHRecSep;
            ebusi.InsertedBy = this.InsertedBy;
            ebusi.InsertedDateTime = this.InsertedDateTime;
            ebusi.LastChangedBy = this.LastChangedBy;
            ebusi.LastChangedDateTime = this.LastChangedDateTime;

            return ebusi;
        }

        public override string ToString()
        {
            return "EFTBusinessInformationJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match. Null, or an object of another
        /// type, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var result = false;

            if (obj != null && obj is EFTBusinessInformationJsonModel)
            {
                result = ((EFTBusinessInformationJsonModel)obj).SeqNum == this.SeqNum;
            }

            return result;
        }


        /// <summary>
        /// The hash comes from SeqNum only, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
