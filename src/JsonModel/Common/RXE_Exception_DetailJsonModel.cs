/*
 * Moves one exception-detail record (three sequence numbers, an active flag, a margin, a set of
 * amount fields and audit stamps) between the model layer and JSON through Newtonsoft.Json. Going
 * out, the public constructor or ToJsonModel copies a model's fields into this flat shape. Coming
 * in, Json.NET builds an instance through the private constructor and fills its properties, and
 * GenerateModel then copies them onto the model found by SeqNum or onto a new one. SeqNum is the
 * one value that ties both directions together: it drives the lookup, equality and hashing.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_Exception_DetailJsonModel
	{
        /// <summary>
        /// Json.NET calls this when deserializing and then sets only the properties present in the
        /// JSON. Any field the payload omits keeps the value set here: 0 for numbers, false for
        /// Active, "" for the user names and null for both timestamps. An explicit JSON null still
        /// overwrites a string default with null.
        /// </summary>
        [JsonConstructor]
		private RXE_Exception_DetailJsonModel()
		{
            SeqNum = 0;
            ExceptionSeqNum = 0;
            PricelevelMapSeqNum = 0;
            Active = false;
            Margin = 0;
            FrtAmt = 0;
            OverHeadAmt = 0;
            EverGuardAmt = 0;
            PadAmt = 0;
            LaborAmt = 0;
            User1Amt = 0;
            User2Amt = 0;
            User3Amt = 0;
            User4Amt = 0;
            User5Amt = 0;
            User6Amt = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// Chaining to this() first means a null source gives an object holding the defaults above
		/// instead of throwing. A non-null source overwrites every field.
		/// </summary>
		public RXE_Exception_DetailJsonModel(RXE_Exception_Detail rxe_exception_detail)
			: this()
		{
            if (rxe_exception_detail != null)
			{
                SeqNum                  = rxe_exception_detail.SeqNum;
                ExceptionSeqNum         = rxe_exception_detail.ExceptionSeqNum;
                PricelevelMapSeqNum     = rxe_exception_detail.PricelevelMapSeqNum;
                Active                  = rxe_exception_detail.Active;
                Margin                  = rxe_exception_detail.Margin;
                FrtAmt                  = rxe_exception_detail.FrtAmt;
                OverHeadAmt             = rxe_exception_detail.OverHeadAmt;
                EverGuardAmt            = rxe_exception_detail.EverGuardAmt;
                PadAmt                  = rxe_exception_detail.PadAmt;
                LaborAmt                = rxe_exception_detail.LaborAmt;
                User1Amt                = rxe_exception_detail.User1Amt;
                User2Amt                = rxe_exception_detail.User2Amt;
                User3Amt                = rxe_exception_detail.User3Amt;
                User4Amt                = rxe_exception_detail.User4Amt;
                User5Amt                = rxe_exception_detail.User5Amt;
                User6Amt                = rxe_exception_detail.User6Amt;
                InsertedBy              = rxe_exception_detail.InsertedBy;
                InsertedDateTime        = rxe_exception_detail.InsertedDateTime;
                LastChangedBy           = rxe_exception_detail.LastChangedBy;
                LastChangedDateTime     = rxe_exception_detail.LastChangedDateTime;
            }
		}

        /// <summary>
        /// Identity of the record: GenerateModel looks up the stored model by this value, and
        /// Equals and GetHashCode compare nothing else.
        /// </summary>
        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int ExceptionSeqNum { get; set; }

        [JsonProperty]
		public int PricelevelMapSeqNum { get; set; }

        [JsonProperty]
		public bool Active { get; set; }

        [JsonProperty]
		public double Margin { get; set; }

        [JsonProperty]
		public double FrtAmt { get; set; }

        [JsonProperty]
		public double OverHeadAmt { get; set; }

        [JsonProperty]
		public double EverGuardAmt { get; set; }

        [JsonProperty]
		public double PadAmt { get; set; }

        [JsonProperty]
		public double LaborAmt { get; set; }

        [JsonProperty]
		public double User1Amt { get; set; }

        [JsonProperty]
		public double User2Amt { get; set; }

        [JsonProperty]
		public double User3Amt { get; set; }

        [JsonProperty]
		public double User4Amt { get; set; }

        [JsonProperty]
		public double User5Amt { get; set; }

        [JsonProperty]
		public double User6Amt { get; set; }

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
		public RXE_Exception_Detail GenerateModel()
		{
			// Reuses whatever model Get returns for this SeqNum. When Get returns null, a new
			// model is created instead, and the copy below still writes this SeqNum onto it.
			RXE_Exception_Detail model = RXE_Exception_Detail.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_Exception_Detail();
			}

            // Every field is overwritten, audit names and timestamps included, so the JSON values
            // replace what the fetched model held. Constructor defaults fill in for absent
            // properties, so a payload without Margin sets the model's Margin to 0.
            model.SeqNum                  = SeqNum;
            model.ExceptionSeqNum         = ExceptionSeqNum;
            model.PricelevelMapSeqNum     = PricelevelMapSeqNum;
            model.Active                  = Active;
            model.Margin                  = Margin;
            model.FrtAmt                  = FrtAmt;
            model.OverHeadAmt             = OverHeadAmt;
            model.EverGuardAmt            = EverGuardAmt;
            model.PadAmt                  = PadAmt;
            model.LaborAmt                = LaborAmt;
            model.User1Amt                = User1Amt;
            model.User2Amt                = User2Amt;
            model.User3Amt                = User3Amt;
            model.User4Amt                = User4Amt;
            model.User5Amt                = User5Amt;
            model.User6Amt                = User6Amt;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		/// <summary>
		/// Returns the same fixed text for every instance, so it does not identify the record.
		/// </summary>
		public override string ToString()
		{
			return "RXE_Exception_DetailJsonModel";
		}

		/// <summary>
		/// Instances with equal SeqNum are equal even when every other field differs. For example,
		/// two new entries both left at SeqNum 0 compare equal, and a HashSet would keep only one
		/// of them. The is test also accepts subclasses.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_Exception_DetailJsonModel && ((RXE_Exception_DetailJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// A null list gives an empty list, not null. Otherwise the result has one entry per input,
        /// in the same order, and a null element becomes a default-valued entry with SeqNum 0
        /// rather than being skipped.
        /// </summary>
        public static List<RXE_Exception_DetailJsonModel> ToJsonModel(List<RXE_Exception_Detail> models)
        {
            List<RXE_Exception_DetailJsonModel> result = new List<RXE_Exception_DetailJsonModel>();

            if (models != null)
            {
                foreach (RXE_Exception_Detail model in models)
				{
                    result.Add(new RXE_Exception_DetailJsonModel(model));
				}
			}

            return result;
        }
	}
}
