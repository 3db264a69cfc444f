/*
 * Converts GW_UomException objects to and from a JSON-serializable shape with nine matching
 * properties. Instances come from a model through the public constructor or ToJsonModel, or from
 * JSON through the private constructor. GenerateModel maps the values back onto the object that
 * GW_UomException.Get returns for Seqnum, or onto a new one. Equality and hashing depend on Seqnum
 * alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class GW_UomExceptionJsonModel
    {
        /// <summary>
        /// Json.NET starts from these defaults, so properties left out of the JSON stay "" or null
        /// instead of being unset.
        /// </summary>
        [JsonConstructor]
        private GW_UomExceptionJsonModel()
        {
            Seqnum                   = 0;
            Category                 = "";
            Group                    = "";
            Attribute                = "";
            UOM                      = "";
            InsertedBy               = "";
            InsertedDateTime         = null;
            LastChangedBy            = "";
            LastChangedDateTime      = null;
        }

        /// <summary>
        /// Chaining to the private constructor means a null argument yields the all-default object
        /// rather than a NullReferenceException.
        /// </summary>
        public GW_UomExceptionJsonModel(GW_UomException gw_uomexception) : this()
        {
            if (gw_uomexception != null)
            {
                Seqnum                   = gw_uomexception.Seqnum;
                Category                 = gw_uomexception.Category;
                Group                    = gw_uomexception.Group;
                Attribute                = gw_uomexception.Attribute;
                UOM                      = gw_uomexception.UOM;
                InsertedBy               = gw_uomexception.InsertedBy;
                InsertedDateTime         = gw_uomexception.InsertedDateTime;
                LastChangedBy            = gw_uomexception.LastChangedBy;
                LastChangedDateTime      = gw_uomexception.LastChangedDateTime;
            }
        }
        /// <summary>
        /// No name is given to JsonProperty, so the JSON key is the member name as spelled,
        /// "Seqnum". It is both the lookup key in GenerateModel and the only field Equals compares.
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }
        [JsonProperty]
        public string Category { get; set; }
        [JsonProperty]
        public string Group { get; set; }
        [JsonProperty]
        public string Attribute { get; set; }
        [JsonProperty]
        public string UOM { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Get runs first because it decides between updating a found object and filling a new one.
        /// All nine properties are then copied over, so nothing from the stored object survives
        /// unless this instance holds the same value.
        /// </summary>
        public GW_UomException GenerateModel()
        {
            GW_UomException subject = GW_UomException.Get(Seqnum);
            if (subject == null)
            {
                subject = new GW_UomException();
            }
            
            subject.Seqnum                   = Seqnum;
            subject.Category                 = Category;
            subject.Group                    = Group;
            subject.Attribute                = Attribute;
            subject.UOM                      = UOM;
            subject.InsertedBy               = InsertedBy;
            subject.InsertedDateTime         = InsertedDateTime;
            subject.LastChangedBy            = LastChangedBy;
            subject.LastChangedDateTime      = LastChangedDateTime;
            return subject;
        }

        public override string ToString() => "GW_UomExceptionJsonModel";

        /// <summary>
        /// Instances with equal Seqnum are equal whatever their Category, Group, Attribute or UOM.
        /// </summary>
        public override bool Equals(object obj) => (obj != null) && (obj is GW_UomExceptionJsonModel) && (((GW_UomExceptionJsonModel)obj).Seqnum == this.Seqnum);

        public override int GetHashCode() => this.Seqnum.GetHashCode();

        /// <summary>
        /// A null list returns an empty list. A null element becomes a default-valued entry rather
        /// than being skipped.
        /// </summary>
        public static List<GW_UomExceptionJsonModel> ToJsonModel(List<GW_UomException> models)
        {
            List<GW_UomExceptionJsonModel> jsonModels = new List<GW_UomExceptionJsonModel>();
            if (models != null)
            {
                foreach (GW_UomException subject in models)
                {
                    jsonModels.Add(new GW_UomExceptionJsonModel(subject));
                }
            }
            return jsonModels;
        }
    }
}
