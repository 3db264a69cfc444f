/*
 * Carries the outcome of one receiving call: the name of the calling method, a numeric code where
 * zero means success, a message, and the roll and item stock records that were received. Callers
 * add received records with AddInventory and report the outcome with SetCode. Setting any nonzero
 * code logs the result and empties the list, so the list only stands for a successful run. Both
 * classes serialize just the members marked JsonProperty, and each has a private constructor that
 * Json.NET uses when reading them back.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.BusinessLogic.Receiving
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ReceivingResults
    {

        #region "Class Data"

        /// <summary>
        /// Shared by every instance and named after the full type name.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ReceivingResults).FullName);

        #endregion "Class Data"

        #region "Constructors"

        /// <summary>
        /// Starts as code 0 with a message saying nothing ran, so a result that is never set still
        /// reads as no error.
        /// </summary>
        [JsonConstructor]
        private ReceivingResults() {
            this.Method = "";
            this.Code = 0;
            this.Message = "No Error (Did not run)";
            this.ReceivedRollsItems = new List<RollItemInventoryReceiveInfo>();
        }

        public ReceivingResults(string method) : this() {
            this.Method = method;
        }

        #endregion "Constructors"

        #region "Methods"

        /// <summary>
        /// Any nonzero code, negative or positive, counts as an error: it is logged through
        /// ToString and the received list is cleared. Code 0 keeps the list as it is.
        /// </summary>
        public void SetCode(int code, string message) {
            this.Code = code;
            this.Message = message;
            if (this.IsError) {
                LOG.Error(this.ToString());
                this.ReceivedRollsItems.Clear();
            }
        }

        /// <summary>
        /// Always an error: the code is fixed at -10, the exception's message replaces the current
        /// one, and the whole exception is logged.
        /// </summary>
        public void SetCode(Exception exception) {
            this.Code = -10;
            this.Message = exception.Message;
            LOG.Error(exception);
            this.ReceivedRollsItems.Clear();
        }

        public void AddInventory(bool isRoll, string rollLadingNumber, string poNumber, int seqNumSystemRefNum) {
            this.ReceivedRollsItems.Add(new RollItemInventoryReceiveInfo(isRoll, rollLadingNumber, poNumber, seqNumSystemRefNum));
        }
        #endregion "Methods"

        #region "Properties"

        [JsonProperty]
        public string Method { get; internal set; }

        [JsonProperty]
        public int Code { get; internal set; }

        [JsonProperty]
        public string Message { get; internal set; }

        /// <summary>
        /// Derived from Code alone and has no setter, so it is written to JSON but not read back.
        /// </summary>
        [JsonProperty]
        public bool IsError {
            get { return this.Code != 0; }
        }

        /// <summary>
        /// Only valid upon code 0 (successful)
        /// </summary>
        [JsonProperty]
        public List<RollItemInventoryReceiveInfo> ReceivedRollsItems { get; internal set; }

        #endregion "Properties"

        #region "Object Interface Overrides"

        public override string ToString() { return this.Method + " [" + Code + "] " + Message; }

        /// <summary>
        /// Equality looks at Code only, so two results from different methods with the same code
        /// are equal; GetHashCode uses the same field to stay consistent with it.
        /// </summary>
        public override bool Equals(object obj) { return obj != null && obj is ReceivingResults && ((ReceivingResults)obj).Code == Code; }

        public override int GetHashCode() { return this.Code.GetHashCode(); }

        #endregion "Object Interface Overrides"

    }

    [JsonObject(MemberSerialization.OptIn)]
    public class RollItemInventoryReceiveInfo
    {

        #region "Constructors"

        [JsonConstructor]
        private RollItemInventoryReceiveInfo() {
            this.RollLadingNumber = "";
            this.PONumber = "";
            this.IsRoll = false;
            this.SeqNumSystemRefNum = 0;
        }

        /// <summary>
        /// Internal, so code outside the assembly gets these records through AddInventory rather
        /// than by constructing them.
        /// </summary>
        internal RollItemInventoryReceiveInfo(bool isRoll, string rollLadingNumber, string poNumber, int seqNumSystemRefNum) : this() {
            this.IsRoll = isRoll;
            this.RollLadingNumber = rollLadingNumber;
            this.PONumber = poNumber;
            this.SeqNumSystemRefNum = seqNumSystemRefNum;
        }
        #endregion "Constructors"

        #region "Properties"

        [JsonProperty]
        public string RollLadingNumber { get; private set; }

        [JsonProperty]
        public string PONumber { get; private set; }

        [JsonProperty]
        public bool IsRoll { get; private set; }

        [JsonProperty]
        public int SeqNumSystemRefNum { get; private set; }

        #endregion "Properties"

    }
}
