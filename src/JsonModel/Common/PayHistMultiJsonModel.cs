/*
 * Carries one PayHistMulti record across JSON with Newtonsoft.Json, copying each value one field
 * at a time in both directions. The private parameterless constructor is the one the serializer
 * uses; it fills every property with an empty or zero default before any JSON values are applied.
 * The public constructor copies a domain model into this shape for output. GenerateModel goes the
 * other way: it fetches the stored model by SysID, or makes a new one, then overwrites every field
 * from this object. Equality and hashing depend only on SysID, and ToJsonModel converts whole
 * lists through the copying constructor.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each property also carries JsonProperty with no name argument, so the JSON keys are exactly
    /// the C# property names; renaming a property changes the wire format and breaks clients that
    /// send or read the old key.
    /// </summary>
    [JsonObject]
    public class PayHistMultiJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this constructor first and then assigns only the keys present in the
        /// incoming JSON. Any key the JSON leaves out keeps the default set here. A key sent
        /// explicitly as null still overwrites the default with null.
        /// </summary>
        [JsonConstructor]
        private PayHistMultiJsonModel()
        {
            // Numeric fields are set to zero explicitly even though that is already their CLR
            // default, which keeps the defaults for every field visible in one place.
            SeqNum = 0;
            // PayDate has no empty form like the strings do, so a JSON body without PayDate leaves
            // it null and passes that null on to the model.
            PayDate = null;
            // Text fields start as "" rather than null, so JSON that omits, for example, TaxState3
            // produces an empty string both in this object and, through GenerateModel, in the
            // stored model.
            EarningsState1 = "";
            EarningsState2 = "";
            EarningsState3 = "";
            EarningsState4 = "";
            EarningsState5 = "";
            EarningsState6 = "";
            EarningsState7 = "";
            EarningsState8 = "";
            EarningsState9 = "";
            EarningsState10 = "";
            StateGross1 = 0;
            StateGross2 = 0;
            StateGross3 = 0;
            StateGross4 = 0;
            StateGross5 = 0;
            StateGross6 = 0;
            StateGross7 = 0;
            StateGross8 = 0;
            StateGross9 = 0;
            StateGross10 = 0;
            TaxState1 = "";
            TaxState2 = "";
            TaxState3 = "";
            TaxState4 = "";
            TaxState5 = "";
            TaxState6 = "";
            TaxState7 = "";
            TaxState8 = "";
            TaxState9 = "";
            TaxState10 = "";
            SWHTax1 = 0;
            SWHTax2 = 0;
            SWHTax3 = 0;
            SWHTax4 = 0;
            SWHTax5 = 0;
            SWHTax6 = 0;
            SWHTax7 = 0;
            SWHTax8 = 0;
            SWHTax9 = 0;
            SWHTax10 = 0;
            PercSubAct1 = 0;
            PercSubAct2 = 0;
            PercSubAct3 = 0;
            PercSubAct4 = 0;
            PercSubAct5 = 0;
            PercSubAct6 = 0;
            PercSubAct7 = 0;
            PercSubAct8 = 0;
            PercSubAct9 = 0;
            PercSubAct10 = 0;
            MiscExemptState1 = "";
            MiscExemptState2 = "";
            MiscExemptState3 = "";
            MiscExemptState4 = "";
            MiscExemptState5 = "";
            MiscExemptState6 = "";
            MiscExemptState7 = "";
            MiscExemptState8 = "";
            MiscExemptState9 = "";
            MiscExemptState10 = "";
            MiscNetDeduct1 = 0;
            MiscNetDeduct2 = 0;
            MiscNetDeduct3 = 0;
            MiscNetDeduct4 = 0;
            MiscNetDeduct5 = 0;
            MiscNetDeduct6 = 0;
            MiscNetDeduct7 = 0;
            MiscNetDeduct8 = 0;
            MiscNetDeduct9 = 0;
            MiscNetDeduct10 = 0;
            DeductionNo1 = 0;
            DeductionNo2 = 0;
            DeductionNo3 = 0;
            DeductionNo4 = 0;
            DeductionNo5 = 0;
            DeductionNo6 = 0;
            DeductionNo7 = 0;
            DeductionNo8 = 0;
            DeductionNo9 = 0;
            DeductionNo10 = 0;
            // The department, audit and key fields get the same empty or zero defaults as the
            // numbered groups.
            DeptSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SysID = 0;
        }

        /// <summary>
        /// Chains to the private constructor first, so passing null still gives a fully defaulted
        /// object instead of one with null strings.
        /// </summary>
        public PayHistMultiJsonModel(Zenlavo.Model.Common.PayHistMulti payhistmulti) : this()
        {
            // On null input every field keeps the value set by this(): strings are "", numbers are
            // 0, and dates are null. Nothing is thrown.
            if (payhistmulti != null) {
				// Copying is a plain assignment per property with no conversion or validation, so
				// the values in the JSON output are exactly what the model holds.
				SeqNum = payhistmulti.SeqNum;
				// The same Date object is assigned here; how that type behaves when shared between
				// the two objects is not shown.
				PayDate = payhistmulti.PayDate;
				EarningsState1 = payhistmulti.EarningsState1;
				EarningsState2 = payhistmulti.EarningsState2;
				EarningsState3 = payhistmulti.EarningsState3;
				EarningsState4 = payhistmulti.EarningsState4;
				EarningsState5 = payhistmulti.EarningsState5;
				EarningsState6 = payhistmulti.EarningsState6;
				EarningsState7 = payhistmulti.EarningsState7;
				EarningsState8 = payhistmulti.EarningsState8;
				EarningsState9 = payhistmulti.EarningsState9;
				EarningsState10 = payhistmulti.EarningsState10;
				StateGross1 = payhistmulti.StateGross1;
				StateGross2 = payhistmulti.StateGross2;
				StateGross3 = payhistmulti.StateGross3;
				StateGross4 = payhistmulti.StateGross4;
				StateGross5 = payhistmulti.StateGross5;
				StateGross6 = payhistmulti.StateGross6;
				StateGross7 = payhistmulti.StateGross7;
				StateGross8 = payhistmulti.StateGross8;
				StateGross9 = payhistmulti.StateGross9;
				StateGross10 = payhistmulti.StateGross10;
				TaxState1 = payhistmulti.TaxState1;
				TaxState2 = payhistmulti.TaxState2;
				TaxState3 = payhistmulti.TaxState3;
				TaxState4 = payhistmulti.TaxState4;
				TaxState5 = payhistmulti.TaxState5;
				TaxState6 = payhistmulti.TaxState6;
				TaxState7 = payhistmulti.TaxState7;
				TaxState8 = payhistmulti.TaxState8;
				TaxState9 = payhistmulti.TaxState9;
				TaxState10 = payhistmulti.TaxState10;
				SWHTax1 = payhistmulti.SWHTax1;
				SWHTax2 = payhistmulti.SWHTax2;
				SWHTax3 = payhistmulti.SWHTax3;
				SWHTax4 = payhistmulti.SWHTax4;
				SWHTax5 = payhistmulti.SWHTax5;
				SWHTax6 = payhistmulti.SWHTax6;
				SWHTax7 = payhistmulti.SWHTax7;
				SWHTax8 = payhistmulti.SWHTax8;
				SWHTax9 = payhistmulti.SWHTax9;
				SWHTax10 = payhistmulti.SWHTax10;
				PercSubAct1 = payhistmulti.PercSubAct1;
				PercSubAct2 = payhistmulti.PercSubAct2;
				PercSubAct3 = payhistmulti.PercSubAct3;
				PercSubAct4 = payhistmulti.PercSubAct4;
				PercSubAct5 = payhistmulti.PercSubAct5;
				PercSubAct6 = payhistmulti.PercSubAct6;
				PercSubAct7 = payhistmulti.PercSubAct7;
				PercSubAct8 = payhistmulti.PercSubAct8;
				PercSubAct9 = payhistmulti.PercSubAct9;
				PercSubAct10 = payhistmulti.PercSubAct10;
				MiscExemptState1 = payhistmulti.MiscExemptState1;
				MiscExemptState2 = payhistmulti.MiscExemptState2;
				MiscExemptState3 = payhistmulti.MiscExemptState3;
				MiscExemptState4 = payhistmulti.MiscExemptState4;
				MiscExemptState5 = payhistmulti.MiscExemptState5;
				MiscExemptState6 = payhistmulti.MiscExemptState6;
				MiscExemptState7 = payhistmulti.MiscExemptState7;
				MiscExemptState8 = payhistmulti.MiscExemptState8;
				MiscExemptState9 = payhistmulti.MiscExemptState9;
				MiscExemptState10 = payhistmulti.MiscExemptState10;
				MiscNetDeduct1 = payhistmulti.MiscNetDeduct1;
				MiscNetDeduct2 = payhistmulti.MiscNetDeduct2;
				MiscNetDeduct3 = payhistmulti.MiscNetDeduct3;
				MiscNetDeduct4 = payhistmulti.MiscNetDeduct4;
				MiscNetDeduct5 = payhistmulti.MiscNetDeduct5;
				MiscNetDeduct6 = payhistmulti.MiscNetDeduct6;
				MiscNetDeduct7 = payhistmulti.MiscNetDeduct7;
				MiscNetDeduct8 = payhistmulti.MiscNetDeduct8;
				MiscNetDeduct9 = payhistmulti.MiscNetDeduct9;
				MiscNetDeduct10 = payhistmulti.MiscNetDeduct10;
				DeductionNo1 = payhistmulti.DeductionNo1;
				DeductionNo2 = payhistmulti.DeductionNo2;
				DeductionNo3 = payhistmulti.DeductionNo3;
				DeductionNo4 = payhistmulti.DeductionNo4;
				DeductionNo5 = payhistmulti.DeductionNo5;
				DeductionNo6 = payhistmulti.DeductionNo6;
				DeductionNo7 = payhistmulti.DeductionNo7;
				DeductionNo8 = payhistmulti.DeductionNo8;
				DeductionNo9 = payhistmulti.DeductionNo9;
				DeductionNo10 = payhistmulti.DeductionNo10;
				DeptSeqNum = payhistmulti.DeptSeqNum;
				InsertedBy = payhistmulti.InsertedBy;
				InsertedDateTime = payhistmulti.InsertedDateTime;
				LastChangedBy = payhistmulti.LastChangedBy;
				LastChangedDateTime = payhistmulti.LastChangedDateTime;
				// SysID is copied with everything else so that Equals, GetHashCode and a later
				// GenerateModel can find the same record again.
				SysID = payhistmulti.SysID;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// PayDate is the only property with a custom converter. ZenlavoDateConverter controls how
        /// the Date type is read from and written to JSON, so format changes belong there.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PayDate { get; set; }
        /// <summary>
        /// The numbered properties come in ten slots per group, 1 through 10. Slot n of one group
        /// and slot n of another are always copied side by side but are never checked against each
        /// other.
        /// </summary>
        [JsonProperty]
        public string EarningsState1 { get; set; }
        [JsonProperty]
        public string EarningsState2 { get; set; }
        [JsonProperty]
        public string EarningsState3 { get; set; }
        [JsonProperty]
        public string EarningsState4 { get; set; }
        [JsonProperty]
        public string EarningsState5 { get; set; }
        [JsonProperty]
        public string EarningsState6 { get; set; }
        [JsonProperty]
        public string EarningsState7 { get; set; }
        [JsonProperty]
        public string EarningsState8 { get; set; }
        [JsonProperty]
        public string EarningsState9 { get; set; }
        [JsonProperty]
        public string EarningsState10 { get; set; }
        /// <summary>
        /// Doubles, so amounts keep binary floating-point precision through JSON. For example, 0.1
        /// plus 0.2 is stored as 0.30000000000000004.
        /// </summary>
        [JsonProperty]
        public double StateGross1 { get; set; }
        [JsonProperty]
        public double StateGross2 { get; set; }
        [JsonProperty]
        public double StateGross3 { get; set; }
        [JsonProperty]
        public double StateGross4 { get; set; }
        [JsonProperty]
        public double StateGross5 { get; set; }
        [JsonProperty]
        public double StateGross6 { get; set; }
        [JsonProperty]
        public double StateGross7 { get; set; }
        [JsonProperty]
        public double StateGross8 { get; set; }
        [JsonProperty]
        public double StateGross9 { get; set; }
        [JsonProperty]
        public double StateGross10 { get; set; }
        [JsonProperty]
        public string TaxState1 { get; set; }
        [JsonProperty]
        public string TaxState2 { get; set; }
        [JsonProperty]
        public string TaxState3 { get; set; }
        [JsonProperty]
        public string TaxState4 { get; set; }
        [JsonProperty]
        public string TaxState5 { get; set; }
        [JsonProperty]
        public string TaxState6 { get; set; }
        [JsonProperty]
        public string TaxState7 { get; set; }
        [JsonProperty]
        public string TaxState8 { get; set; }
        [JsonProperty]
        public string TaxState9 { get; set; }
        [JsonProperty]
        public string TaxState10 { get; set; }
        [JsonProperty]
        public double SWHTax1 { get; set; }
        [JsonProperty]
        public double SWHTax2 { get; set; }
        [JsonProperty]
        public double SWHTax3 { get; set; }
        [JsonProperty]
        public double SWHTax4 { get; set; }
        [JsonProperty]
        public double SWHTax5 { get; set; }
        [JsonProperty]
        public double SWHTax6 { get; set; }
        [JsonProperty]
        public double SWHTax7 { get; set; }
        [JsonProperty]
        public double SWHTax8 { get; set; }
        [JsonProperty]
        public double SWHTax9 { get; set; }
        [JsonProperty]
        public double SWHTax10 { get; set; }
        /// <summary>
        /// Byte, so each slot holds only whole numbers from 0 to 255. A JSON number outside that
        /// range or with a fraction cannot be stored here.
        /// </summary>
        [JsonProperty]
        public byte PercSubAct1 { get; set; }
        [JsonProperty]
        public byte PercSubAct2 { get; set; }
        [JsonProperty]
        public byte PercSubAct3 { get; set; }
        [JsonProperty]
        public byte PercSubAct4 { get; set; }
        [JsonProperty]
        public byte PercSubAct5 { get; set; }
        [JsonProperty]
        public byte PercSubAct6 { get; set; }
        [JsonProperty]
        public byte PercSubAct7 { get; set; }
        [JsonProperty]
        public byte PercSubAct8 { get; set; }
        [JsonProperty]
        public byte PercSubAct9 { get; set; }
        [JsonProperty]
        public byte PercSubAct10 { get; set; }
        [JsonProperty]
        public string MiscExemptState1 { get; set; }
        [JsonProperty]
        public string MiscExemptState2 { get; set; }
        [JsonProperty]
        public string MiscExemptState3 { get; set; }
        [JsonProperty]
        public string MiscExemptState4 { get; set; }
        [JsonProperty]
        public string MiscExemptState5 { get; set; }
        [JsonProperty]
        public string MiscExemptState6 { get; set; }
        [JsonProperty]
        public string MiscExemptState7 { get; set; }
        [JsonProperty]
        public string MiscExemptState8 { get; set; }
        [JsonProperty]
        public string MiscExemptState9 { get; set; }
        [JsonProperty]
        public string MiscExemptState10 { get; set; }
        /// <summary>
        /// Also byte, with the same 0 to 255 limit as the PercSubAct slots.
        /// </summary>
        [JsonProperty]
        public byte MiscNetDeduct1 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct2 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct3 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct4 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct5 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct6 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct7 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct8 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct9 { get; set; }
        [JsonProperty]
        public byte MiscNetDeduct10 { get; set; }
        /// <summary>
        /// Int slots that are copied unchanged. Nothing in this class resolves them to other
        /// records.
        /// </summary>
        [JsonProperty]
        public int DeductionNo1 { get; set; }
        [JsonProperty]
        public int DeductionNo2 { get; set; }
        [JsonProperty]
        public int DeductionNo3 { get; set; }
        [JsonProperty]
        public int DeductionNo4 { get; set; }
        [JsonProperty]
        public int DeductionNo5 { get; set; }
        [JsonProperty]
        public int DeductionNo6 { get; set; }
        [JsonProperty]
        public int DeductionNo7 { get; set; }
        [JsonProperty]
        public int DeductionNo8 { get; set; }
        [JsonProperty]
        public int DeductionNo9 { get; set; }
        [JsonProperty]
        public int DeductionNo10 { get; set; }
        [JsonProperty]
        public int DeptSeqNum { get; set; }
        /// <summary>
        /// The audit fields are taken from the JSON like any other field, so GenerateModel
        /// overwrites whatever the stored model held with the client's values.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Nullable, so a missing or null timestamp stays null instead of turning into
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// SysID is the identity key. Equals, GetHashCode and GenerateModel's lookup all depend on
        /// it alone.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }

        /// <summary>
        /// The result is either the record loaded for this SysID with its fields overwritten, or a
        /// new model. Nothing is saved here, so callers must persist it themselves.
        /// </summary>
        public Zenlavo.Model.Common.PayHistMulti GenerateModel()
        {
            // The lookup has to come before any copying, so that the fields of the record found
            // are the ones overwritten.
            Zenlavo.Model.Common.PayHistMulti model = Zenlavo.Model.Common.PayHistMulti.Get(this.SysID);

            // If no record exists for this SysID, a fresh model is built. It still gets this
            // object's SysID in the last assignment below.
            if (model == null) { model = new Zenlavo.Model.Common.PayHistMulti(); }

            // Every field is overwritten, including those the client left out. Those fields get
            // the constructor defaults, for example "" or 0, so partial JSON clears stored values
            // instead of keeping them.
            model.SeqNum = this.SeqNum;
            model.PayDate = this.PayDate;
            model.EarningsState1 = this.EarningsState1;
            model.EarningsState2 = this.EarningsState2;
            model.EarningsState3 = this.EarningsState3;
            model.EarningsState4 = this.EarningsState4;
            model.EarningsState5 = this.EarningsState5;
            model.EarningsState6 = this.EarningsState6;
            model.EarningsState7 = this.EarningsState7;
            model.EarningsState8 = this.EarningsState8;
            model.EarningsState9 = this.EarningsState9;
            model.EarningsState10 = this.EarningsState10;
            model.StateGross1 = this.StateGross1;
            model.StateGross2 = this.StateGross2;
            model.StateGross3 = this.StateGross3;
            model.StateGross4 = this.StateGross4;
            model.StateGross5 = this.StateGross5;
            model.StateGross6 = this.StateGross6;
            model.StateGross7 = this.StateGross7;
            model.StateGross8 = this.StateGross8;
            model.StateGross9 = this.StateGross9;
            model.StateGross10 = this.StateGross10;
            model.TaxState1 = this.TaxState1;
            model.TaxState2 = this.TaxState2;
            model.TaxState3 = this.TaxState3;
            model.TaxState4 = this.TaxState4;
            model.TaxState5 = this.TaxState5;
            model.TaxState6 = this.TaxState6;
            model.TaxState7 = this.TaxState7;
            model.TaxState8 = this.TaxState8;
            model.TaxState9 = this.TaxState9;
            model.TaxState10 = this.TaxState10;
            model.SWHTax1 = this.SWHTax1;
            model.SWHTax2 = this.SWHTax2;
            model.SWHTax3 = this.SWHTax3;
            model.SWHTax4 = this.SWHTax4;
            model.SWHTax5 = this.SWHTax5;
            model.SWHTax6 = this.SWHTax6;
            model.SWHTax7 = this.SWHTax7;
            model.SWHTax8 = this.SWHTax8;
            model.SWHTax9 = this.SWHTax9;
            model.SWHTax10 = this.SWHTax10;
            model.PercSubAct1 = this.PercSubAct1;
            model.PercSubAct2 = this.PercSubAct2;
            model.PercSubAct3 = this.PercSubAct3;
            model.PercSubAct4 = this.PercSubAct4;
            model.PercSubAct5 = this.PercSubAct5;
            model.PercSubAct6 = this.PercSubAct6;
            model.PercSubAct7 = this.PercSubAct7;
            model.PercSubAct8 = this.PercSubAct8;
            model.PercSubAct9 = this.PercSubAct9;
            model.PercSubAct10 = this.PercSubAct10;
            model.MiscExemptState1 = this.MiscExemptState1;
            model.MiscExemptState2 = this.MiscExemptState2;
            model.MiscExemptState3 = this.MiscExemptState3;
            model.MiscExemptState4 = this.MiscExemptState4;
            model.MiscExemptState5 = this.MiscExemptState5;
            model.MiscExemptState6 = this.MiscExemptState6;
            model.MiscExemptState7 = this.MiscExemptState7;
            model.MiscExemptState8 = this.MiscExemptState8;
            model.MiscExemptState9 = this.MiscExemptState9;
            model.MiscExemptState10 = this.MiscExemptState10;
            model.MiscNetDeduct1 = this.MiscNetDeduct1;
            model.MiscNetDeduct2 = this.MiscNetDeduct2;
            model.MiscNetDeduct3 = this.MiscNetDeduct3;
            model.MiscNetDeduct4 = this.MiscNetDeduct4;
            model.MiscNetDeduct5 = this.MiscNetDeduct5;
            model.MiscNetDeduct6 = this.MiscNetDeduct6;
            model.MiscNetDeduct7 = this.MiscNetDeduct7;
            model.MiscNetDeduct8 = this.MiscNetDeduct8;
            model.MiscNetDeduct9 = this.MiscNetDeduct9;
            model.MiscNetDeduct10 = this.MiscNetDeduct10;
            model.DeductionNo1 = this.DeductionNo1;
            model.DeductionNo2 = this.DeductionNo2;
            model.DeductionNo3 = this.DeductionNo3;
            model.DeductionNo4 = this.DeductionNo4;
            model.DeductionNo5 = this.DeductionNo5;
            model.DeductionNo6 = this.DeductionNo6;
            model.DeductionNo7 = this.DeductionNo7;
            model.DeductionNo8 = this.DeductionNo8;
            model.DeductionNo9 = this.DeductionNo9;
            model.DeductionNo10 = this.DeductionNo10;
            model.DeptSeqNum = this.DeptSeqNum;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            // SysID is assigned last. It matches the lookup key unless the model returned by Get
            // holds a different value.
            model.SysID = this.SysID;

            // The same instance is returned whether it was loaded or newly created, so callers
            // cannot tell which case happened from the result.
            return model;
        }

        /// <summary>
        /// Returns only the type name, never field values, so logging an instance shows no pay or
        /// tax data.
        /// </summary>
        public override string ToString()
        {
            return "PayHistMultiJsonModel";
        }

        /// <summary>
        /// Two objects with SysID 42 are equal even if every other field differs, and a
        /// PayHistMulti domain model is never equal to one of these.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The `is` test also accepts derived types, and the cast reads SysID from obj so it
            // can be compared with this one.
            return obj != null && obj is Zenlavo.JsonModel.Common.PayHistMultiJsonModel
                && ((Zenlavo.JsonModel.Common.PayHistMultiJsonModel)obj).SysID == this.SysID;
        }

        /// <summary>
        /// Matches Equals by hashing only SysID. Changing SysID while the object is a key in a
        /// Dictionary or HashSet makes that entry impossible to find.
        /// </summary>
        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list, not null. Output keeps the input order and length, one
        /// entry per element.
        /// </summary>
        public static List<PayHistMultiJsonModel> ToJsonModel(List<Zenlavo.Model.Common.PayHistMulti> models)
        {
            List<PayHistMultiJsonModel> result = new List<PayHistMultiJsonModel>();
            if (models != null)
            {
                // A null element in the list is not skipped. The copying constructor turns it into
                // an all-default entry with SysID 0, so the result still has as many entries as
                // the input.
                foreach (Zenlavo.Model.Common.PayHistMulti model in models) { result.Add(new PayHistMultiJsonModel(model)); }
            }
            return result;
        }
    }
}
