/*
 * Converts a record holding SeqNum, ExceptionSeqNum, PriceListSeqNum and audit stamps to and from
 * a JSON-serializable shape. The model-taking constructor and ToJsonModel fill it from model
 * objects. After Json.NET deserializes it through the private constructor, GenerateModel writes it
 * back onto the model that Get returns for SeqNum, or onto a new one.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_Exception_PricelistXRefJsonModel
	{
        /// <summary>
        /// Used by Json.NET during deserialization. Properties missing from the payload keep these
        /// values, so an absent PriceListSeqNum arrives as 0 and absent timestamps as null.
        /// </summary>
        [JsonConstructor]
		private RXE_Exception_PricelistXRefJsonModel()
		{
            SeqNum = 0;
            ExceptionSeqNum = 0;
            PriceListSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// A null argument leaves the defaults from this() in place rather than raising an
		/// exception.
		/// </summary>
		public RXE_Exception_PricelistXRefJsonModel(RXE_Exception_PricelistXRef rxe_exception_pricelistxref)
			: this()
		{
            if (rxe_exception_pricelistxref != null)
			{
                SeqNum                  = rxe_exception_pricelistxref.SeqNum;
                ExceptionSeqNum         = rxe_exception_pricelistxref.ExceptionSeqNum;
                PriceListSeqNum         = rxe_exception_pricelistxref.PriceListSeqNum;
                InsertedBy              = rxe_exception_pricelistxref.InsertedBy;
                InsertedDateTime        = rxe_exception_pricelistxref.InsertedDateTime;
                LastChangedBy           = rxe_exception_pricelistxref.LastChangedBy;
                LastChangedDateTime     = rxe_exception_pricelistxref.LastChangedDateTime;
            }
		}

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int ExceptionSeqNum { get; set; }

        [JsonProperty]
		public int PriceListSeqNum { get; set; }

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
		public RXE_Exception_PricelistXRef GenerateModel()
		{
			// When Get finds nothing for this SeqNum, a fresh model is created. SeqNum is still
			// assigned below, so the new model carries whatever key the JSON had.
			RXE_Exception_PricelistXRef model = RXE_Exception_PricelistXRef.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_Exception_PricelistXRef();
			}

            // All fields, the audit stamps included, are replaced by this object's values.
            model.SeqNum                  = SeqNum;
            model.ExceptionSeqNum         = ExceptionSeqNum;
            model.PriceListSeqNum         = PriceListSeqNum;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		public override string ToString()
		{
			return "RXE_Exception_PricelistXRefJsonModel";
		}

		/// <summary>
		/// Only SeqNum is compared, so entries that point to different price lists but share a
		/// SeqNum, such as two unsaved ones at 0, count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_Exception_PricelistXRefJsonModel && ((RXE_Exception_PricelistXRefJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// Returns an empty list for null input. A null element still produces an entry holding the
        /// defaults, so the output count always matches the input count.
        /// </summary>
        public static List<RXE_Exception_PricelistXRefJsonModel> ToJsonModel(List<RXE_Exception_PricelistXRef> models)
        {
            List<RXE_Exception_PricelistXRefJsonModel> result = new List<RXE_Exception_PricelistXRefJsonModel>();

            if (models != null)
            {
                foreach (RXE_Exception_PricelistXRef model in models)
				{
                    result.Add(new RXE_Exception_PricelistXRefJsonModel(model));
				}
			}

            return result;
        }
	}
}
