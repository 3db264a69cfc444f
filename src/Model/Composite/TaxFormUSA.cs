using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class TaxFormUSA : TaxForm
    {
        private List<TaxFormStateID> _stateIDList;
        private Dictionary<string, TaxForm1099Misc> _1099MiscList; // only for USA
        private Dictionary<string, TaxFormW2> _w2List;             // only for USA

        public TaxFormUSA(int taxYear) : base(taxYear)
        {
            // StateIDList and _stateIDList point to the same list. The two dictionary properties
            // likewise point to the same dictionaries as their fields.
            this.StateIDList = this._stateIDList = new List<TaxFormStateID>();
            this.TaxForm1099MiscDict = this._1099MiscList = new Dictionary<string, TaxForm1099Misc>();
            this.TaxFormW2Dict = this._w2List = new Dictionary<string, TaxFormW2>();
        }

        public string EmployerEIN { get; set; }


        public List<Common.TaxFormStateID> StateIDList { get; set; }

        public Dictionary<string, Common.TaxForm1099Misc> TaxForm1099MiscDict { get; set; }

        public Dictionary<string, Common.TaxFormW2> TaxFormW2Dict { get; set; }
    }
}
