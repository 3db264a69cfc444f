/*
 * Converts between business objects and flat Json.NET transfer objects, with one transfer class
 * per business type. Going out, each public constructor copies values from a business object, and
 * a static ToJsonModel, where a class has one, maps a whole list the same way. Coming in, Json.NET
 * builds an instance through the private [JsonConstructor], which fills in defaults first.
 * GenerateModel then writes the values onto a business object. Except in the payroll-tax class,
 * which has no key, that object is the one the type's static Get returns for the key, or a new one
 * when Get returns null. Outside that class, equality and hashing use only the key.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Transfer shape for the thickness type, keyed by Seqnum. The spelling is lower-case "num"
    /// here, unlike SeqNum in the other classes. No name is given to [JsonProperty], so the
    /// serialized name follows the C# spelling and comes out as "Seqnum".
    /// </summary>
    [JsonObject]
    public class UOMThicknessJsonModel
    {
        /// <summary>
        /// Because of [JsonConstructor], Json.NET calls this private constructor when deserializing
        /// and then sets the properties found in the JSON. Any property the incoming JSON omits
        /// keeps the value set here. A missing string is therefore empty rather than null, and a
        /// missing date stays null.
        /// </summary>
        [JsonConstructor]
        private UOMThicknessJsonModel()
        {
            Seqnum = 0;
            Unit = "";
            Description = "";
            UOMThicknessCaption = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Chains to the private constructor first, so defaults are in place before the null check.
        /// A null argument returns early with Seqnum 0 and empty strings instead of throwing.
        /// </summary>
        public UOMThicknessJsonModel(Zenlavo.Model.Common.UOMThickness uomthickness)
            : this()
        {
            if (uomthickness == null)
            {
                return;
            }

            this.Seqnum = uomthickness.Seqnum;
            this.Unit = uomthickness.Unit;
            this.Description = uomthickness.Description;
            this.UOMThicknessCaption = uomthickness.UOMThicknessCaption;
            this.InsertedBy = uomthickness.InsertedBy;
            this.InsertedDateTime = uomthickness.InsertedDateTime;
            this.LastChangedBy = uomthickness.LastChangedBy;
            this.LastChangedDateTime = uomthickness.LastChangedDateTime;
        }

        /// <summary>
        /// Key for this type: GenerateModel passes it to Get, and Equals and GetHashCode compare
        /// only this value.
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }

        [JsonProperty]
        public string Unit { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string UOMThicknessCaption { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Nullable, so an unknown timestamp stays null through serialization instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Starts from whatever Get returns for Seqnum, so any property of a stored object that is
        /// not assigned below keeps its stored value. When Get returns null, a fresh object is
        /// used. The assignments then overwrite the fetched values, so the JSON wins for every
        /// property listed.
        /// </summary>
        public Zenlavo.Model.Common.UOMThickness GenerateModel()
        {
            Zenlavo.Model.Common.UOMThickness item = Zenlavo.Model.Common.UOMThickness.Get(this.Seqnum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.UOMThickness();
            }

            // The key is reassigned even on a fetched object, which gives a freshly created object
            // the key that was looked up.
            item.Seqnum = this.Seqnum;
            item.Unit = this.Unit;
            item.Description = this.Description;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        /// <summary>
        /// Returns a fixed label, not field values, so log lines cannot tell two instances apart.
        /// </summary>
        public override string ToString()
        {
            return "UOMThicknessJsonModel";
        }

        /// <summary>
        /// Only Seqnum decides equality: two instances with Seqnum 7 but different Unit text are
        /// equal. Any object of another type, including the business object with the same key, is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is UOMThicknessJsonModel && ((UOMThicknessJsonModel)obj).Seqnum == this.Seqnum;
        }

        /// <summary>
        /// Hashes the key alone to stay consistent with Equals. Seqnum is settable, so changing it
        /// while the instance is in a HashSet or is a Dictionary key leaves it filed under the old
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Seqnum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// Maps the list in order, one transfer object per element. A null list yields an empty
        /// list, not null. Because the constructor tolerates null, a null element becomes a
        /// defaulted instance with Seqnum 0 rather than raising an exception.
        /// </summary>
        public static List<UOMThicknessJsonModel> ToJsonModel(List<Zenlavo.Model.Common.UOMThickness> models)
        {
            List<UOMThicknessJsonModel> jsonmodels = new List<UOMThicknessJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.UOMThickness item in models)
                {
                    jsonmodels.Add(new UOMThicknessJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// Same pattern as the thickness type, keyed by SeqNum, carrying a description plus the four
    /// audit fields.
    /// </summary>
    [JsonObject]
    public class AdhesiveJsonModel
    {
        /// <summary>
        /// Defaults apply to any property the JSON leaves out, as in the other deserialization
        /// constructors here.
        /// </summary>
        [JsonConstructor]
        private AdhesiveJsonModel()
        {
            SeqNum = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// A null argument leaves SeqNum 0 and empty strings, because the early return follows the
        /// chained defaults.
        /// </summary>
        public AdhesiveJsonModel(Zenlavo.Model.Common.Adhesive adhesive)
            : this()
        {
            if (adhesive == null)
            {
                return;
            }

            this.SeqNum = adhesive.SeqNum;
            this.Description = adhesive.Description;
            this.InsertedBy = adhesive.InsertedBy;
            this.InsertedDateTime = adhesive.InsertedDateTime;
            this.LastChangedBy = adhesive.LastChangedBy;
            this.LastChangedDateTime = adhesive.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Updates the object Get returns for SeqNum, or a new one when Get returns null. The key
        /// is written back either way, so a new object carries the requested key.
        /// </summary>
        public Zenlavo.Model.Common.Adhesive GenerateModel()
        {
            Zenlavo.Model.Common.Adhesive item = Zenlavo.Model.Common.Adhesive.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.Adhesive();
            }

            item.SeqNum = this.SeqNum;
            item.Description = this.Description;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "AdhesiveJsonModel";
        }

        /// <summary>
        /// Equal whenever SeqNum matches, whatever the description or audit values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is AdhesiveJsonModel && ((AdhesiveJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// A null list gives an empty list, and null elements turn into defaulted entries with
        /// SeqNum 0.
        /// </summary>
        public static List<AdhesiveJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Adhesive> models)
        {
            List<AdhesiveJsonModel> jsonmodels = new List<AdhesiveJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Adhesive item in models)
                {
                    jsonmodels.Add(new AdhesiveJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// Same shape as the adhesive type: SeqNum key, description and audit fields.
    /// </summary>
    [JsonObject]
    public class BackingJsonModel
    {
        /// <summary>
        /// Json.NET entry point; the values set here survive only for properties absent from the
        /// JSON.
        /// </summary>
        [JsonConstructor]
        private BackingJsonModel()
        {
            SeqNum = 0;
            Description = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Tolerates null the same way as the other copy constructors, returning a defaulted
        /// instance.
        /// </summary>
        public BackingJsonModel(Zenlavo.Model.Common.Backing backing)
            : this()
        {
            if (backing == null)
            {
                return;
            }

            this.SeqNum = backing.SeqNum;
            this.Description = backing.Description;
            this.InsertedBy = backing.InsertedBy;
            this.InsertedDateTime = backing.InsertedDateTime;
            this.LastChangedBy = backing.LastChangedBy;
            this.LastChangedDateTime = backing.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// The lookup by SeqNum decides whether an existing backing is updated or a new object is
        /// filled.
        /// </summary>
        public Zenlavo.Model.Common.Backing GenerateModel()
        {
            Zenlavo.Model.Common.Backing item = Zenlavo.Model.Common.Backing.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.Backing();
            }

            item.SeqNum = this.SeqNum;
            item.Description = this.Description;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "BackingJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Key-only comparison: a backing with SeqNum 3 equals any other BackingJsonModel with
            // SeqNum 3.
            return obj != null && obj is BackingJsonModel && ((BackingJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// Output length always matches input length. A null input counts as length zero.
        /// </summary>
        public static List<BackingJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Backing> models)
        {
            List<BackingJsonModel> jsonmodels = new List<BackingJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Backing item in models)
                {
                    jsonmodels.Add(new BackingJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// A row holding two other keys, PriceListSeqNum and BackingSeqNum, with its own key SeqNum.
    /// Equality and lookup ignore the two held keys. For example, two rows both holding price list
    /// 5 and backing 9 but with SeqNum 1 and 2 are unequal.
    /// </summary>
    [JsonObject]
    public class BackXRefJsonModel
    {
        [JsonConstructor]
        private BackXRefJsonModel()
        {
            SeqNum = 0;
            PriceListSeqNum = 0;
            BackingSeqNum = 0;
            // Both flags default to false, so JSON that omits them yields a row with Using and
            // FlagForDelete both false.
            Using = false;
            FlagForDelete = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Copies both held keys and both flags; a null argument leaves all of them at their
        /// defaults.
        /// </summary>
        public BackXRefJsonModel(Zenlavo.Model.Common.BackXRef backxref)
            : this()
        {
            if (backxref == null)
            {
                return;
            }

            this.SeqNum = backxref.SeqNum;
            this.PriceListSeqNum = backxref.PriceListSeqNum;
            this.BackingSeqNum = backxref.BackingSeqNum;
            this.Using = backxref.Using;
            this.FlagForDelete = backxref.FlagForDelete;
            this.InsertedBy = backxref.InsertedBy;
            this.InsertedDateTime = backxref.InsertedDateTime;
            this.LastChangedBy = backxref.LastChangedBy;
            this.LastChangedDateTime = backxref.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public int BackingSeqNum { get; set; }

        [JsonProperty]
        public bool Using { get; set; }

        [JsonProperty]
        public bool FlagForDelete { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Fetches by the row's own SeqNum, not by the held keys, then overwrites both held keys
        /// and both flags from the JSON.
        /// </summary>
        public Zenlavo.Model.Common.BackXRef GenerateModel()
        {
            Zenlavo.Model.Common.BackXRef item = Zenlavo.Model.Common.BackXRef.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.BackXRef();
            }

            item.SeqNum = this.SeqNum;
            item.PriceListSeqNum = this.PriceListSeqNum;
            item.BackingSeqNum = this.BackingSeqNum;
            item.Using = this.Using;
            item.FlagForDelete = this.FlagForDelete;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "BackXRefJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Compares SeqNum only; PriceListSeqNum, BackingSeqNum and the flags take no part.
            return obj != null && obj is BackXRefJsonModel && ((BackXRefJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// Converts in input order; a null list becomes empty.
        /// </summary>
        public static List<BackXRefJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BackXRef> models)
        {
            List<BackXRefJsonModel> jsonmodels = new List<BackXRefJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.BackXRef item in models)
                {
                    jsonmodels.Add(new BackXRefJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// Unlike the other classes here, this one has no key. GenerateModel always builds a new object
    /// without a lookup. With no Equals or GetHashCode override, two instances are equal only if
    /// they are the same reference.
    /// </summary>
    [JsonObject]
    public class CalculatedPayrollTaxJsonModel
    {
        [JsonConstructor]
        private CalculatedPayrollTaxJsonModel()
        {
            // Strings default to String.Empty and the numbers to zero for anything missing from
            // the JSON.
            State = String.Empty;
            Description = String.Empty;
            AccountCode = String.Empty;
            SubAccountCode = 0;
            Amount = 0;
        }

        /// <summary>
        /// There is no null check in this constructor, so the argument must not be null; reading
        /// its properties would throw NullReferenceException.
        /// </summary>
        public CalculatedPayrollTaxJsonModel(Zenlavo.Model.Common.CalculatedPayrollTax calculatedPayrollTax)
            : this()
        {
            this.State = calculatedPayrollTax.State;
            this.Description = calculatedPayrollTax.Description;
            this.AccountCode = calculatedPayrollTax.AccountCode;
            this.SubAccountCode = calculatedPayrollTax.SubAccountCode;
            this.Amount = calculatedPayrollTax.Amount;
        }

        [JsonProperty]
        public string State { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }

        /// <summary>
        /// Declared as short, so only values from -32768 to 32767 fit.
        /// </summary>
        [JsonProperty]
        public short SubAccountCode { get; set; }

        /// <summary>
        /// A binary double, so amounts such as 0.1 are held approximately, and sums of them can
        /// differ slightly from decimal arithmetic.
        /// </summary>
        [JsonProperty]
        public double Amount { get; set; }

        /// <summary>
        /// Builds a new object on each call, so two calls return separate objects holding the same
        /// values.
        /// </summary>
        public Zenlavo.Model.Common.CalculatedPayrollTax GenerateModel()
        {
            return new Zenlavo.Model.Common.CalculatedPayrollTax()
            {
                State = this.State,
                Description = this.Description,
                AccountCode = this.AccountCode,
                SubAccountCode = this.SubAccountCode,
                Amount = this.Amount
            };
        }
    }

    /// <summary>
    /// Exposes the business object's Description under the name Color. JSON for this type therefore
    /// carries Color and no Description property.
    /// </summary>
    [JsonObject]
    public class ColorTypeJsonModel
    {
        /// <summary>
        /// Color defaults to an empty string when the JSON omits it.
        /// </summary>
        [JsonConstructor]
        private ColorTypeJsonModel()
        {
            SeqNum = 0;
            Color = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        public ColorTypeJsonModel(Zenlavo.Model.Common.ColorType colortype)
            : this()
        {
            if (colortype == null)
            {
                return;
            }

            this.SeqNum = colortype.SeqNum;
            // Color is read from Description here; GenerateModel writes it back to Description, so
            // the rename survives a round trip.
            this.Color = colortype.Description;
            this.InsertedBy = colortype.InsertedBy;
            this.InsertedDateTime = colortype.InsertedDateTime;
            this.LastChangedBy = colortype.LastChangedBy;
            this.LastChangedDateTime = colortype.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.ColorType GenerateModel()
        {
            // Lookup by SeqNum; the fetched or new object then receives the JSON values.
            Zenlavo.Model.Common.ColorType item = Zenlavo.Model.Common.ColorType.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.ColorType();
            }

            item.SeqNum = this.SeqNum;
            // Reverse of the constructor's rename: Color goes into Description.
            item.Description = this.Color;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "ColorTypeJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Key-only equality on SeqNum; Color is ignored.
            return obj != null && obj is ColorTypeJsonModel && ((ColorTypeJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// A null list gives an empty list; entries keep input order.
        /// </summary>
        public static List<ColorTypeJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ColorType> models)
        {
            List<ColorTypeJsonModel> jsonmodels = new List<ColorTypeJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ColorType item in models)
                {
                    jsonmodels.Add(new ColorTypeJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// The business object stores an InActive flag, while the JSON carries its opposite, Active.
    /// </summary>
    [JsonObject]
    public class CountryOfOriginJsonModel
    {
        [JsonConstructor]
        private CountryOfOriginJsonModel()
        {
            SeqNum = 0;
            Country = "";
            // Active defaults to true. A country whose JSON omits Active is treated as active, and
            // GenerateModel sets InActive to false.
            Active = true;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        public CountryOfOriginJsonModel(Zenlavo.Model.Common.CountryOfOrigin countryoforigin)
            : this()
        {
            if (countryoforigin == null)
            {
                return;
            }

            this.SeqNum = countryoforigin.SeqNum;
            this.Country = countryoforigin.Country;
            // Inverted on the way out. For example, InActive true gives Active false, and
            // GenerateModel turns it back into InActive true, so the flag survives a round trip.
            this.Active = !countryoforigin.InActive;
            this.InsertedBy = countryoforigin.InsertedBy;
            this.InsertedDateTime = countryoforigin.InsertedDateTime;
            this.LastChangedBy = countryoforigin.LastChangedBy;
            this.LastChangedDateTime = countryoforigin.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Country { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.CountryOfOrigin GenerateModel()
        {
            // Looks up by SeqNum, falling back to a new object when Get returns null.
            Zenlavo.Model.Common.CountryOfOrigin item = Zenlavo.Model.Common.CountryOfOrigin.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.CountryOfOrigin();
            }

            item.SeqNum = this.SeqNum;
            item.Country = this.Country;
            // Inverted again on the way in, matching the constructor.
            item.InActive = !this.Active;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "CountryOfOriginJsonModel";
        }

        public override bool Equals(object obj)
        {
            // SeqNum alone decides equality; two entries for the same key with different Active
            // values are equal.
            return obj != null && obj is CountryOfOriginJsonModel && ((CountryOfOriginJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region Method

        /// <summary>
        /// Each element goes through the copy constructor, so the Active inversion applies to every
        /// entry.
        /// </summary>
        public static List<CountryOfOriginJsonModel> ToJsonModel(List<Zenlavo.Model.Common.CountryOfOrigin> models)
        {
            List<CountryOfOriginJsonModel> jsonmodels = new List<CountryOfOriginJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.CountryOfOrigin item in models)
                {
                    jsonmodels.Add(new CountryOfOriginJsonModel(item));
                }
            }

            return jsonmodels;
        }

        #endregion

    }

    /// <summary>
    /// Carries a DataType string and a Data string plus audit fields, keyed by SeqNum.
    /// </summary>
    [JsonObject]
    public class ECMasterInfoJsonModel
    {
        /// <summary>
        /// Both DataType and Data default to empty strings when absent from the JSON.
        /// </summary>
        [JsonConstructor]
        private ECMasterInfoJsonModel()
        {
            SeqNum = 0;
            DataType = "";
            Data = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Copies DataType and Data unchanged; a null argument leaves them empty.
        /// </summary>
        public ECMasterInfoJsonModel(Zenlavo.Model.Common.ECMasterInfo ecmasterinfo)
            : this()
        {
            if (ecmasterinfo == null)
            {
                return;
            }

            this.SeqNum = ecmasterinfo.SeqNum;
            this.DataType = ecmasterinfo.DataType;
            this.Data = ecmasterinfo.Data;
            this.InsertedBy = ecmasterinfo.InsertedBy;
            this.InsertedDateTime = ecmasterinfo.InsertedDateTime;
            this.LastChangedBy = ecmasterinfo.LastChangedBy;
            this.LastChangedDateTime = ecmasterinfo.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string DataType { get; set; }

        [JsonProperty]
        public string Data { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Overwrites DataType and Data on the fetched or new object, keyed by SeqNum.
        /// </summary>
        public Zenlavo.Model.Common.ECMasterInfo GenerateModel()
        {
            Zenlavo.Model.Common.ECMasterInfo item = Zenlavo.Model.Common.ECMasterInfo.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.ECMasterInfo();
            }

            item.SeqNum = this.SeqNum;
            item.DataType = this.DataType;
            item.Data = this.Data;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "ECMasterInfoJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Key-only equality; the Data payload is not compared.
            return obj != null && obj is ECMasterInfoJsonModel && ((ECMasterInfoJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }

    /// <summary>
    /// Holds a comment with its own key SeqNum and a second integer, TableSeqNum. Only SeqNum takes
    /// part in lookup, Equals and GetHashCode; TableSeqNum is just copied in both directions.
    /// </summary>
    [JsonObject]
    public class ECMaster_CommentsJsonModel
    {
        [JsonConstructor]
        private ECMaster_CommentsJsonModel()
        {
            SeqNum = 0;
            TableSeqNum = 0;
            Comment = "";
            UserName = "";
            // SQlDateTime defaults to null like the audit dates, so JSON without it leaves the
            // time unknown.
            SQlDateTime = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Copies the comment text, user name and SQlDateTime along with the audit fields; a null
        /// argument keeps the defaults.
        /// </summary>
        public ECMaster_CommentsJsonModel(Zenlavo.Model.Common.ECMaster_Comments ecmaster_comments)
            : this()
        {
            if (ecmaster_comments == null)
            {
                return;
            }

            this.SeqNum = ecmaster_comments.SeqNum;
            this.TableSeqNum = ecmaster_comments.TableSeqNum;
            this.Comment = ecmaster_comments.Comment;
            this.UserName = ecmaster_comments.UserName;
            this.SQlDateTime = ecmaster_comments.SQlDateTime;
            this.InsertedBy = ecmaster_comments.InsertedBy;
            this.InsertedDateTime = ecmaster_comments.InsertedDateTime;
            this.LastChangedBy = ecmaster_comments.LastChangedBy;
            this.LastChangedDateTime = ecmaster_comments.LastChangedDateTime;
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int TableSeqNum { get; set; }

        [JsonProperty]
        public string Comment { get; set; }

        [JsonProperty]
        public string UserName { get; set; }

        [JsonProperty]
        public DateTime? SQlDateTime { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.ECMaster_Comments GenerateModel()
        {
            // Looks up by SeqNum, not TableSeqNum. Two comments holding the same TableSeqNum but
            // different SeqNum map to different records.
            Zenlavo.Model.Common.ECMaster_Comments item = Zenlavo.Model.Common.ECMaster_Comments.Get(this.SeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.ECMaster_Comments();
            }

            item.SeqNum = this.SeqNum;
            item.TableSeqNum = this.TableSeqNum;
            item.Comment = this.Comment;
            item.UserName = this.UserName;
            item.SQlDateTime = this.SQlDateTime;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "ECMaster_CommentsJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal on SeqNum alone; comment text and TableSeqNum are ignored.
            return obj != null && obj is ECMaster_CommentsJsonModel && ((ECMaster_CommentsJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }

    /// <summary>
    /// Has two integer identifiers. SQLSeqNum is the one used for lookup, Equals and GetHashCode;
    /// SeqNum is only copied. Several names differ between the two sides, such as Account_Num
    /// versus AccountNumber, so JSON uses the names declared in this class.
    /// </summary>
    [JsonObject]
    public class ECMaster_EComm2JsonModel
    {
        /// <summary>
        /// All three integers default to 0 and the strings to empty for anything missing from the
        /// JSON.
        /// </summary>
        [JsonConstructor]
        private ECMaster_EComm2JsonModel()
        {
            SQLSeqNum = 0;
            ECommSeqNum = 0;
            PSEStore = 0;
            AccountNumber = "";
            PrivateSupplier = "";
            SeqNum = 0;
            Xtra = "";
            ClientPhone = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        public ECMaster_EComm2JsonModel(Zenlavo.Model.Common.ECMaster_EComm2 ecmaster_ecomm2)
            : this()
        {
            if (ecmaster_ecomm2 == null)
            {
                return;
            }

            // Maps the business object's underscore names onto the names serialized here;
            // GenerateModel applies the same pairs in reverse.
            this.SQLSeqNum = ecmaster_ecomm2.SQL_SeqNum;
            this.ECommSeqNum = ecmaster_ecomm2.EComm_Seq_Num;
            this.PSEStore = ecmaster_ecomm2.PSE_Store;
            this.AccountNumber = ecmaster_ecomm2.Account_Num;
            this.PrivateSupplier = ecmaster_ecomm2.Priv_Supplier;
            this.SeqNum = ecmaster_ecomm2.Seq_Num;
            this.Xtra = ecmaster_ecomm2.Xtra;
            this.ClientPhone = ecmaster_ecomm2.ClientPhone;
            this.InsertedBy = ecmaster_ecomm2.InsertedBy;
            this.InsertedDateTime = ecmaster_ecomm2.InsertedDateTime;
            this.LastChangedBy = ecmaster_ecomm2.LastChangedBy;
            this.LastChangedDateTime = ecmaster_ecomm2.LastChangedDateTime;
        }

        [JsonProperty]
        public int SQLSeqNum { get; set; }

        [JsonProperty]
        public int ECommSeqNum { get; set; }

        [JsonProperty]
        public int PSEStore { get; set; }

        [JsonProperty]
        public string AccountNumber { get; set; }

        [JsonProperty]
        public string PrivateSupplier { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Xtra { get; set; }

        [JsonProperty]
        public string ClientPhone { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        public Zenlavo.Model.Common.ECMaster_EComm2 GenerateModel()
        {
            // Fetches by SQLSeqNum. Two JSON objects with the same SeqNum but different SQLSeqNum
            // therefore target different records.
            Zenlavo.Model.Common.ECMaster_EComm2 item = Zenlavo.Model.Common.ECMaster_EComm2.Get(this.SQLSeqNum);
            if (item == null)
            {
                item = new Zenlavo.Model.Common.ECMaster_EComm2();
            }

            item.SQL_SeqNum = this.SQLSeqNum;
            item.EComm_Seq_Num = this.ECommSeqNum;
            item.PSE_Store = this.PSEStore;
            item.Account_Num = this.AccountNumber;
            item.Priv_Supplier = this.PrivateSupplier;
            // SeqNum is written back as a plain value and plays no part in choosing the record.
            item.Seq_Num = this.SeqNum;
            item.Xtra = this.Xtra;
            item.ClientPhone = this.ClientPhone;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        public override string ToString()
        {
            return "ECMaster_EComm2JsonModel";
        }

        public override bool Equals(object obj)
        {
            // Compares SQLSeqNum, matching the lookup key rather than SeqNum.
            return obj != null && obj is ECMaster_EComm2JsonModel && ((ECMaster_EComm2JsonModel)obj).SQLSeqNum == this.SQLSeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes SQLSeqNum to stay consistent with Equals; changing it while the instance is
            // in a hashed collection leaves it under the old hash.
            return this.SQLSeqNum.GetHashCode();
        }
    }
}
