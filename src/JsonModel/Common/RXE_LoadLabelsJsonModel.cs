/*
 * Carries one set of five label strings, Label1 to Label5, with its SeqNum and four insert and
 * change fields, between Zenlavo.Model.Common.RXE_LoadLabels and JSON. Domain objects turn into
 * JSON models through the public constructor or ToJsonModel. JSON comes in through Json.NET and
 * the private constructor, and GenerateModel writes the values back onto the object with the same
 * SeqNum, or onto a new one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_LoadLabelsJsonModel
    {

        /// <summary>
        /// Any label missing from incoming JSON stays an empty string, while the two dates stay
        /// null.
        /// </summary>
        [JsonConstructor]
        private RXE_LoadLabelsJsonModel()
        {
            this.SeqNum = 0;
            this.Label1 = @"";
            this.Label2 = @"";
            this.Label3 = @"";
            this.Label4 = @"";
            this.Label5 = @"";
            this.InsertedBy = @"";
            this.InsertedDateTime = null;
            this.LastChangedBy = @"";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Null input keeps those defaults. Otherwise every label is copied as it is, so a null
        /// label on the domain object stays null here.
        /// </summary>
        public RXE_LoadLabelsJsonModel(Zenlavo.Model.Common.RXE_LoadLabels rxe_loadlabels) : this()
        {
            if (rxe_loadlabels != null)
            {
                this.SeqNum = rxe_loadlabels.SeqNum;
                this.Label1 = rxe_loadlabels.Label1;
                this.Label2 = rxe_loadlabels.Label2;
                this.Label3 = rxe_loadlabels.Label3;
                this.Label4 = rxe_loadlabels.Label4;
                this.Label5 = rxe_loadlabels.Label5;
                this.InsertedBy = rxe_loadlabels.InsertedBy;
                this.InsertedDateTime = rxe_loadlabels.InsertedDateTime;
                this.LastChangedBy = rxe_loadlabels.LastChangedBy;
                this.LastChangedDateTime = rxe_loadlabels.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Label1 { get; set; }

        [JsonProperty]
        public string Label2 { get; set; }

        [JsonProperty]
        public string Label3 { get; set; }

        [JsonProperty]
        public string Label4 { get; set; }

        [JsonProperty]
        public string Label5 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// All ten fields are overwritten after the lookup by SeqNum, so a label sent as an empty
        /// string clears the stored label. A new object is used only when Get returns null.
        /// </summary>
        public Zenlavo.Model.Common.RXE_LoadLabels GenerateModel()
        {
            Zenlavo.Model.Common.RXE_LoadLabels rxe_loadlabels = Zenlavo.Model.Common.RXE_LoadLabels.Get(@SeqNum);
            if (rxe_loadlabels == null)
            {
                rxe_loadlabels = new Zenlavo.Model.Common.RXE_LoadLabels();
            }
            rxe_loadlabels.SeqNum = SeqNum;
            rxe_loadlabels.Label1 = Label1;
            rxe_loadlabels.Label2 = Label2;
            rxe_loadlabels.Label3 = Label3;
            rxe_loadlabels.Label4 = Label4;
            rxe_loadlabels.Label5 = Label5;
            rxe_loadlabels.InsertedBy = InsertedBy;
            rxe_loadlabels.InsertedDateTime = InsertedDateTime;
            rxe_loadlabels.LastChangedBy = LastChangedBy;
            rxe_loadlabels.LastChangedDateTime = LastChangedDateTime;

            return rxe_loadlabels;
        }


        public override string ToString()
        {
            return "RXE_LoadLabelsJsonModel";
        }

        /// <summary>
        /// SeqNum decides equality, matching GetHashCode below, so equal models always share a hash
        /// code.
        /// </summary>
        public override bool Equals(object obj)
        {

            return obj != null && obj is RXE_LoadLabelsJsonModel && ((RXE_LoadLabelsJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Never returns null: a null list gives an empty one, and each element adds exactly one
        /// entry in order.
        /// </summary>
        public static List<RXE_LoadLabelsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_LoadLabels> models)
        {
            List<RXE_LoadLabelsJsonModel> result = new List<RXE_LoadLabelsJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RXE_LoadLabelsJsonModel(model));
                }
            }
            return result;
        }

    }
}
