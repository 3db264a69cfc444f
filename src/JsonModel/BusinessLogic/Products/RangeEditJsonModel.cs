/*
 * Holds a bulk edit request (the sequence numbers of the items to change, the field to change and
 * its new value) and copies it into a RangeEdit through GenerateModel.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.BusinessLogic.Products
{
    [JsonObject]
    public class RangeEditJsonModel
    {
        [JsonConstructor]
        public RangeEditJsonModel()
        {
            SeqNums = new List<int>();
            NewValue = null;
            FieldName = ProductRangeEditFieldNames.None;
        }

        [JsonProperty]
        public List<int> SeqNums { get; set; }

        [JsonProperty]
        public ProductRangeEditFieldNames FieldName { get; set; }

        /// <summary>
        /// Typed as object, so its runtime type depends on the JSON token that was read, and
        /// nothing here checks it against FieldName.
        /// </summary>
        [JsonProperty]
        public object NewValue { get; set; }

        public Zenlavo.BusinessLogic.Products.RangeEdit GenerateModel()
        {
            Zenlavo.BusinessLogic.Products.RangeEdit model = new Zenlavo.BusinessLogic.Products.RangeEdit();
            model.FieldName = this.FieldName;
            model.SeqNums = this.SeqNums;
            model.NewValue = this.NewValue;
            return model;
        }
    }
}
