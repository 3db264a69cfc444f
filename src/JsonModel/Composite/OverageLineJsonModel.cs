/*
 * Converts one overage line between OverageLine and JSON. The constructor copies the line's values
 * and the Html text of its notes. GetModel rebuilds an OverageLine for a given Overage, reusing
 * the stored CustLine found by SeqNum when one exists.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class OverageLineJsonModel
    {
        [JsonConstructor]
        private OverageLineJsonModel()
        {
            SeqNum = 0;
            LineNumber = 0;
            SerialNumber = "";
            Quantity = 0;
            Price = 0;
            LineTotal = 0;
            // Unlocked is the default, matching the fallback given to ZenlavoEnumConverter for
            // this property.
            TotalLocked = OrderLineLocked.Unlocked;
            InternalNote = "";
            CustomNote = "";
        }

        /// <summary>
        /// A null line leaves the defaults from the private constructor, which Json.Net can call
        /// because it carries [JsonConstructor].
        /// </summary>
        public OverageLineJsonModel(OverageLine overageLine) : this()
        {
            if (overageLine != null)
            {
                SeqNum = overageLine.SeqNum;
                LineNumber = overageLine.LineNumber;
                SerialNumber = overageLine.SerialNo;
                Quantity = overageLine.Qty;
                Price = overageLine.Price;
                LineTotal = overageLine.Line_Tot;
                TotalLocked = overageLine.TotalLocked;
                InternalNote = overageLine.InternalNote.Html;
                CustomNote = overageLine.CustomNote.Html;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public short LineNumber { get; set; }

        [JsonProperty]
        public string SerialNumber { get; set; }

        [JsonProperty]
        public double Quantity { get; set; }

        [JsonProperty]
        public double Price { get; set; }

        [JsonProperty]
        public double LineTotal { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), OrderLineLocked.Unlocked)]
        public OrderLineLocked TotalLocked { get; set; }

        [JsonProperty]
        public string InternalNote { get; set; }

        [JsonProperty]
        public string CustomNote { get; set; }

        /// <summary>
        /// overage must not be null, since its OriginalOrder is read. SeqNum is used only to look
        /// up the CustLine and is not assigned to the returned line. When the lookup returns null,
        /// a new CustLine is used instead.
        /// </summary>
        public OverageLine GetModel(Model.Composite.Overage overage)
        {
            CustLine custLine = CustLine.Get(SeqNum);

            if (custLine == null)
                custLine = new CustLine();

            // The nested initializers such as InternalNote = { Html = ... } set Html on the note
            // objects the new OverageLine already holds rather than assigning new notes. Those
            // notes must therefore exist once the line is constructed.
            return new OverageLine(new OrderLine(overage.OriginalOrder, custLine, false, true, false))
            {
                LineNumber = LineNumber,
                SerialNo = SerialNumber,
                Qty = Quantity,
                Price = Price,
                Line_Tot = LineTotal,
                TotalLocked = TotalLocked,
                InternalNote = { Html = InternalNote },
                CustomNote = { Html = CustomNote }
            };
        }
    }
}
