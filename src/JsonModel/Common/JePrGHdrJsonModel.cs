/*
 * Carries JePrGHdr values between the model and JSON handled by Json.NET. Outgoing data is copied
 * by the public constructor. Incoming JSON starts from the private constructor's defaults and is
 * turned back into a model by GenerateModel, which updates the record found by SysId or creates
 * one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class JePrGHdrJsonModel
    {
        /// <summary>
        /// Omitted keys stay at these values: SysId and SubNum 0, text empty, dates null.
        /// </summary>
        [JsonConstructor]
        private JePrGHdrJsonModel()
        {
            SysId = 0;
            SortName = "";
            EstNum = "";
            SubNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        public JePrGHdrJsonModel(JePrGHdr jeprghdr) : this()
        {
            if(jeprghdr != null){
                SysId = jeprghdr.SysId;
                SortName = jeprghdr.SortName;
                EstNum = jeprghdr.EstNum;
                SubNum = jeprghdr.SubNum;
                InsertedBy = jeprghdr.InsertedBy;
                InsertedDateTime = jeprghdr.InsertedDateTime;
                LastChangedBy = jeprghdr.LastChangedBy;
                LastChangedDateTime = jeprghdr.LastChangedDateTime;
            }
        }


        [JsonProperty]
        public int SysId { get; set; }

        [JsonProperty]
        public string SortName { get; set; }

        [JsonProperty]
        public string EstNum { get; set; }

        /// <summary>
        /// SubNum is a byte, so only 0 to 255 fit; a larger or negative JSON number cannot be read
        /// into it, and deserialization fails.
        /// </summary>
        [JsonProperty]
        public byte SubNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Every field is assigned, so this fully replaces the record that Get returns rather than
        /// merging into it. If Get finds nothing for SysId, a new JePrGHdr receives the values.
        /// This method does not save.
        /// </summary>
        public JePrGHdr GenerateModel(){
            JePrGHdr jeprghdr = JePrGHdr.Get(SysId);
            
            if(jeprghdr == null){
                jeprghdr = new JePrGHdr();
            }

            jeprghdr.SysId = SysId;
            jeprghdr.SortName = SortName;
            jeprghdr.EstNum = EstNum;
            jeprghdr.SubNum = SubNum;
            jeprghdr.InsertedBy = InsertedBy;
            jeprghdr.InsertedDateTime = InsertedDateTime;
            jeprghdr.LastChangedBy = LastChangedBy;
            jeprghdr.LastChangedDateTime = LastChangedDateTime;

            return jeprghdr;
        }

        public override string ToString(){
            return "JePrGHdrJsonModel";
        }

        /// <summary>
        /// Two headers with the same SysId are equal whatever their EstNum or SortName; GetHashCode
        /// hashes the same single field.
        /// </summary>
        public override bool Equals(object obj){
            return obj != null && obj is JePrGHdrJsonModel && ((JePrGHdrJsonModel)obj).SysId == SysId;
        }

        public override int GetHashCode(){
            return SysId.GetHashCode();
        }

        /// <summary>
        /// Never returns null; a null input gives an empty list, and entries keep their input
        /// order.
        /// </summary>
        public static List<JePrGHdrJsonModel> ToJsonModel(List<JePrGHdr> models){
            List<JePrGHdrJsonModel> result = new List<JePrGHdrJsonModel>();

            if(models != null){
                foreach(JePrGHdr jeprghdr in models){
                    result.Add(new JePrGHdrJsonModel(jeprghdr));
                }
            }

            return result;
        }


    }
}
