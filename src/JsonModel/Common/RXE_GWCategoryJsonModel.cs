/*
 * Carries a category record (CategoryID, ProductCategory, ProductGroup, PrCode, GuidSeqNum and
 * audit stamps) between model objects and JSON. Model-to-JSON goes through the public constructor
 * or ToJsonModel. JSON-to-model goes through Json.NET, which calls the private constructor and
 * sets properties, followed by GenerateModel. GenerateModel fetches the existing model by SeqNum,
 * or starts a new one, and overwrites every field.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_GWCategoryJsonModel
	{
        /// <summary>
        /// Runs before Json.NET assigns the payload's properties. The three text fields start as ""
        /// so an omitted property is never null, but an explicit null in the JSON still sets null.
        /// </summary>
        [JsonConstructor]
		private RXE_GWCategoryJsonModel()
		{
            SeqNum = 0;
            CategoryID = 0;
            ProductCategory = "";
            ProductGroup = "";
            PrCode = "";
            GuidSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// With a null source the object keeps the defaults set by this(), including SeqNum 0.
		/// </summary>
		public RXE_GWCategoryJsonModel(RXE_GWCategory rxe_gwcategory)
			: this()
		{
            if (rxe_gwcategory != null)
			{
                SeqNum                  = rxe_gwcategory.SeqNum;
                CategoryID              = rxe_gwcategory.CategoryID;
                ProductCategory         = rxe_gwcategory.ProductCategory;
                ProductGroup            = rxe_gwcategory.ProductGroup;
                PrCode                  = rxe_gwcategory.PrCode;
                GuidSeqNum              = rxe_gwcategory.GuidSeqNum;
                InsertedBy              = rxe_gwcategory.InsertedBy;
                InsertedDateTime        = rxe_gwcategory.InsertedDateTime;
                LastChangedBy           = rxe_gwcategory.LastChangedBy;
                LastChangedDateTime     = rxe_gwcategory.LastChangedDateTime;
            }
		}

        /// <summary>
        /// Key used by GenerateModel's lookup and the only field Equals and GetHashCode look at.
        /// </summary>
        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int CategoryID { get; set; }

        [JsonProperty]
		public string ProductCategory { get; set; }

        [JsonProperty]
		public string ProductGroup { get; set; }

        [JsonProperty]
		public string PrCode { get; set; }

        [JsonProperty]
		public int GuidSeqNum { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Generate the model object given current state of the json object
		/// </summary>
		public RXE_GWCategory GenerateModel()
		{
			// A null result from Get means no existing model, so a new one is created and filled
			// below with the same values.
			RXE_GWCategory model = RXE_GWCategory.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_GWCategory();
			}

            // Blank strings and zeros are copied as they are. A payload lacking ProductGroup
            // therefore clears the fetched model's value to "".
            model.SeqNum                  = SeqNum;
            model.CategoryID              = CategoryID;
            model.ProductCategory         = ProductCategory;
            model.ProductGroup            = ProductGroup;
            model.PrCode                  = PrCode;
            model.GuidSeqNum              = GuidSeqNum;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		public override string ToString()
		{
			return "RXE_GWCategoryJsonModel";
		}

		/// <summary>
		/// Equality rests on SeqNum alone. Two objects with SeqNum 5 but different CategoryID
		/// values are equal and hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_GWCategoryJsonModel && ((RXE_GWCategoryJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// Never returns null: a null list yields an empty one. Order is preserved, and null
        /// elements become default-valued entries.
        /// </summary>
        public static List<RXE_GWCategoryJsonModel> ToJsonModel(List<RXE_GWCategory> models)
        {
            List<RXE_GWCategoryJsonModel> result = new List<RXE_GWCategoryJsonModel>();

            if (models != null)
            {
                foreach (RXE_GWCategory model in models)
				{
                    result.Add(new RXE_GWCategoryJsonModel(model));
				}
			}

            return result;
        }
	}
}
