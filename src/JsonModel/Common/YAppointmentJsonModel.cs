/*
 * Carries one YAppointment record in a JSON form and back. The copying constructor reads from a
 * YAppointment, and Newtonsoft.Json fills instances through the private constructor. GenerateModel
 * writes every field onto the record YAppointment.Get returns for the same AppointmentID, or onto
 * a new YAppointment when Get returns null. Identity is AppointmentID alone, and ToJsonModel
 * converts whole lists.
 */
namespace Zenlavo.JsonModel.Common
{
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using System;
    using System.Collections.Generic;

    [JsonObject]
    public class YAppointmentJsonModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        [JsonConstructor]
        private YAppointmentJsonModel()
        {
                // These are the values for any property the JSON omits and for a null source. The
                // ID is 0; the home buyer, date, times and audit timestamps are null; flags are
                // false; and text fields are empty strings.
                AppointmentID = 0;
                HomeBuyerID = null;
                DesignConsultant = "";
                DesignCenter = "";
                Date = null;
                StartTime = null;
                EndTime = null;
                Details = "";
                ApptNumber = false;
                Cancelled = false;
                Confirmed = false;
                Print = false;
                DropIn = false;
                Type = "";
                UnusedString = "";
                InsertedBy = "";
                InsertedDateTime = null;
                LastChangedBy = "";
                LastChangedDateTime = null;
        }

        /// <summary>
        /// Initializes a new instance of class with specified <see cref="YAppointment"/> model.
        /// </summary>
        /// <param name="yappointment">The YAppointment model.</param>
        public YAppointmentJsonModel(YAppointment yappointment)
            : this()
        {
            // A null source skips the copy and leaves those defaults in place.
            if (yappointment != null)
            {
                // Values are assigned without checks, so a null string on the source replaces the
                // empty default and an EndTime earlier than StartTime passes through unchanged.
                AppointmentID = yappointment.AppointmentID;
                HomeBuyerID = yappointment.HomeBuyerID;
                DesignConsultant = yappointment.DesignConsultant;
                DesignCenter = yappointment.DesignCenter;
                Date = yappointment.Date;
                StartTime = yappointment.StartTime;
                EndTime = yappointment.EndTime;
                Details = yappointment.Details;
                ApptNumber = yappointment.ApptNumber;
                Cancelled = yappointment.Cancelled;
                Confirmed = yappointment.Confirmed;
                Print = yappointment.Print;
                DropIn = yappointment.DropIn;
                Type = yappointment.Type;
                UnusedString = yappointment.UnusedString;
                InsertedBy = yappointment.InsertedBy;
                InsertedDateTime = yappointment.InsertedDateTime;
                LastChangedBy = yappointment.LastChangedBy;
                LastChangedDateTime = yappointment.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// AppointmentID drives Equals, GetHashCode and the lookup in GenerateModel. When the JSON
        /// leaves it out, it stays 0 and is passed to YAppointment.Get as 0.
        /// </summary>
        [JsonProperty]
        public int AppointmentID { get; set; }
                
        [JsonProperty]
        public int? HomeBuyerID { get; set; }
                
        [JsonProperty]
        public string DesignConsultant { get; set; }
                
        [JsonProperty]
        public string DesignCenter { get; set; }
                
        /// <summary>
        /// The date and the two times are read and written through the Zenlavo converters instead
        /// of Newtonsoft's default handling, so their JSON form is whatever those converters
        /// produce.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date { get; set; }
                
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time StartTime { get; set; }
                
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time EndTime { get; set; }
                
        [JsonProperty]
        public string Details { get; set; }
                
        [JsonProperty]
        public bool ApptNumber { get; set; }
                
        [JsonProperty]
        public bool Cancelled { get; set; }
                
        [JsonProperty]
        public bool Confirmed { get; set; }
                
        [JsonProperty]
        public bool Print { get; set; }
                
        [JsonProperty]
        public bool DropIn { get; set; }
                
        [JsonProperty]
        public string Type { get; set; }
                
        [JsonProperty]
        public string UnusedString { get; set; }
                
        [JsonProperty]
        public string InsertedBy { get; set; }
                
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
                
        [JsonProperty]
        public string LastChangedBy { get; set; }
                
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
                
        /// <summary>
        /// Generates the corresponding database model object.
        /// If the record exists in the database, the database record is updated and returned.
        /// </summary>
        /// <returns>The generated model.</returns>
        public YAppointment GenerateModel()
        {
            // The fields below overwrite the fetched object, so any field left out of the JSON
            // replaces the stored value with its default. For example, a missing Details turns the
            // record's Details into an empty string, and a missing StartTime turns its StartTime
            // into null. Nothing is saved here.
            YAppointment model = YAppointment.Get(this.AppointmentID);
            if (model == null)
            {
                model = new YAppointment();
            }

            model.AppointmentID = this.AppointmentID;
            model.HomeBuyerID = this.HomeBuyerID;
            model.DesignConsultant = this.DesignConsultant;
            model.DesignCenter = this.DesignCenter;
            model.Date = this.Date;
            model.StartTime = this.StartTime;
            model.EndTime = this.EndTime;
            model.Details = this.Details;
            model.ApptNumber = this.ApptNumber;
            model.Cancelled = this.Cancelled;
            model.Confirmed = this.Confirmed;
            model.Print = this.Print;
            model.DropIn = this.DropIn;
            model.Type = this.Type;
            model.UnusedString = this.UnusedString;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "YAppointmentJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Compares AppointmentID only, so edited copies of the same appointment are equal
            // while two new ones with ID 0 are also equal.
            return obj != null && obj is YAppointmentJsonModel && ((YAppointmentJsonModel)obj).AppointmentID == this.AppointmentID;
        }

        public override int GetHashCode()
        {
            // Hash matches Equals by using the same single field, so changing AppointmentID while
            // the instance sits in a hashed collection makes it unfindable there.
            return this.AppointmentID.GetHashCode();
        }

        /// <summary>
        /// Build a list of the Json Model of the YAppointmentList.
        /// </summary>       
        /// <param name="models">The database models.</param>
        public static List<YAppointmentJsonModel> ToJsonModel(List<YAppointment> models)
        {
            // Always returns a list: a null input gives an empty one, and null entries become
            // default-filled instances in their original position.
            var list = new List<YAppointmentJsonModel>();

            if (models != null)
            {
                foreach (var model in models)
                {
                    list.Add(new YAppointmentJsonModel(model));
                }
            }

            return list;
        }
    }
}
