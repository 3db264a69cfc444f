/*
 * Carries one StorSpec record across JSON with Newtonsoft.Json. The public constructor copies
 * every field out of a Zenlavo.Model.Common.StorSpec, and ToJsonModel does the same for a whole
 * list. GenerateModel goes the other way: it writes every field back onto the model that
 * StorSpec.Get returns for SeqNum, or onto a new one. The private constructor gives each property
 * its default, and both the public constructor and the deserializer start from it. SeqNum is the
 * only key: it picks the target in GenerateModel and alone decides Equals and GetHashCode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class StorSpecJsonModel
    {
        /// <summary>
        /// The serializer builds instances through this private constructor, so any property absent
        /// from incoming JSON keeps the default set here. Strings get an empty string, numbers get
        /// 0 or 0.0, flags get false, and the two timestamps get null. A string property sent as an
        /// explicit JSON null still replaces its empty-string default with null.
        /// </summary>
        [JsonConstructor]
        private StorSpecJsonModel()
        {
            SeqNum = 0;
            ProdType = "";
            PriceListSeqnum = 0;
            Price1 = 0.0;
            Price2 = 0.0;
            Price3 = 0.0;
            Price4 = 0.0;
            Price5 = 0.0;
            Price6 = 0.0;
            Comm1 = 0.0;
            Comm2 = 0.0;
            Comm3 = 0.0;
            Comm4 = 0.0;
            Comm5 = 0.0;
            Comm6 = 0.0;
            RoundCent = false;
            RoundDollar = false;
            RoundDollarsHigh = false;
            RoundDollarsLow = false;
            RoundCentsHigh = 0.0;
            RoundCentsLow = 0.0;
            RoundToDollarReg = 0;
            RoundToCentReg = 0;
            Formula1 = "";
            Formula2 = "";
            Formula3 = "";
            Formula4 = "";
            Formula5 = "";
            Formula6 = "";
            Blank1 = "";
            Blank2 = false;
            Blank3 = false;
            Blank4 = "";
            Round = "";
            Private_Style = "";
            ReOrderLevel = 0;
            ReorderQty = 0;
            Store_Code = 0;
            Price7 = 0.0;
            Price8 = 0.0;
            Price9 = 0.0;
            Price10 = 0.0;
            Price11 = 0.0;
            Price12 = 0.0;
            Formula7 = "";
            Formula8 = "";
            Formula9 = "";
            Formula10 = "";
            Formula11 = "";
            Formula12 = "";
            Comm7 = 0.0;
            Comm8 = 0.0;
            Comm9 = 0.0;
            Comm10 = 0.0;
            Comm11 = 0.0;
            Comm12 = 0.0;
            InsertedBy = "";
            // The audit timestamps start as null rather than as any date, so an instance that was
            // never filled from a model or from JSON carries no insert or change time.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Runs the private constructor first, so a null storspec is not an error: it yields an
        /// instance holding only the defaults, with SeqNum 0. Otherwise every property is copied
        /// one for one with no conversion, and a null string on the model arrives here as null, not
        /// as the empty default.
        /// </summary>
        public StorSpecJsonModel(Zenlavo.Model.Common.StorSpec storspec) : this()
        {
            if (storspec != null)
            {
                SeqNum = storspec.SeqNum;
                ProdType = storspec.ProdType;
                PriceListSeqnum = storspec.PriceListSeqnum;
                Price1 = storspec.Price1;
                Price2 = storspec.Price2;
                Price3 = storspec.Price3;
                Price4 = storspec.Price4;
                Price5 = storspec.Price5;
                Price6 = storspec.Price6;
                Comm1 = storspec.Comm1;
                Comm2 = storspec.Comm2;
                Comm3 = storspec.Comm3;
                Comm4 = storspec.Comm4;
                Comm5 = storspec.Comm5;
                Comm6 = storspec.Comm6;
                RoundCent = storspec.RoundCent;
                RoundDollar = storspec.RoundDollar;
                RoundDollarsHigh = storspec.RoundDollarsHigh;
                RoundDollarsLow = storspec.RoundDollarsLow;
                RoundCentsHigh = storspec.RoundCentsHigh;
                RoundCentsLow = storspec.RoundCentsLow;
                RoundToDollarReg = storspec.RoundToDollarReg;
                RoundToCentReg = storspec.RoundToCentReg;
                Formula1 = storspec.Formula1;
                Formula2 = storspec.Formula2;
                Formula3 = storspec.Formula3;
                Formula4 = storspec.Formula4;
                Formula5 = storspec.Formula5;
                Formula6 = storspec.Formula6;
                Blank1 = storspec.Blank1;
                Blank2 = storspec.Blank2;
                Blank3 = storspec.Blank3;
                Blank4 = storspec.Blank4;
                Round = storspec.Round;
                Private_Style = storspec.Private_Style;
                ReOrderLevel = storspec.ReOrderLevel;
                ReorderQty = storspec.ReorderQty;
                Store_Code = storspec.Store_Code;
                Price7 = storspec.Price7;
                Price8 = storspec.Price8;
                Price9 = storspec.Price9;
                Price10 = storspec.Price10;
                Price11 = storspec.Price11;
                Price12 = storspec.Price12;
                Formula7 = storspec.Formula7;
                Formula8 = storspec.Formula8;
                Formula9 = storspec.Formula9;
                Formula10 = storspec.Formula10;
                Formula11 = storspec.Formula11;
                Formula12 = storspec.Formula12;
                Comm7 = storspec.Comm7;
                Comm8 = storspec.Comm8;
                Comm9 = storspec.Comm9;
                Comm10 = storspec.Comm10;
                Comm11 = storspec.Comm11;
                Comm12 = storspec.Comm12;
                InsertedBy = storspec.InsertedBy;
                InsertedDateTime = storspec.InsertedDateTime;
                LastChangedBy = storspec.LastChangedBy;
                LastChangedDateTime = storspec.LastChangedDateTime;
            }

        }

        #region Properties

        /// <summary>
        /// Key of the record: GenerateModel looks the model up by this value, and Equals and
        /// GetHashCode read no other field.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string ProdType { get; set; }

        [JsonProperty]
        public Int32 PriceListSeqnum { get; set; }

        [JsonProperty]
        public Double Price1 { get; set; }

        [JsonProperty]
        public Double Price2 { get; set; }

        [JsonProperty]
        public Double Price3 { get; set; }

        [JsonProperty]
        public Double Price4 { get; set; }

        [JsonProperty]
        public Double Price5 { get; set; }

        [JsonProperty]
        public Double Price6 { get; set; }

        [JsonProperty]
        public Double Comm1 { get; set; }

        [JsonProperty]
        public Double Comm2 { get; set; }

        [JsonProperty]
        public Double Comm3 { get; set; }

        [JsonProperty]
        public Double Comm4 { get; set; }

        [JsonProperty]
        public Double Comm5 { get; set; }

        [JsonProperty]
        public Double Comm6 { get; set; }

        [JsonProperty]
        public Boolean RoundCent { get; set; }

        [JsonProperty]
        public Boolean RoundDollar { get; set; }

        [JsonProperty]
        public Boolean RoundDollarsHigh { get; set; }

        [JsonProperty]
        public Boolean RoundDollarsLow { get; set; }

        [JsonProperty]
        public Double RoundCentsHigh { get; set; }

        [JsonProperty]
        public Double RoundCentsLow { get; set; }

        [JsonProperty]
        public Int16 RoundToDollarReg { get; set; }

        [JsonProperty]
        public Int16 RoundToCentReg { get; set; }

        [JsonProperty]
        public string Formula1 { get; set; }

        [JsonProperty]
        public string Formula2 { get; set; }

        [JsonProperty]
        public string Formula3 { get; set; }

        [JsonProperty]
        public string Formula4 { get; set; }

        [JsonProperty]
        public string Formula5 { get; set; }

        [JsonProperty]
        public string Formula6 { get; set; }

        [JsonProperty]
        public string Blank1 { get; set; }

        [JsonProperty]
        public Boolean Blank2 { get; set; }

        [JsonProperty]
        public Boolean Blank3 { get; set; }

        [JsonProperty]
        public string Blank4 { get; set; }

        [JsonProperty]
        public string Round { get; set; }

        [JsonProperty]
        public string Private_Style { get; set; }

        [JsonProperty]
        public int ReOrderLevel { get; set; }

        [JsonProperty]
        public int ReorderQty { get; set; }

        [JsonProperty]
        public int Store_Code { get; set; }

        [JsonProperty]
        public Double Price7 { get; set; }

        [JsonProperty]
        public Double Price8 { get; set; }

        [JsonProperty]
        public Double Price9 { get; set; }

        [JsonProperty]
        public Double Price10 { get; set; }

        [JsonProperty]
        public Double Price11 { get; set; }

        [JsonProperty]
        public Double Price12 { get; set; }

        [JsonProperty]
        public string Formula7 { get; set; }

        [JsonProperty]
        public string Formula8 { get; set; }

        [JsonProperty]
        public string Formula9 { get; set; }

        [JsonProperty]
        public string Formula10 { get; set; }

        [JsonProperty]
        public string Formula11 { get; set; }

        [JsonProperty]
        public string Formula12 { get; set; }

        [JsonProperty]
        public Double Comm7 { get; set; }

        [JsonProperty]
        public Double Comm8 { get; set; }

        [JsonProperty]
        public Double Comm9 { get; set; }

        [JsonProperty]
        public Double Comm10 { get; set; }

        [JsonProperty]
        public Double Comm11 { get; set; }

        [JsonProperty]
        public Double Comm12 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the JSON form back into a domain object, starting from whatever
        /// StorSpec.Get(SeqNum) returns. Nothing here saves the result; the caller receives the
        /// filled model.
        /// </summary>
        public Zenlavo.Model.Common.StorSpec GenerateModel()
        {
            Zenlavo.Model.Common.StorSpec model = Zenlavo.Model.Common.StorSpec.Get(SeqNum);
            // When Get returns null, a new StorSpec receives the same assignments, so this method
            // never returns null.
            if (model == null)
            {
                model = new Zenlavo.Model.Common.StorSpec();
            }

            // Every property is assigned, including SeqNum and the audit fields, so the model ends
            // up matching this instance completely. A field the client left out of its JSON still
            // holds its constructor default and replaces the stored value. For example, a payload
            // without Price7 sets model.Price7 to 0.0 even when Get returned a model with a
            // nonzero Price7.
            model.SeqNum = SeqNum;
            model.ProdType = ProdType;
            model.PriceListSeqnum = PriceListSeqnum;
            model.Price1 = Price1;
            model.Price2 = Price2;
            model.Price3 = Price3;
            model.Price4 = Price4;
            model.Price5 = Price5;
            model.Price6 = Price6;
            model.Comm1 = Comm1;
            model.Comm2 = Comm2;
            model.Comm3 = Comm3;
            model.Comm4 = Comm4;
            model.Comm5 = Comm5;
            model.Comm6 = Comm6;
            model.RoundCent = RoundCent;
            model.RoundDollar = RoundDollar;
            model.RoundDollarsHigh = RoundDollarsHigh;
            model.RoundDollarsLow = RoundDollarsLow;
            model.RoundCentsHigh = RoundCentsHigh;
            model.RoundCentsLow = RoundCentsLow;
            model.RoundToDollarReg = RoundToDollarReg;
            model.RoundToCentReg = RoundToCentReg;
            model.Formula1 = Formula1;
            model.Formula2 = Formula2;
            model.Formula3 = Formula3;
            model.Formula4 = Formula4;
            model.Formula5 = Formula5;
            model.Formula6 = Formula6;
            model.Blank1 = Blank1;
            model.Blank2 = Blank2;
            model.Blank3 = Blank3;
            model.Blank4 = Blank4;
            model.Round = Round;
            model.Private_Style = Private_Style;
            model.ReOrderLevel = ReOrderLevel;
            model.ReorderQty = ReorderQty;
            model.Store_Code = Store_Code;
            model.Price7 = Price7;
            model.Price8 = Price8;
            model.Price9 = Price9;
            model.Price10 = Price10;
            model.Price11 = Price11;
            model.Price12 = Price12;
            model.Formula7 = Formula7;
            model.Formula8 = Formula8;
            model.Formula9 = Formula9;
            model.Formula10 = Formula10;
            model.Formula11 = Formula11;
            model.Formula12 = Formula12;
            model.Comm7 = Comm7;
            model.Comm8 = Comm8;
            model.Comm9 = Comm9;
            model.Comm10 = Comm10;
            model.Comm11 = Comm11;
            model.Comm12 = Comm12;
            // The four audit fields are taken from the JSON as sent, with no stamping here. A
            // payload with no InsertedDateTime therefore leaves the model's InsertedDateTime null.
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }


        #endregion

        #region Override Methods

        /// <summary>
        /// Returns the fixed type name and no field values, so any log that prints this object
        /// shows only its kind.
        /// </summary>
        public override string ToString()
        {
            return "StorSpecJsonModel";
        }

        /// <summary>
        /// Identity is SeqNum alone. Two instances with the same SeqNum but different prices or
        /// formulas compare equal, and two instances that both still hold the default 0 are equal
        /// too. An instance of a derived type also passes the is test.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is StorSpecJsonModel && (((StorSpecJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal instances always share a
        /// hash code, as dictionaries and hash sets require.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Maps a list of models in order, creating one new instance per element. A null list gives
        /// an empty list rather than null. A null element is still added, as an instance with
        /// default values, through the constructor's null check. The result therefore always has
        /// the same count as the input: three models in, three instances out.
        /// </summary>
        public static List<StorSpecJsonModel> ToJsonModel(List<Zenlavo.Model.Common.StorSpec> models)
        {
            var retVal = new List<StorSpecJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    retVal.Add(new StorSpecJsonModel(model));
                }
            }
            return retVal;
        }

        #endregion

    }
}
