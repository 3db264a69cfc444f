/*
 * Holds a range-edit header together with its detail rows and gathers price-list sequence numbers
 * from them. The parameterless constructor starts with an empty header and no details, while the
 * int constructor loads both by sequence number. Setting RangeEditSeqNum later writes the number
 * into the header and into every detail, so they stay matched. GetSeqNumsFromParams checks each
 * detail's Parameter name against a fixed set of known names, runs the SQL held in its builder and
 * returns the first column of every row as an int.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.Model.Composite
{
    public class RangeEditComposite
    {
        /// <summary>
        /// Header and details are kept as one unit; _details is only ever replaced whole, by a
        /// constructor.
        /// </summary>
        private Model.Common.RangeEdit _rangeEdit;
        private List<Model.Common.RangeEditDetail> _details = new List<Model.Common.RangeEditDetail>();
        public RangeEditComposite()
        {
            _rangeEdit = new Common.RangeEdit();
            _details = new List<Common.RangeEditDetail>();
        }  
        public int RangeEditSeqNum
        {
            get { return _rangeEdit.SeqNum; }
            // Copies the number into every detail already held, so details added to the list after
            // this point keep whatever number they had.
            set
            {
                _rangeEdit.SeqNum = value;
                foreach (Common.RangeEditDetail RangeEditDetail in _details)
                {
                    RangeEditDetail.SeqNum = value;
                }
            }
        }
        /// <summary>
        /// Loads the header with RangeEdit.Get and the details with RangeEditDetail.List, both
        /// keyed by the same sequence number.
        /// </summary>
        public RangeEditComposite(int inSeqNum)
        {
            _rangeEdit = Common.RangeEdit.Get(inSeqNum);
            _details = Common.RangeEditDetail.List(inSeqNum);
        }
        /// <summary>
        /// A detail whose Parameter is not in the case list throws NotImplementedException before
        /// any query runs. The comparison is case-sensitive, so "ProdType" and "PRODTYPE" are
        /// treated as different names. With no details at all, the loop is skipped and the query
        /// runs at once.
        /// </summary>
        public List<int> GetSeqNumsFromParams()
        {
            System.Collections.Generic.List<int> SeqNums = new List<int>();
            // The builder starts with this base text, and the command runs whatever text the
            // builder holds once the loop ends.
            string sqlBase = @"SELECT [SeqNum] FROM [PriceList] WHERE ";
            System.Text.StringBuilder sql = new System.Text.StringBuilder(sqlBase);
            // The command comes from DbLogon.SqlCommand and is disposed at the end of the using
            // block.
            using (System.Data.SqlClient.SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                foreach (Common.RangeEditDetail RangeEditDetail in _details)
                {
                    // Every known name, including the _Exclude variants and the rounding, formula,
                    // commission and price keys, leaves the loop unchanged by breaking out of the
                    // switch.
                    switch (RangeEditDetail.Parameter)
                    {
                        case "PRODUCTCODE":
                        case "ProdType":
                        case "ENTRYTYPE":
                        case "MANUFACTURER":
                        case "SUPPLIER":
                        case "PRIVSUPPLIER":
                        case "STYLE":
                        case "PRIVSTYLE":
                        case "STYLENUM":
                        case "PRIVSTYLENUM":
                        case "SERIALNUM":
                        case "PRIVSERIALNUM":
                        case "USERLABEL1":
                        case "USERLABEL2":
                        case "STORES":
                        case "Trans_Start":
                        case "Trans_End":
                        case "Input_Start":
                        case "Input_End":
                        case "CostFrom":
                        case "CostTo":
                        case "editFromPrice":
                        case "EditCommissions":
                        case "Round":
                        case "RndDollarReg":
                        case "RndDollarLow":
                        case "RndDollarHigh":
                        case "RndCentsReg":
                        case "RndCentsLow":
                        case "RndCentsHigh":
                        case "SRPPrice":
                        case "SRPForm":
                        case "Frm1":
                        case "Frm2":
                        case "Frm3":
                        case "Frm4":
                        case "Frm5":
                        case "Frm6":
                        case "Frm7":
                        case "Frm8":
                        case "Frm9":
                        case "Frm10":
                        case "Frm11":
                        case "Frm12":
                        case "Cmm1":
                        case "Cmm2":
                        case "Cmm3":
                        case "Cmm4":
                        case "Cmm5":
                        case "Cmm6":
                        case "Cmm7":
                        case "Cmm8":
                        case "Cmm9":
                        case "Cmm10":
                        case "Cmm11":
                        case "Cmm12":
                        case "P1":
                        case "P2":
                        case "P3":
                        case "P4":
                        case "P5":
                        case "P6":
                        case "P7":
                        case "P8":
                        case "P9":
                        case "P10":
                        case "P11":
                        case "P12":
                        case "ENTRYTYPE_Exclude":
                        case "MANUFACTURER_Exclude":
                        case "SUPPLIER_Exclude":
                        case "PRIVSUPPLIER_Exclude":
                        case "STYLE_Exclude":
                        case "PRIVSTYLE_Exclude":
                        case "STYLENUM_Exclude":
                        case "PRIVSTYLENUM_Exclude":
                        case "SERIALNUM_Exclude":
                        case "PRIVSERIALNUM_Exclude":
                        case "COLLECTION_Exclude":
                        case "PRIVCOLLECTION_Exclude":
                        case "USERLABEL1_Exclude":
                        case "USERLABEL2_Exclude":
                        case "UNITS_Exclude":
                        case "ECACCOUNT_Exclude":
                        case "FIBERTYPE_Exclude":
                        case "FOBPOINT_Exclude":
                        case "PRODUCTSETS_Exclude":
                            break;
                        // Any unknown name stops the whole method at the first detail that carries
                        // it.
                        default:
                            throw new NotImplementedException();
                    }
                }
                cmd.CommandText = sql.ToString();
                // Reads rows in the order the server returns them; duplicate sequence numbers are
                // kept as returned.
                System.Data.SqlClient.SqlDataReader r = cmd.ExecuteReader();
                while(r.Read())
                {
                    // Ordinal 0 is the SeqNum column named in the SELECT and is read as an int.
                    SeqNums.Add(r.GetInt32(0));
                }
            }
            return SeqNums;
        }
    }
}
