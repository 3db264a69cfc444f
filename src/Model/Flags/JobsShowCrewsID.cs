namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Choices for ScheduleProFind.ShowJobsShowCrewsID on the weekly grid: jobs with assigned or
    /// unassigned crews only, without or with reinstalls. 0, the default, shows every crew.
    /// </summary>
    public enum JobsShowCrewsID
    {
        NoReinstallOnlyAssignedCrews = 1,
        NoReinstallOnlyUnassignedCrews = 2,
        ReinstallOnlyAssignedCrews = 3,
        ReinstallOnlyUnassignedCrews = 4,
    }
}
