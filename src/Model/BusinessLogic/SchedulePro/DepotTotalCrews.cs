/*
 * Counts, for each depot and each of the seven work-day flags, the crews whose Status is 0 and
 * whose flag is set. Get runs the all-depot or single-depot query and maps rows through the reader
 * constructor; GetDictionary indexes the list by depot and day.
 */
namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    public class DepotTotalCrews
    {
        /// <summary>
        /// One UNIONed branch per flag WorkDays1 to WorkDays7, each adding its day index 0 to 6.
        /// Only XCREW is read, so crews count whether or not they have capability rows, and a day
        /// with no working crew at a depot yields no row instead of a zero.
        /// </summary>
        private static string BASE_QUERY1 = "Select DepotName,Count(CrewName),0 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays1 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),1 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays2 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),2 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays3 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),3 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays4 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),4 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays5 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),5 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays6 = 1 Group By DepotName Union " +
                "Select DepotName,Count(CrewName),6 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays7 = 1 Group By DepotName";
        private static string BASE_QUERY2 = "Select DepotName,Count(CrewName),0 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays1 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),1 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays2 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),2 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays3 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),3 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays4 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),4 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays5 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),5 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays6 = 1 And DepotName = @DepotName Group By DepotName Union " +
                "Select DepotName,Count(CrewName),6 From XCREW With (NoLock) Where Status = 0 " +
                "And WorkDays7 = 1 And DepotName = @DepotName Group By DepotName";

        public string DepotName { get; set; }

        public int TotalCrews { get; set; }

        public int DayOfWeek { get; set; }

        public DepotTotalCrews()
        {
            DepotName = "";
            TotalCrews = 0;
            DayOfWeek = 0;
        }

        /// <summary>
        /// Reads depot, crew count and day index by position; the order must match the SELECT list,
        /// and a null depot name throws, which Get turns into an empty list.
        /// </summary>
        public DepotTotalCrews(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            DepotName = rs.GetString(0);
            TotalCrews = rs.GetInt32(1);
            DayOfWeek = rs.GetInt32(2);
        }

        public static System.Collections.Generic.List<DepotTotalCrews> Get(string inDepotName = null)
        {
            System.Collections.Generic.List<DepotTotalCrews> output = new System.Collections.Generic.List<DepotTotalCrews>();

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
                            DepotTotalCrews tmp = new DepotTotalCrews(rs);
                            output.Add(tmp);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure discards partial results and returns an empty list.
                output = new System.Collections.Generic.List<DepotTotalCrews>();
            }
            return output;
        }

        public static System.Collections.Generic.Dictionary<string, DepotTotalCrews> GetDictionary(string inDepotName)
        {
            System.Collections.Generic.Dictionary<string, DepotTotalCrews> output = new System.Collections.Generic.Dictionary<string, DepotTotalCrews>();

            foreach (DepotTotalCrews each in Get(inDepotName))
            {
                // Key is Depot|Day, for example North|0 from WorkDays1. The day is one digit after
                // the last '|', and grouping leaves one row per depot and day, so keys never
                // repeat. Depot-day pairs with no working crew have no key.
                output.Add(each.DepotName + "|" + each.DayOfWeek.ToString(), each);
            }

            return output;
        }
    }
}
