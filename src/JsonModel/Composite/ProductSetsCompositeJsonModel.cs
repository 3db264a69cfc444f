/*
 * Maps a product set between its stored composite form and a JSON shape. The constructor copies
 * the set number, name, find rows and each group cross-reference (wrapped in its own JSON model)
 * out of a ProductSetsComposite. GenerateModel goes the other way: it loads the stored composite
 * for SetSeqNum or starts a new one, overwrites its scalar fields, then merges each incoming
 * cross-reference into the composite's list by key, appending those with no match.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.GridDataSources;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class ProductSetsCompositeJsonModel
    {
        /// <summary>
        /// Used by Json.NET; starts with an empty cross-reference list so the copying constructor
        /// can add to it.
        /// </summary>
        [JsonConstructor]
        private ProductSetsCompositeJsonModel()
        {
            SetSeqNum = 0;
            DisplayName = "";
            ProductGroupXRefs = new List<ProductGroupXREFJsonModel>();
        }

        public ProductSetsCompositeJsonModel(ProductSetsComposite inPSC)
        : this()
        {
            if (inPSC != null)
            {
                SetSeqNum = inPSC.SeqNum;
                DisplayName = inPSC.DisplayName;
                foreach (var productGroupXREF in inPSC.ProductGroupXRefs)
                {
                    ProductGroupXRefs.Add(new ProductGroupXREFJsonModel(productGroupXREF));
                }
                // Assigns the source's list reference, so this model and the composite share one
                // list of rows.
                ProductFindDataRows = inPSC.ProductFindDataRows;
            }
        }

        [JsonProperty]
        public int SetSeqNum { get; set; }

        [JsonProperty]
        public string DisplayName { get; set; }

        [JsonProperty]
        public List<ProductGroupXREFJsonModel> ProductGroupXRefs { get; private set; }

        [JsonProperty]
        public List<ProductFindDataRow> ProductFindDataRows { get; private set; }

        public ProductSetsComposite GenerateModel()
        {
            var pscModel = ProductSetsComposite.Get(SetSeqNum);
            if (pscModel == null)
            {
                pscModel = new ProductSetsComposite();
            }

            pscModel.SeqNum = SetSeqNum;
            pscModel.DisplayName = DisplayName;
            pscModel.ProductFindDataRows = ProductFindDataRows;

            Zenlavo.Model.Common.ProductGroupXREF pgxrefModelToInsertOrUpdate = null;
            foreach (var productGroupXREF in ProductGroupXRefs)
            {
                // Written before GenerateModel and the key lookup so both see this set's number
                // rather than whatever group number the JSON carried; it also changes the JSON
                // item itself.
                productGroupXREF.GroupSeqnum = SetSeqNum;
                pgxrefModelToInsertOrUpdate = productGroupXREF.GenerateModel();
                // Matching uses this computed key, not a SeqNum sent in JSON; since appended items
                // join the searched list, a later entry yielding the same key merges into the one
                // added earlier.
                pgxrefModelToInsertOrUpdate.SeqNum = Zenlavo.Model.Common.ProductGroupXREF.GetPGXSequm(productGroupXREF.GroupSeqnum, productGroupXREF.PricelistSeqnum);
                pgxrefModelToInsertOrUpdate.DeleteFromSet = productGroupXREF.DeleteFromSet;
                bool insertNew = true;
                foreach (var productGroupXRefInComposite in pscModel.ProductGroupXRefs)
                {
                    if (productGroupXRefInComposite.SeqNum == pgxrefModelToInsertOrUpdate.SeqNum)
                    {
                        productGroupXRefInComposite.Merge(pgxrefModelToInsertOrUpdate);
                        // Set directly after Merge so the incoming delete flag applies whatever
                        // Merge copies.
                        productGroupXRefInComposite.DeleteFromSet = pgxrefModelToInsertOrUpdate.DeleteFromSet;
                        insertNew = false;
                        break;
                    }
                }
                if (insertNew)
                {
                    pscModel.ProductGroupXRefs.Add(pgxrefModelToInsertOrUpdate);
                }
            }

            return pscModel;
        }
    }
}
