/*
 * Moves an ExtraCommRole record, a SeqNum plus a role name and audit fields, between its domain
 * object and JSON handled by Newtonsoft.Json. The constructors and ToJsonModel copy data outward,
 * and GenerateModel applies a deserialized model to the stored record with the same SeqNum, or to
 * a new one. SeqNum alone drives Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class ExtraCommRoleJsonModel
    {
        /// <summary>
        /// Json.NET deserializes through this constructor, so fields absent from the JSON stay at
        /// these defaults: zero, empty strings and null dates.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private ExtraCommRoleJsonModel()
        {
            SeqNum = 0;
            Role = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Because this() runs first, a null extracommrole leaves a model holding only the
        /// defaults.
        /// </summary>
        public ExtraCommRoleJsonModel(Zenlavo.Model.Common.ExtraCommRole extracommrole) : this()
        {
            if (extracommrole != null)
            {
                SeqNum = extracommrole.SeqNum;
                Role = extracommrole.Role;
                InsertedBy = extracommrole.InsertedBy;
                InsertedDateTime = extracommrole.InsertedDateTime;
                LastChangedBy = extracommrole.LastChangedBy;
                LastChangedDateTime = extracommrole.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Role { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Starts from the record that Get returns for SeqNum, or from a new ExtraCommRole when
        /// that is null, and overwrites every field, so any omitted JSON property resets the stored
        /// value.
        /// </summary>
        public Zenlavo.Model.Common.ExtraCommRole GenerateModel()
        {
            Zenlavo.Model.Common.ExtraCommRole extracommrole = Zenlavo.Model.Common.ExtraCommRole.Get(SeqNum);
            if (extracommrole == null)
                extracommrole = new Zenlavo.Model.Common.ExtraCommRole();

            extracommrole.SeqNum = SeqNum;
            extracommrole.Role = Role;
            extracommrole.InsertedBy = InsertedBy;
            extracommrole.InsertedDateTime = InsertedDateTime;
            extracommrole.LastChangedBy = LastChangedBy;
            extracommrole.LastChangedDateTime = LastChangedDateTime;
            return extracommrole;
        }

        public override string ToString()
        {
            return "ExtraCommRoleJsonModel";
        }

        /// <summary>
        /// Equal whenever the SeqNum values match, whatever Role holds; null or another type is
        /// never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is ExtraCommRoleJsonModel && ((ExtraCommRoleJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list for null input; null elements become default models with SeqNum 0.
        /// </summary>
        public static List<ExtraCommRoleJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ExtraCommRole> models)
        {
            List<ExtraCommRoleJsonModel> retval = new List<ExtraCommRoleJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new ExtraCommRoleJsonModel(rec));

            return retval;
        }
    }
}
