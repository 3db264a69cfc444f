/*
 * Counts, for each depot and each of the seven work-day flags, how many capability rows back each
 * pair of material types that crews with Status 0 hold together. The results come back as a list
 * or as a keyed dictionary. Get picks the all-depot or single-depot SQL, runs it on the command
 * supplied by Database.DbLogon, and turns each result row into an instance through the reader
 * constructor. GetDictionary calls Get and indexes those rows by depot, both types and day. The
 * reader constructor reads columns by position, so the SELECT lists and that constructor must
 * change together.
 */
namespace Zenlavo.Model.BusinessLogic.SchedulePro
{
    public class DepotCrossCount
    {
        /// <summary>
        /// Seven UNIONed branches, one per flag WorkDays1 to WorkDays7, each tagging its rows with
        /// a literal day index 0 to 6 in the fifth column. Each branch joins XCRWCAP three times to
        /// the same crew: B and D supply the material pair and C the rows being counted, and every
        /// copy must have DailyLimit &gt; 0. Because the B test sits in WHERE, a crew with no
        /// capability rows drops out despite the outer join. B and D range over the same rows, so
        /// same-type pairs such as (X, X) appear too.
        /// </summary>
        private static string BASE_QUERY1 = "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),0 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays1 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),1 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays2 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),2 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays3 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),3 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays4 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),4 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays5 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),5 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays6 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),6 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays7 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "Group By A.DepotName,B.MaterialType,D.MaterialType";
        private static string BASE_QUERY2 = "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),0 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays1 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),1 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays2 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),2 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays3 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),3 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays4 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),4 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays5 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),5 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays6 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType " +
                "Union " +
                "Select A.DepotName,B.MaterialType,D.MaterialType,Count(C.MaterialType),6 " +
                "From XCREW A With (NoLock) Left Outer Join XCRWCAP B With (NoLock) On A.CrewName = B.CrewName " +
                "Join XCRWCAP C With (NoLock) On A.CrewName = C.CrewName Join XCRWCAP D With (NoLock) On A.CrewName = D.CrewName " +
                "Where A.Status = 0 And A.WorkDays7 = 1 And B.DailyLimit > 0 And C.DailyLimit > 0 And D.DailyLimit > 0 " +
                "And A.DepotName = @DepotName Group By A.DepotName,B.MaterialType,D.MaterialType";

        public string DepotName { get; set; }

        public string MaterialType { get; set; }

        /// <summary>
        /// Type from the D copy of XCRWCAP, paired with MaterialType from the B copy; pairs are
        /// ordered, so (X, Y) and (Y, X) come back as separate rows with equal counts.
        /// </summary>
        public string CrossMaterialType { get; set; }

        /// <summary>
        /// Non-null C.MaterialType values in the group, so joined capability rows rather than
        /// distinct crews. With one row per type per crew, two crews holding X and Y, one with two
        /// positive-limit rows and one with three, give (X, Y) a Count of 2 + 3 = 5.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Zero-based index of the WorkDays flag that produced the row: 0 for WorkDays1 up to 6 for
        /// WorkDays7.
        /// </summary>
        public int DayOfWeek { get; set; }

        /// <summary>
        /// Starts every name as an empty string and every number at zero; the reader constructor
        /// chains here before overwriting them.
        /// </summary>
        public DepotCrossCount()
        {
            DepotName = "";
            MaterialType = "";
            CrossMaterialType = "";
            Count = 0;
            DayOfWeek = 0;
        }

        /// <summary>
        /// Reads the current row by position: depot, material, cross material, count, day index.
        /// The typed getters neither convert types nor accept database nulls, so a null name or a
        /// reordered SELECT throws here, and inside Get that ends in an empty list.
        /// </summary>
        public DepotCrossCount(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            DepotName = rs.GetString(0);
            MaterialType = rs.GetString(1);
            CrossMaterialType = rs.GetString(2);
            Count = rs.GetInt32(3);
            DayOfWeek = rs.GetInt32(4);
        }

        /// <summary>
        /// Runs one of the two queries on the command from Database.DbLogon.SqlCommand and returns
        /// one instance per row in reader order; the using blocks dispose the reader and command
        /// even if reading stops early.
        /// </summary>
        public static System.Collections.Generic.List<DepotCrossCount> Get(string inDepotName = null)
        {
            System.Collections.Generic.List<DepotCrossCount> output = new System.Collections.Generic.List<DepotCrossCount>();

            try
            {
                using (System.Data.SqlClient.SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Null selects the unfiltered query for all depots; any non-null value takes
                    // the filtered path, which returns nothing when no depot matches.
                    if (inDepotName == null)
                    {
                        cmd.CommandText = BASE_QUERY1;
                    }
                    else
                    {
                        cmd.CommandText = BASE_QUERY2;
                        // The name is bound as a parameter rather than spliced into the SQL, and
                        // the filtered query cannot run without it.
                        Utility.SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    }

                    using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            DepotCrossCount tmp = new DepotCrossCount(rs);
                            output.Add(tmp);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure while executing or reading is swallowed and replaced by a new empty
                // list, discarding rows already read, so callers see an error the same way as no
                // matching crews.
                output = new System.Collections.Generic.List<DepotCrossCount>();
            }
            return output;
        }

        /// <summary>
        /// The parameter has no default here, but null is passed through to Get and still means
        /// every depot; an empty list from Get gives an empty dictionary.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, DepotCrossCount> GetDictionary(string inDepotName)
        {
            System.Collections.Generic.Dictionary<string, DepotCrossCount> output = new System.Collections.Generic.Dictionary<string, DepotCrossCount>();

            foreach (DepotCrossCount each in Get(inDepotName))
            {
                // Key format is Depot|Material|Cross|Day, for example North|X|Y|3 from the
                // WorkDays4 branch. Add throws on a repeated key and nothing here catches it;
                // grouping yields each combination once per day, so keys stay distinct while no
                // name contains '|'.
                output.Add(each.DepotName + "|" + each.MaterialType + "|" + each.CrossMaterialType + "|" + each.DayOfWeek.ToString(), each);
            }

            return output;
        }
    }
}
