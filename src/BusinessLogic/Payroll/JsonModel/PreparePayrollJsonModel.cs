/*
 * Assembles one payroll entry for Json.NET from three JSON texts: an earnings array, a deduction
 * array and one object of other values. GenerateModel turns that into a PreparePayroll. It fills
 * ten earnings and ten deduction slots and copies the scalar values from OtherGroupJsonModel. In
 * the other direction, the PreparePayroll constructor and ToJsonModel build instances from domain
 * objects, but they fill only the two arrays. GenerateModel therefore needs arrays of at least ten
 * items and a non-null OtherGroupJsonModel, and only the string constructor or a setter supplies
 * that object.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Payroll.JsonModel
{
    [Newtonsoft.Json.JsonObject]
    public class PreparePayrollJsonModel
    {
        /// <summary>
        /// Private, so outside code must use one of the public constructors. Json.NET can still
        /// call it through the attribute when it deserializes this type directly.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private PreparePayrollJsonModel()
        {
            EarningsGroupJsonModels = null;
            MiscDeductionGroupJsonModels = null;
            OtherGroupJsonModel = null;
        }

        /// <summary>
        /// Each argument is a separate JSON text. A JSON array shorter than ten makes GenerateModel
        /// index past its end.
        /// </summary>
        public PreparePayrollJsonModel(string earningsGroupJson, string miscDeductionGroupJson, string otherGroupJson)
            : this()
        {
            EarningsGroupJsonModels = Newtonsoft.Json.JsonConvert.DeserializeObject<EarningsGroupJsonModel[]>(earningsGroupJson);
            MiscDeductionGroupJsonModels = Newtonsoft.Json.JsonConvert.DeserializeObject<MiscDeductionGroupJsonModel[]>(miscDeductionGroupJson);
            OtherGroupJsonModel = Newtonsoft.Json.JsonConvert.DeserializeObject<OtherGroupJsonModel>(otherGroupJson);
        }

        /// <summary>
        /// Does not chain to this() and sets no OtherGroupJsonModel, so that property stays null
        /// here. Both arrays come back with exactly ten slots.
        /// </summary>
        public PreparePayrollJsonModel(PreparePay.PreparePayroll p)
        {
            EarningsGroupJsonModels = EarningsGroupJsonModel.ToJsonModel(p.Earnings);
            MiscDeductionGroupJsonModels = MiscDeductionGroupJsonModel.ToJsonModel(p.MiscDeductions);

        }

        public int PersonnelSeqNum { get; set; }

        public int WorkerId { get; private set; }

        public int DepartmentSeqnum { get; private set; }

        public string EmployeeName { get; set; }

        public EarningsGroupJsonModel[] EarningsGroupJsonModels { get; set; }

        public MiscDeductionGroupJsonModel[] MiscDeductionGroupJsonModels { get; set; }

        public OtherGroupJsonModel OtherGroupJsonModel { get; set; }

        public double Gross { get; set; }

        public double FederalEarnings { get; set; }

        public double FicaEarnings { get; set; }

        public double TotalStateEarnings { get; set; }

        public double LocalEarnings { get; set; }

        public double SalaryHours { get; set; }

        public double SickTime { get; set; }

        public double VacationTime { get; set; }

        public double HolidayTime { get; set; }

        public double OtherLeave { get; set; }

        public bool isYTDAdjustment { get; set; }

        public string AdjustmentAccountCode { get; set; }

        public PreparePay.PreparePayroll GenerateModel()
        {
            var payroll = PreparePay.PreparePayroll.Get();
            // The fixed bound of 10 matches the array size produced by the ToJsonModel methods.
            for (int i = 0; i < 10; i++)
            {
                if (this.EarningsGroupJsonModels[i] != null)
                {
                    payroll.Earnings[i] = this.EarningsGroupJsonModels[i].GenerateModel();
                }
                else
                {
                    // A null slot becomes a blank Earnings, so the payroll never holds null
                    // entries.
                    payroll.Earnings[i] = Model.Common.Earnings.Get();
                }

                if (this.MiscDeductionGroupJsonModels[i] != null)
                {
                    payroll.MiscDeductions[i] = this.MiscDeductionGroupJsonModels[i].GenerateModel();
                }
                else
                {
                    payroll.MiscDeductions[i] = Model.Common.MiscDeduction.Get();
                }
            }

            payroll.PersonnelSeqNum = this.OtherGroupJsonModel.SeqNum;
            // Starts from a default Date and replaces it only when TPayDay has non-blank text.
            payroll.PayDate = new Model.Types.Date();
            if (!string.IsNullOrEmpty(this.OtherGroupJsonModel.TPayDay.Trim()))
            {
                payroll.PayDate = new Model.Types.Date(this.OtherGroupJsonModel.TPayDay.Trim());
            }
            payroll.Gross = this.OtherGroupJsonModel.Gross_Amt;
            payroll.FederalEarnings = this.OtherGroupJsonModel.Fed_Gross;
            payroll.FicaEarnings = this.OtherGroupJsonModel.Fica_Gross;
            payroll.TotalStateEarnings = this.OtherGroupJsonModel.TotalStateGross;
            payroll.LocalEarnings = this.OtherGroupJsonModel.Local_Gross;
            payroll.SalaryHours = this.OtherGroupJsonModel.SalaryHours;
            payroll.SickTime = this.OtherGroupJsonModel.Sick_Time;
            payroll.VacationTime = this.OtherGroupJsonModel.Vacation_Time;
            payroll.HolidayTime = this.OtherGroupJsonModel.Holiday_Time;
            payroll.OtherLeave = this.OtherGroupJsonModel.Other_Leave;
            // Any nonzero byte counts as true. For example, AdjYTD = 1 gives true and 0 gives
            // false.
            payroll.isYTDAdjustment = this.OtherGroupJsonModel.AdjYTD > 0;
            payroll.AdjustmentAccountCode = this.OtherGroupJsonModel.ADJAct.Trim();

            return payroll;
        }

        /// <summary>
        /// A null list gives an empty list. Each element goes through the PreparePayroll
        /// constructor, so none of the results has an OtherGroupJsonModel.
        /// </summary>
        public static List<PreparePayrollJsonModel> ToJsonModel(List<PreparePay.PreparePayroll> models)
        {
            var list = new List<PreparePayrollJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    list.Add(new PreparePayrollJsonModel(model));
                }
            }
            return list;
        }
    }
}
