using System;

using NLog;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common {

    /// <summary>
    /// Zenlavo.Model.Common.MiscDeduction is a wrapper class for 
    /// Personnel and PersonnelMulti class operations for managing
    /// Miscellaneous Deduction Values.
    /// </summary>
    public class MiscDeduction : IMiscDeduction {

        /// <summary>
        /// Represents the resource used to log messages with the specified
        /// logging framework.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(MiscDeduction).FullName);

        /// <summary>
        /// Instances come only from the Get methods, starting with zero amounts, empty strings and
        /// no type or exemptions.
        /// </summary>
        private MiscDeduction() {

            DeductionSeqNum = 0;
            Amount = 0;
            Description = string.Empty;
            AccountCode = string.Empty;
            SubAccountCode = 0;
            Type = MiscDeductionType.None;
            Exemptions = PayrollExemptions.None;
            Store = 0;
            StateExempt = string.Empty;
        }
        /// <summary>
        /// Gets or sets the Unique Deduction Record ID
        /// </summary>
        public int DeductionSeqNum               { get; set; }

        /// <summary>
        /// Gets or sets the PaymentHistory  MD_Dx_Amount or 
        /// Personnel.MD_Dx_Amount fields
        /// </summary>
        public double Amount                     { get; set; }

        /// <summary>
        /// Gets or sets the Description MD_Dx_Text 
        /// Payroll.MD_Dx_Text fields
        /// </summary>
        public string Description                { get; set; }

        /// <summary>
        /// Gets or sets the Account Code
        /// </summary>
        public string AccountCode                { get; set; }

        /// <summary>
        /// Gets or sets the Sub Account Code
        /// </summary>
        public short SubAccountCode              { get; set; }

        /// <summary>
        /// Gets or sets the Exemption Flags MD_Dx_Type
        /// Payroll.MD_Dx_Type fields
        /// </summary>
        public MiscDeductionType Type                 { get; set; }

        /// <summary>
        /// Gets or sets the Exemption Type MD_Dx_Exempt
        /// Payroll.MD_Dx_Exempt fields
        /// </summary>
        public PayrollExemptions Exemptions      { get; set; }

        public int Store {  get; set; }

        /// <summary>
        /// Gets or sets the Exempt State - MD_Dx_State 
        /// PersonnelMulti.MD_Dx_State fields
        /// </summary>
        public string StateExempt                 { get; set; }

        /// <summary>
        /// Creates a default instance of the Zenlavo.Model.Common.MiscDeduction class.  
        /// </summary>
        /// <returns>
        /// The default miscellaneous deduction configuration.
        /// </returns>
        public static MiscDeduction Get() {
            
            return new MiscDeduction();
        }

        /// <summary>
        /// Creates a Zenlavo.Model.Common.MiscDeduction[] instance using Personnel, 
        /// PersonnelMulti values.  This instance can be used in payment processing.
        /// </summary>
        /// <param name="personnel">
        /// The Zenlavo.Model.Common.Personnel instance to load misc
        /// </param>
        /// <param name="personnelMulti">The PersonnelMulti reference data to populate misc deductions</param>
        /// <returns>
        /// The array of Misc Penny deductions.
        /// </returns>
        public static MiscDeduction[] Get(Personnel personnel, PersonnelMulti personnelMulti) {

            // Both records are required, since every slot draws values from both.
            if (personnel == null) {
                throw new ArgumentNullException(nameof(personnel));
            }

            if (personnelMulti == null) { 
                throw new ArgumentNullException(nameof(personnelMulti));
            }

            // Ten separate objects, so changing one slot never affects another.
            MiscDeduction[] md = { 
                new MiscDeduction(), 
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction()
            };
            
            // Sequence numbers and exempt states come from the multi record, all other values from
            // the personnel record, matched by slot index.
            int[]                    deductionSeqNums       = personnelMulti.GetDeductionSeqNums();
            double[]                 amounts                = personnel.GetMiscellaneousDeductionAmounts();
            string[]                 descriptions           = personnel.GetMiscellaneousDeductionDescription();
            string[]                 accountCodes           = personnel.GetMiscellaneousDeductionAccountCodes();
            short[]                  subAccountCodes        = personnel.GetMiscellaneousDeductionSubAccountCodes();
            MiscDeductionType[]      types                  = personnel.GetMiscellaneousDeductionType();
            PayrollExemptions[]      exemptions             = personnel.GetMiscellaneousDeductionExemptions();
            int[]                    stores                 = personnel.GetMiscellaneousDeductionStore();
            string[]                 exemptStates           = personnelMulti.GetMiscellaneousExemptStates();

            for (int i = 0; i < 10; ++i) {
                md[i].DeductionSeqNum       = deductionSeqNums[i];
                md[i].Amount                = amounts[i];
                md[i].Description           = descriptions[i];
                md[i].AccountCode           = accountCodes[i];
                md[i].SubAccountCode        = subAccountCodes[i];
                md[i].Type                  = types[i];
                md[i].Exemptions            = exemptions[i];
                md[i].Store                 = stores[i];
                md[i].StateExempt           = exemptStates[i];
            }

            return md;
        }


        /// <summary>
        /// Creates a Zenlavo.Model.Common.MiscDeduction[] instance using PayHistory, 
        /// PayHistMulti values.  This instance can be used in payment processing.
        /// </summary>
        /// <param name="payHistory">
        /// The Zenlavo.Model.Common.PayHistory instance to load misc
        /// </param>
        /// <param name="payHistMulti">The PayHistMulti reference data to populate misc deductions</param>
        /// <returns>
        /// The array of Misc Penny deductions.
        /// </returns>
        public static MiscDeduction[] Get(PayHistory payHistory, PayHistMulti payHistMulti) {
            if (payHistory == null) {
                throw new ArgumentNullException(nameof(payHistory));
            }

            if (payHistMulti == null) {
                throw new ArgumentNullException(nameof(payHistMulti));
            }

            // Each source array must hold at least ten items, or the loop throws
            // IndexOutOfRangeException.
            MiscDeduction[] md = {
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction(),
                new MiscDeduction()
            };

            int[]                    deductionSeqNums       = payHistMulti.GetDeductionSeqNums();
            double[]                 amounts                = payHistory.GetMiscellaneousDeductionAmounts();
            string[]                 descriptions           = payHistory.GetMiscellaneousDeductionDescription();
            string[]                 accountCodes           = payHistory.GetMiscellaneousDeductionAccountCodes();
            short[]                  subAccountCodes        = payHistory.GetMiscellaneousDeductionSubAccountCodes();
            int[]                    stores                 = payHistory.GetMiscellaneousDeductionStore();
            string[]                 exemptStates           = payHistMulti.GetMiscellaneousExemptStates();

            for (int i = 0; i < 10; ++i) {
                md[i].DeductionSeqNum = deductionSeqNums[i];
                md[i].Amount = amounts[i];
                md[i].Description = descriptions[i];
                md[i].AccountCode = accountCodes[i];
                md[i].SubAccountCode = subAccountCodes[i];
                md[i].Store = stores[i];
                md[i].StateExempt = exemptStates[i];

            }

            return md;
        }
    }
}
