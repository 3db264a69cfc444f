/*
 * Moves SlmnMast records between the model layer and Json.NET, including commission schedule,
 * override and inactive flags, contact details and audit fields. The constructor and ToJsonModel
 * copy models outward, and GenerateModel copies JSON back onto the record that SlmnMast.Get
 * returns for SeqNum, or onto a new one. Unlike the plain fields, MobilePhone passes through the
 * JsonHelper telephone pair in both directions. Only JsonProperty members are serialized, and
 * SeqNum alone defines equality.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the SlmnMast table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SlmnMastJsonModel
    {
        #region Constructors
        /// <summary>
        /// This constructor is the one Json.NET uses, so absent properties keep these defaults.
        /// Both booleans start false, so JSON without Inactive yields an active record.
        /// </summary>
        [JsonConstructor]
        private SlmnMastJsonModel()
        {
            this.Salesman = "";
            this.Comm_Schd = "";
            this.Over_Ride = false;
            this.Inactive = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.Email = "";
            this.MobilePhone = "";
            this.SeqNum = 0;
        }

        /// <summary>
        /// Create a SlmnMastJsonModel from a SlmnMast.
        /// </summary>
        /// <param name="slmnmast">SlmnMast</param>
        public SlmnMastJsonModel(SlmnMast slmnmast)
            : this()
        {
            // A null SlmnMast leaves every field at its default instead of throwing.
            if (slmnmast != null)
            {
                this.Salesman = slmnmast.Salesman;
                this.Comm_Schd = slmnmast.Comm_Schd;
                this.Over_Ride = slmnmast.Over_Ride;
                this.Inactive = slmnmast.Inactive;
                this.InsertedBy = slmnmast.InsertedBy;
                this.InsertedDateTime = slmnmast.InsertedDateTime;
                this.LastChangedBy = slmnmast.LastChangedBy;
                this.LastChangedDateTime = slmnmast.LastChangedDateTime;
                this.Email = slmnmast.Email;
                // The phone number is converted by JsonHelper.TelephoneToJson rather than copied.
                // GenerateModel applies TelephoneFromJson, so any change to one side must be
                // mirrored in the other.
                this.MobilePhone = JsonHelper.TelephoneToJson(slmnmast.MobilePhone);
                this.SeqNum = slmnmast.SeqNum;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public string Salesman { get; set; }

        [JsonProperty]
        public string Comm_Schd { get; set; }

        [JsonProperty]
        public bool Over_Ride { get; set; }

        [JsonProperty]
        public bool Inactive { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string Email { get; set; }

        [JsonProperty]
        public string MobilePhone { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Convert JSON object to ZENLAVO Model object. 
        /// GenerateModel() should create a new model object if not found.
        /// </summary>
        /// <returns>SlmnMast</returns>
        public SlmnMast GenerateModel()
        {

            // The record is found by SeqNum. If Get returns null, a new SlmnMast is filled; in
            // both cases the model is returned unsaved.
            SlmnMast model = SlmnMast.Get(this.SeqNum);
            if (model == null)
            {
                model = new SlmnMast();
            }

            model.Salesman = this.Salesman;
            model.Comm_Schd = this.Comm_Schd;
            model.Over_Ride = this.Over_Ride;
            model.Inactive = this.Inactive;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            model.Email = this.Email;
            // The JSON phone value goes through TelephoneFromJson before it is stored, the reverse
            // of the conversion in the constructor.
            model.MobilePhone = JsonHelper.TelephoneFromJson(this.MobilePhone);
            // Every field above is overwritten, so properties missing from the JSON reset the
            // loaded record to the defaults, for example Over_Ride back to false.
            model.SeqNum = this.SeqNum;

            return model;
        }

        public override string ToString()
        {
            return "SlmnMastJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Objects with the same SeqNum are equal whatever their other fields hold.
            return obj != null && obj is SlmnMastJsonModel && ((SlmnMastJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash uses SeqNum, matching Equals.
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<SlmnMastJsonModel> ToJsonModel(List<SlmnMast> models)
        {
            List<SlmnMastJsonModel> jsonmodels = new List<SlmnMastJsonModel>();
            // Null input returns an empty list. Elements keep their order, and a null element maps
            // to a default object.
            if (models != null)
            {
                foreach (SlmnMast obj in models)
                {
                    jsonmodels.Add(new SlmnMastJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
