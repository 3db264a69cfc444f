/*
 * Moves JePrGLin values between the model and the JSON form read and written by Json.NET.
 * Serializing goes through the public constructor, and deserializing goes through the private one,
 * whose defaults fill missing keys. GenerateModel then copies all ten values onto the record Get
 * returns for SysId, or onto a new one. SysId alone decides equality and hashing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class JePrGLinJsonModel
    {
        /// <summary>
        /// Any key missing from incoming JSON keeps these defaults: 0 for the three ids, SubNum and
        /// LineNum, empty strings for text, null for the dates.
        /// </summary>
        [JsonConstructor]
        private JePrGLinJsonModel()
        {
            SysId = 0;
            JPDSysId = 0;
            JPHSysId = 0;
            EstNum = "";
            SubNum = 0;
            LineNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Copies straight from the model after the defaults are set; a null model leaves all the
        /// defaults.
        /// </summary>
        public JePrGLinJsonModel(JePrGLin jeprglin) : this()
        {
            if(jeprglin != null){
                SysId = jeprglin.SysId;
                JPDSysId = jeprglin.JPDSysId;
                JPHSysId = jeprglin.JPHSysId;
                EstNum = jeprglin.EstNum;
                SubNum = jeprglin.SubNum;
                LineNum = jeprglin.LineNum;
                InsertedBy = jeprglin.InsertedBy;
                InsertedDateTime = jeprglin.InsertedDateTime;
                LastChangedBy = jeprglin.LastChangedBy;
                LastChangedDateTime = jeprglin.LastChangedDateTime;
            }
        }


        [JsonProperty]
        public int SysId { get; set; }

        [JsonProperty]
        public int JPDSysId { get; set; }

        [JsonProperty]
        public int JPHSysId { get; set; }

        [JsonProperty]
        public string EstNum { get; set; }

        /// <summary>
        /// SubNum is a byte here as in JePrGHdrJsonModel, so a JSON value outside 0 to 255 fails to
        /// deserialize.
        /// </summary>
        [JsonProperty]
        public byte SubNum { get; set; }

        [JsonProperty]
        public int LineNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// JPDSysId, JPHSysId and LineNum are overwritten along with the rest. JSON that omits
        /// JPHSysId therefore sets it to 0 on an existing record. The object is returned without
        /// being saved.
        /// </summary>
        public JePrGLin GenerateModel(){
            JePrGLin jeprglin = JePrGLin.Get(SysId);
            
            if(jeprglin == null){
                jeprglin = new JePrGLin();
            }

            jeprglin.SysId = SysId;
            jeprglin.JPDSysId = JPDSysId;
            jeprglin.JPHSysId = JPHSysId;
            jeprglin.EstNum = EstNum;
            jeprglin.SubNum = SubNum;
            jeprglin.LineNum = LineNum;
            jeprglin.InsertedBy = InsertedBy;
            jeprglin.InsertedDateTime = InsertedDateTime;
            jeprglin.LastChangedBy = LastChangedBy;
            jeprglin.LastChangedDateTime = LastChangedDateTime;

            return jeprglin;
        }

        public override string ToString(){
            return "JePrGLinJsonModel";
        }

        /// <summary>
        /// Equality and the hash both use SysId only, so two lines with the same SysId count as one
        /// in a HashSet.
        /// </summary>
        public override bool Equals(object obj){
            return obj != null && obj is JePrGLinJsonModel && ((JePrGLinJsonModel)obj).SysId == SysId;
        }

        public override int GetHashCode(){
            return SysId.GetHashCode();
        }

        /// <summary>
        /// Gives one output per input in the same order; a null input gives an empty list.
        /// </summary>
        public static List<JePrGLinJsonModel> ToJsonModel(List<JePrGLin> models){
            List<JePrGLinJsonModel> result = new List<JePrGLinJsonModel>();

            if(models != null){
                foreach(JePrGLin jeprglin in models){
                    result.Add(new JePrGLinJsonModel(jeprglin));
                }
            }

            return result;
        }


    }
}
