/*
 * Carries one HRCHKXY record between the domain model and JSON through Newtonsoft.Json, copying
 * every field in each direction. Models become JSON objects through the model-taking constructor
 * or the static ToJsonModel. Deserialized objects become models through GenerateModel.
 * GenerateModel starts from whatever HRCHKXY.Get returns for SeqNum, so SeqNum decides whether an
 * existing model is updated or a new one is built. Equality and hashing rest on SeqNum alone,
 * matching its role as the record key.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class HRCHKXYJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this constructor when deserializing, so any property absent from
        /// the incoming JSON keeps the value set here: 0 for numbers, empty string for text, false
        /// for flags and null for the timestamps. The public constructor chains here first, which
        /// is why a null model still yields a fully initialised object.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private HRCHKXYJsonModel()
        {
            this.SeqNum = 0;
            this.CheckNumberX = 0;
            this.CheckNumberY = 0;
            this.AlphaDollarsX = 0;
            this.AlphaDollarsY = 0;
            this.PayDateX = 0;
            this.PayDateY = 0;
            this.AmountX = 0;
            this.AmountY = 0;
            this.AddressX = 0;
            this.AddressY = 0;
            this.DollarsX = 0;
            this.DollarsY = 0;
            this.CentsX = 0;
            this.CentsY = 0;
            this.NameX = 0;
            this.NameY = 0;
            this.DateFieldIndicator = "";
            this.PrintDollarSign = "";
            this.InsertedBy = "";
            // The audit timestamps start as null rather than a default DateTime, so an unset time
            // can be told apart from a real one.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            // Each of the five Print flags starts as false and its X/Y pair starts at 0. The flag
            // and its coordinates are separate fields and are copied independently everywhere in
            // this class.
            this.PrintCoInfo = false;
            this.PrintCoInfoX = 0;
            this.PrintCoInfoY = 0;
            this.PrintBankName = false;
            this.PrintBankNameX = 0;
            this.PrintBankNameY = 0;
            this.PrintFR = false;
            this.PrintFRX = 0;
            this.PrintFRY = 0;
            this.PrintMICR = false;
            this.PrintMICRX = 0;
            this.PrintMICRY = 0;
            this.PrintSignature = false;
            this.PrintSignatureX = 0;
            this.PrintSignatureY = 0;
        }

        /// <summary>
        /// Copies every field from the given model. When the model is null, the chained
        /// constructor's defaults are kept instead of throwing, so a null entry still produces an
        /// object with SeqNum 0.
        /// </summary>
        public HRCHKXYJsonModel(Model.Common.HRCHKXY hrchkxy)
        : this()
        {
            if (hrchkxy != null)
            {
                this.SeqNum = hrchkxy.SeqNum;
                this.CheckNumberX = hrchkxy.CheckNumberX;
                this.CheckNumberY = hrchkxy.CheckNumberY;
                this.AlphaDollarsX = hrchkxy.AlphaDollarsX;
                this.AlphaDollarsY = hrchkxy.AlphaDollarsY;
                this.PayDateX = hrchkxy.PayDateX;
                this.PayDateY = hrchkxy.PayDateY;
                this.AmountX = hrchkxy.AmountX;
                this.AmountY = hrchkxy.AmountY;
                this.AddressX = hrchkxy.AddressX;
                this.AddressY = hrchkxy.AddressY;
                this.DollarsX = hrchkxy.DollarsX;
                this.DollarsY = hrchkxy.DollarsY;
                this.CentsX = hrchkxy.CentsX;
                this.CentsY = hrchkxy.CentsY;
                this.NameX = hrchkxy.NameX;
                this.NameY = hrchkxy.NameY;
                this.DateFieldIndicator = hrchkxy.DateFieldIndicator;
                this.PrintDollarSign = hrchkxy.PrintDollarSign;
                this.InsertedBy = hrchkxy.InsertedBy;
                this.InsertedDateTime = hrchkxy.InsertedDateTime;
                this.LastChangedBy = hrchkxy.LastChangedBy;
                this.LastChangedDateTime = hrchkxy.LastChangedDateTime;
                this.PrintCoInfo = hrchkxy.PrintCoInfo;
                this.PrintCoInfoX = hrchkxy.PrintCoInfoX;
                this.PrintCoInfoY = hrchkxy.PrintCoInfoY;
                this.PrintBankName = hrchkxy.PrintBankName;
                this.PrintBankNameX = hrchkxy.PrintBankNameX;
                this.PrintBankNameY = hrchkxy.PrintBankNameY;
                this.PrintFR = hrchkxy.PrintFR;
                this.PrintFRX = hrchkxy.PrintFRX;
                this.PrintFRY = hrchkxy.PrintFRY;
                this.PrintMICR = hrchkxy.PrintMICR;
                this.PrintMICRX = hrchkxy.PrintMICRX;
                this.PrintMICRY = hrchkxy.PrintMICRY;
                this.PrintSignature = hrchkxy.PrintSignature;
                this.PrintSignatureX = hrchkxy.PrintSignatureX;
                this.PrintSignatureY = hrchkxy.PrintSignatureY;
            }
        }

        /// <summary>
        /// Serves as the key: GenerateModel looks the model up by it, and Equals and GetHashCode
        /// compare only it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int CheckNumberX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int CheckNumberY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AlphaDollarsX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AlphaDollarsY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PayDateX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PayDateY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AmountX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AmountY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AddressX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int AddressY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int DollarsX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int DollarsY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int CentsX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int CentsY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int NameX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int NameY { get; set; }

        /// <summary>
        /// DateFieldIndicator and PrintDollarSign are strings, not flags, and pass through
        /// unchanged in both directions. Both default to the empty string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string DateFieldIndicator { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string PrintDollarSign { get; set; }

        /// <summary>
        /// The audit fields come from the JSON as well, so GenerateModel overwrites the fetched
        /// model's audit values with whatever this object holds, including null timestamps.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PrintCoInfo { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintCoInfoX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintCoInfoY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PrintBankName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintBankNameX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintBankNameY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PrintFR { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintFRX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintFRY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PrintMICR { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintMICRX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintMICRY { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public bool PrintSignature { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintSignatureX { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PrintSignatureY { get; set; }

        /// <summary>
        /// Builds the domain model from this object. HRCHKXY.Get(SeqNum) is tried first, and if it
        /// returns null a new HRCHKXY is created. In both cases every property is then assigned
        /// from this object, so no field of the result keeps its earlier value. Example: SeqNum 12
        /// with a match from Get returns that instance with all fields replaced; with no match, it
        /// returns a new instance with SeqNum 12.
        /// </summary>
        public Model.Common.HRCHKXY GenerateModel()
        {
            Model.Common.HRCHKXY model = Model.Common.HRCHKXY.Get(SeqNum);
            if (null == model)
            {
                model = new Model.Common.HRCHKXY();
            }
            // SeqNum is set even on a fetched model so that a newly created one carries the key
            // used for the lookup.
            model.SeqNum = SeqNum;
            model.CheckNumberX = CheckNumberX;
            model.CheckNumberY = CheckNumberY;
            model.AlphaDollarsX = AlphaDollarsX;
            model.AlphaDollarsY = AlphaDollarsY;
            model.PayDateX = PayDateX;
            model.PayDateY = PayDateY;
            model.AmountX = AmountX;
            model.AmountY = AmountY;
            model.AddressX = AddressX;
            model.AddressY = AddressY;
            model.DollarsX = DollarsX;
            model.DollarsY = DollarsY;
            model.CentsX = CentsX;
            model.CentsY = CentsY;
            model.NameX = NameX;
            model.NameY = NameY;
            model.DateFieldIndicator = DateFieldIndicator;
            model.PrintDollarSign = PrintDollarSign;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            model.PrintCoInfo = PrintCoInfo;
            model.PrintCoInfoX = PrintCoInfoX;
            model.PrintCoInfoY = PrintCoInfoY;
            model.PrintBankName = PrintBankName;
            model.PrintBankNameX = PrintBankNameX;
            model.PrintBankNameY = PrintBankNameY;
            model.PrintFR = PrintFR;
            model.PrintFRX = PrintFRX;
            model.PrintFRY = PrintFRY;
            model.PrintMICR = PrintMICR;
            model.PrintMICRX = PrintMICRX;
            model.PrintMICRY = PrintMICRY;
            model.PrintSignature = PrintSignature;
            model.PrintSignatureX = PrintSignatureX;
            model.PrintSignatureY = PrintSignatureY;
            return model;
        }

        /// <summary>
        /// Returns the fixed type name rather than any field values, so two instances print the
        /// same.
        /// </summary>
        public override string ToString()
        {
            return "HRCHKXYJsonModel";
        }

        /// <summary>
        /// Two objects are equal when both are HRCHKXYJsonModel and their SeqNum values match;
        /// every other field is ignored. As a result, two records that both still have SeqNum 0
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (null != obj) && (obj is HRCHKXYJsonModel) && (((HRCHKXYJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes SeqNum only, matching Equals so that equal objects hash alike in a HashSet or
        /// Dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of models in order. A null list gives an empty list rather than null. A
        /// null element becomes an object holding the defaults, so the result has one entry per
        /// input element.
        /// </summary>
        public static List<HRCHKXYJsonModel> ToJsonModel(List<Model.Common.HRCHKXY> models)
        {
            List<HRCHKXYJsonModel> modellist = new List<HRCHKXYJsonModel>();
            if (null != models)
            {
                foreach (Model.Common.HRCHKXY model in models)
                {
                    modellist.Add(new HRCHKXYJsonModel(model));
                }
            }
            return modellist;
        }

    }
}
