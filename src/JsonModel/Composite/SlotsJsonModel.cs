/*
 * Converts a slot record between the composite Slots model and JSON, including its name, CCA
 * value, display order and color cross-references. Each color is converted on its own by
 * RXE_Slot_Color_XRefJsonModel in both directions, so the list keeps its order and length.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using System.Collections.Generic;
namespace Zenlavo.JsonModel.Composite
{
    public class SlotsJsonModel
    {
        #region Constructors

        [JsonConstructor]
        public SlotsJsonModel()
        {
            SeqNum = 0;
            SlotName = "";
            CCA = 0;
            DisplaySeqNum = 0;
            SlotColors = new List<RXE_Slot_Color_XRefJsonModel>();
            
        }

        /// <summary>
        /// creates a Json version of the Slots Model object
        /// </summary>
        /// <param name="inSlots">the Slots Model object</param>
        public SlotsJsonModel(Slots inSlots)
            : this()
        {
            // Chaining to the default constructor supplies the empty SlotColors list filled below.
            // A null inSlots or a null color list throws.
            SeqNum = inSlots.SeqNum;
            SlotName = inSlots.SlotName;
            CCA = inSlots.CCA;
            DisplaySeqNum = inSlots.DisplaySeqNum;
            foreach (RXE_Slot_Color_XRef color in inSlots.SlotColors)
            {
                SlotColors.Add(new RXE_Slot_Color_XRefJsonModel(color));
            }
        }

        #endregion
        #region members
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int DisplaySeqNum { get; set; }

        [JsonProperty]
        public string SlotName { get; set; }

        [JsonProperty]
        public int CCA { get; set; }

        [JsonProperty]
        public List<RXE_Slot_Color_XRefJsonModel> SlotColors { get; set; }

        #endregion

        #region methods
        /// <summary>
        /// This creates a Slots object from the values contained in this JSON object
        /// </summary>        
        public Slots GenerateModel()
        {
            // DisplaySeqNum goes through the Slots constructor rather than the initializer, and
            // the other scalar fields are set after that constructor runs.
            var slot = new Slots(DisplaySeqNum)
            {
                SeqNum = SeqNum,
                SlotName = SlotName,
                CCA = CCA
            };

            // Colors are appended to the list the new Slots object exposes. If incoming JSON set
            // SlotColors to null, this loop throws.
            foreach(RXE_Slot_Color_XRefJsonModel color in SlotColors)
            {
                slot.SlotColors.Add(color.GenerateModel());
            }

            return slot;

        }

        #endregion
    }
}
