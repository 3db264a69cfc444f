/*
 * Converts job-estimate settings between the JESettings domain object and a shape that
 * Newtonsoft.Json can serialize. The public constructor copies every property out of a JESettings.
 * The private constructor gives Newtonsoft a starting object with default values, which it then
 * fills from whatever properties the JSON holds. GenerateModel goes the other way: it looks up an
 * existing JESettings by SeqNum, or creates one, and overwrites all of its mapped properties from
 * this object. Identity (Equals and GetHashCode) rests on SeqNum alone, and ToJsonModel maps a
 * whole list at once.
 */
using System;

namespace Zenlavo.JsonModel.Common
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using Zenlavo.Model;
    using Zenlavo.Model.Common;

    /// <summary>
    /// Each property carries [JsonProperty] with no name argument, so the JSON keys are the C#
    /// property names exactly, in their upper-case spelling; renaming a property here changes the
    /// wire format.
    /// </summary>
    [JsonObject]
    public class JESettingsJsonModel
    {
        /// <summary>
        /// Newtonsoft can call this constructor although it is private, because it is marked
        /// [JsonConstructor]. It sets every property to a known default first; during
        /// deserialization any property missing from the JSON keeps that default (0, false, empty
        /// string, or null for the dates).
        /// </summary>
        [JsonConstructor]
        private JESettingsJsonModel()
        {
            SeqNum = 0;
            DFLTRATES1 = 0;
            DFLTRATES2 = 0;
            DFLTRATES3 = 0;
            SHOWGRSPR = false;
            CSTMSG2WOMSG = false;
            LINNOTS2OENOTS = false;
            LINENOTS2WONOTS = false;
            AUTOUPDATEACTUAL = false;
            ACTUALONLY = false;
            AUTORECALC = false;
            LINEENTONEST = false;
            REQUIRECUSTOMERINCUSTOMERFILE = false;
            REQUIREPROJECTINCUSTOMERFILE = false;
            REQUIREOVERAGEINCUSTOMERFILE = false;
            REQUIREAREAINAREAFILE = false;
            USECITRIXGRAPHICS = false;
            // Strings start as empty strings rather than null, so a default-built object
            // serializes these as "" instead of null.
            ESTIMATENAME = "";
            MODELLABEL = "";
            JOBNUMBERLABEL = "";
            USERDEFINABLEHEADERLABEL1 = "";
            USERDEFINABLEHEADERLABEL2 = "";
            USERDEFINABLELINELABEL1 = "";
            USERDEFINABLELINELABEL2 = "";
            RESERVEDREAL1 = 0;
            RESERVEDREAL12 = 0;
            RESERVEDREAL13 = 0;
            RESERVEDREAL14 = 0;
            RESERVEDREAL15 = 0;
            RESERVEDREAL6 = 0;
            RESERVEDREAL7 = 0;
            RESERVEDREAL8 = 0;
            RESERVEDREAL9 = 0;
            RESERVEDREAL10 = 0;
            RESERVEDLONG1 = 0;
            RESERVEDLONG2 = 0;
            RESERVEDLONG3 = 0;
            RESERVEDLONG4 = 0;
            RESERVEDLONG5 = 0;
            RESERVEDLONG6 = 0;
            RESERVEDLONG7 = 0;
            RESERVEDLONG8 = 0;
            RESERVEDLONG9 = 0;
            RESERVEDLONG10 = 0;
            RESERVEDBYTE1 = false;
            RESERVEDBYTE2 = false;
            RESERVEDBYTE3 = false;
            RESERVEDBYTE4 = false;
            RESERVEDBYTE5 = false;
            RESERVEDBYTE6 = false;
            RESERVEDBYTE7 = false;
            RESERVEDBYTE8 = false;
            RESERVEDBYTE9 = false;
            RESERVEDBYTE10 = false;
            RESERVEDSTRING20 = "";
            RESERVEDSTRING21 = "";
            RESERVEDSTRING22 = "";
            RESERVEDSTRING23 = "";
            RESERVEDSTRING24 = "";
            RESERVEDSTRING25 = "";
            RESERVEDSTRING26 = "";
            RESERVEDSTRING27 = "";
            RESERVEDSTRING28 = "";
            RESERVEDSTRING29 = "";
            RESERVEDSTRING30 = "";
            RESERVEDSTRING31 = "";
            RESERVEDSTRING32 = "";
            RESERVEDSTRING33 = "";
            RESERVEDSTRING34 = "";
            RESERVEDSTRING35 = "";
            RESERVEDSTRING36 = "";
            RESERVEDSTRING37 = "";
            RESERVEDSTRING38 = "";
            RESERVEDSTRING39 = "";
            RESERVEDSTRING50 = "";
            RESERVEDSTRING51 = "";
            RESERVEDSTRING52 = "";
            RESERVEDSTRING53 = "";
            RESERVEDSTRING54 = "";
            RESERVEDSTRING55 = "";
            RESERVEDSTRING56 = "";
            RESERVEDSTRING57 = "";
            RESERVEDSTRING58 = "";
            RESERVEDSTRING59 = "";
            InsertedBy = "";
            // The two timestamps are nullable and start unset, so a default object serializes them
            // as JSON null.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() runs the default assignments first, so the copy below only needs to
        /// overwrite values and never leaves a property unset.
        /// </summary>
        public JESettingsJsonModel(JESettings jesettings) : this()
        {
            // A null argument is not an error: the result is simply the all-default object from
            // the private constructor, with SeqNum 0.
            if (jesettings != null)
            {
                SeqNum = jesettings.SeqNum;
                DFLTRATES1 = jesettings.DFLTRATES1;
                DFLTRATES2 = jesettings.DFLTRATES2;
                DFLTRATES3 = jesettings.DFLTRATES3;
                SHOWGRSPR = jesettings.SHOWGRSPR;
                CSTMSG2WOMSG = jesettings.CSTMSG2WOMSG;
                LINNOTS2OENOTS = jesettings.LINNOTS2OENOTS;
                LINENOTS2WONOTS = jesettings.LINENOTS2WONOTS;
                AUTOUPDATEACTUAL = jesettings.AUTOUPDATEACTUAL;
                ACTUALONLY = jesettings.ACTUALONLY;
                AUTORECALC = jesettings.AUTORECALC;
                LINEENTONEST = jesettings.LINEENTONEST;
                REQUIRECUSTOMERINCUSTOMERFILE = jesettings.REQUIRECUSTOMERINCUSTOMERFILE;
                REQUIREPROJECTINCUSTOMERFILE = jesettings.REQUIREPROJECTINCUSTOMERFILE;
                REQUIREOVERAGEINCUSTOMERFILE = jesettings.REQUIREOVERAGEINCUSTOMERFILE;
                REQUIREAREAINAREAFILE = jesettings.REQUIREAREAINAREAFILE;
                USECITRIXGRAPHICS = jesettings.USECITRIXGRAPHICS;
                // Strings are taken from the source as they are, so a null string on the
                // JESettings replaces the "" default and is serialized as null.
                ESTIMATENAME = jesettings.ESTIMATENAME;
                MODELLABEL = jesettings.MODELLABEL;
                JOBNUMBERLABEL = jesettings.JOBNUMBERLABEL;
                USERDEFINABLEHEADERLABEL1 = jesettings.USERDEFINABLEHEADERLABEL1;
                USERDEFINABLEHEADERLABEL2 = jesettings.USERDEFINABLEHEADERLABEL2;
                USERDEFINABLELINELABEL1 = jesettings.USERDEFINABLELINELABEL1;
                USERDEFINABLELINELABEL2 = jesettings.USERDEFINABLELINELABEL2;
                // The reserved doubles are copied in the same name order used by the property
                // declarations and by GenerateModel; keeping the three lists aligned makes a
                // missing entry easier to spot.
                RESERVEDREAL1 = jesettings.RESERVEDREAL1;
                RESERVEDREAL12 = jesettings.RESERVEDREAL12;
                RESERVEDREAL13 = jesettings.RESERVEDREAL13;
                RESERVEDREAL14 = jesettings.RESERVEDREAL14;
                RESERVEDREAL15 = jesettings.RESERVEDREAL15;
                RESERVEDREAL6 = jesettings.RESERVEDREAL6;
                RESERVEDREAL7 = jesettings.RESERVEDREAL7;
                RESERVEDREAL8 = jesettings.RESERVEDREAL8;
                RESERVEDREAL9 = jesettings.RESERVEDREAL9;
                RESERVEDREAL10 = jesettings.RESERVEDREAL10;
                RESERVEDLONG1 = jesettings.RESERVEDLONG1;
                RESERVEDLONG2 = jesettings.RESERVEDLONG2;
                RESERVEDLONG3 = jesettings.RESERVEDLONG3;
                RESERVEDLONG4 = jesettings.RESERVEDLONG4;
                RESERVEDLONG5 = jesettings.RESERVEDLONG5;
                RESERVEDLONG6 = jesettings.RESERVEDLONG6;
                RESERVEDLONG7 = jesettings.RESERVEDLONG7;
                RESERVEDLONG8 = jesettings.RESERVEDLONG8;
                RESERVEDLONG9 = jesettings.RESERVEDLONG9;
                RESERVEDLONG10 = jesettings.RESERVEDLONG10;
                RESERVEDBYTE1 = jesettings.RESERVEDBYTE1;
                RESERVEDBYTE2 = jesettings.RESERVEDBYTE2;
                RESERVEDBYTE3 = jesettings.RESERVEDBYTE3;
                RESERVEDBYTE4 = jesettings.RESERVEDBYTE4;
                RESERVEDBYTE5 = jesettings.RESERVEDBYTE5;
                RESERVEDBYTE6 = jesettings.RESERVEDBYTE6;
                RESERVEDBYTE7 = jesettings.RESERVEDBYTE7;
                RESERVEDBYTE8 = jesettings.RESERVEDBYTE8;
                RESERVEDBYTE9 = jesettings.RESERVEDBYTE9;
                RESERVEDBYTE10 = jesettings.RESERVEDBYTE10;
                RESERVEDSTRING20 = jesettings.RESERVEDSTRING20;
                RESERVEDSTRING21 = jesettings.RESERVEDSTRING21;
                RESERVEDSTRING22 = jesettings.RESERVEDSTRING22;
                RESERVEDSTRING23 = jesettings.RESERVEDSTRING23;
                RESERVEDSTRING24 = jesettings.RESERVEDSTRING24;
                RESERVEDSTRING25 = jesettings.RESERVEDSTRING25;
                RESERVEDSTRING26 = jesettings.RESERVEDSTRING26;
                RESERVEDSTRING27 = jesettings.RESERVEDSTRING27;
                RESERVEDSTRING28 = jesettings.RESERVEDSTRING28;
                RESERVEDSTRING29 = jesettings.RESERVEDSTRING29;
                RESERVEDSTRING30 = jesettings.RESERVEDSTRING30;
                RESERVEDSTRING31 = jesettings.RESERVEDSTRING31;
                RESERVEDSTRING32 = jesettings.RESERVEDSTRING32;
                RESERVEDSTRING33 = jesettings.RESERVEDSTRING33;
                RESERVEDSTRING34 = jesettings.RESERVEDSTRING34;
                RESERVEDSTRING35 = jesettings.RESERVEDSTRING35;
                RESERVEDSTRING36 = jesettings.RESERVEDSTRING36;
                RESERVEDSTRING37 = jesettings.RESERVEDSTRING37;
                RESERVEDSTRING38 = jesettings.RESERVEDSTRING38;
                RESERVEDSTRING39 = jesettings.RESERVEDSTRING39;
                RESERVEDSTRING50 = jesettings.RESERVEDSTRING50;
                RESERVEDSTRING51 = jesettings.RESERVEDSTRING51;
                RESERVEDSTRING52 = jesettings.RESERVEDSTRING52;
                RESERVEDSTRING53 = jesettings.RESERVEDSTRING53;
                RESERVEDSTRING54 = jesettings.RESERVEDSTRING54;
                RESERVEDSTRING55 = jesettings.RESERVEDSTRING55;
                RESERVEDSTRING56 = jesettings.RESERVEDSTRING56;
                RESERVEDSTRING57 = jesettings.RESERVEDSTRING57;
                RESERVEDSTRING58 = jesettings.RESERVEDSTRING58;
                RESERVEDSTRING59 = jesettings.RESERVEDSTRING59;
                // The audit fields are copied as they are; nothing in this class stamps a user or
                // a time on them in either direction.
                InsertedBy = jesettings.InsertedBy;
                InsertedDateTime = jesettings.InsertedDateTime;
                LastChangedBy = jesettings.LastChangedBy;
                LastChangedDateTime = jesettings.LastChangedDateTime;
            }
        }

        /// <summary>
        /// SeqNum is the only key this class uses: Equals, GetHashCode and the lookup in
        /// GenerateModel all depend on it alone.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Three rate values held as doubles, defaulting to 0 when absent from the JSON.
        /// </summary>
        [JsonProperty]
        public double DFLTRATES1 { get; set; }

        [JsonProperty]
        public double DFLTRATES2 { get; set; }

        [JsonProperty]
        public double DFLTRATES3 { get; set; }

        /// <summary>
        /// Boolean switches that are plain true/false in JSON; each defaults to false when absent.
        /// </summary>
        [JsonProperty]
        public bool SHOWGRSPR { get; set; }

        [JsonProperty]
        public bool CSTMSG2WOMSG { get; set; }

        [JsonProperty]
        public bool LINNOTS2OENOTS { get; set; }

        [JsonProperty]
        public bool LINENOTS2WONOTS { get; set; }

        [JsonProperty]
        public bool AUTOUPDATEACTUAL { get; set; }

        [JsonProperty]
        public bool ACTUALONLY { get; set; }

        [JsonProperty]
        public bool AUTORECALC { get; set; }

        [JsonProperty]
        public bool LINEENTONEST { get; set; }

        [JsonProperty]
        public bool REQUIRECUSTOMERINCUSTOMERFILE { get; set; }

        [JsonProperty]
        public bool REQUIREPROJECTINCUSTOMERFILE { get; set; }

        [JsonProperty]
        public bool REQUIREOVERAGEINCUSTOMERFILE { get; set; }

        [JsonProperty]
        public bool REQUIREAREAINAREAFILE { get; set; }

        [JsonProperty]
        public bool USECITRIXGRAPHICS { get; set; }

        /// <summary>
        /// Label and name strings that default to "" when absent from the JSON but can hold null
        /// when copied from a JESettings that has null.
        /// </summary>
        [JsonProperty]
        public string ESTIMATENAME { get; set; }

        [JsonProperty]
        public string MODELLABEL { get; set; }

        [JsonProperty]
        public string JOBNUMBERLABEL { get; set; }

        [JsonProperty]
        public string USERDEFINABLEHEADERLABEL1 { get; set; }

        [JsonProperty]
        public string USERDEFINABLEHEADERLABEL2 { get; set; }

        [JsonProperty]
        public string USERDEFINABLELINELABEL1 { get; set; }

        [JsonProperty]
        public string USERDEFINABLELINELABEL2 { get; set; }

        /// <summary>
        /// Ten reserved doubles. The same set of names appears in the default constructor, the copy
        /// constructor and GenerateModel; a property added here but left out of one of those three
        /// is not carried across that path, with no error.
        /// </summary>
        [JsonProperty]
        public double RESERVEDREAL1 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL12 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL13 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL14 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL15 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL6 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL7 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL8 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL9 { get; set; }

        [JsonProperty]
        public double RESERVEDREAL10 { get; set; }

        /// <summary>
        /// Ten reserved values typed as 32-bit int, each defaulting to 0.
        /// </summary>
        [JsonProperty]
        public int RESERVEDLONG1 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG2 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG3 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG4 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG5 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG6 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG7 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG8 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG9 { get; set; }

        [JsonProperty]
        public int RESERVEDLONG10 { get; set; }

        /// <summary>
        /// Ten reserved values typed as bool, each defaulting to false.
        /// </summary>
        [JsonProperty]
        public bool RESERVEDBYTE1 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE2 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE3 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE4 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE5 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE6 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE7 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE8 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE9 { get; set; }

        [JsonProperty]
        public bool RESERVEDBYTE10 { get; set; }

        /// <summary>
        /// Thirty reserved strings, numbered 20 through 39 and 50 through 59, each defaulting to
        /// "".
        /// </summary>
        [JsonProperty]
        public string RESERVEDSTRING20 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING21 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING22 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING23 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING24 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING25 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING26 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING27 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING28 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING29 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING30 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING31 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING32 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING33 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING34 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING35 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING36 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING37 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING38 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING39 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING50 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING51 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING52 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING53 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING54 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING55 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING56 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING57 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING58 { get; set; }

        [JsonProperty]
        public string RESERVEDSTRING59 { get; set; }

        /// <summary>
        /// Audit properties passed through unchanged between JSON and the domain object.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Turns the deserialized values back into a JESettings. The result is whatever
        /// JESettings.Get returned for this SeqNum, or a new instance when it returned null.
        /// Nothing in this method saves the model; persisting it is left to the caller.
        /// </summary>
        public JESettings GenerateModel()
        {
            // The lookup is keyed on SeqNum as it came from the JSON; when the JSON omitted
            // SeqNum, it is 0 here from the default constructor.
            JESettings model = JESettings.Get(SeqNum);
            if (model == null)
            {
                // A new JESettings gets its SeqNum and every other mapped value from the
                // assignments below, so it ends up matching this object exactly.
                model = new JESettings();
            }

            // Every mapped property is overwritten; there is no merging. For example, if the
            // incoming JSON left out ESTIMATENAME, the default constructor set it to "", and the
            // looked-up model's stored name is replaced by "" here.
            model.SeqNum = SeqNum;
            model.DFLTRATES1 = DFLTRATES1;
            model.DFLTRATES2 = DFLTRATES2;
            model.DFLTRATES3 = DFLTRATES3;
            model.SHOWGRSPR = SHOWGRSPR;
            model.CSTMSG2WOMSG = CSTMSG2WOMSG;
            model.LINNOTS2OENOTS = LINNOTS2OENOTS;
            model.LINENOTS2WONOTS = LINENOTS2WONOTS;
            model.AUTOUPDATEACTUAL = AUTOUPDATEACTUAL;
            model.ACTUALONLY = ACTUALONLY;
            model.AUTORECALC = AUTORECALC;
            model.LINEENTONEST = LINEENTONEST;
            model.REQUIRECUSTOMERINCUSTOMERFILE = REQUIRECUSTOMERINCUSTOMERFILE;
            model.REQUIREPROJECTINCUSTOMERFILE = REQUIREPROJECTINCUSTOMERFILE;
            model.REQUIREOVERAGEINCUSTOMERFILE = REQUIREOVERAGEINCUSTOMERFILE;
            model.REQUIREAREAINAREAFILE = REQUIREAREAINAREAFILE;
            model.USECITRIXGRAPHICS = USECITRIXGRAPHICS;
            // String values go across as they are, including null values that came from explicit
            // nulls in the JSON.
            model.ESTIMATENAME = ESTIMATENAME;
            model.MODELLABEL = MODELLABEL;
            model.JOBNUMBERLABEL = JOBNUMBERLABEL;
            model.USERDEFINABLEHEADERLABEL1 = USERDEFINABLEHEADERLABEL1;
            model.USERDEFINABLEHEADERLABEL2 = USERDEFINABLEHEADERLABEL2;
            model.USERDEFINABLELINELABEL1 = USERDEFINABLELINELABEL1;
            model.USERDEFINABLELINELABEL2 = USERDEFINABLELINELABEL2;
            model.RESERVEDREAL1 = RESERVEDREAL1;
            model.RESERVEDREAL12 = RESERVEDREAL12;
            model.RESERVEDREAL13 = RESERVEDREAL13;
            model.RESERVEDREAL14 = RESERVEDREAL14;
            model.RESERVEDREAL15 = RESERVEDREAL15;
            model.RESERVEDREAL6 = RESERVEDREAL6;
            model.RESERVEDREAL7 = RESERVEDREAL7;
            model.RESERVEDREAL8 = RESERVEDREAL8;
            model.RESERVEDREAL9 = RESERVEDREAL9;
            model.RESERVEDREAL10 = RESERVEDREAL10;
            model.RESERVEDLONG1 = RESERVEDLONG1;
            model.RESERVEDLONG2 = RESERVEDLONG2;
            model.RESERVEDLONG3 = RESERVEDLONG3;
            model.RESERVEDLONG4 = RESERVEDLONG4;
            model.RESERVEDLONG5 = RESERVEDLONG5;
            model.RESERVEDLONG6 = RESERVEDLONG6;
            model.RESERVEDLONG7 = RESERVEDLONG7;
            model.RESERVEDLONG8 = RESERVEDLONG8;
            model.RESERVEDLONG9 = RESERVEDLONG9;
            model.RESERVEDLONG10 = RESERVEDLONG10;
            model.RESERVEDBYTE1 = RESERVEDBYTE1;
            model.RESERVEDBYTE2 = RESERVEDBYTE2;
            model.RESERVEDBYTE3 = RESERVEDBYTE3;
            model.RESERVEDBYTE4 = RESERVEDBYTE4;
            model.RESERVEDBYTE5 = RESERVEDBYTE5;
            model.RESERVEDBYTE6 = RESERVEDBYTE6;
            model.RESERVEDBYTE7 = RESERVEDBYTE7;
            model.RESERVEDBYTE8 = RESERVEDBYTE8;
            model.RESERVEDBYTE9 = RESERVEDBYTE9;
            model.RESERVEDBYTE10 = RESERVEDBYTE10;
            model.RESERVEDSTRING20 = RESERVEDSTRING20;
            model.RESERVEDSTRING21 = RESERVEDSTRING21;
            model.RESERVEDSTRING22 = RESERVEDSTRING22;
            model.RESERVEDSTRING23 = RESERVEDSTRING23;
            model.RESERVEDSTRING24 = RESERVEDSTRING24;
            model.RESERVEDSTRING25 = RESERVEDSTRING25;
            model.RESERVEDSTRING26 = RESERVEDSTRING26;
            model.RESERVEDSTRING27 = RESERVEDSTRING27;
            model.RESERVEDSTRING28 = RESERVEDSTRING28;
            model.RESERVEDSTRING29 = RESERVEDSTRING29;
            model.RESERVEDSTRING30 = RESERVEDSTRING30;
            model.RESERVEDSTRING31 = RESERVEDSTRING31;
            model.RESERVEDSTRING32 = RESERVEDSTRING32;
            model.RESERVEDSTRING33 = RESERVEDSTRING33;
            model.RESERVEDSTRING34 = RESERVEDSTRING34;
            model.RESERVEDSTRING35 = RESERVEDSTRING35;
            model.RESERVEDSTRING36 = RESERVEDSTRING36;
            model.RESERVEDSTRING37 = RESERVEDSTRING37;
            model.RESERVEDSTRING38 = RESERVEDSTRING38;
            model.RESERVEDSTRING39 = RESERVEDSTRING39;
            model.RESERVEDSTRING50 = RESERVEDSTRING50;
            model.RESERVEDSTRING51 = RESERVEDSTRING51;
            model.RESERVEDSTRING52 = RESERVEDSTRING52;
            model.RESERVEDSTRING53 = RESERVEDSTRING53;
            model.RESERVEDSTRING54 = RESERVEDSTRING54;
            model.RESERVEDSTRING55 = RESERVEDSTRING55;
            model.RESERVEDSTRING56 = RESERVEDSTRING56;
            model.RESERVEDSTRING57 = RESERVEDSTRING57;
            model.RESERVEDSTRING58 = RESERVEDSTRING58;
            model.RESERVEDSTRING59 = RESERVEDSTRING59;
            // Audit values also come straight from the JSON, so a client can set them to any
            // value, or to null, through this path.
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            // The same reference that was looked up or created is returned, after all of the
            // assignments above.
            return model;
        }

        /// <summary>
        /// The text returned is a constant that leaves out SeqNum, so every instance prints the
        /// same in logs and debuggers.
        /// </summary>
        public override string ToString()
        {
            return "JESettingsJsonModel";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other properties
        /// hold; for example, two objects with SeqNum 3 but different AUTORECALC values compare
        /// equal. The `is` test also accepts a derived type.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is JESettingsJsonModel && ((JESettingsJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// The hash comes from the same SeqNum that Equals compares, which keeps the two
        /// consistent. SeqNum is settable, though, so changing it after an instance has been put in
        /// a HashSet or used as a dictionary key leaves the instance under its old hash, and
        /// lookups stop finding it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Builds a new list with one JSON model per input item, in the same order. Duplicates are
        /// kept, and a null element becomes an all-default object because the copy constructor
        /// accepts null.
        /// </summary>
        public static List<JESettingsJsonModel> ToJsonModel(List<JESettings> models)
        {
            List<JESettingsJsonModel> jsonModels = new List<JESettingsJsonModel>();
            // A null input list gives an empty list rather than null, so callers can always
            // iterate the result.
            if (models != null)
            {
                foreach (var i in models)
                {
                    jsonModels.Add(new JESettingsJsonModel(i));
                }
            }
            return jsonModels;
        }
    }
}
