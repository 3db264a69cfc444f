/*
 * Represents an HD_Zip record in JSON. It holds Seq_Num as its key, three integer fields (Zip,
 * Store and PriceLocation), two strings and audit values. Instances are built from models by the
 * constructor or by ToJsonModel, or filled by Json.NET through the private constructor.
 * GenerateModel writes the values back onto the record Get returns for Seq_Num, or onto a new one.
 * Unlike the sibling classes, the key here is named Seq_Num, and every keyed lookup, comparison
 * and hash below uses that name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;


namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class HD_ZipJsonModel
    {
        /// <summary>
        /// Used by Json.NET during deserialization. Zip, Store and PriceLocation default to 0, and
        /// Location and Xtra1 default to empty strings, whenever the JSON leaves them out.
        /// </summary>
        [JsonConstructor]
        private HD_ZipJsonModel()
        {
            this.Seq_Num = 0;
            this.Zip = 0;
            this.Store = 0;
            this.Location = "";
            this.Xtra1 = "";
            this.PriceLocation = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument produces a default instance whose Seq_Num is 0.
        /// </summary>
        public HD_ZipJsonModel(Zenlavo.Model.Common.HD_Zip hd_zip) : this()
        {
            if ( hd_zip != null )
            {
                this.Seq_Num = hd_zip.Seq_Num;
                this.Zip = hd_zip.Zip;
                this.Store = hd_zip.Store;
                this.Location = hd_zip.Location;
                this.Xtra1 = hd_zip.Xtra1;
                this.PriceLocation = hd_zip.PriceLocation;
                this.InsertedBy = hd_zip.InsertedBy;
                this.InsertedDateTime = hd_zip.InsertedDateTime;
                this.LastChangedBy = hd_zip.LastChangedBy;
                this.LastChangedDateTime = hd_zip.LastChangedDateTime;
            }
        }

        //Primary Key
        [JsonProperty]
        public int Seq_Num { get; set; }
        //Non-primary Key
        [JsonProperty]
        public int Zip { get; set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string Location { get; set; }
        [JsonProperty]
        public string Xtra1 { get; set; }
        [JsonProperty]
        public int PriceLocation { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        //To Model Conversion
        public Zenlavo.Model.Common.HD_Zip GenerateModel()
        {
            // The existing record for Seq_Num is fetched first. When Get returns null, a new model
            // is created instead, so the method never returns null.
            Zenlavo.Model.Common.HD_Zip model = Zenlavo.Model.Common.HD_Zip.Get(this.Seq_Num);
            if ( model == null ) model = new Zenlavo.Model.Common.HD_Zip();

            // From here on every field is overwritten. A JSON object holding only Seq_Num and Zip
            // therefore sets Store and PriceLocation on the model to 0.
            model.Seq_Num = this.Seq_Num;
            model.Zip = this.Zip;
            model.Store = this.Store;
            model.Location = this.Location;
            model.Xtra1 = this.Xtra1;
            model.PriceLocation = this.PriceLocation;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString() 
        {
            // Returns the class name only.
            return "HD_ZipJsonModel";
        }

        //Equals and HashCode Overrides
        public override bool Equals(Object obj) 
        {
            // Equality depends on Seq_Num alone. A Zip of 30301 and one of 10001 with the same
            // Seq_Num compare equal.
            return ( obj != null ) && ( obj is HD_ZipJsonModel ) && ( ((HD_ZipJsonModel)obj).Seq_Num == this.Seq_Num );
        }
        public override int GetHashCode() 
        {
            // Uses the same key as Equals, so equal instances always hash alike.
            return this.Seq_Num.GetHashCode();
        }

        public static List<HD_ZipJsonModel> ToJsonModel(List<Zenlavo.Model.Common.HD_Zip> models)
        {
            List<HD_ZipJsonModel> result = new List<HD_ZipJsonModel>();
            // Null input returns an empty list, and every element, even null, yields one instance.
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.HD_Zip model in models )
                {
                    result.Add( new HD_ZipJsonModel(model) );
                }
            }
            return result;
        }
    }
}
