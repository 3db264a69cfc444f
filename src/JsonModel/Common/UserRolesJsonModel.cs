using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class represents the json data model for UserRoles
    /// </summary>
    [ JsonObject ]
    public class UserRolesJsonModel
    {
        /// <summary>
        /// this constructor is used by Json deserialization only
        /// </summary>
        [JsonConstructor]
        private UserRolesJsonModel()
        {
            // Json.NET builds instances through this constructor, so these values stay in place
            // for any property missing from the incoming JSON.
            SeqNum = 0;
            UserSeqNum = 0;
            Level = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null record leaves every property at the defaults above, so SeqNum is 0.
        /// </summary>
        public UserRolesJsonModel ( Zenlavo.Model.Common.UserRoles userroles ) : this()
        {
            if ( userroles != null )
            {
                // Every stored field is copied. A new field added to the record also has to be
                // added here, to the defaults and to GenerateModel, or it will not round-trip.
                this.SeqNum = userroles.SeqNum;
                this.UserSeqNum = userroles.UserSeqNum;
                this.Level = userroles.Level;
                this.InsertedBy = userroles.InsertedBy;
                this.InsertedDateTime = userroles.InsertedDateTime;
                this.LastChangedBy = userroles.LastChangedBy;
                this.LastChangedDateTime = userroles.LastChangedDateTime;
            }
        }

        [ JsonProperty ]
        public int SeqNum { get; set; }


        [ JsonProperty ]
        public int UserSeqNum { get; set; }


        [ JsonProperty ]
        public int Level { get; set; }


        [ JsonProperty ]
        public string InsertedBy { get; set; }


        [ JsonProperty ]
        public Nullable < DateTime > InsertedDateTime { get; set; }


        [ JsonProperty ]
        public string LastChangedBy { get; set; }


        [ JsonProperty ]
        public Nullable<DateTime> LastChangedDateTime { get; set; }


        /// <summary>
        /// Loads the stored record with the same SeqNum, or starts a new one if none is found.
        /// Every field is then overwritten from this object. Audit fields are overwritten too, so a
        /// JSON payload that omits them replaces the stored values with the constructor defaults.
        /// </summary>
        public Zenlavo.Model.Common.UserRoles GenerateModel()
        {
            Zenlavo.Model.Common.UserRoles userroleModel = Zenlavo.Model.Common.UserRoles.Get(SeqNum);
            if (userroleModel == null)
            {
                userroleModel = new Zenlavo.Model.Common.UserRoles();
            }
            // SeqNum is set explicitly so a new record carries the key used for the lookup.
            userroleModel.SeqNum = SeqNum;
            userroleModel.UserSeqNum = UserSeqNum;
            userroleModel.Level = Level;
            userroleModel.InsertedBy = InsertedBy;
            userroleModel.InsertedDateTime = InsertedDateTime;
            userroleModel.LastChangedBy = LastChangedBy;
            userroleModel.LastChangedDateTime = LastChangedDateTime;

            return userroleModel;
        }

        /// <summary>
        /// output readable string, override the base class ToString() method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "UserRolesJsonModel";
        }

        /// <summary>
        /// check if the obj equals to the current object
        /// </summary>
        /// <returns></returns>
        public override bool Equals ( object obj )
        {
            // Identity is the key alone. Two objects with the same SeqNum but different Level or
            // audit fields compare equal, and Distinct keeps only the first of them.
            return obj != null && obj is UserRolesJsonModel && ( ( UserRolesJsonModel ) obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// override GetHashCode so it will work properly with LINQ.Distinct() method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Must hash the same field Equals compares. Otherwise equal objects land in different
            // hash buckets and Distinct or dictionary lookups miss them.
            return this.SeqNum.GetHashCode();
        }


        /// <summary>
        /// helper method to convert server model data list to client json model data list.
        /// In the giving class, convert application model data list to client json model data list.
        /// Should be only called in this application.
        /// The returning json model data list(with all navigation data objects) will be serialized to be data transfer string object.
        /// Or the returning json model data list(without navigation data objects) will be serialized to be data transfer string object.
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public static List<UserRolesJsonModel> ToJsonModel ( List<Zenlavo.Model.Common.UserRoles> models )
        {
            // A null list gives an empty list, never null. A null element still produces an entry
            // holding default values. Order and duplicates are kept.
            List<UserRolesJsonModel> jsonModels = new List<UserRolesJsonModel>();
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.UserRoles model in models )
                {
                    jsonModels.Add(new UserRolesJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
