/*
 * Maps the JePrGDtl model to and from a JSON form for Json.NET. The public constructor copies a
 * model out, the private one supplies defaults for keys missing from incoming JSON, and
 * GenerateModel writes every value onto the model found by SysId or onto a new one. SysId alone
 * defines equality and hashing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class JePrGDtlJsonModel
    {
        /// <summary>
        /// Every omitted key keeps these values: 0 for SysId, JPHSysId and PrintOrder, empty
        /// strings for text, null for the dates.
        /// </summary>
        [JsonConstructor]
        private JePrGDtlJsonModel()
        {
            SysId = 0;
            JPHSysId = 0;
            GroupName = "";
            PrintOrder = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// A null model leaves every default in place, so a null entry passed through ToJsonModel
        /// becomes a default object.
        /// </summary>
        public JePrGDtlJsonModel(JePrGDtl jeprgdtl) : this()
        {
            if(jeprgdtl != null){
                SysId = jeprgdtl.SysId;
                JPHSysId = jeprgdtl.JPHSysId;
                GroupName = jeprgdtl.GroupName;
                PrintOrder = jeprgdtl.PrintOrder;
                InsertedBy = jeprgdtl.InsertedBy;
                InsertedDateTime = jeprgdtl.InsertedDateTime;
                LastChangedBy = jeprgdtl.LastChangedBy;
                LastChangedDateTime = jeprgdtl.LastChangedDateTime;
            }
        }


        [JsonProperty]
        public int SysId { get; set; }

        [JsonProperty]
        public int JPHSysId { get; set; }

        [JsonProperty]
        public string GroupName { get; set; }

        [JsonProperty]
        public int PrintOrder { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Overwrites all eight fields on the JePrGDtl that Get returns for SysId, or on a new one.
        /// A value missing from the JSON replaces the stored one with its default, so GroupName
        /// becomes "". No save happens here.
        /// </summary>
        public JePrGDtl GenerateModel(){
            JePrGDtl jeprgdtl = JePrGDtl.Get(SysId);
            
            if(jeprgdtl == null){
                jeprgdtl = new JePrGDtl();
            }

            jeprgdtl.SysId = SysId;
            jeprgdtl.JPHSysId = JPHSysId;
            jeprgdtl.GroupName = GroupName;
            jeprgdtl.PrintOrder = PrintOrder;
            jeprgdtl.InsertedBy = InsertedBy;
            jeprgdtl.InsertedDateTime = InsertedDateTime;
            jeprgdtl.LastChangedBy = LastChangedBy;
            jeprgdtl.LastChangedDateTime = LastChangedDateTime;

            return jeprgdtl;
        }

        public override string ToString(){
            return "JePrGDtlJsonModel";
        }

        /// <summary>
        /// Compares SysId only, so it agrees with GetHashCode.
        /// </summary>
        public override bool Equals(object obj){
            return obj != null && obj is JePrGDtlJsonModel && ((JePrGDtlJsonModel)obj).SysId == SysId;
        }

        public override int GetHashCode(){
            return SysId.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list; order and count follow the input.
        /// </summary>
        public static List<JePrGDtlJsonModel> ToJsonModel(List<JePrGDtl> models){
            List<JePrGDtlJsonModel> result = new List<JePrGDtlJsonModel>();

            if(models != null){
                foreach(JePrGDtl jeprgdtl in models){
                    result.Add(new JePrGDtlJsonModel(jeprgdtl));
                }
            }

            return result;
        }


    }
}
