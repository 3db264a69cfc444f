/*
 * Counts the communications of each type for a JSON counts view. A count stays -1 when its type is
 * missing from the input dictionary or its list is null, which separates a missing list from an
 * empty one that gives 0.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Zenlavo.Communication.Center
{
    [JsonObject]
    public class CommunicationsCountsJsonModel
    {
        [JsonConstructor]
        public CommunicationsCountsJsonModel()
        {
            Notes = -1;
            Remarks = -1;
            Attachments = -1;
            Contacts = -1;
            PdfHistory = -1;
            OrderTracking = -1;
            InterofficMail = -1;
        }
        /// <summary>
        /// Notes counts only comments with a non-blank SeqNum, while every other type counts all
        /// entries in its list. For example, three comments with SeqNums "1", "" and "2" give Notes
        /// 2, and a Remark list of three gives Remarks 3. Keys outside the switch change no count.
        /// </summary>
        internal CommunicationsCountsJsonModel(Dictionary<CommunicationType, List<Communication>> commsCount) : this()
        {
            foreach (KeyValuePair<CommunicationType, List<Communication>> keyValue in commsCount)
            {
                if (keyValue.Value != null)
                {
                    switch (keyValue.Key)
                    {
                        case CommunicationType.Comment:
                            Notes = 0;
                            foreach(Communication comm in keyValue.Value)
                            {
                                if (!string.IsNullOrWhiteSpace(comm.SeqNum))
                                {
                                    ++Notes;
                                }
                            }
                            break;
                        case CommunicationType.Remark:
                            Remarks = keyValue.Value.Count;
                            break;
                        case CommunicationType.Attachment:
                            Attachments = keyValue.Value.Count;
                            break;
                        case CommunicationType.Contact:
                            Contacts = keyValue.Value.Count;
                            break;
                        case CommunicationType.PDFHistory:
                            PdfHistory = keyValue.Value.Count;
                            break;
                        case CommunicationType.OrderTracking:
                            OrderTracking = keyValue.Value.Count;
                            break;
                        case CommunicationType.InterofficeMail:
                            InterofficMail = keyValue.Value.Count;
                            break;
                    }
                }
            }
        }

        [JsonProperty]
        public int Notes { get; private set; }
        [JsonProperty]
        public int Remarks { get; private set; }
        [JsonProperty]
        public int Attachments { get; private set; }
        [JsonProperty]
        public int Contacts { get; private set; }
        [JsonProperty]
        public int PdfHistory { get; private set; }
        [JsonProperty]
        public int OrderTracking { get; private set; }
        [JsonProperty]
        public int InterofficMail { get; private set; }

        /// <summary>
        /// Returns a fixed label rather than any of the counts.
        /// </summary>
        public override string ToString()
        {
            return "Counts";
        }
    }
}
