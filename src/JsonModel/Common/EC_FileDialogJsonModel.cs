/*
 * Maps EC_FileDialog records to a Newtonsoft.Json-serializable form and back. The constructors
 * fill it from a record or from JSON, GenerateModel writes every value onto the record that
 * EC_FileDialog.Get returns for SeqNum or onto a new one, and ToJsonModel converts whole lists.
 * SeqNum alone drives lookup, equality and hashing. The three Date and Time properties go through
 * Zenlavo converters, while the integer FileDate and FileTime fields and the nullable DateTime
 * audit fields use Newtonsoft's own handling.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;

    [JsonObject]
    public class EC_FileDialogJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft during deserialization; it assigns defaults first and the JSON then
        /// overwrites only the properties it names, so a missing string comes out as "", a missing
        /// flag as false and a missing number as 0.
        /// </summary>
        [JsonConstructor]
        private EC_FileDialogJsonModel()
        {
            SeqNum = 0;
            Tag = false;
            Display = false;
            Supplier = "";
            LongName = "";
            ShortName = "";
            FileDate = 0;
            FileTime = 0;
            FileSize = 0;
            FileAttrib = false;
            // DateGen, DateConv and TimeConv start null, so the Zenlavo converters on those
            // properties must read and write a null Date or Time.
            DateGen = null;
            FileExt = "";
            DateConv = null;
            TimeConv = null;
            FieldSizeStr = "";
            Importer = false;
            Path = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Because this() runs first, passing null leaves every default in place, giving SeqNum 0.
        /// </summary>
        public EC_FileDialogJsonModel(EC_FileDialog ec_filedialog) :
            this()
        {
            if (ec_filedialog != null)
            {
                SeqNum = ec_filedialog.SeqNum;
                Tag = ec_filedialog.Tag;
                Display = ec_filedialog.Display;
                Supplier = ec_filedialog.Supplier;
                LongName = ec_filedialog.LongName;
                ShortName = ec_filedialog.ShortName;
                FileDate = ec_filedialog.FileDate;
                FileTime = ec_filedialog.FileTime;
                FileSize = ec_filedialog.FileSize;
                FileAttrib = ec_filedialog.FileAttrib;
                DateGen = ec_filedialog.DateGen;
                FileExt = ec_filedialog.FileExt;
                DateConv = ec_filedialog.DateConv;
                TimeConv = ec_filedialog.TimeConv;
                FieldSizeStr = ec_filedialog.FieldSizeStr;
                Importer = ec_filedialog.Importer;
                Path = ec_filedialog.Path;
                InsertedBy = ec_filedialog.InsertedBy;
                InsertedDateTime = ec_filedialog.InsertedDateTime;
                LastChangedBy = ec_filedialog.LastChangedBy;
                LastChangedDateTime = ec_filedialog.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool Tag { get; set; }

        [JsonProperty]
        public bool Display { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string LongName { get; set; }

        [JsonProperty]
        public string ShortName { get; set; }

        [JsonProperty]
        public int FileDate { get; set; }

        [JsonProperty]
        public int FileTime { get; set; }

        [JsonProperty]
        public int FileSize { get; set; }

        [JsonProperty]
        public bool FileAttrib { get; set; }

        /// <summary>
        /// Date is not a DateTime, so its JSON form comes entirely from ZenlavoDateConverter;
        /// changing the converter changes the wire format of every date here.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateGen { get; set; }

        [JsonProperty]
        public string FileExt { get; set; }

        /// <summary>
        /// Uses the same converter as DateGen, so DateGen and DateConv share one JSON format.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateConv { get; set; }

        /// <summary>
        /// TimeConv uses the separate ZenlavoTimeConverter, not the date converter, because it
        /// holds a Time value.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeConv { get; set; }

        [JsonProperty]
        public string FieldSizeStr { get; set; }

        [JsonProperty]
        public bool Importer { get; set; }

        [JsonProperty]
        public string Path { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_FileDialog GenerateModel()
        {
            // A lookup by SeqNum; when it returns null a fresh EC_FileDialog is created and given
            // the same SeqNum below.
            EC_FileDialog model = EC_FileDialog.Get(SeqNum);
            if (null == model)
                model = new EC_FileDialog();
            // All twenty-one properties are copied as they stand, so a null Date or Time, an empty
            // Path or a zero FileSize from the JSON replaces the stored value.
            model.SeqNum = SeqNum;
            model.Tag = Tag;
            model.Display = Display;
            model.Supplier = Supplier;
            model.LongName = LongName;
            model.ShortName = ShortName;
            model.FileDate = FileDate;
            model.FileTime = FileTime;
            model.FileSize = FileSize;
            model.FileAttrib = FileAttrib;
            model.DateGen = DateGen;
            model.FileExt = FileExt;
            model.DateConv = DateConv;
            model.TimeConv = TimeConv;
            model.FieldSizeStr = FieldSizeStr;
            model.Importer = Importer;
            model.Path = Path;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Returns the fixed type name rather than any property value, so logged output shows no
        /// record details.
        /// </summary>
        public override string ToString()
        {
            return "EC_FileDialogJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared; objects differing in every other property still count as equal,
        /// and a null or other-typed argument gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj is EC_FileDialogJsonModel)
                && (((EC_FileDialogJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum alone, so SeqNum must not change while the object is
        /// held as a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input returns an empty list, never null; each entry, including a null one, becomes
        /// a new JSON model in the same order.
        /// </summary>
        public static List<EC_FileDialogJsonModel> ToJsonModel(List<EC_FileDialog> models)
        {
            List<EC_FileDialogJsonModel> modelsJson = new List<EC_FileDialogJsonModel>();
            if (null != models)
            {
                foreach(EC_FileDialog model in models)
                {
                    modelsJson.Add(new EC_FileDialogJsonModel(model));
                }
            }
            return modelsJson;
        }
    }
}
