/*
 * Moves a GatewayImportVars record, the settings and results of one file import, between the
 * Zenlavo.Model.Common.GatewayImportVars domain object and JSON handled by Newtonsoft.Json. The
 * public constructor and ToJsonModel copy the fields outward. Json.NET deserializes through the
 * private constructor, and GenerateModel then writes every field onto the stored record with the
 * same SeqNum, or onto a new one. The import date and time use custom converters because they are
 * the model's own Date and Time types. Identity for Equals and GetHashCode is SeqNum alone.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject()]
    public class GatewayImportVarsJsonModel
    {
        /// <summary>
        /// Json.NET starts from these values. The nine numeric options are nullable and start as
        /// null, so a key missing from the JSON stays null instead of becoming 0. Categories,
        /// Manufacturer, PriceMapping and the import date and time also start as null, while
        /// FileName and the audit names start as empty strings.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private GatewayImportVarsJsonModel()
        {
            SeqNum = 0;
            FileName = "";
            UpdateCost = null;
            AddSize = null;
            CopyBuy = null;
            NoMatch = null;
            NoCost = null;
            NewInActives = null;
            Supplement = null;
            Pricing = null;
            Collection = null;
            Categories = null;
            Manufacturer = null;
            PriceMapping = null;
            DateofImport = null;
            TimeOfImport = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// The this() call sets the defaults first, so a null gatewayimportvars gives a model with
        /// SeqNum 0 and every option null.
        /// </summary>
        public GatewayImportVarsJsonModel(Zenlavo.Model.Common.GatewayImportVars gatewayimportvars) : this()
        {
            if (gatewayimportvars != null)
            {
                SeqNum = gatewayimportvars.SeqNum;
                FileName = gatewayimportvars.FileName;
                // The nullable options copy straight across, so a null in the model stays null in
                // the JSON.
                UpdateCost = gatewayimportvars.UpdateCost;
                AddSize = gatewayimportvars.AddSize;
                CopyBuy = gatewayimportvars.CopyBuy;
                NoMatch = gatewayimportvars.NoMatch;
                NoCost = gatewayimportvars.NoCost;
                NewInActives = gatewayimportvars.NewInActives;
                Supplement = gatewayimportvars.Supplement;
                Pricing = gatewayimportvars.Pricing;
                Collection = gatewayimportvars.Collection;
                Categories = gatewayimportvars.Categories;
                Manufacturer = gatewayimportvars.Manufacturer;
                PriceMapping = gatewayimportvars.PriceMapping;
                DateofImport = gatewayimportvars.DateofImport;
                TimeOfImport = gatewayimportvars.TimeOfImport;
                InsertedBy = gatewayimportvars.InsertedBy;
                InsertedDateTime = gatewayimportvars.InsertedDateTime;
                LastChangedBy = gatewayimportvars.LastChangedBy;
                LastChangedDateTime = gatewayimportvars.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty()]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string FileName { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? UpdateCost { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? AddSize { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? CopyBuy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? NoMatch { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? NoCost { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? NewInActives { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? Supplement { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? Pricing { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public int? Collection { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Categories { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string Manufacturer { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string PriceMapping { get; set; }

        /// <summary>
        /// Needs the Date converter because the property is an Zenlavo.Model.Types.Date, not a
        /// DateTime.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateofImport { get; set; }

        /// <summary>
        /// TimeOfImport is a Zenlavo.Model.Types.Time, so its JSON form comes from
        /// ZenlavoTimeConverter rather than Json.NET's default handling; DateofImport and
        /// TimeOfImport are serialized separately, each by its own converter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time TimeOfImport { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty()]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Starts from the record that Get returns for SeqNum, or from a new GatewayImportVars when
        /// Get returns null, and overwrites all twenty fields. Any option left out of the JSON is
        /// written back as null, for example an absent UpdateCost clears the stored one.
        /// </summary>
        public Zenlavo.Model.Common.GatewayImportVars GenerateModel()
        {
            Zenlavo.Model.Common.GatewayImportVars gatewayimportvars = Zenlavo.Model.Common.GatewayImportVars.Get(SeqNum);
            if (gatewayimportvars == null)
                gatewayimportvars = new Zenlavo.Model.Common.GatewayImportVars();

            gatewayimportvars.SeqNum = SeqNum;
            gatewayimportvars.FileName = FileName;
            gatewayimportvars.UpdateCost = UpdateCost;
            gatewayimportvars.AddSize = AddSize;
            gatewayimportvars.CopyBuy = CopyBuy;
            gatewayimportvars.NoMatch = NoMatch;
            gatewayimportvars.NoCost = NoCost;
            gatewayimportvars.NewInActives = NewInActives;
            gatewayimportvars.Supplement = Supplement;
            gatewayimportvars.Pricing = Pricing;
            gatewayimportvars.Collection = Collection;
            gatewayimportvars.Categories = Categories;
            gatewayimportvars.Manufacturer = Manufacturer;
            gatewayimportvars.PriceMapping = PriceMapping;
            gatewayimportvars.DateofImport = DateofImport;
            gatewayimportvars.TimeOfImport = TimeOfImport;
            gatewayimportvars.InsertedBy = InsertedBy;
            gatewayimportvars.InsertedDateTime = InsertedDateTime;
            gatewayimportvars.LastChangedBy = LastChangedBy;
            gatewayimportvars.LastChangedDateTime = LastChangedDateTime;
            return gatewayimportvars;
        }

        /// <summary>
        /// Returns the type name only, not the file name or the options.
        /// </summary>
        public override string ToString()
        {
            return "GatewayImportVarsJsonModel";
        }

        /// <summary>
        /// Two models count as equal when SeqNum matches, even if they hold different import
        /// options.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is GatewayImportVarsJsonModel && ((GatewayImportVarsJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// The hash comes from SeqNum alone, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. A null element adds a default model with SeqNum 0,
        /// because the constructor skips copying.
        /// </summary>
        public static List<GatewayImportVarsJsonModel> ToJsonModel(List<Zenlavo.Model.Common.GatewayImportVars> models)
        {
            List<GatewayImportVarsJsonModel> retval = new List<GatewayImportVarsJsonModel>();
            if (models != null)
                foreach (var rec in models)
                    retval.Add(new GatewayImportVarsJsonModel(rec));

            return retval;
        }
    }
}
