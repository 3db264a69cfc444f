using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class TaxForms : AbstractModel, ILockable
    {
        private static readonly string[] BOX12_LETTERS = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "P", "Q", "R", "S", "T", "U", "V", "W", "Y", "Z", "AA", "BB", "CC", "DD", "EE", "FF", "GG", "HH" };

        /// <summary>
        /// A new form: every text empty (property and loaded copy), every amount and flag zero.
        /// </summary>
        public TaxForms()
        {
            foreach (System.Reflection.PropertyInfo p in typeof(TaxForms).GetProperties())
            {
                if (p.PropertyType == typeof(string) && p.GetSetMethod(true) != null)
                {
                    p.SetValue(this, "");
                    System.Reflection.FieldInfo f = typeof(TaxForms).GetField("_" + Char.ToLower(p.Name[0]) + p.Name.Substring(1), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    if (f != null && f.FieldType == typeof(string))
                    {
                        f.SetValue(this, "");
                    }
                }
            }
            AddOnInit(true);
        }

        internal TaxForms(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        public LockType LockType { get { return LockType.TaxForm; } }
        public object LockValue1 { get { return SeqNum; } }
        public object LockValue2 { get { return SS_Number; } }
        public object LockValue3 { get { return ""; } }

        public EmployeeTaxType TaxTypeEnum
        {
            get { return EmployeeTaxTypeMethods.StringToEmployeeTaxType(Tax_Type); }
            set { Tax_Type = EmployeeTaxTypeMethods.EmployeeTaxTypeToString(value); }
        }

        private List<TaxState> _taxStateList;

        /// <summary>
        /// The form's amounts per state, loaded with the form on first use.
        /// </summary>
        public List<TaxState> TaxStates
        {
            get { return _taxStateList ?? (_taxStateList = ExistsInDatabase ? TaxState.GetForTaxForm(SeqNum) : new List<TaxState>()); }
            set { _taxStateList = value; }
        }

        /// <summary>
        /// A view of some numbered form fields as one indexed set, writing through to the fields.
        /// </summary>
        public class FieldSlots<T>
        {
            private readonly TaxForms _form;
            private readonly string[] _names;

            internal FieldSlots(TaxForms form, params string[] names)
            {
                _form = form;
                _names = names;
            }

            public int Length { get { return _names.Length; } }

            public T this[int index]
            {
                get { return (T)typeof(TaxForms).GetProperty(_names[index]).GetValue(_form); }
                set { typeof(TaxForms).GetProperty(_names[index]).SetValue(_form, value); }
            }
        }

        /// <summary>
        /// W-2 box 12 amounts, codes A to HH in order (A is 0, AA is 24).
        /// </summary>
        public FieldSlots<double> Box12 { get { return new FieldSlots<double>(this, BOX12_LETTERS.Select(l => "Box12" + l).ToArray()); } }
        public FieldSlots<double> StateGross { get { return new FieldSlots<double>(this, "Sta_Gross1", "Sta_Gross2"); } }
        public FieldSlots<double> StateWithheldTax { get { return new FieldSlots<double>(this, "SWH_Tax1", "SWH_Tax2"); } }
        public FieldSlots<double> LocalGross { get { return new FieldSlots<double>(this, "Local_Gross1", "Local_Gross2"); } }
        public FieldSlots<double> LocalWithheldTax { get { return new FieldSlots<double>(this, "LWH_Tax1", "LWH_Tax2"); } }
        public FieldSlots<string> StateID { get { return new FieldSlots<string>(this, "StateID1", "StateID2"); } }

        public void SetValueInBox12(int index, double value) { Box12[index] = value; }
        public void SetValueInStateGross(int index, double value) { StateGross[index] = value; }
        public void SetValueInStateWithheld(int index, double value) { StateWithheldTax[index] = value; }
        public void SetValueInLocalGross(int index, double value) { LocalGross[index] = value; }
        public void SetValueInLocalWithheld(int index, double value) { LocalWithheldTax[index] = value; }

        /// <summary>
        /// Zeroes the W-2 amounts (wages, taxes, tips, box 12, state and local) before a form is
        /// totalled again.
        /// </summary>
        public void ResetW2()
        {
            Gross_Amt = FWH_Tax = FICA_Gross = FICA_Tax = Medicare_Gross = Medicare_Tax = FICA_Tips = Allocated_Tips = Adv_EIC = Dep_Care_Bene = NonQual_Plans = 0;
            for (int i = 0; i < Box12.Length; i++)
            {
                Box12[i] = 0;
            }
            StatutoryEmployee = RetirementPlan = ThirdPartySickPay = false;
            ResetStateAndLocal();
        }

        public void Reset1099NEC()
        {
            _1099NonemployeeComp = _1099FWH_Tax = 0;
            ResetStateAndLocal();
        }

        /// <summary>
        /// Zeroes the T4 amounts and the other-information boxes.
        /// </summary>
        public void ResetT4()
        {
            EmployementIncome = IncomeTax = CPP = EI_Gross = QPP = CPP_Gross = EI = UnionDues = RPP_Contributions = CharitableDonations = PensionAdjustment = PPIP_Premiums = PPIP_Gross = 0;
            BoxNo1 = BoxNo2 = BoxNo3 = BoxNo4 = BoxNo5 = BoxNo6 = 0;
            MiscAmount1 = MiscAmount2 = MiscAmount3 = MiscAmount4 = MiscAmount5 = MiscAmount6 = 0;
        }

        public void ResetT5018()
        {
            PaymentsT1015 = 0;
            StateID1 = StateID2 = "";
        }

        private void ResetStateAndLocal()
        {
            Sta_Gross1 = Sta_Gross2 = SWH_Tax1 = SWH_Tax2 = LWH_Tax1 = LWH_Tax2 = Local_Gross1 = Local_Gross2 = 0;
            Sta_Name1 = Sta_Name2 = StateID1 = StateID2 = "";
        }

        /// <summary>
        /// Adds an amount to the T4 other-information box with this code (BoxNo1 to 6 with
        /// MiscAmount1 to 6), taking the first free box when the code has none yet; amounts for
        /// a seventh code, or a code that is not a box number, are dropped.
        /// </summary>
        public void PostCanadaOther(double amount, string boxCode)
        {
            byte code;
            if (amount == 0 || !byte.TryParse((boxCode ?? "").Trim(), out code) || code == 0)
            {
                return;
            }
            FieldSlots<byte> boxes = new FieldSlots<byte>(this, "BoxNo1", "BoxNo2", "BoxNo3", "BoxNo4", "BoxNo5", "BoxNo6");
            FieldSlots<double> amounts = new FieldSlots<double>(this, "MiscAmount1", "MiscAmount2", "MiscAmount3", "MiscAmount4", "MiscAmount5", "MiscAmount6");
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i] == code || boxes[i] == 0)
                {
                    boxes[i] = code;
                    amounts[i] = amounts[i] + amount;
                    return;
                }
            }
        }

        /// <summary>
        /// The form's entry for a state, added to TaxStates when it has none; the response's Model
        /// is null when the state is blank or the amount zero, so nothing is posted.
        /// </summary>
        public OperationResponse SetTaxState(string state, double amount)
        {
            TaxState taxState = null;
            if (!string.IsNullOrWhiteSpace(state) && amount != 0)
            {
                taxState = TaxStates.FirstOrDefault(s => string.Equals(s.StateName, state, StringComparison.OrdinalIgnoreCase));
                if (taxState == null)
                {
                    taxState = new TaxState { StateName = state, TaxFormSeqNum = SeqNum };
                    TaxStates.Add(taxState);
                }
            }
            return new OperationResponse(taxState, "TaxState", state, "");
        }

        /// <summary>
        /// Deletes every tax form and every state entry, before the forms are generated again.
        /// </summary>
        public static OperationResponseList DeleteTaxForms()
        {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, false, TABLE);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[TaxForms]";
                    result.AddResult("Delete", SqlHelper.ExecuteDeleteWithErrorReporting(cmd));
                }
                if (!result.IsError)
                {
                    result.AddResults(TaxState.Truncate());
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result.AddResult("Delete", ex);
            }
            return result;
        }

        /// <summary>
        /// The forms the filter selects; null when the query fails.
        /// </summary>
        public static List<TaxForms> List(TaxFormsFind find)
        {
            List<TaxForms> list = new List<TaxForms>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    find.SqlCommand = cmd;
                    cmd.CommandText = BASE_QUERY;
                    find.BuildFilter(false);
                    cmd.CommandText += " ORDER BY [TaxForms].[SeqNum]";
                    list = Read(cmd);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = null;
            }
            return list;
        }

        /// <summary>
        /// Every form, contractor forms (Tax_Type "0") first; null when the query fails.
        /// </summary>
        public static List<TaxForms> GetAll()
        {
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "ORDER BY [Tax_Type],[SeqNum]";
                    return Read(cmd);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The forms of one type (W2, NEC, T4 ...) by name; with a state, only forms holding an
        /// entry for that state.
        /// </summary>
        public static List<TaxForms> GetByFormType(string formType, string state = null)
        {
            List<TaxForms> list = new List<TaxForms>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [FormType]=@FormType";
                    SqlHelper.AddWithValue(cmd, "@FormType", formType ?? "");
                    if (!string.IsNullOrWhiteSpace(state))
                    {
                        cmd.CommandText += " AND [SeqNum] IN (SELECT [TaxFormSeqNum] FROM [dbo].[TaxState] WITH(NOLOCK) WHERE [StateName]=@State)";
                        SqlHelper.AddWithValue(cmd, "@State", state);
                    }
                    cmd.CommandText += " ORDER BY [Lastname],[Firstname]";
                    list = Read(cmd);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        private static List<TaxForms> Read(SqlCommand cmd)
        {
            List<TaxForms> list = new List<TaxForms>();
            using (SqlDataReader rs = cmd.ExecuteReader())
            {
                while (rs.Read())
                {
                    list.Add(new TaxForms(rs));
                }
            }
            return list;
        }

        public static int CompareBySSN(TaxForms a, TaxForms b)
        {
            return string.CompareOrdinal(a.SS_Number, b.SS_Number);
        }

        public static int CompareByName(TaxForms a, TaxForms b)
        {
            int result = string.Compare(a.Lastname, b.Lastname, StringComparison.OrdinalIgnoreCase);
            return result != 0 ? result : string.Compare(a.Firstname, b.Firstname, StringComparison.OrdinalIgnoreCase);
        }
    }
}
