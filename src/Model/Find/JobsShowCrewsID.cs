namespace Zenlavo.Model.Find
{
    /// <summary>
    /// Crew choice of the SchedulePro weekly grid, held as an int in
    /// ScheduleProFind.ShowJobsShowCrewsID; 0, the default, names none of these and shows every job.
    /// </summary>
    public enum JobsShowCrewsID
    {
        NoReinstallOnlyAssignedCrews = 1,
        NoReinstallOnlyUnassignedCrews = 2,
        ReinstallOnlyAssignedCrews = 3,
        ReinstallOnlyUnassignedCrews = 4,
    }
}
