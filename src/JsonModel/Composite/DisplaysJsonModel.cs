/*
 * Converts a Displays record and its list of slots to and from a JSON-shaped object. The
 * constructor wraps each Slots item in a SlotsJsonModel. GenerateModel rebuilds a Displays from
 * the five scalar fields and converts each slot back in the same order.
 */
using System.Collections.Generic;
using Zenlavo.Model.Composite;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Composite
{

    public class DisplaysJsonModel
    {
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string DisplayName { get; set; }

        [JsonProperty]
        public int CCA { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public List<SlotsJsonModel> Slots { get; set; }

        [JsonConstructor]
        public DisplaysJsonModel()
        {
            SeqNum = 0;
            DisplayName = "";
            CCA = 0;
            Store = 0;
            Active = false;
            // Starting with an empty list lets the copying constructor add to it, and keeps Slots
            // empty rather than null when a payload omits the property.
            Slots = new List<SlotsJsonModel>();
        }

        public DisplaysJsonModel(Displays inDisplay)
            : this()
        {
            // With a null source every field keeps its default and Slots stays empty.
            if (inDisplay != null) {

                SeqNum = inDisplay.SeqNum;
                DisplayName = inDisplay.DisplayName;
                CCA = inDisplay.CCA;
                Store = inDisplay.Store;
                Active = inDisplay.Active;

                // Slots are wrapped in source order, and GenerateModel later unwraps them in that
                // same order.
                foreach (Slots cursor in inDisplay.Slots) {
                    Slots.Add(new SlotsJsonModel(cursor));
                }
            }
        }

        public Displays GenerateModel()
        {
            Displays tDisplays = new Displays {
                SeqNum = SeqNum,
                DisplayName = DisplayName,
                CCA = CCA,
                Store = Store,
                Active = Active
            };

            // A payload with "Slots": null replaces the empty list with null, and this loop then
            // treats it as an empty list.
            foreach (SlotsJsonModel lineLoop in Slots ?? new List<SlotsJsonModel>()) {
                tDisplays.Slots.Add(lineLoop.GenerateModel());
            }

            return tDisplays;
        }
    }

}
