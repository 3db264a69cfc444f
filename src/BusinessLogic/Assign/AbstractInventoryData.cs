/*
 * Holds one inventory line (line number, roll or item number, item seq number) and lets each
 * subclass report a one-character status code for it. The three base values are written to JSON
 * through JsonProperty. They are read back by the private JsonConstructor and the private setters.
 * Status is left out of both Json.NET and JavaScriptSerializer output. NoneGenPo has no roll or
 * item and picks its status from a flag it stores.
 */
#region Imports
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
#endregion

namespace Zenlavo.BusinessLogic.Assign
{
    public abstract class AbstractInventoryData
    {

        #region Private Variables
        private int _linenumber = 0;
        private string _rollItemNumber = "";
        private int _itemSeqNum = 0;
        #endregion Private Variables

        #region Constructors
        /// <summary>
        /// Json.NET calls this private constructor and then fills the properties through their
        /// private setters.
        /// </summary>
        [JsonConstructor]
        private AbstractInventoryData() { }
        protected AbstractInventoryData(int lineNumber, string rollItemNumber, int itemSeqNum) : this()
        {
            _linenumber = lineNumber;
            _rollItemNumber = rollItemNumber;
            _itemSeqNum = itemSeqNum;
        }
        #endregion Constructors

        #region Properties

        [JsonProperty]
        public int LineNumber { get { return _linenumber; } private set { _linenumber = value; } }
        [JsonProperty]
        public string RollItemNumber { get { return _rollItemNumber; } private set { _rollItemNumber = Utilities.EvalString(value,false); } }
        [JsonProperty]
        public int ItemSeqNum { get { return _itemSeqNum; } private set { _itemSeqNum = value; } }

        #endregion Properites

        #region JSON Properties

        /// <summary>
        /// Each subclass fixes its own code: CutInventory "C", DeliverLine "D", ReserveInventory
        /// "R", ReleaseLine a blank, and NoneGenPo either "P" or a blank.
        /// </summary>
        [ScriptIgnore]
        [JsonIgnore]
        public abstract string Status { get; } 

        #endregion JSON Properties

        public override string ToString()
        {
            return $"[{_linenumber}] itemSeqNum {_itemSeqNum} rollItemNum {_rollItemNumber}";
        }

    }

    public class CutInventory : AbstractInventoryData
    {
        public CutInventory(int lineNumber, string rollItemNumber, int itemSeqNum) : base(lineNumber, rollItemNumber, itemSeqNum) { }

        [ScriptIgnore]
        [JsonIgnore]
        public override string Status { get { return "C"; } }
    }

    public class DeliverLine : AbstractInventoryData
    {
        public DeliverLine(int lineNumber, string rollItemNumber, int itemSeqNum) : base(lineNumber, rollItemNumber, itemSeqNum) { }

        [ScriptIgnore]
        [JsonIgnore]
        public override string Status { get { return "D"; } }
    }

    public class NoneGenPo : AbstractInventoryData
    {
        private bool _setToGenPo = false;

        /// <summary>
        /// NoneGenPo carries no roll or item, so the base gets an empty roll item number and seq 0.
        /// </summary>
        public NoneGenPo(int lineNumber, bool setToGenPo) : base(lineNumber, "", 0)
        {
            _setToGenPo = setToGenPo;
        }

        [JsonProperty]
        public bool SetToGenPo { get { return _setToGenPo; } private set { _setToGenPo = value; } }

        [ScriptIgnore]
        [JsonIgnore]
        public override string Status
        {
            get
            {
                // A true flag gives "P"; a false flag gives the same blank status as ReleaseLine.
                if (_setToGenPo)
                {
                    return "P";
                }
                return " ";
            }
        }
    }

    public class ReleaseLine : AbstractInventoryData
    {
        public ReleaseLine(int lineNumber, string rollItemNumber, int itemSeqNum) : base(lineNumber, rollItemNumber, itemSeqNum) { }

        [ScriptIgnore]
        [JsonIgnore]
        public override string Status { get { return " "; } }
    }

    public class ReserveInventory : AbstractInventoryData
    {
        public ReserveInventory(int lineNumber, string rollItemNumber, int itemSeqNum) : base(lineNumber, rollItemNumber, itemSeqNum) { }

        [ScriptIgnore]
        [JsonIgnore]
        public override string Status { get { return "R"; } }
    }

}
