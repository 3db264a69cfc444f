/*
 * Converts a project spec color record between Zenlavo.Model.Common.VProjectSpecColor and its JSON
 * form, following the same pattern as the project overview model but without telephone or custom
 * date conversion. The public constructor copies each field from the domain object, and Json.NET
 * creates instances through the private constructor, filling the properties present in the JSON.
 * GenerateModel then loads the stored record by ProjectSpecColorID, or makes a new one, and
 * overwrites all its fields. Equality and hashing use ProjectSpecColorID only.
 */
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class VProjectSpecColorJsonModel
    {
        /// <summary>
        /// The defaults set here are what deserialization leaves in place for any property the JSON
        /// omits, and GenerateModel then writes them to the model. Use, for example, becomes false
        /// when it is absent.
        /// </summary>
        [JsonConstructor]
        private VProjectSpecColorJsonModel()
        {
            this.ProjectSpecColorID = 0;
            this.ProjectID = 0;
            this.ProductCategoryID = 0;
            this.ProjectSpecID = 0;
            this.ZENLAVOProductID = 0;
            this.ZENLAVOColorID = 0;
            this.MillColor = "";
            this.MillNumber = "";
            this.PrivateColor = "";
            this.PrivateNumber = "";
            this.Use = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null argument leaves the defaults in place, so ToJsonModel turns a null list element
        /// into an instance with ProjectSpecColorID 0.
        /// </summary>
        public VProjectSpecColorJsonModel(Zenlavo.Model.Common.VProjectSpecColor vprojectspeccolor)
            : this()
        {
            if (vprojectspeccolor != null)
            {
                this.ProjectSpecColorID = vprojectspeccolor.ProjectSpecColorID;
                this.ProjectID = vprojectspeccolor.ProjectID;
                this.ProductCategoryID = vprojectspeccolor.ProductCategoryID;
                this.ProjectSpecID = vprojectspeccolor.ProjectSpecID;
                this.ZENLAVOProductID = vprojectspeccolor.ZENLAVOProductID;
                this.ZENLAVOColorID = vprojectspeccolor.ZENLAVOColorID;
                this.MillColor = vprojectspeccolor.MillColor;
                this.MillNumber = vprojectspeccolor.MillNumber;
                this.PrivateColor = vprojectspeccolor.PrivateColor;
                this.PrivateNumber = vprojectspeccolor.PrivateNumber;
                this.Use = vprojectspeccolor.Use;
                this.InsertedBy = vprojectspeccolor.InsertedBy;
                this.InsertedDateTime = vprojectspeccolor.InsertedDateTime;
                this.LastChangedBy = vprojectspeccolor.LastChangedBy;
                this.LastChangedDateTime = vprojectspeccolor.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public Int32 ProjectSpecColorID { get; set; }
        [JsonProperty]
        public Int32 ProjectID { get; set; }
        [JsonProperty]
        public Int32 ProductCategoryID { get; set; }
        [JsonProperty]
        public Int32 ProjectSpecID { get; set; }
        [JsonProperty]
        public Int32 ZENLAVOProductID { get; set; }
        [JsonProperty]
        public Int32 ZENLAVOColorID { get; set; }
        [JsonProperty]
        public String MillColor { get; set; }
        [JsonProperty]
        public String MillNumber { get; set; }
        [JsonProperty]
        public String PrivateColor { get; set; }
        [JsonProperty]
        public String PrivateNumber { get; set; }
        [JsonProperty]
        public Boolean Use { get; set; }
        [JsonProperty]
        public String InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public String LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Assigns every field unconditionally. JSON carrying only ProjectSpecColorID 7 and
        /// MillColor loads record 7, clears MillNumber, PrivateColor and PrivateNumber to empty
        /// strings, and sets ProjectID, ProductCategoryID, ProjectSpecID and the two ZENLAVO IDs to
        /// 0.
        /// </summary>
        public Zenlavo.Model.Common.VProjectSpecColor GenerateModel()
        {
            // When Get returns null for the posted ID, a new object is created and still receives
            // that ID below, so the result is never null.
            Zenlavo.Model.Common.VProjectSpecColor oModel = Zenlavo.Model.Common.VProjectSpecColor.Get(this.ProjectSpecColorID);
            if (oModel == null)
            {
                oModel = new Zenlavo.Model.Common.VProjectSpecColor();
            }
            oModel.ProjectSpecColorID = this.ProjectSpecColorID;
            oModel.ProjectID = this.ProjectID;
            oModel.ProductCategoryID = this.ProductCategoryID;
            oModel.ProjectSpecID = this.ProjectSpecID;
            oModel.ZENLAVOProductID = this.ZENLAVOProductID;
            oModel.ZENLAVOColorID = this.ZENLAVOColorID;
            oModel.MillColor = this.MillColor;
            oModel.MillNumber = this.MillNumber;
            oModel.PrivateColor = this.PrivateColor;
            oModel.PrivateNumber = this.PrivateNumber;
            oModel.Use = this.Use;
            oModel.InsertedBy = this.InsertedBy;
            oModel.InsertedDateTime = this.InsertedDateTime;
            oModel.LastChangedBy = this.LastChangedBy;
            oModel.LastChangedDateTime = this.LastChangedDateTime;
            return oModel;
        }

        public override string ToString()
        {
            return "VProjectSpecColorJsonModel";
        }

        /// <summary>
        /// Equal whenever ProjectSpecColorID matches, regardless of the color, project or audit
        /// fields. All instances with ID 0 compare equal to one another.
        /// </summary>
        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null || !(obj is VProjectSpecColorJsonModel))
                return false;
            else
            {
                VProjectSpecColorJsonModel comp = (VProjectSpecColorJsonModel)obj;
                return comp.ProjectSpecColorID == this.ProjectSpecColorID;
            }
        }

        /// <summary>
        /// Uses the same ID as Equals, so hash-based collections treat instances with matching IDs
        /// as one entry.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProjectSpecColorID.GetHashCode();
        }

        /// <summary>
        /// A null list yields an empty list, and the order and count of the input are kept, with
        /// null elements becoming default instances.
        /// </summary>
        public static List<VProjectSpecColorJsonModel> ToJsonModel(List<Zenlavo.Model.Common.VProjectSpecColor> models)
        {
            List<VProjectSpecColorJsonModel> json = new List<VProjectSpecColorJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.VProjectSpecColor model in models)
                {
                    json.Add(new VProjectSpecColorJsonModel(model));
                }
            }
            return json;
        }
    }
}
