/*
 * Sums, per depot, material type and work-day flag, the positive daily limits of crews whose
 * Status is 0, and counts the rows involved. Get picks the all-depot or one-depot query and maps
 * rows through the reader constructor by column position; GetDictionary re-indexes that list by
 * depot, type and day. A combination with no qualifying crew yields no row, not a zero.
 */
namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    public class DepotDailyLimit
    {
        /// <summary>
        /// Seven UNIONed branches, one per flag WorkDays1 to WorkDays7, each stamping day index 0
        /// to 6 as the last column. The B.DailyLimit &gt; 0 test in WHERE drops crews with no
        /// capability rows despite the outer join. DepotName and MaterialType are unqualified, so
        /// each must exist in only one of the two tables.
        /// </summary>
        private static string BASE_QUERY1 = "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),0 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays1 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),1 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays2 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),2 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays3 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),3 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays4 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),4 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays5 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),5 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays6 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),6 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays7 = 1 And B.DailyLimit > 0 Group By DepotName,MaterialType";
        private static string BASE_QUERY2 = "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),0 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays1 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),1 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays2 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),2 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays3 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),3 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays4 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),4 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays5 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),5 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays6 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType Union " +
                "Select DepotName,MaterialType,Sum(B.DailyLimit), Count(A.CrewName),6 From XCREW A With (NoLock) " +
                "Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName Where A.Status = 0 " +
                "And A.WorkDays7 = 1 And B.DailyLimit > 0 And DepotName = @DepotName Group By DepotName,MaterialType";

        public string DepotName { get; set; }

        public string MaterialType { get; set; }

        /// <summary>
        /// Sum of B.DailyLimit over the group's rows. For example, three crews holding X with
        /// limits 5, 5 and 2 on the same day give DailyLimit 12 and CrewCount 3.
        /// </summary>
        public double DailyLimit { get; set; }

        /// <summary>
        /// Counts joined rows by A.CrewName, not distinct crews.
        /// </summary>
        public int CrewCount { get; set; }

        public int DayOfWeek { get; set; }

        public DepotDailyLimit()
        {
            DepotName = "";
            MaterialType = "";
            DailyLimit = 0;
            CrewCount = 0;
            DayOfWeek = 0;
        }

        /// <summary>
        /// Reads depot, type, limit sum, crew count and day index by position; a null string, a
        /// non-float sum or a reordered SELECT throws, and Get then returns an empty list.
        /// </summary>
        public DepotDailyLimit(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            DepotName = rs.GetString(0);
            MaterialType = rs.GetString(1);
            DailyLimit = rs.GetDouble(2);
            CrewCount = rs.GetInt32(3);
            DayOfWeek = rs.GetInt32(4);
        }

        public static System.Collections.Generic.List<DepotDailyLimit> Get(string inDepotName = null)
        {
            System.Collections.Generic.List<DepotDailyLimit> output = new System.Collections.Generic.List<DepotDailyLimit>();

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
                            DepotDailyLimit tmp = new DepotDailyLimit(rs);
                            output.Add(tmp);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Any exception discards rows already read and returns a new empty list,
                // indistinguishable from a depot with no qualifying crews.
                output = new System.Collections.Generic.List<DepotDailyLimit>();
            }
            return output;
        }

        public static System.Collections.Generic.Dictionary<string, DepotDailyLimit> GetDictionary(string inDepotName)
        {
            System.Collections.Generic.Dictionary<string, DepotDailyLimit> output = new System.Collections.Generic.Dictionary<string, DepotDailyLimit>();

            foreach (DepotDailyLimit each in Get(inDepotName))
            {
                // Key is Depot|Type|Day, for example North|X|6 from WorkDays7. Grouping gives one
                // row per combination and day, so Add throws only if a '|' inside a name makes two
                // keys collide; that exception reaches the caller.
                output.Add(each.DepotName + "|" + each.MaterialType + "|" + each.DayOfWeek.ToString(), each);
            }

            return output;
        }
    }
}
