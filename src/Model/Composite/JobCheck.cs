/*
 * Checks a scheduled installation job against a set of configurable scheduling rules and returns
 * the violations still open, each with a severity and a message. CheckJob drives the work. It
 * seeds a dictionary with the checks already on the job, then runs each rule. For a rule that
 * fires, it keeps the seeded check, drops it when OverrideAllowed permits the user's override, or
 * adds a new one. The other static methods each answer one question for CheckJob by querying job
 * detail and capacity data: crew time overlap, crew overbooking by material, and depot overbooking
 * per line or across all material. Every severity and on/off switch is read from
 * DbLogon.SystemConfiguration.ScheduleProSettings, so the same job can give different results
 * under different settings.
 */
using Zenlavo.Database;
using Zenlavo.Model.BusinessLogic.SchedulePro;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// A single rule result: which rule fired, how strongly it blocks, the text to show, and the
    /// user's answer to it. CheckJob both reads these from the job's JobChecks and returns them.
    /// </summary>
    public class JobCheck
    {
        /// <summary>
        /// Key of the rule. CheckJob keeps at most one check per type, so two rules that share a
        /// type, such as the two crew-inactive tests, produce a single entry.
        /// </summary>
        public JobCheckType JobCheckType { get; set; }
        /// <summary>
        /// For most rules this is the severity from the settings. OverrideAllowed treats Warning as
        /// always overridable and Restrict as overridable only when the global MessageOverride
        /// setting is true.
        /// </summary>
        public MessageValue RestrictLevel { get; set; }
        /// <summary>
        /// Built once, when the check is first added. A seeded check that is kept is not rebuilt,
        /// so its message stays as it arrived.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Null means not answered yet. CheckJob counts only true as an override; false is handled
        /// like null and the check is kept.
        /// </summary>
        public bool? Override { get; set; }

        /// <summary>
        /// Starts as an empty, unanswered check; CheckJob fills in the fields after construction.
        /// </summary>
        public JobCheck()
        {
            JobCheckType = JobCheckType.Unknown;
            RestrictLevel = MessageValue.NoMessage;
            Message = "";
            Override = null;
        }

        public JobCheck(JobCheckType inCheckType, MessageValue inRestrictLevel, string inMessage, bool? inOverride = null)
        {
            JobCheckType = inCheckType;
            RestrictLevel = inRestrictLevel;
            Message = inMessage;
            // When inOverride is null the property keeps its default of null, so the check counts
            // as unanswered, the same as with the parameterless constructor.
            if (inOverride != null)
            {
                Override = inOverride;
            }
        }

        /// <summary>
        /// Runs every scheduling rule against the job and returns the checks still open. Checks
        /// passed in on the job are seeded first so an answer the user already gave survives a
        /// re-check. A rule that still fires and was overridden, where settings allow that
        /// override, is dropped from the result; one not yet answered is kept unchanged rather than
        /// rebuilt. A rule that no longer fires adds nothing, and a seeded check for it is left
        /// out of the result. The crew rules run only when a crew name is given.
        /// </summary>
        public static List<JobCheck> CheckJob(ScheduleProJob inJob)
        {
            // The result list, filled only at the end from the dictionary.
            List<JobCheck> jobChecks = new List<JobCheck>();
            // Working set of checks keyed by rule type. It starts with the job's seeded checks,
            // and each rule adds, keeps or removes its own entry.
            Dictionary<JobCheckType, JobCheck> jobCheckDict = new Dictionary<JobCheckType, JobCheck>();
            // Records every rule that fired on this run. The final filter keeps only dictionary
            // entries whose type is in this set, and that is how seeded checks for rules that no
            // longer fire are dropped.
            HashSet<JobCheckType> firedChecks = new HashSet<JobCheckType>();
            // Stays null when the job has no crew name. The depot check later tests for null so it
            // can skip comparing the crew's depot.
            ScheduleProCrew scheduleProCrew = null;

            // Add any existing checks so overrides already given are kept
            if (inJob.JobChecks != null)
            {
                foreach (JobCheck check in inJob.JobChecks)
                {
                    // Dictionary.Add throws ArgumentException if the job carries two checks of the
                    // same type, so seeded checks must be unique by JobCheckType.
                    jobCheckDict.Add(check.JobCheckType, check);
                }
            }

            // Check Track 1
            if (string.IsNullOrWhiteSpace(inJob.Track1Description) && ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track1Required) != MessageValue.NoMessage)
            {
                // Every rule below uses the same pattern. Mark the type as fired. If a seeded
                // check exists, remove it when it is overridden and allowed, otherwise leave it
                // unchanged. If none exists, build a new check.
                firedChecks.Add(JobCheckType.Track1NoSelection);
                if (jobCheckDict.ContainsKey(JobCheckType.Track1NoSelection))
                {
                    // Whether an override is allowed is judged under the current settings. If the
                    // setting has moved from Warning to Restrict with MessageOverride not true,
                    // the same stored answer no longer clears the check and it is returned again.
                    if (jobCheckDict[JobCheckType.Track1NoSelection].Override == true && OverrideAllowed(JobCheckType.Track1NoSelection))
                    {
                        jobCheckDict.Remove(JobCheckType.Track1NoSelection);
                    }
                }
                else
                {
                    JobCheck check = new JobCheck();
                    check.JobCheckType = JobCheckType.Track1NoSelection;
                    // The Track1Required setting goes through ScheduleProSettingsEnums.Get here,
                    // the same conversion used in the condition above and in OverrideAllowed.
                    check.RestrictLevel = ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track1Required);
                    // The track label comes from the settings, so the message names the track as
                    // it is configured.
                    check.Message = "NO SELECTION HAS BEEN MADE FOR " + DbLogon.SystemConfiguration.ScheduleProSettings.Track1Description;
                    jobCheckDict.Add(JobCheckType.Track1NoSelection, check);
                }
            }

            // Check Track 2
            if (string.IsNullOrWhiteSpace(inJob.Track2Description) && ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track2Required) != MessageValue.NoMessage)
            {
                // Same flow as track 1, using the Track2 setting and label.
                firedChecks.Add(JobCheckType.Track2NoSelection);
                if (jobCheckDict.ContainsKey(JobCheckType.Track2NoSelection))
                {
                    if (jobCheckDict[JobCheckType.Track2NoSelection].Override == true && OverrideAllowed(JobCheckType.Track2NoSelection))
                    {
                        jobCheckDict.Remove(JobCheckType.Track2NoSelection);
                    }
                }
                else
                {
                    JobCheck check = new JobCheck();
                    check.JobCheckType = JobCheckType.Track2NoSelection;
                    check.RestrictLevel = ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track2Required);
                    check.Message = "NO SELECTION HAS BEEN MADE FOR " + DbLogon.SystemConfiguration.ScheduleProSettings.Track2Description;
                    jobCheckDict.Add(JobCheckType.Track2NoSelection, check);
                }
            }

            // Check Crew
            if (string.IsNullOrWhiteSpace(inJob.CrewName))
            {
                // The crew-required rule is skipped only for a job that is both LoadedFromOE and
                // IsInsert. Any other job without a crew is checked when the setting is on. For
                // example, LoadedFromOE true with IsInsert false still runs the rule.
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CrewRequired != MessageValue.NoMessage && (!inJob.LoadedFromOE || !inJob.IsInsert))
                {
                    firedChecks.Add(JobCheckType.CrewRequired);
                    if (jobCheckDict.ContainsKey(JobCheckType.CrewRequired))
                    {
                        if (jobCheckDict[JobCheckType.CrewRequired].Override == true && OverrideAllowed(JobCheckType.CrewRequired))
                        {
                            jobCheckDict.Remove(JobCheckType.CrewRequired);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.CrewRequired;
                        // The severity is the CrewRequired setting itself, so a Warning setting
                        // gives a Warning check.
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.CrewRequired;
                        check.Message = "A CREW HAS NOT BEEN SELECTED";
                        jobCheckDict.Add(JobCheckType.CrewRequired, check);
                    }
                }
            }
            else
            {
                // Load Crew Info
                scheduleProCrew = ScheduleProCrew.Get(inJob.CrewName, true, false, true, false);

                // See if Crew is Off
                if (scheduleProCrew.CrewOffDays.Count > 0)
                {
                    // Off days are scanned only when the work-on-day message is on. The range test
                    // is inclusive at both ends, covering the job's start and complete dates.
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay != MessageValue.NoMessage)
                    {
                        foreach (XCRWOFF off in scheduleProCrew.CrewOffDays)
                        {
                            if (off.OffDate >= inJob.ScheduledStartDate && off.OffDate <= inJob.ScheduledCompleteDate)
                            {
                                // The first off day in range decides the result. An entry under
                                // this crew's name fires CrewOff, and an entry under any other
                                // crew name fires AllCrewsOff.
                                if (off.CrewName == inJob.CrewName)
                                {
                                    firedChecks.Add(JobCheckType.CrewOff);
                                    if (jobCheckDict.ContainsKey(JobCheckType.CrewOff))
                                    {
                                        if (jobCheckDict[JobCheckType.CrewOff].Override == true && OverrideAllowed(JobCheckType.CrewOff))
                                        {
                                            jobCheckDict.Remove(JobCheckType.CrewOff);
                                        }
                                    }
                                    else
                                    {
                                        JobCheck check = new JobCheck();
                                        check.JobCheckType = JobCheckType.CrewOff;
                                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay;
                                        check.Message = "THE SELECTED CREW DOES NOT WORK ON ONE OF THE SCHEDULED DAYS";
                                        jobCheckDict.Add(JobCheckType.CrewOff, check);
                                    }
                                }
                                else
                                {
                                    firedChecks.Add(JobCheckType.AllCrewsOff);
                                    if (jobCheckDict.ContainsKey(JobCheckType.AllCrewsOff))
                                    {
                                        if (jobCheckDict[JobCheckType.AllCrewsOff].Override == true && OverrideAllowed(JobCheckType.AllCrewsOff))
                                        {
                                            jobCheckDict.Remove(JobCheckType.AllCrewsOff);
                                        }
                                    }
                                    else
                                    {
                                        JobCheck check = new JobCheck();
                                        check.JobCheckType = JobCheckType.AllCrewsOff;
                                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay;
                                        check.Message = "ALL CREWS ARE OFF FOR ONE OF THE SCHEDULED DAYS";
                                        jobCheckDict.Add(JobCheckType.AllCrewsOff, check);
                                    }
                                }
                                // Leaves the off-day loop after the first in-range day, whichever
                                // of the two rules it fired, so later off days are never looked
                                // at.
                                break;
                            }
                        }
                    }
                }

                // Check inactive
                if (scheduleProCrew.Status)
                {
                    // A true Status fires CrewNotActive at a fixed Warning level, and no setting
                    // turns this rule off.
                    firedChecks.Add(JobCheckType.CrewNotActive);
                    if (jobCheckDict.ContainsKey(JobCheckType.CrewNotActive))
                    {
                        if (jobCheckDict[JobCheckType.CrewNotActive].Override == true && OverrideAllowed(JobCheckType.CrewNotActive))
                        {
                            jobCheckDict.Remove(JobCheckType.CrewNotActive);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.CrewNotActive;
                        check.RestrictLevel = MessageValue.Warning;
                        check.Message = "THIS CREW IS NO LONGER ACTIVE";
                        jobCheckDict.Add(JobCheckType.CrewNotActive, check);
                    }
                }

                // See if non-supplier crew is inactive in HR
                if (scheduleProCrew.Supplier == 0 && !scheduleProCrew.Status)
                {
                    // Only crews with Supplier equal to 0 are looked up in personnel, by
                    // PerSeqNum. When no personnel record comes back, nothing fires.
                    Personnel hrCrewMember = Personnel.Get(scheduleProCrew.PerSeqNum);

                    if (hrCrewMember != null)
                    {
                        // Any one false flag is enough: not active, hidden from installers, or
                        // hidden from the scheduler.
                        if (!hrCrewMember.Active || !hrCrewMember.ShowInstaller || !hrCrewMember.ShowScheduler)
                        {
                            // This shares the CrewNotActive key with the status check above and
                            // runs only when that check did not fire.
                            firedChecks.Add(JobCheckType.CrewNotActive);
                            if (jobCheckDict.ContainsKey(JobCheckType.CrewNotActive))
                            {
                                if (jobCheckDict[JobCheckType.CrewNotActive].Override == true && OverrideAllowed(JobCheckType.CrewNotActive))
                                {
                                    jobCheckDict.Remove(JobCheckType.CrewNotActive);
                                }
                            }
                            else
                            {
                                JobCheck check = new JobCheck();
                                check.JobCheckType = JobCheckType.CrewNotActive;
                                check.RestrictLevel = MessageValue.Warning;
                                check.Message = "THIS CREW IS NO LONGER ACTIVE IN HUMAN RESOURCES";
                                jobCheckDict.Add(JobCheckType.CrewNotActive, check);
                            }
                        }
                    }
                }


                // Check max jobs
                if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageJobsPerDay != MessageValue.NoMessage && DbLogon.SystemConfiguration.ScheduleProSettings.JobsPerDay != null)
                {
                    // Runs only when the message is on and JobsPerDay has a value.
                    bool jobsPerDayExceeded = false;

                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Grouping by install date returns one count of distinct jobs per day, and
                        // each count is compared with JobsPerDay. Any single day above the limit
                        // sets the flag.
                        cmd.CommandText = "Select Count(Distinct [JobID]) from XJOBDTL Where [CrewName] = @CrewName AND [ScheduledInstallDate] >= @StartDate And [ScheduledInstallDate] <= @EndDate Group By [ScheduledInstallDate]";
                        // The query has no JobID filter, so rows this job has already stored count
                        // toward each day's total.
                        SqlHelper.AddWithValue(cmd, "@CrewName", scheduleProCrew.CrewName);
                        SqlHelper.AddWithValue(cmd, "@StartDate", inJob.ScheduledStartDate.ToString());
                        SqlHelper.AddWithValue(cmd, "@EndDate", inJob.ScheduledCompleteDate.ToString());

                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Only a count strictly above the limit fires the rule. For
                                // example, with JobsPerDay 3 a day with 3 distinct jobs passes and
                                // a day with 4 fires. Days with no rows for the crew are never
                                // returned, so they never fire.
                                if (reader.GetInt32(0) > DbLogon.SystemConfiguration.ScheduleProSettings.JobsPerDay)
                                {
                                    jobsPerDayExceeded = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (jobsPerDayExceeded)
                    {
                        firedChecks.Add(JobCheckType.CrewMaxJobs);
                        if (jobCheckDict.ContainsKey(JobCheckType.CrewMaxJobs))
                        {
                            if (jobCheckDict[JobCheckType.CrewMaxJobs].Override == true && OverrideAllowed(JobCheckType.CrewMaxJobs))
                            {
                                jobCheckDict.Remove(JobCheckType.CrewMaxJobs);
                            }
                        }
                        else
                        {
                            JobCheck check = new JobCheck();
                            check.JobCheckType = JobCheckType.CrewMaxJobs;
                            check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageJobsPerDay;
                            check.Message = "THE SELECTED CREW HAS ALREADY BEEN SCHEDULED THE MAXIMUM NUMBER OF JOBS FOR ONE OF THE SCHEDULED DAYS";
                            jobCheckDict.Add(JobCheckType.CrewMaxJobs, check);
                        }
                    }
                }

                // Crew Install Type
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CrewMaterialType != MessageValue.NoMessage)
                {
                    bool invalidInstallType = false;

                    // Compares every job line with every crew capacity row. A row with the line's
                    // material type and a DailyLimit of 0 marks that material as one the crew does
                    // not install. A material type with no capacity row at all does not fire this
                    // rule.
                    foreach (ScheduleProLine line in inJob.JobLines)
                    {
                        foreach (XCRWCAP crewCapacity in scheduleProCrew.CrewCapacities)
                        {
                            if (crewCapacity.MaterialType == line.MaterialType && crewCapacity.DailyLimit == 0)
                            {
                                invalidInstallType = true;
                                break;
                            }
                        }

                        // Passes the inner break outward, so the scan ends at the first bad line.
                        if (invalidInstallType)
                        {
                            break;
                        }
                    }

                    if (invalidInstallType)
                    {
                        firedChecks.Add(JobCheckType.InvalidJobTypeForCrew);
                        if (jobCheckDict.ContainsKey(JobCheckType.InvalidJobTypeForCrew))
                        {
                            if (jobCheckDict[JobCheckType.InvalidJobTypeForCrew].Override == true && OverrideAllowed(JobCheckType.InvalidJobTypeForCrew))
                            {
                                jobCheckDict.Remove(JobCheckType.InvalidJobTypeForCrew);
                            }
                        }
                        else
                        {
                            JobCheck check = new JobCheck();
                            check.JobCheckType = JobCheckType.InvalidJobTypeForCrew;
                            check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.CrewMaterialType;
                            check.Message = "THE SELECTED CREW DOES NOT INSTALL ALL OF THE MATERIAL TYPES FOR THIS JOB.";
                            jobCheckDict.Add(JobCheckType.InvalidJobTypeForCrew, check);
                        }
                    }
                }

                // Crew Overbooked
                if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageOverbooked != MessageValue.NoMessage)
                {
                    // IsCrewOverbooked works from inJob.CrewName and the job's own lines, not from
                    // the crew object loaded above.
                    if (IsCrewOverbooked(inJob))
                    {
                        firedChecks.Add(JobCheckType.CrewOverbooked);
                        if (jobCheckDict.ContainsKey(JobCheckType.CrewOverbooked))
                        {
                            if (jobCheckDict[JobCheckType.CrewOverbooked].Override == true && OverrideAllowed(JobCheckType.CrewOverbooked))
                            {
                                jobCheckDict.Remove(JobCheckType.CrewOverbooked);
                            }
                        }
                        else
                        {
                            JobCheck check = new JobCheck();
                            check.JobCheckType = JobCheckType.CrewOverbooked;
                            check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageOverbooked;
                            check.Message = "THE SELECTED CREW WILL BE OVERBOOKED FOR ONE OF THE SCHEDULED DAYS";
                            jobCheckDict.Add(JobCheckType.CrewOverbooked, check);
                        }
                    }
                }

                // Crew Time Conflict
                if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageTimeConflict != MessageValue.NoMessage)
                {
                    bool hasConflict = false;

                    // Each line is tested with its own CrewName, date and times, while inJob.JobID
                    // is passed so the job's stored rows are left out of the overlap count. The
                    // first conflicting line stops the scan.
                    foreach (ScheduleProLine line in inJob.JobLines)
                    {
                        if (IsCrewTimeConflict(line.CrewName, line.ScheduledInstallDate, line.ScheduledStartTime, line.ScheduledEndTime, inJob.JobID))
                        {
                            hasConflict = true;
                            break;
                        }
                    }

                    if (hasConflict)
                    {
                        firedChecks.Add(JobCheckType.CrewTimeConflict);
                        if (jobCheckDict.ContainsKey(JobCheckType.CrewTimeConflict))
                        {
                            if (jobCheckDict[JobCheckType.CrewTimeConflict].Override == true && OverrideAllowed(JobCheckType.CrewTimeConflict))
                            {
                                jobCheckDict.Remove(JobCheckType.CrewTimeConflict);
                            }
                        }
                        else
                        {
                            JobCheck check = new JobCheck();
                            check.JobCheckType = JobCheckType.CrewTimeConflict;
                            check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageTimeConflict;
                            check.Message = "THERE IS A TIME CONFLICT FOR THIS CREW FOR ONE OF THE SCHEDULED DAYS";
                            jobCheckDict.Add(JobCheckType.CrewTimeConflict, check);
                        }
                    }
                }
            }

            // Check Correct Depot
            if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotCheck != MessageValue.NoMessage)
            {
                bool isInvalidDepot = false;
                // Item1 and Item2 are the two depot names that the job's or the crew's depot must
                // match.
                Tuple<string, string> depots = XDPTSTO.GetDepots(inJob.Store);

                // With no depot on the job, the crew's depot is checked against the store's
                // primary and secondary depots. With no crew either, or no depot row for the store,
                // nothing can be compared and the depot passes.
                if (string.IsNullOrWhiteSpace(inJob.DepotName))
                {
                    if (scheduleProCrew != null && depots != null && scheduleProCrew.DepotName != depots.Item1 && scheduleProCrew.DepotName != depots.Item2)
                    {
                        isInvalidDepot = true;
                    }
                }
                else
                {
                    // When the job names a depot, only that depot is compared and the crew's depot
                    // is ignored. For example, with store depots (A, B), job depot C fires the
                    // rule and job depot B passes.
                    if (depots != null && inJob.DepotName != depots.Item1 && inJob.DepotName != depots.Item2)
                    {
                        isInvalidDepot = true;
                    }
                }

                if (isInvalidDepot)
                {
                    firedChecks.Add(JobCheckType.InvalidDepotForStore);
                    if (jobCheckDict.ContainsKey(JobCheckType.InvalidDepotForStore))
                    {
                        if (jobCheckDict[JobCheckType.InvalidDepotForStore].Override == true && OverrideAllowed(JobCheckType.InvalidDepotForStore))
                        {
                            jobCheckDict.Remove(JobCheckType.InvalidDepotForStore);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.InvalidDepotForStore;
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotCheck;
                        check.Message = "THIS JOB IS NOT SCHEDULED TO THE PRIMARY OR SECONDARY DEPOT FOR THE ORDER STORE CODE";
                        jobCheckDict.Add(JobCheckType.InvalidDepotForStore, check);
                    }
                }
            }

            // Depot Overbooked Material
            if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked != MessageValue.NoMessage)
            {
                bool overbooked = false;

                // Lines are tested one at a time against the job's DepotName. The first line that
                // fires puts its material type and install date into the message.
                foreach (ScheduleProLine line in inJob.JobLines)
                {
                    if (IsDepotOverbooked(inJob.DepotName, line))
                    {
                        firedChecks.Add(JobCheckType.DepotOverbookedMaterial);
                        if (jobCheckDict.ContainsKey(JobCheckType.DepotOverbookedMaterial))
                        {
                            if (jobCheckDict[JobCheckType.DepotOverbookedMaterial].Override == true && OverrideAllowed(JobCheckType.DepotOverbookedMaterial))
                            {
                                jobCheckDict.Remove(JobCheckType.DepotOverbookedMaterial);
                            }
                        }
                        else
                        {
                            JobCheck check = new JobCheck();
                            check.JobCheckType = JobCheckType.DepotOverbookedMaterial;
                            check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked;
                            check.Message = "THE INSTALLATION DEPOT WILL BE OVERBOOKED FOR " + line.MaterialType + " ON " + line.ScheduledInstallDate.ToString();
                            jobCheckDict.Add(JobCheckType.DepotOverbookedMaterial, check);
                            // overbooked is set only when a new check is built. When a seeded
                            // check matched instead, the loop goes on to later lines, and the
                            // all-material test below can still run.
                            overbooked = true;
                        }
                    }

                    if (overbooked)
                    {
                        break;
                    }
                }

                // The all-material test runs only when the per-material test added no check, and
                // only under manual capacity calculation with crews-available capacity and
                // manually entered deductions per job.
                if (!overbooked)
                {
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == CalculateCapacity.Manual && DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == CapacityType.CrewsAvailable && DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob == CalculateCapDdctPerJobValue.ManuallyEnter)
                    {
                        string result = IsDepotOverbookedAll(inJob);

                        // An empty or whitespace result means no date was over. Otherwise the
                        // returned date text is put into the message.
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            firedChecks.Add(JobCheckType.DepotOverbookedAll);
                            if (jobCheckDict.ContainsKey(JobCheckType.DepotOverbookedAll))
                            {
                                if (jobCheckDict[JobCheckType.DepotOverbookedAll].Override == true && OverrideAllowed(JobCheckType.DepotOverbookedAll))
                                {
                                    jobCheckDict.Remove(JobCheckType.DepotOverbookedAll);
                                }
                            }
                            else
                            {
                                JobCheck check = new JobCheck();
                                check.JobCheckType = JobCheckType.DepotOverbookedAll;
                                check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked;
                                check.Message = "THE INSTALLATION DEPOT WILL BE OVERBOOKED ON " + result;
                                jobCheckDict.Add(JobCheckType.DepotOverbookedAll, check);
                            }
                        }
                    }
                }
            }

            // Start Date In Past
            if (DbLogon.SystemConfiguration.ScheduleProSettings.MessagePast != MessageValue.NoMessage)
            {
                // Only the start date is compared with the current date; the complete date plays
                // no part.
                if (inJob.ScheduledStartDate < Date.Now)
                {
                    firedChecks.Add(JobCheckType.ScheduledPast);
                    if (jobCheckDict.ContainsKey(JobCheckType.ScheduledPast))
                    {
                        if (jobCheckDict[JobCheckType.ScheduledPast].Override == true && OverrideAllowed(JobCheckType.ScheduledPast))
                        {
                            jobCheckDict.Remove(JobCheckType.ScheduledPast);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.ScheduledPast;
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessagePast;
                        // The wording depends on severity: a Restrict check states a refusal, and
                        // any other level asks the user to confirm.
                        check.Message = check.RestrictLevel == MessageValue.Restrict ? "A JOB CAN NOT BE SCHEDULED IN THE PAST" : "THE START DATE IS IN THE PAST.  ARE YOU SURE YOU WANT TO CONTINUE?";
                        jobCheckDict.Add(JobCheckType.ScheduledPast, check);
                    }
                }
            }

            // Salesperson Required
            if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageSalesperson != MessageValue.NoMessage)
            {
                if (string.IsNullOrWhiteSpace(inJob.Salesperson))
                {
                    firedChecks.Add(JobCheckType.SalespersonRequired);
                    if (jobCheckDict.ContainsKey(JobCheckType.SalespersonRequired))
                    {
                        if (jobCheckDict[JobCheckType.SalespersonRequired].Override == true && OverrideAllowed(JobCheckType.SalespersonRequired))
                        {
                            jobCheckDict.Remove(JobCheckType.SalespersonRequired);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.SalespersonRequired;
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageSalesperson;
                        // Same severity-based wording as the past-date rule.
                        check.Message = check.RestrictLevel == MessageValue.Restrict ? "A SALESPERSON IS REQUIRED" : "A SALESPERSON HAS NOT BEEN ENTERED.  ARE YOU SURE YOU WANT TO CONTINUE?";
                        jobCheckDict.Add(JobCheckType.SalespersonRequired, check);
                    }
                }
            }

            // Check Line Status & Promise Dates
            if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageLineStatus != MessageValue.NoMessage)
            {
                // Both flags lead to the one rule type InvalidLineStatus, each with its own
                // message. At most one of them is ever set, because testing of job lines stops
                // once either becomes true.
                bool invalidStatus = false;
                bool invalidPromiseDate = false;

                // Without an order number, no order lines are loaded and neither flag can be set.
                if (!string.IsNullOrWhiteSpace(inJob.OrderNumber))
                {
                    List<CustLine> lines = CustLine.Get(inJob.OrderNumber);

                    foreach(ScheduleProLine jobLine in inJob.JobLines)
                    {
                        // Once a flag is set, the remaining job lines are skipped.
                        if (!invalidStatus && !invalidPromiseDate) 
                        { 
                            foreach(CustLine line in lines)
                            {
                                // Job lines are matched to order lines by line number. A job line
                                // with no matching order line passes, and only the first matching
                                // order line is examined.
                                if(jobLine.LineNumber == line.Line_Num)
                                {
                                    // A service line passes both the status test and the purchase
                                    // order test.
                                    if (line.InventoryTypeFlag == InventoryType.Service)
                                    {
                                        // No promise date checking on service lines
                                        break;
                                    }
                                    else if ((line.StatusFlag == OrderLineStatus.None) || (line.StatusFlag == OrderLineStatus.GeneratePurchaseOrder))
                                    {
                                        // Statuses None and GeneratePurchaseOrder fail at once.
                                        // Any status other than these and OnOrder passes without a
                                        // purchase order lookup.
                                        invalidStatus = true;
                                        break;
                                    }
                                    else if (line.StatusFlag == OrderLineStatus.OnOrder)
                                    {
                                        // The purchase order number comes from the inventory
                                        // record. When that record is missing, poInfo stays null
                                        // and the line passes.
                                        Tuple<string, int> poInfo = null;

                                        if (line.InventoryTypeFlag == InventoryType.Roll)
                                        {
                                             // Roll lines look up roll inventory by Roll_Item_Num
                                             // alone; all other lines use item inventory with
                                             // ItemSeqNum as well.
                                             RollInventory rollInventory = RollInventory.Get(line.Roll_Item_Num);
                                           
                                            if (rollInventory != null)
                                            {
                                                poInfo = PurOrder.DeformatPurchaseOrderNumber(rollInventory.PONumber);
                                            }
                                        } else
                                        {
                                            ItemInventory itemInventory = ItemInventory.Get(line.Roll_Item_Num, line.ItemSeqNum);

                                            if (itemInventory != null)
                                            {
                                                poInfo = PurOrder.DeformatPurchaseOrderNumber(itemInventory.PONumber);
                                            }
                                        }

                                        if (poInfo != null)
                                        {
                                            // The deformatted parts are formatted again to build
                                            // the number used for the lookup.
                                            PurOrder po = PurOrder.Get(PurOrder.FormatPurchaseOrderNumber(poInfo.Item1, poInfo.Item2));

                                            // The line passes when no purchase order is found, or
                                            // when the promise date is not after the day before
                                            // the start and TakenBy is filled in. For example, a
                                            // start on the 10th gives a cutoff of the 9th. A
                                            // promise on the 9th with TakenBy filled passes; a
                                            // promise on the 10th, or an empty TakenBy, fails.
                                            if (po == null || (!(po.PromiseDate > inJob.ScheduledStartDate.AddDays(-1)) && !string.IsNullOrWhiteSpace(po.TakenBy)))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                invalidPromiseDate = true;
                                                break;
                                            }
                                        }
                                    }
                                    // Stops scanning order lines after the first one with this job
                                    // line's number, whatever its status.
                                    break;
                                }
                            }
                        }
                    }
                }

                if (invalidStatus)
                {
                    firedChecks.Add(JobCheckType.InvalidLineStatus);
                    if (jobCheckDict.ContainsKey(JobCheckType.InvalidLineStatus))
                    {
                        if (jobCheckDict[JobCheckType.InvalidLineStatus].Override == true && OverrideAllowed(JobCheckType.InvalidLineStatus))
                        {
                            jobCheckDict.Remove(JobCheckType.InvalidLineStatus);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.InvalidLineStatus;
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageLineStatus;
                        check.Message = "ONE OR MORE OF THE LINES HAS A STATUS OF NONE OR GENERATE PO";
                        jobCheckDict.Add(JobCheckType.InvalidLineStatus, check);
                    }
                }

                if (invalidPromiseDate)
                {
                    firedChecks.Add(JobCheckType.InvalidLineStatus);
                    if (jobCheckDict.ContainsKey(JobCheckType.InvalidLineStatus))
                    {
                        if (jobCheckDict[JobCheckType.InvalidLineStatus].Override == true && OverrideAllowed(JobCheckType.InvalidLineStatus))
                        {
                            jobCheckDict.Remove(JobCheckType.InvalidLineStatus);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.InvalidLineStatus;
                        check.RestrictLevel = (MessageValue)DbLogon.SystemConfiguration.ScheduleProSettings.MessageLineStatus;
                        check.Message = "ONE OR MORE OF THE LINES HAS NOT BEEN ORDERED OR HAS A PROMISE DATE PAST THE SCHEDULED START DATE";
                        jobCheckDict.Add(JobCheckType.InvalidLineStatus, check);
                    }
                }
            }

            // Don't allow scheduling of costed orders
            if (DbLogon.SystemConfiguration.ScheduleProSettings.AllowJobCosted == false && inJob.OrderType != ScheduleProOrderType.NoOrder)
            {
                // A claim order is looked up as a claim invoice and any other order type as the
                // original invoice; a NoOrder job never reaches this lookup.
                Header order = Header.Get(inJob.OrderNumber, (inJob.OrderType == ScheduleProOrderType.Claim ? InvoiceType.Claim : InvoiceType.OriginalInvoice));

                // A non-null Del_Date on the order header is what marks the order as costed here.
                // A missing header passes.
                if (order != null && order.Del_Date != null)
                {
                    firedChecks.Add(JobCheckType.OrderJobCosted);
                    if (jobCheckDict.ContainsKey(JobCheckType.OrderJobCosted))
                    {
                        if (jobCheckDict[JobCheckType.OrderJobCosted].Override == true && OverrideAllowed(JobCheckType.OrderJobCosted))
                        {
                            jobCheckDict.Remove(JobCheckType.OrderJobCosted);
                        }
                    }
                    else
                    {
                        JobCheck check = new JobCheck();
                        check.JobCheckType = JobCheckType.OrderJobCosted;
                        // The severity is fixed at Restrict whatever the settings say, and
                        // OverrideAllowed clears it only when MessageOverride is true.
                        check.RestrictLevel = MessageValue.Restrict;
                        check.Message = "THIS JOB CANNOT BE SCHEDULED BECAUSE IT HAS BEEN JOB COSTED";
                        jobCheckDict.Add(JobCheckType.OrderJobCosted, check);
                    }
                }
            }

            // Set List to Return
            foreach (KeyValuePair<JobCheckType, JobCheck> outCheck in jobCheckDict)
            {
                // A seeded check whose type did not fire on this run no longer applies, so it is
                // left out. A fired check that was overridden has already been removed from the
                // dictionary above.
                if (firedChecks.Contains(outCheck.Key))
                {
                    jobChecks.Add(outCheck.Value);
                }
            }

            return jobChecks;
        }

        /// <summary>
        /// Decides whether a user's override may clear a fired check of the given type under the
        /// current settings. For most types, a Warning setting is always overridable, a Restrict
        /// setting only when MessageOverride is true, and any other setting value is not. For
        /// example, MessagePast set to Restrict with MessageOverride null returns false.
        /// </summary>
        public static bool OverrideAllowed(JobCheckType inCheckType)
        {
            bool allowed = false;

            // Only an explicit true lets Restrict checks be overridden; null is treated like
            // false.
            bool? userAllowedOverride = DbLogon.SystemConfiguration.ScheduleProSettings.MessageOverride;

            switch (inCheckType)
            {
                case JobCheckType.Track1NoSelection:
                    // The track settings go through ScheduleProSettingsEnums.Get before the
                    // comparison, as they do in CheckJob.
                    if (((ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track1Required) == MessageValue.Warning) || ((ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track1Required) == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.Track2NoSelection:
                    if (((ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track2Required) == MessageValue.Warning) || ((ScheduleProSettingsEnums.Get(DbLogon.SystemConfiguration.ScheduleProSettings.Track2Required) == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.CrewRequired:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.CrewRequired == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.CrewRequired == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.CrewOff:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.AllCrewsOff:
                    // AllCrewsOff shares the MessageWorkOnDay setting with CrewOff, so both can be
                    // overridden under the same conditions.
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageWorkOnDay == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.CrewNotActive:
                    // CrewNotActive can always be overridden, which matches the fixed Warning
                    // severity CheckJob gives it.
                    allowed = true;
                    break;
                case JobCheckType.CrewMaxJobs:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageJobsPerDay == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageJobsPerDay == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.InvalidJobTypeForCrew:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.CrewMaterialType == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.CrewMaterialType == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.CrewOverbooked:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageOverbooked == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageOverbooked == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.CrewTimeConflict:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageTimeConflict == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageTimeConflict == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.InvalidDepotForStore:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotCheck == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotCheck == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.DepotOverbookedMaterial:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                // DepotOverbookedAll shares the MessageDepotOverbooked setting with
                // DepotOverbookedMaterial.
                case JobCheckType.DepotOverbookedAll:
                    if (((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked == MessageValue.Warning) || ((DbLogon.SystemConfiguration.ScheduleProSettings.MessageDepotOverbooked == MessageValue.Restrict) && userAllowedOverride == true)))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.ScheduledPast:
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.MessagePast == MessageValue.Warning || (DbLogon.SystemConfiguration.ScheduleProSettings.MessagePast == MessageValue.Restrict && userAllowedOverride == true))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.SalespersonRequired:
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageSalesperson == MessageValue.Warning || (DbLogon.SystemConfiguration.ScheduleProSettings.MessageSalesperson == MessageValue.Restrict && userAllowedOverride == true))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.InvalidLineStatus:
                    // One rule covers both the status failure and the promise-date failure, since
                    // they share this type.
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.MessageLineStatus == MessageValue.Warning || (DbLogon.SystemConfiguration.ScheduleProSettings.MessageLineStatus == MessageValue.Restrict && userAllowedOverride == true))
                    {
                        allowed = true;
                    }
                    break;
                case JobCheckType.OrderJobCosted:
                    // OrderJobCosted has no severity setting, so only MessageOverride decides, in
                    // line with the fixed Restrict level it is created with.
                    if(userAllowedOverride == true)
                    {
                        allowed = true;
                    }
                    break;
                default:
                    
                    // Unknown, and any type not listed above, can never be overridden.
                    break;
            }

            return allowed;
        }

        /// <summary>
        /// True if the crew already has a job on that date whose time overlaps the window from
        /// start to end. This covers a job already running at the start time, or one that starts at
        /// or after the start and before the end. Back-to-back slots do not conflict, because a row
        /// ending exactly at the start and one starting exactly at the end are both excluded. The
        /// rows of the job with inJobID are left out, so a stored job does not conflict with itself.
        /// </summary>
        public static bool IsCrewTimeConflict(string inCrewName, Date inScheduledInstallDate, Time inScheduledStartTime, Time inScheduledEndTime, int inJobID)
        {
            bool isConflict = false;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The two OR branches cover a row already running at the start time and a row that
                // starts inside the window. For example, with a 9:00 to 11:00 window, a row from
                // 8:00 to 9:30 matches the first branch and 10:00 to 12:00 matches the second.
                // Rows from 11:00 to 12:00 and from 8:00 to 9:00 match neither.
                cmd.CommandText = "Select Count(*) FROM dbo.[XJOBDTL] WHERE [CrewName] = @CrewName AND [ScheduledInstallDate] = @Date AND [JobID] <> @JobID AND "
                    + "(([ScheduledStartTime] <= @StartTime AND [ScheduledEndTime] > @StartTime)  Or ([ScheduledStartTime] >= @StartTime AND [ScheduledStartTime] < @EndTime))";
                SqlHelper.AddWithValue(cmd, "@CrewName", inCrewName);
                SqlHelper.AddWithValue(cmd, "@JobID", inJobID);
                // The date and the times are bound as their string forms.
                SqlHelper.AddWithValue(cmd, "@Date", inScheduledInstallDate.ToString());
                SqlHelper.AddWithValue(cmd, "@StartTime", inScheduledStartTime.ToString());
                SqlHelper.AddWithValue(cmd, "@EndTime", inScheduledEndTime.ToString());

                // The count is read as text and converted with a fallback of 0, and any count
                // above zero is a conflict.
                if (Utilities.ConvertType(cmd.ExecuteScalar().ToString(), 0) > 0)
                {
                    isConflict = true;
                }
            }

            return isConflict;
        }

        /// <summary>
        /// Checks each job line against the crew's existing booked units for the same date and
        /// material type across the job's start-to-complete range. A line fires when the queue
        /// entry's DailyLimit is 0, or when existing units plus the line's units go over it. For
        /// example, with DailyLimit 10 and 7 units booked, a 3-unit line makes 10 and passes, and a
        /// 4-unit line makes 11 and fires.
        /// </summary>
        public static bool IsCrewOverbooked(ScheduleProJob inJob)
        {
            bool overbooked = false;
            Dictionary<Date, List<CrewsCapQueue>> checkCrewDict = null;
            // Lines dated outside the job's start and complete dates find no dictionary entry and
            // pass.
            Find.ValueRange<Date> dateRange = new Find.ValueRange<Date>(inJob.ScheduledStartDate, inJob.ScheduledCompleteDate);

            // An inserted job passes 0 as the last argument, where a stored job passes its JobID.
            if (inJob.IsInsert)
            {
                checkCrewDict = CrewsCapQueue.GetDictionary(inJob.CrewName, "ALL", dateRange, 0); 
            }
            else
            {
                checkCrewDict = CrewsCapQueue.GetDictionary(inJob.CrewName, "ALL", dateRange, inJob.JobID);
            }

            foreach (ScheduleProLine line in inJob.JobLines)
            {
                // Dates with no queue entries pass, and only entries with the line's material type
                // are compared.
                if (checkCrewDict.ContainsKey(line.ScheduledInstallDate))
                {
                    foreach (CrewsCapQueue queue in checkCrewDict[line.ScheduledInstallDate])
                    {
                        if (queue.MaterialType == line.MaterialType)
                        {
                            if (queue.DailyLimit == 0 || queue.ScheduledUnits + line.ScheduledUnits > queue.DailyLimit)
                            {
                                overbooked = true;
                                // Leaves only the queue loop. The line loop keeps running, but
                                // overbooked is never reset to false.
                                break;
                            }
                        }
                    }
                }
            }

            return overbooked;
        }

        /// <summary>
        /// Checks one line against the depot's capacity rows for that line's install date and
        /// material type. Any row over its limit makes the result true; no rows at all gives false.
        /// </summary>
        public static bool IsDepotOverbooked(string inDepotName, ScheduleProLine inLine)
        {
            bool overbooked = false;

            // A line that does not deduct capacity, or has zero or negative units, is never
            // overbooked.
            if (inLine.DeductCapacity && inLine.ScheduledUnits > 0)
            {
                List<ScheduleProCapacity> depotCapacities = ScheduleProCapacity.GetByDepot(inDepotName, new Find.ValueRange<Date>(inLine.ScheduledInstallDate, inLine.ScheduledInstallDate), inLine.MaterialType);

                foreach (ScheduleProCapacity depotCapacity in depotCapacities)
                {
                    if (inLine.IsInsert)
                    {
                        // A new line adds 1 under crews-available capacity, and its own units
                        // otherwise. For example, with 9 used of 10 available, crews-available
                        // gives 9 + 1 = 10 and passes, while a 3-unit line gives 9 + 3 = 12 and
                        // fires.
                        if ((depotCapacity.QuantityUsed + (DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == CapacityType.CrewsAvailable ? 1 : inLine.ScheduledUnits)) > depotCapacity.QuantityAvailable)
                        {
                            overbooked = true;
                        }
                    }
                    else
                    { 
                        // A stored line is compared without adding its units, so it fires only
                        // when used capacity already exceeds what is available.
                        if (depotCapacity.QuantityUsed > depotCapacity.QuantityAvailable)
                        {
                            overbooked = true;
                        }
                    }
                }
            }

            return overbooked;
        }

        /// <summary>
        /// Returns the text of the first job line date on which the depot's total deducted capacity
        /// would go over its limit for that weekday, or an empty string when no date would. Limits
        /// come from the depot's ALL capacity row, one per weekday. Used capacity is summed from
        /// stored job lines across the job's date range.
        /// </summary>
        public static string IsDepotOverbookedAll(ScheduleProJob inJob)
        {
            string overBookedDate = string.Empty;
            // Indexed below by GetDayofWeek minus one, so a day value of 1 reads the first
            // element.
            double[] depotLimits = XDPTCAP.Get(inJob.DepotName, "ALL").GetDailyLimits();
            Dictionary<Date, int> usedCapacityDict = new Dictionary<Date, int>();

            // Get Used Capapcity
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // For each install date, sums the header's DeductCapacity over every detail row
                // that deducts capacity and has units, so a header's value is counted once for
                // each qualifying line on that date. BETWEEN makes the range inclusive at both
                // ends.
                cmd.CommandText = "Select A.ScheduledInstallDate, Sum(B.DeductCapacity) From XJOBDTL A With (NoLock) Inner Join XJOBHDR B With (NoLock) On A.JobID = B.JobID " + 
                    " Where B.DepotName = @DepotName And A.DeductCapacity = 1 And ScheduledUnits > 0And A.ScheduledInstallDate between @StartDate and @EndDate Group By A.ScheduledInstallDate";

                SqlHelper.AddWithValue(cmd, "@DepotName", inJob.DepotName);
                SqlHelper.AddWithValue(cmd, "@StartDate", inJob.ScheduledStartDate);
                SqlHelper.AddWithValue(cmd, "@EndDate", inJob.ScheduledCompleteDate);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        // The grouping returns each date once, so Add sees no duplicate keys. The
                        // date column is read as a string and parsed into a Date.
                        usedCapacityDict.Add(new Date(reader.GetString(0)), reader.GetInt32(1));
                    }
                }
            }

            // Test to make sure we have space available to schedule
            foreach (ScheduleProLine line in inJob.JobLines)
            {
                // A date with no stored usage is skipped and never reported, whatever its limit.
                if (usedCapacityDict.ContainsKey(line.ScheduledInstallDate))
                {
                    // A new job or a new line counts one more unit on top of the stored total. For
                    // example, with 5 used and a limit of 5, a new line makes 6 and fires, while a
                    // stored line compares 5 and passes.
                    if (inJob.IsInsert || line.IsInsert)
                    {
                        if ((usedCapacityDict[line.ScheduledInstallDate] + 1) > depotLimits[ScheduleProCapacity.GetDayofWeek(line.ScheduledInstallDate) - 1])
                        {
                            overBookedDate = line.ScheduledInstallDate.ToString();
                        }
                    }
                    else
                    {
                        if (usedCapacityDict[line.ScheduledInstallDate] > depotLimits[ScheduleProCapacity.GetDayofWeek(line.ScheduledInstallDate) - 1])
                        {
                            overBookedDate = line.ScheduledInstallDate.ToString();
                        }
                    }
                }

                // The first overbooked line ends the scan, so at most one date is returned.
                if (!string.IsNullOrWhiteSpace(overBookedDate))
                {
                    break;
                }
            }

            return overBookedDate;
        }
    }
}
