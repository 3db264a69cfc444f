/*
 * Totals, per depot and work-day flag, the daily limits of one material type over crews with
 * Status 0 that also hold another type, along with how many capability rows went into each total.
 * Get chooses the all-depot or single-depot query, executes it on the command from
 * Database.DbLogon and maps rows through the reader constructor, whose column positions must match
 * the SELECT list. GetDictionary indexes Get's result by depot, both types and day.
 */
namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    public class DepotCrossLimit
    {
        /// <summary>
        /// One UNIONed branch per flag WorkDays1 to WorkDays7, tagged 0 to 6 in the last column.
        /// XCRWCAP is joined twice to each crew: B names the type the crew must already hold and C
        /// supplies the type whose limits are summed, both needing DailyLimit &gt; 0. Because the B
        /// test sits in WHERE, crews with no capability rows drop out despite the outer join. B and
        /// C cover the same rows, so with one row per type per crew the (X, X) row holds the plain
        /// total of X limits.
        /// </summary>
        private static string BASE_QUERY1 = "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),0 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays1 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),1 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays2 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),2 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays3 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),3 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays4 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),4 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays5 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),5 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays6 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),6 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays7 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 Group By A.DepotName,B.MaterialType,C.MaterialType";
        private static string BASE_QUERY2 = "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),0 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays1 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),1 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays2 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),2 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays3 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),3 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays4 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),4 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays5 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),5 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays6 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType UNION " +
                "Select A.DepotName,B.MaterialType,C.MaterialType,Sum(C.DailyLimit), Count(C.CrewName),6 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Where A.Status = 0 And A.WorkDays7 = 1 And B.DailyLimit > 0 " +
                "And C.DailyLimit > 0 And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,C.MaterialType";

        public string DepotName { get; set; }

        public string MaterialType { get; set; }

        public string CrossMaterialType { get; set; }

        /// <summary>
        /// Sum of C.DailyLimit for the cross type over crews in the group that also hold
        /// MaterialType. For example, two crews holding X and Y with Y limits of 4 and 6 give the
        /// row with MaterialType X and CrossMaterialType Y a DailyLimit of 10 and a CrewCount of 2.
        /// </summary>
        public double DailyLimit { get; set; }

        /// <summary>
        /// Counts C.CrewName, which the join makes non-null, so this is the number of joined rows;
        /// with one capability row per type per crew it equals the crews behind DailyLimit.
        /// </summary>
        public int CrewCount { get; set; }

        public int DayOfWeek { get; set; }

        public DepotCrossLimit()
        {
            DepotName = "";
            MaterialType = "";
            CrossMaterialType = "";
            DailyLimit = 0;
            CrewCount = 0;
            DayOfWeek = 0;
        }

        /// <summary>
        /// Reads by position: depot, type, cross type, limit sum, row count, day index. GetDouble
        /// requires the sum to arrive as a SQL float and GetString rejects nulls; either mismatch
        /// throws, which Get turns into an empty list.
        /// </summary>
        public DepotCrossLimit(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            DepotName = rs.GetString(0);
            MaterialType = rs.GetString(1);
            CrossMaterialType = rs.GetString(2);
            DailyLimit = rs.GetDouble(3);
            CrewCount = rs.GetInt32(4);
            DayOfWeek = rs.GetInt32(5);
        }

        public static System.Collections.Generic.List<DepotCrossLimit> Get(string inDepotName = null)
        {
            System.Collections.Generic.List<DepotCrossLimit> output = new System.Collections.Generic.List<DepotCrossLimit>();

            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (inDepotName == null)
                    {
                        cmd.CommandText = BASE_QUERY1;
                    }
                    else
                    {
                        cmd.CommandText = BASE_QUERY2;
                        Utility.SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    }

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            DepotCrossLimit tmp = new DepotCrossLimit(rs);
                            output.Add(tmp);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Every exception ends here and yields a new empty list, throwing away rows read
                // before the failure.
                output = new System.Collections.Generic.List<DepotCrossLimit>();
            }
            return output;
        }

        /// <summary>
        /// Passes inDepotName straight to Get, so null still means every depot and a failed query
        /// gives an empty dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, DepotCrossLimit> GetDictionary(string inDepotName)
        {
            System.Collections.Generic.Dictionary<string, DepotCrossLimit> output = new System.Collections.Generic.Dictionary<string, DepotCrossLimit>();

            foreach (DepotCrossLimit each in Get(inDepotName))
            {
                // Keys look like Depot|Type|CrossType|Day, for example North|X|Y|0 from WorkDays1.
                // Add throws on a repeat, which the per-day grouping prevents unless a name
                // contains '|'; that exception is not caught, unlike failures inside Get.
                output.Add(each.DepotName + "|" + each.MaterialType + "|" + each.CrossMaterialType + "|" + each.DayOfWeek.ToString(), each);
            }

            return output;
        }
    }
}
