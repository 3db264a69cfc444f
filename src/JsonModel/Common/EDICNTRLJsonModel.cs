/*
 * Carries one EDICNTRL record between Zenlavo.Model.Common.EDICNTRL and JSON: a SeqNum key, a
 * numeric Control_Num, PO, file-type and supplier strings, and audit fields. The copying
 * constructor and ToJsonModel build it from models, and Newtonsoft.Json rebuilds it through the
 * private constructor. GenerateModel then writes it back onto the record found by SeqNum, or onto
 * a new one, and equality rests on SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class EDICNTRLJsonModel
    {
        /// <summary>
        /// Used by Newtonsoft.Json when deserializing and by the public constructor. It sets 0 for
        /// numbers, empty strings and null dates, so JSON that omits Control_Num yields 0.
        /// </summary>
        [JsonConstructor]
        private EDICNTRLJsonModel()
        {
            SeqNum = 0;
            Control_Num = 0;
            PO_Num = "";
            FileType = "";
            Supplier_DUNS = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null model leaves only the defaults in place rather than throwing.
        /// </summary>
        public EDICNTRLJsonModel(Zenlavo.Model.Common.EDICNTRL edicntrl) : this ()
        {
            if (edicntrl != null)
            {
                SeqNum = edicntrl.SeqNum; 
                Control_Num = edicntrl.Control_Num; 
                PO_Num = edicntrl.PO_Num; 
                FileType = edicntrl.FileType; 
                Supplier_DUNS = edicntrl.Supplier_DUNS; 
                InsertedBy = edicntrl.InsertedBy; 
                InsertedDateTime = edicntrl.InsertedDateTime; 
                LastChangedBy = edicntrl.LastChangedBy; 
                LastChangedDateTime = edicntrl.LastChangedDateTime; 
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int Control_Num { get; set; }

        [JsonProperty]
        public string PO_Num { get; set; }

        [JsonProperty]
        public string FileType { get; set; }

        [JsonProperty]
        public string Supplier_DUNS { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Looks up the stored record by SeqNum and starts a new one if Get returns null. It then
        /// overwrites every field from this object, audit fields included, and returns the model
        /// without saving it.
        /// </summary>
        public Zenlavo.Model.Common.EDICNTRL GenerateModel()
        {
            Zenlavo.Model.Common.EDICNTRL edicntrl = Zenlavo.Model.Common.EDICNTRL.Get(SeqNum);
            if (edicntrl == null)
            {
                edicntrl = new Zenlavo.Model.Common.EDICNTRL();
            }
            edicntrl.SeqNum = SeqNum; 
            edicntrl.Control_Num = Control_Num; 
            edicntrl.PO_Num = PO_Num; 
            edicntrl.FileType = FileType; 
            edicntrl.Supplier_DUNS = Supplier_DUNS; 
            edicntrl.InsertedBy = InsertedBy; 
            edicntrl.InsertedDateTime = InsertedDateTime; 
            edicntrl.LastChangedBy = LastChangedBy; 
            edicntrl.LastChangedDateTime = LastChangedDateTime; 
            return edicntrl;
        }

        public override string ToString()
        {
            return "EDICNTRLJsonModel";
        }

        /// <summary>
        /// Two objects with the same SeqNum are equal even when Control_Num or PO_Num differ.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is EDICNTRLJsonModel && ((EDICNTRLJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Keeps input order. A null list gives an empty list, and each null element gives an entry
        /// with SeqNum 0.
        /// </summary>
        public static List<EDICNTRLJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EDICNTRL> models)
        {
            var model_list = new List<EDICNTRLJsonModel>();
            if (models != null)
            {
                foreach(var model in models)
                {
                    model_list.Add(new EDICNTRLJsonModel(model));
                }
            }
            return model_list;
        }
    }
}
