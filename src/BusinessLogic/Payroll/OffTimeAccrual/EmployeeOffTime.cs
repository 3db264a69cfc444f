/*
 * Wraps one personnel record and exposes its sick, vacation, holiday and other leave fields under
 * uniform names. Every property reads and writes straight through to the wrapped record, so the
 * wrapper keeps no copy of its own, and a change made through it is visible to anyone holding the
 * same record object. Instances come only from the static Get overloads, which load a record by
 * sequence number, wrap one already in hand, or wrap each result of a search. Save then hands the
 * whole record to its own Save.
 */
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Payroll.OffTimeAccrual
{
    public class EmployeeOffTime
    {
        /// <summary>
        /// Private so that instances come only from the Get overloads, each of which assigns
        /// Personnel.
        /// </summary>
        private EmployeeOffTime() { }

        /// <summary>
        /// The backing record for every property. If it is null, as when Get is handed a null
        /// record, any property access or Save throws NullReferenceException.
        /// </summary>
        private Zenlavo.Model.Common.Personnel Personnel { get; set; }

        /// <summary>
        /// Each leave category has four properties in the same pattern: an Updated flag, a time
        /// value, an integer accrual and a remaining balance, mapped one to one onto the record's
        /// fields. Setters change only the in-memory record until Save runs.
        /// </summary>
        public bool SickUpdated
        {
            get
            {
                return Personnel.SickUpdated;
            }
            set
            {
                Personnel.SickUpdated = value;
            }
        }

        public double SickTime
        {
            get
            {
                return Personnel.Sick_Time;
            }
            set
            {
                Personnel.Sick_Time = value;
            }
        }

        public int SickTimeAccrual
        {
            get
            {
                return Personnel.SickAccrual;
            }
            set
            {
                Personnel.SickAccrual = value;
            }
        }

        public double SickTimeRemaining
        {
            get
            {
                return Personnel.Rem_Sick_Time;
            }
            set
            {
                Personnel.Rem_Sick_Time = value;
            }
        }

        public bool VacationUpdated
        {
            get
            {
                return Personnel.VacationUpdated;
            }
            set
            {
                Personnel.VacationUpdated = value;
            }
        }

        public double VacationTime
        {
            get
            {
                return Personnel.Vacation_Time;
            }
            set
            {
                Personnel.Vacation_Time = value;
            }
        }

        public int VacationTimeAccrual
        {
            get
            {
                return Personnel.VacationAccrual;
            }
            set
            {
                Personnel.VacationAccrual = value;
            }
        }

        public double VacationTimeRemaining
        {
            get
            {
                return Personnel.Rem_Vacation_Tim;
            }
            set
            {
                Personnel.Rem_Vacation_Tim = value;
            }
        }

        public bool HolidayUpdated
        {
            get
            {
                return Personnel.HolidayUpdated;
            }
            set
            {
                Personnel.HolidayUpdated = value;
            }
        }

        public double HolidayTime
        {
            get
            {
                return Personnel.Holiday_Time;
            }
            set
            {
                Personnel.Holiday_Time = value;
            }
        }

        public int HolidayTimeAccrual
        {
            get
            {
                return Personnel.HolidayAccrual;
            }
            set
            {
                Personnel.HolidayAccrual = value;
            }
        }

        public double HolidayTimeRemaining
        {
            get
            {
                return Personnel.Rem_Holiday_Time;
            }
            set
            {
                Personnel.Rem_Holiday_Time = value;
            }
        }

        public bool OtherUpdated
        {
            get
            {
                return Personnel.OtherUpdated;
            }
            set
            {
                Personnel.OtherUpdated = value;
            }
        }

        public double OtherTime
        {
            get
            {
                return Personnel.Other_Leave;
            }
            set
            {
                Personnel.Other_Leave = value;
            }
        }

        public int OtherTimeAccrual
        {
            get
            {
                return Personnel.OtherAccrual;
            }
            set
            {
                Personnel.OtherAccrual = value;
            }
        }

        public double OtherTimeRemaining
        {
            get
            {
                return Personnel.Rem_Other_Leave;
            }
            set
            {
                Personnel.Rem_Other_Leave = value;
            }
        }

        /// <summary>
        /// Loads the record by sequence number through Personnel.Get and wraps it.
        /// </summary>
        public static EmployeeOffTime Get(int seqNum)
        {
            return new EmployeeOffTime() { Personnel = Zenlavo.Model.Common.Personnel.Get(seqNum) };
        }

        /// <summary>
        /// Wraps the given object itself, so later setter calls also change the caller's record.
        /// </summary>
        public static EmployeeOffTime Get(Zenlavo.Model.Common.Personnel personnel)
        {
            return new EmployeeOffTime() { Personnel = personnel };
        }

        /// <summary>
        /// Runs the search once and wraps each returned record in order. A search with no matches
        /// gives an empty list.
        /// </summary>
        public static List<EmployeeOffTime> Get(Zenlavo.Model.Find.PersonnelFind personnelFind)
        {
            List<EmployeeOffTime> employeeOffTimeList = new List<EmployeeOffTime>();
            List<Zenlavo.Model.Common.Personnel> personnelList = Zenlavo.Model.Common.Personnel.Get(personnelFind);
            foreach (Zenlavo.Model.Common.Personnel employee in personnelList)
            {
                employeeOffTimeList.Add(Get(employee));
            }
            return employeeOffTimeList;
        }

        /// <summary>
        /// Saves the entire underlying record, not only its leave fields, and returns the model's
        /// response list unchanged.
        /// </summary>
        public Zenlavo.Model.OperationResponseList Save(bool skipValidation)
        {
            return Personnel.Save(skipValidation);
        }
    }
}
