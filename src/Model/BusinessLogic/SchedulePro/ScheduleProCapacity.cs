/*
 * Builds day-by-day capacity figures for one crew or one depot over a date range, and also writes
 * each depot's per-weekday limits. Get sends the call to GetByCrew or GetByDepot. GetByDepot
 * combines two helpers: CalculateUsedCapacity, which starts from one of three base per-day totals
 * and adds scheduled work from the CapacityQueueTwoFiveSix tables, and CalculateCrewsOff, which
 * counts depot or crew days off. It then measures both against the depot's weekday limits and crew
 * counts. SetDepotCapacity fills those weekday arrays on each XDPTCAP and its cross-material rows
 * from the limit tables, scaled by GetCapacityAdjustAmount. Many branches read the global
 * ScheduleProSettings, so the same inputs can give different figures under different settings, and
 * weekday arrays always hold seven entries read at GetDayofWeek(date) - 1.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    /// <summary>
    /// One capacity row for one date, one crew or depot, and one material type; the static members
    /// build these rows and also save depot limits.
    /// </summary>
    public class ScheduleProCapacity
    {
        /// <summary>
        /// Set only on rows built by GetByCrew; depot rows leave it null.
        /// </summary>
        public string CrewName { get; set; }
        /// <summary>
        /// Set only on rows built by GetByDepot; crew rows leave it null.
        /// </summary>
        public string DepotName { get; set; }
        public string MaterialType { get; set; }
        public Date InstallDate { get; set; }
        /// <summary>
        /// The unit of the quantities depends on the branch that filled the row: material units,
        /// crew counts, or, for a depot with "ALL" under QtyAvailable, the percentage times 100.
        /// </summary>
        public double QuantityAvailable { get; set; }
        /// <summary>
        /// Percent values are fractions rather than 0-100: 1 means full, and where both are
        /// computed PercentAvailable is 1 minus PercentUsed.
        /// </summary>
        public double PercentAvailable { get; set; }
        public double QuantityUsed { get; set; }
        public double PercentUsed { get; set; }

        /// <summary>
        /// Internal, so rows are only created by code in this assembly, such as the builders below.
        /// </summary>
        internal ScheduleProCapacity()
        {
            
        }

        /// <summary>
        /// Exactly one of inDepotName and inCrewName must be non-null; if both or neither are
        /// given, no lookup happens and null is returned rather than an empty list. The range and
        /// material filter are passed on unchanged, and "ALL" means every material.
        /// </summary>
        public static List<ScheduleProCapacity> Get(string inDepotName = null, string inCrewName = null,
            ValueRange<Date> inDateRange = null, string inMaterialType = "ALL")
        {
            List<ScheduleProCapacity> capacity = null;
            if (inDepotName != null && inCrewName == null)
                capacity = GetByDepot(inDepotName, inDateRange, inMaterialType);
            else if (inDepotName == null && inCrewName != null)
                capacity = GetByCrew(inCrewName, inDateRange, inMaterialType);

            return capacity;
        }

        /// <summary>
        /// Builds rows for each date in the range for one crew: one full row on the crew's off
        /// days, one row per material on days with scheduled capacity, and one idle row otherwise.
        /// An off day takes precedence over scheduled work on the same date.
        /// </summary>
        public static List<ScheduleProCapacity> GetByCrew(string inCrewName, ValueRange<Date> inDateRange,
            string inMaterialType = "ALL")
        {
            var list = new List<ScheduleProCapacity>();

            // A missing range or bound defaults to today through 27 days later, which gives 28
            // dates because both ends are included.
            if (inDateRange == null || inDateRange.From == null || inDateRange.To == null)
            {
                var from = new Date();
                var to = new Date(from).AddDays(27);
                inDateRange = new ValueRange<Date>(from, to);
            }

            //GET CREW(OFF DAYS)
            var crewOff = XCRWOFF.GetCrewOffDaysinRange(inCrewName, inDateRange);
            //GET CREW AVAIL/USED
            var capacity = CrewsCapQueue.GetDictionary(inCrewName, inMaterialType, inDateRange);

            // Walks dates from From to To inclusive. The loop ends only because AddDays(1) at the
            // bottom advances workingDate itself; its return value is discarded.
            var workingDate = new Date(inDateRange.From);
            while (workingDate <= inDateRange.To)
            {
                //Crew is off
                if (crewOff.ContainsKey(workingDate))
                {
                    // The material stays the requested filter, even "ALL", because an off day has
                    // no per-material breakdown.
                    var crew = new ScheduleProCapacity();
                    crew.CrewName = inCrewName;
                    crew.MaterialType = inMaterialType;
                    crew.InstallDate = new Date(workingDate);
                    //set to fully used and not available
                    crew.PercentAvailable = 0;
                    crew.PercentUsed = 1;
                    crew.QuantityAvailable = 0;
                    crew.QuantityUsed = 0;

                    list.Add(crew);
                }
                //Crew is working
                else if (capacity.ContainsKey(workingDate))
                {
                    //each material that is working has a different row
                    foreach (var cap in capacity[workingDate])
                    {
                        // Available is the material's daily limit minus scheduled units and is not
                        // clamped here, so an overbooked day shows a negative amount. Example:
                        // DailyLimit 40 with 30 scheduled gives used 30, available 10, PercentUsed
                        // 0.75 and PercentAvailable 0.25.
                        var crew = new ScheduleProCapacity();
                        crew.CrewName = inCrewName;
                        crew.MaterialType = cap.MaterialType;
                        crew.InstallDate = new Date(workingDate);
                        crew.QuantityUsed = cap.ScheduledUnits;
                        crew.QuantityAvailable = cap.DailyLimit - crew.QuantityUsed;
                        crew.PercentUsed = MathHelper.Round(cap.ScheduledUnits / cap.DailyLimit, 2);
                        crew.PercentAvailable = 1 - crew.PercentUsed;
                        list.Add(crew);
                    }
                }
                //Crew is available and not working
                else
                {
                    var crew = new ScheduleProCapacity();
                    crew.CrewName = inCrewName;
                    crew.MaterialType = inMaterialType;
                    crew.InstallDate = new Date(workingDate);
                    crew.PercentAvailable = 1;
                    crew.PercentUsed = 0;
                    // For a single material, the free amount is the crew's daily limit from
                    // XCRWCAP, or stays 0 when the crew has no row for that material. With "ALL"
                    // there is no single limit, so the quantity is set to 1.
                    if (inMaterialType != "ALL")
                    {
                        var crwcap = XCRWCAP.Get(inCrewName, inMaterialType);
                        if (crwcap != null)
                            crew.QuantityAvailable = crwcap.DailyLimit;
                    }
                    else
                        crew.QuantityAvailable = 1;

                    crew.QuantityUsed = 0;
                    list.Add(crew);
                }

                // Advances the loop variable in place. Each row above got its own new Date, so no
                // row shares this changing instance.
                workingDate.AddDays(1);
            }

            return list;
        }

        /// <summary>
        /// Builds one row per date for a depot from three inputs: used capacity, days off and the
        /// depot's weekday limits. Rows follow the keys of the crews-off dictionary, which holds
        /// every date in the range, so a date with no usage still gets a row.
        /// </summary>
        public static List<ScheduleProCapacity> GetByDepot(string inDepotName, ValueRange<Date> inDateRange,
            string inMaterialType = "ALL")
        {
            var list = new List<ScheduleProCapacity>();

            // Uses the same 28-day default as GetByCrew. The defaulted range is passed to both
            // helpers, so they see the same dates.
            if (inDateRange == null || inDateRange.From == null || inDateRange.To == null)
            {
                var from = new Date();
                var to = new Date(from).AddDays(27);
                inDateRange = new ValueRange<Date>(from, to);
            }

            var usedCap = CalculateUsedCapacity(inDepotName, inDateRange, inMaterialType);
            var crewsOff = CalculateCrewsOff(inDepotName, inDateRange, inMaterialType);

            // Without a depot capacity row for this material, both arrays stay all zero. A day
            // with nothing off then still fails the <= 0 tests below and is reported as fully
            // used.
            var depcap = XDPTCAP.Get(inDepotName, inMaterialType);
            double[] dailyLimits = new double[7];
            int[] totalCrews = new int[7];
            if (depcap != null)
            {
                dailyLimits = depcap.GetDailyLimits();
                totalCrews = depcap.GetTotalCrews();
            }

            double workingCapacity;
            foreach (var capacity in crewsOff)
            {
                var upsert = new ScheduleProCapacity();
                upsert.DepotName = inDepotName;
                upsert.InstallDate = new Date(capacity.Key);
                upsert.MaterialType = inMaterialType;

                // A date missing from the used-capacity result counts as zero usage.
                if (usedCap.ContainsKey(capacity.Key))
                {
                    workingCapacity = usedCap[capacity.Key];
                }
                else
                {
                    workingCapacity = 0;
                }

                //In the event that it's set by crew and all material types "ALL" you need to multiple crew available by 100 to get a percentage.
                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Model.Flags.CapacityType.QtyAvailable && inMaterialType == "ALL")
                {
                    // Here the day is measured in crews: crews off are taken from the weekday's
                    // total crew count, and if none remain the day is full. On a full day
                    // QuantityUsed is the weekday daily limit, not 100.
                    if (totalCrews[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1] - capacity.Value <= 0)
                    {
                        upsert.QuantityAvailable = 0;
                        upsert.PercentAvailable = 0;
                        upsert.QuantityUsed = dailyLimits[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1];
                        upsert.PercentUsed = 1;
                    }
                    else
                    {
                        // Manual mode takes workingCapacity as an already computed fraction.
                        // Automatic mode divides used crews by the crews still working. Example: 5
                        // crews, 1 off and 3 used gives 3 / 4 = 0.75 used and 0.25 available, with
                        // quantities 75 and 25.
                        if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == Model.Flags.CalculateCapacity.Manual)
                            upsert.PercentUsed = workingCapacity;
                        else
                            upsert.PercentUsed = MathHelper.Round(workingCapacity /
                                                              (totalCrews[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1] - capacity.Value), 2);

                        upsert.PercentAvailable = 1 - upsert.PercentUsed;
                        upsert.QuantityAvailable = upsert.PercentAvailable * 100;
                        upsert.QuantityUsed = upsert.PercentUsed * 100;
                    }
                }
                else if (dailyLimits[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1] - capacity.Value <= 0)
                {
                    // When days off use up the whole weekday limit, the day is reported full
                    // whatever is scheduled.
                    upsert.QuantityAvailable = 0;
                    upsert.PercentAvailable = 0;
                    upsert.QuantityUsed = dailyLimits[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1];
                    upsert.PercentUsed = 1;
                }
                else
                {
                    // In this branch crews off count as used capacity instead of shrinking the
                    // limit. Example: limit 100, 20 off and 50 scheduled gives QuantityUsed 70,
                    // QuantityAvailable 30, PercentUsed 0.7 and PercentAvailable 0.3.
                    upsert.QuantityUsed = workingCapacity + capacity.Value;
                    upsert.QuantityAvailable = dailyLimits[ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1] -
                                               upsert.QuantityUsed;
                    upsert.PercentUsed = MathHelper.Round(upsert.QuantityUsed /
                                                          dailyLimits[
                                                              ScheduleProCapacity.GetDayofWeek(upsert.InstallDate) - 1],
                        2);
                    upsert.PercentAvailable = 1 - upsert.PercentUsed;
                }

                // Only negative values are raised to zero; values over the limit stay. Example:
                // 120 used on a limit of 100 gives QuantityAvailable -20 and PercentAvailable
                // -0.2, both raised to 0, while PercentUsed stays 1.2.
                if (upsert.PercentUsed < 0)
                    upsert.PercentUsed = 0;
                if (upsert.PercentAvailable < 0)
                    upsert.PercentAvailable = 0;
                if (upsert.QuantityAvailable < 0)
                    upsert.QuantityAvailable = 0;
                if (upsert.QuantityUsed < 0)
                    upsert.QuantityUsed = 0;

                list.Add(upsert);
            }

            return list;
        }

        /// <summary>
        /// Returns scheduled usage per date for a depot. Each date starts from a base total taken
        /// from one of three sources, and each Queue2 row on that date adds to it, converted into
        /// the unit the settings call for. Only dates in the base result appear, so schedule rows
        /// on other dates are ignored.
        /// </summary>
        public static Dictionary<Date, double> CalculateUsedCapacity(string inDepotName, ValueRange<Date> inDateRange,
            string inMaterialType = "ALL")
        {
            Dictionary<Date, double> dictionary = null;
            Dictionary<string, CapacityQueueOne> dictQueue1 = null;
            CapacityQueueOne queue1 = null;
            CapacityQueueFive queue5 = null;
            CapacityQueueSix queue6 = null;
            double queue2Qty = 0, queue5Qty = 0, queue5Materials = 0, queue6QtyM = 0;
            int queue6CrewsM = 0, queue6Crews = 0;

            //CAPACITY ALL (Either use CapacityAll or CapacityQueue3)
            
                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                    Model.Flags.CapacityType.CrewsAvailable && Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
                    dictionary = GetCapacityQueueThree(inDepotName, inDateRange, inMaterialType);
                else
                {
                    // Outside the case of crews-available with manual per-job deduction, "ALL"
                    // takes the CapacityAll totals and a single material takes the queue-four
                    // totals.
                    if (inMaterialType == "ALL")
                        dictionary = GetCapacityAll(inDepotName, inDateRange);
                    else
                        dictionary = GetCapacityQueueFour(inDepotName, inDateRange, inMaterialType);
                }


            //SCHEDULE PRO
            var sptmtrl = CapacityQueueTwoFiveSix.Get(inDepotName, inMaterialType, inDateRange);

            // Per-job totals from queue one are loaded only under ManuallyEnter. Every branch
            // below that reads dictQueue1 also requires ManuallyEnter, so it is never read while
            // null.
            if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
            {
                dictQueue1 = CapacityQueueOne.GetDictionary(inDepotName, inDateRange);
            }

            //SCHEDULE PRO
            foreach (var capacity in dictionary.ToList())
            {
                // Each base date scans every Queue2 row and keeps those with the same InstallDate.
                // The dictionary is written inside this loop, which is why the outer loop walks a
                // ToList copy.
                foreach (var sched in sptmtrl.Queue2)
                {
                    if (sched.Value.InstallDate == capacity.Key)
                    {
                        // Reset before each matching row, so a failed lookup below cannot carry
                        // over figures from the previous row.
                        queue2Qty = 0;
                        queue5Qty = 0;
                        queue5Materials = 0;
                        queue6QtyM = 0;

                        queue6CrewsM = 0;
                        queue6Crews = 0;

                        // Queue6 and Queue5 are keyed by material and a 1-to-7 weekday from
                        // GetDayofWeek, joined with "|". This lookup gives the scheduled
                        // material's daily quantity and crew count.
                        if (sptmtrl.Queue6.TryGetValue(
                            sched.Value.MaterialType + "|" + GetDayofWeek(sched.Value.InstallDate), out queue6))
                        {
                            queue2Qty = queue6.DailyQty;
                            queue6Crews = queue6.DailyCrews;
                        }

                        // The same lookup for the requested material; with "ALL" the key is "ALL|"
                        // plus the weekday.
                        if (sptmtrl.Queue6.TryGetValue(inMaterialType + "|" + GetDayofWeek(sched.Value.InstallDate),
                            out queue6))
                        {
                            queue6QtyM = queue6.DailyQty;
                            queue6CrewsM = queue6.DailyCrews;
                        }

                        // Cross-material daily quantity and average material count for the
                        // scheduled material on that weekday.
                        if (sptmtrl.Queue5.TryGetValue(
                            sched.Value.MaterialType + "|" + GetDayofWeek(sched.Value.InstallDate), out queue5))
                        {
                            queue5Qty = queue5.CrossDailyQty;
                            queue5Materials = queue5.AvgNumOfMaterials;
                        }

                        // Rows of the requested material, or every row when the filter is "ALL",
                        // add their own load to the date.
                        if (sched.Value.MaterialType == inMaterialType || inMaterialType == "ALL")
                        {
                            if (inMaterialType == "ALL")
                            {
                                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                                    Model.Flags.CapacityType.CrewsAvailable && Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
                                {
                                    if (dictQueue1.TryGetValue(
                                        capacity.Key + "|" + sched.Value.MaterialType, out queue1))
                                        dictionary[capacity.Key] += queue1.Total;
                                }
                                else
                                {
                                    // Turns the job quantity into crews by dividing by quantity
                                    // per crew. Example: 200 a day over 4 crews is 50 per crew, so
                                    // a job of 100 adds 2. For "ALL" this applies under either
                                    // capacity type, which matches the crew-based arithmetic
                                    // GetByDepot uses for "ALL" under QtyAvailable. A zero in
                                    // either figure skips the row.
                                    if (queue6Crews != 0 && queue2Qty != 0)
                                        dictionary[capacity.Key] += sched.Value.Total/(queue2Qty/queue6Crews);
                                }
                            }
                            else
                            {
                                // For a single material there are three cases: the manual per-job
                                // total under crews-available with ManuallyEnter, the crew
                                // conversion under crews-available otherwise, and the raw job
                                // quantity under QtyAvailable.
                                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                                    Model.Flags.CapacityType.CrewsAvailable && Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
                                {
                                    if (dictQueue1.TryGetValue(
                                        capacity.Key + "|" + sched.Value.MaterialType, out queue1))
                                        dictionary[capacity.Key] += queue1.Total;
                                }
                                else if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                                    Model.Flags.CapacityType.CrewsAvailable)
                                {
                                    if (queue6Crews != 0 && queue2Qty != 0)
                                        dictionary[capacity.Key] += sched.Value.Total/(queue2Qty/queue6Crews);
                                }
                                else
                                    dictionary[capacity.Key] += sched.Value.Total;
                            }
                        }

                        // Rows of other materials count toward a single requested material only
                        // through cross-material figures. This happens only when CalculateCapacity
                        // is Automatic and a cross quantity exists for that weekday.
                        if (sched.Value.MaterialType != inMaterialType && inMaterialType != "ALL")
                        {
                            if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == Zenlavo.Model.Flags.CalculateCapacity.Automatic && queue5Qty != 0)
                            {
                                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                                    Model.Flags.CapacityType.CrewsAvailable)
                                {
                                    if (queue6Crews != 0 && queue2Qty != 0 && queue6QtyM != 0 )
                                    {
                                        // Under ManuallyEnter, the per-job total is scaled by
                                        // cross quantity over the requested material's daily
                                        // quantity. Otherwise the job becomes a crew share.
                                        // Example: job 100, cross 20, 4 crews and daily 200 gives
                                        // 100 * 20 * (4 / 200) / 200 = 0.2.
                                        if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
                                        {
                                            if (dictQueue1.TryGetValue(
                                            capacity.Key + "|" + sched.Value.MaterialType, out queue1)) dictionary[capacity.Key] += queue1.Total * (queue5Qty / queue6QtyM);
                                        }
                                        else
                                            dictionary[capacity.Key] += sched.Value.Total * queue5Qty * (queue6Crews / queue2Qty) / queue2Qty;
                                    }
                                }
                                else
                                {
                                    // Quantity mode adds the job's share of the daily quantity
                                    // times the cross quantity. Example: job 100 on a daily 200
                                    // with cross 20 adds 10. The requested material's crew count
                                    // and the average material count serve here only as
                                    // conditions.
                                    if (queue6Crews != 0 && queue2Qty != 0 && queue6QtyM != 0 && queue6CrewsM != 0 && queue5Materials != 0)
                                        dictionary[capacity.Key] += (sched.Value.Total / queue2Qty) * queue5Qty;
                                }
                            }
                        }
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Returns, for every date in the range, how much capacity is off, in crew counts for "ALL"
        /// or crews-available and in daily-limit amounts for a single material under QtyAvailable.
        /// On days the depot is open, it is a sum over crews that are off on a day they would
        /// normally work.
        /// </summary>
        public static Dictionary<Date, double> CalculateCrewsOff(string inDepotName, ValueRange<Date> inDateRange,
            string inMaterialType = "ALL")
        {
            Dictionary<Date, double> dictionary = new Dictionary<Date, double>();

            Dictionary<Date, bool> offDays = null;
            Dictionary<Date, List<CrewsOffQueue>> crewOff = null;
            XDPTCAP dep = null;

            // Only a null range is defaulted here; GetByDepot has already filled in missing bounds
            // before it calls this.
            if (inDateRange == null)
            {
                Date from = new Date();
                Date to = new Date(from).AddDays(27);
                inDateRange = new ValueRange<Date>(from, to);
            }

            //OFF DAYS
            offDays = XCRWOFF.GetDepotOffDays(inDepotName, inDateRange);

            // Seeds a zero for every date from From to To inclusive, so the result has exactly one
            // entry per day even when nothing is off.
            var workingDate = new Date(inDateRange.From);
            while (workingDate <= inDateRange.To)
            {
                dictionary.Add(new Date(workingDate), 0);
                workingDate.AddDays(1);
            }

            //DEPOT CAPACITY  
            dep = XDPTCAP.Get(inDepotName, inMaterialType);

            // Values are overwritten while iterating, so the loop walks a ToList snapshot.
            foreach (var capacity in dictionary.ToList())
            {
                //DayOff or it's Material "ALL" doesn't equal count crews.
                if (offDays != null && offDays.ContainsKey(capacity.Key))
                {
                    // When the whole depot is off, the full weekday capacity is marked as off.
                    // This is counted in crews for "ALL" by quantity, and in the daily limit
                    // otherwise. Without the depot row dep the day stays at zero.
                    if (dep == null)
                        dictionary[capacity.Key] = 0;
                    else if (inMaterialType == "ALL" && Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Model.Flags.CapacityType.QtyAvailable)
                    {
                        var totalCrews = dep.GetTotalCrews();
                        dictionary[capacity.Key] = totalCrews[ScheduleProCapacity.GetDayofWeek(capacity.Key) - 1];
                    }
                    else
                    {
                        var dailyLimits = dep.GetDailyLimits();
                        dictionary[capacity.Key] = dailyLimits[ScheduleProCapacity.GetDayofWeek(capacity.Key) - 1];
                    }
                }
                else
                {
                    // Crew days off are loaded on first need, so a range where the depot is off
                    // every day never queries them.
                    if (crewOff == null)
                        crewOff = CrewsOffQueue.GetDictionary(inDepotName, inMaterialType, inDateRange);

                    if (crewOff.ContainsKey(capacity.Key))
                    {
                        foreach (var crewoff in crewOff[capacity.Key])
                        {
                            // A crew off on a weekday it does not work, where its WorkDays entry
                            // is not 1, takes nothing away.
                            if (crewoff.WorkDays[ScheduleProCapacity.GetDayofWeek(crewoff.OffDate) - 1] == 1)
                            {
                                if (inMaterialType == "ALL")
                                {
                                    dictionary[capacity.Key] += 1;
                                }
                                else
                                {
                                    // For a single material, only crews with a positive limit for
                                    // it count: each adds one crew under CrewsAvailable, or its
                                    // daily limit under QtyAvailable. Example: two such crews with
                                    // limits 30 and 20 add 50 in quantity mode and 2 in crew mode.
                                    if (crewoff.DailyLimit > 0)
                                    {
                                        if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                                            Model.Flags.CapacityType.CrewsAvailable)
                                            dictionary[capacity.Key] += 1;
                                        else
                                            dictionary[capacity.Key] += crewoff.DailyLimit;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Reduces each CapacityAll entry to its Total under the same date key; the queue-three and
        /// queue-four helpers below do the same for their sources, with a material filter.
        /// </summary>
        private static Dictionary<Date, double> GetCapacityAll(string inDepotName, ValueRange<Date> inDateRange)
        {
            var dictionary = new Dictionary<Date, double>();

            var all = CapacityAll.GetDictionary(inDepotName, inDateRange);

            foreach (var one in all)
            {
                dictionary.Add(one.Key, one.Value.Total);
            }


            return dictionary;
        }

        private static Dictionary<Date, double> GetCapacityQueueThree(string inDepotName, ValueRange<Date> inDateRange,
            string inMaterialType)
        {
            var dictionary = new Dictionary<Date, double>();

            var queue3 = CapacityQueueThree.GetDictionary(inDepotName, inDateRange, inMaterialType);

            foreach (var one in queue3)
            {
                dictionary.Add(one.Key, one.Value.Total);
            }


            return dictionary;
        }

        private static Dictionary<Date, double> GetCapacityQueueFour(string inDepotName, ValueRange<Date> inDateRange,
            string inMaterialType)
        {
            var dictionary = new Dictionary<Date, double>();

            var queue4 = CapacityQueueFour.GetDictionary(inDepotName, inDateRange, inMaterialType);

            foreach (var one in queue4)
            {
                dictionary.Add(one.Key, one.Value.Total);
            }
            
            return dictionary;
        }

        /// <summary>
        /// Recomputes and saves each capacity row of a depot for the seven weekdays: total crews,
        /// daily crews and quantity, and in Automatic mode the daily limit, all scaled by that
        /// weekday's adjust percentage. When inCalcCrossCapacity is true, it also refreshes the
        /// cross-material rows. Each Save result is appended to the one response, and later saves
        /// run whatever earlier results were.
        /// </summary>
        public static OperationResponseList SetDepotCapacity(ScheduleProDepot inDepot, bool inCalcCrossCapacity = true)
        {

            var response = new OperationResponseList(ModelOperation.Update, true, inDepot);

            // Per-weekday work arrays indexed 0 to 6. They are reused for every capacity row and
            // reset at the start of each weekday.
            double[] calcTot = new double[7];
            double[] dailyqty = new double[7];

            int[] dailycrews = new int[7];
            int[] totalcrews = new int[7];

            double[] crossqty = new double[7];
            int[] crosscrews = new int[7];
            double[] crossaverage = new double[7];

            //GET DAILY LIMITS
            var dictLimits = DepotTotalCrews.GetDictionary(inDepot.DepotName);
            var dictDaily = DepotDailyLimit.GetDictionary(inDepot.DepotName);
            Dictionary<string, DepotCrossLimit> dictCrossLimits = null;
            Dictionary<string, DepotCrossCount> dictCrossCounts = null;

            DepotTotalCrews countLimits = null;
            DepotDailyLimit daily = null;
            DepotCrossLimit crossLimits = null;
            DepotCrossCount crossCounts = null;

            foreach (XDPTCAP capacity in inDepot.Capacities)
            {
                for (int i = 0; i < 7; i++)
                {
                    bool crewsCounted = false;

                    calcTot[i] = 0;
                    dailyqty[i] = 0;
                    dailycrews[i] = 0;
                    totalcrews[i] = 0;

                    countLimits = null;
                    // The lookup tables here are keyed with the 0-based weekday index i.
                    if (dictLimits.TryGetValue(inDepot.DepotName + "|" + i, out countLimits))
                    {
                        totalcrews[i] = countLimits.TotalCrews;
                    }

                    // For "ALL" under CrewsAvailable with Automatic calculation, the limit is a
                    // live count from the database. It counts distinct active crews (Status 0) in
                    // the depot that work this weekday and have a positive daily limit for some
                    // material; the column WorkDays1 to WorkDays7 comes from i + 1.
                    if (capacity.MaterialType == "ALL")
                    {
                        if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Model.Flags.CapacityType.CrewsAvailable)
                        {
                            if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity ==
                                CalculateCapacity.Automatic)
                            {
                                using (SqlCommand command = Database.DbLogon.SqlCommand)
                                {
                                    command.CommandText =
                                        @"Select Count(Distinct B.CrewName) From XCRWCAP B With (NoLock) Inner Join XCREW A With (NoLock) On A.CrewName = B.CrewName Where A.DepotName = @DepotName And A.Status = 0 And A.WorkDays" + (i + 1).ToString() + @" = 1 And B.DailyLimit > 0 "
                                        ;
                                    SqlHelper.AddWithValue(command, @"@DepotName", inDepot.DepotName);
                                    calcTot[i] = SqlHelper.ExecuteScalar<double>(command);
                                    crewsCounted = true;
                                }
                            }
                        }
                    }

                    daily = null;
                    // When crews were counted from the database, the stored limits are skipped, so
                    // daily quantity and crew count stay zero for that weekday. Otherwise the
                    // limit is the stored quantity under QtyAvailable or the stored crew count
                    // under CrewsAvailable.
                    if (!crewsCounted && dictDaily.TryGetValue(inDepot.DepotName + "|" + capacity.MaterialType + "|" + i, out daily))
                    {
                        dailyqty[i] = daily.DailyLimit;
                        dailycrews[i] = daily.CrewCount;

                        if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType ==
                            Model.Flags.CapacityType.QtyAvailable)
                            calcTot[i] = daily.DailyLimit;
                        else
                            calcTot[i] = daily.CrewCount;
                    }

                    //CAPACITY ADJUST
                    calcTot[i] = calcTot[i] * (GetCapacityAdjustAmount(i) / 100.0);
                    // Each figure is scaled by the weekday's adjust percentage, and the int cast
                    // truncates crew counts. Example: at 80 percent a limit of 10 becomes 8, 5
                    // crews become 4, and 3 crews become 2 because 2.4 is truncated.
                    dailyqty[i] = dailyqty[i] * (GetCapacityAdjustAmount(i) / 100.0);
                    dailycrews[i] = (int)(dailycrews[i] * (GetCapacityAdjustAmount(i) / 100.0));
                    totalcrews[i] = (int)(totalcrews[i] * (GetCapacityAdjustAmount(i) / 100.0));

                    // A negative adjust percentage would make the figures negative, so they are
                    // raised to zero.
                    if (calcTot[i] < 0) calcTot[i] = 0;
                    if (dailyqty[i] < 0) dailyqty[i] = 0;
                    if (dailycrews[i] < 0) dailycrews[i] = 0;
                    if (totalcrews[i] < 0) totalcrews[i] = 0;
                }

                // The daily limit is written only in Automatic mode, so Manual mode keeps the
                // limit already on the row. Crews, quantity and total crews are always
                // overwritten.
                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == CalculateCapacity.Automatic)
                {
                    capacity.SetDailyLimits(calcTot);
                }

                capacity.SetDailyCrews(dailycrews);
                capacity.SetDailyQty(dailyqty);
                capacity.SetTotalCrews(totalcrews);

                response.AddResults(capacity.Save(false));

                //SAVE CROSS MATERIAL LIMIT
                if (inCalcCrossCapacity)
                {
                    // The cross tables are loaded once per call, on the first capacity row that
                    // reaches this point.
                    if (dictCrossLimits == null || dictCrossCounts == null)
                    {
                        dictCrossLimits = DepotCrossLimit.GetDictionary(inDepot.DepotName);
                        dictCrossCounts = DepotCrossCount.GetDictionary(inDepot.DepotName);
                    }

                    // One cross row for each other material paired with this row's material. Its
                    // weekday arrays come from the cross limit and count tables and are not scaled
                    // by the adjust percentage.
                    foreach (XDPTCAP2 crossLimit in XDPTCAP2.Get(inDepot.DepotName, capacity.MaterialType))
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            crossqty[i] = 0;
                            crosscrews[i] = 0;
                            crossaverage[i] = 0;

                            crossLimits = null;
                            crossCounts = null;

                            if (dictCrossLimits.TryGetValue(
                                inDepot.DepotName + "|" + capacity.MaterialType + "|" + crossLimit.CrossMaterialType + "|" + i,
                                out crossLimits))
                            {
                                crossqty[i] = crossLimits.DailyLimit;
                                crosscrews[i] = crossLimits.CrewCount;
                            }

                            if (dictCrossCounts.TryGetValue(
                                inDepot.DepotName + "|" + capacity.MaterialType + "|" + crossLimit.CrossMaterialType + "|" + i,
                                out crossCounts))
                            {
                                // The average is the stored count divided by cross crews, or 0
                                // when there are no crews. Example: a count of 6 over 3 crews
                                // gives 2.
                                crossaverage[i] = crossCounts.Count;
                                if (crosscrews[i] == 0)
                                    crossaverage[i] = 0;
                                else
                                    crossaverage[i] /= crosscrews[i];
                            }
                        }

                        crossLimit.SetCrossDailyQty(crossqty);
                        crossLimit.SetCrossCrews(crosscrews);
                        crossLimit.SetAvgNumOfMaterials(crossaverage);

                        response.AddResults(crossLimit.Save(false));
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Maps a 0-based weekday index to the settings CapacityAdjust1 to CapacityAdjust7. An
        /// unset setting, or an index outside 0 to 6, gives 100, which leaves values unchanged.
        /// </summary>
        public static int GetCapacityAdjustAmount(int inDayofWeek)
        {
            int adj = 100;

            switch (inDayofWeek)
            {
                case 0:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust1 ?? 100;
                    break;
                case 1:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust2 ?? 100;
                    break;
                case 2:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust3 ?? 100;
                    break;
                case 3:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust4 ?? 100;
                    break;
                case 4:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust5 ?? 100;
                    break;
                case 5:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust6 ?? 100;
                    break;
                case 6:
                    adj = Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityAdjust7 ?? 100;
                    break;
            }

            return adj;
        }

        /// <summary>
        /// Returns a weekday number from 1 to 7, computed as ToClarionInt() modulo 7 plus 1;
        /// callers subtract 1 to index the seven-element weekday arrays. A null date gives 0.
        /// </summary>
        public static int GetDayofWeek(Date inDate)
        {
            int val = 0;
            if (inDate != null)
                val = (inDate.ToClarionInt()%7) + 1;

            return val;
        }
    }
}
