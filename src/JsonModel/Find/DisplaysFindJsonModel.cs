/*
 * Converts a displays filter between its JSON form and the DisplaysFind model. Json.NET builds it
 * through the private constructor and then fills in its properties, while other code can build it
 * from an existing DisplaysFind and turn it back with GetModel.
 */
namespace Zenlavo.JsonModel.Find
{
    using System;
    using Newtonsoft.Json;
    using Zenlavo.Model.Find.Product;
    
    [JsonObject]
    public class DisplaysFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonConstructorAttribute]
        private DisplaysFindJsonModel()
        {
            this.DisplayName = null;
            this.StoreCode = null;
            this.Active = null;
            this.ColorSeqNum = null;
        }

        /// <summary>
        /// A null displaysFind throws ArgumentNullException naming displaysFind. Otherwise all four
        /// fields are copied, and the early return skips the throw.
        /// </summary>
        public DisplaysFindJsonModel(DisplaysFind displaysFind) : this()
        {
            if (displaysFind != null)
            {
                this.DisplayName = displaysFind.DisplayName;
                this.StoreCode = displaysFind.StoreCode;
                // Keeps null as null, and any other Active value passes through Convert.ToBoolean.
                this.Active = displaysFind.Active == null ? null : (bool?)Convert.ToBoolean(displaysFind.Active);
                this.ColorSeqNum = displaysFind.ColorSeqNum;
                return;
            }
            throw new ArgumentNullException("displaysFind", "Unable to parse DisplaysFind (null)");
        }

        public string DisplayName { get; set; }

        public int? StoreCode { get; set; }

        public bool? Active { get; set; }

        public int? ColorSeqNum { get; set; }

        public DisplaysFind GetModel()
        {
            return new DisplaysFind(this.DisplayName, this.StoreCode, this.Active, this.ColorSeqNum);
        }
    }
}
