/*
 * Loads one crew's time entries for a job on one date and totals them. The loading constructor
 * runs one query three times on a shared command, changing only the JobStatus parameter to fill
 * the work-day, lunch and break lists. Each total sums its list's Hours.Time, and WorkTime
 * subtracts lunch and breaks from the work day, never dropping below zero.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Model.Types;

namespace Zenlavo.Core.Api.SchedulePro.InstallerPro.WorkTime {
    [JsonObject]
    public class DayHours {

        private List<Hours> _workDay;
        private List<Hours> _lunch;
        private List<Hours> _breaks;

        /// <summary>
        /// Newtonsoft uses this constructor; the empty lists let the totals run before any entries
        /// exist.
        /// </summary>
        [JsonConstructor]
        internal DayHours() {
            this._workDay=new List<Hours>();
            this._lunch=new List<Hours>();
            this._breaks=new List<Hours>();
        }

        /// <summary>
        /// SqlDataReader.GetString throws on DBNull, so every text column read here must hold a
        /// value; Posted becomes true for any non-empty text.
        /// </summary>
        internal DayHours(int jobId,string crewname,Date date) : this() {
            using(SqlCommand cmd=DbLogon.SqlCommand) {
                cmd.CommandText="SELECT [SeqNum],[Date],[Time],[EndDate],[EndTime],[Parent],[Posted] FROM [dbo].[XJOBTIME] WITH(NOLOCK) WHERE [JobID]=@JobId AND [CrewName]=@Crewname AND [Date]=@Date AND [JobStatus]=@Status";
                cmd.Parameters.AddWithValue("@JobId",jobId);
                cmd.Parameters.AddWithValue("@Crewname",crewname);
                // The date is sent as its string form, so rows match only if the Date column holds
                // the same text that Date.ToString produces.
                cmd.Parameters.AddWithValue("@Date",date.ToString());
                cmd.Parameters.AddWithValue("@Status",1);
                using(SqlDataReader rdr=cmd.ExecuteReader()) {
                    while(rdr.Read()) {
                        this._workDay.Add(new Hours(rdr.GetInt32(0),rdr.GetString(1),rdr.GetString(2),rdr.GetString(3),rdr.GetString(4),rdr.GetInt32(5),(rdr.GetString(6).Length>0),JobTimeType.WorkDay));
                    }
                }
                cmd.Parameters["@Status"].Value=2;
                using(SqlDataReader rdr=cmd.ExecuteReader()) {
                    while(rdr.Read()) {
                        this._lunch.Add(new Hours(rdr.GetInt32(0),rdr.GetString(1),rdr.GetString(2),rdr.GetString(3),rdr.GetString(4),rdr.GetInt32(5),(rdr.GetString(6).Length>0),JobTimeType.Lunch));
                    }
                }
                // The ORDER BY is appended only before the third read, so break entries come back
                // sorted by date and time while work-day and lunch entries keep whatever order the
                // database returns.
                cmd.CommandText+=" ORDER BY [Date] ASC, [Time] ASC";
                cmd.Parameters["@Status"].Value=3;
                using(SqlDataReader rdr=cmd.ExecuteReader()) {
                    while(rdr.Read()) {
                        this._breaks.Add(new Hours(rdr.GetInt32(0),rdr.GetString(1),rdr.GetString(2),rdr.GetString(3),rdr.GetString(4),rdr.GetInt32(5),(rdr.GetString(6).Length>0),JobTimeType.Break));
                    }
                }
            }
        }

        /// <summary>
        /// The getters return the live lists, so callers that add or remove entries change the
        /// totals.
        /// </summary>
        [JsonProperty]
        public List<Hours> WorkDay { get { return this._workDay; } }

        [JsonProperty]
        public List<Hours> Lunch { get { return this._lunch; } }

        [JsonProperty]
        public List<Hours> Breaks { get { return this._breaks; } }

        public TimeSpan WorkTime {
            get {
                TimeSpan difference=TimeSpan.Zero;
                if(this._workDay!=null) {
                    difference=this.WorkDayTime;
                    difference-=this.LunchTime;
                    difference-=this.BreakTime;
                }
                // For example, an 8 hour work day less a 30 minute lunch and two 15 minute breaks
                // gives 7 hours; if lunch and breaks exceed the work day, the result is zero.
                return difference<=TimeSpan.Zero ? TimeSpan.Zero : difference;
            }
        }

        public TimeSpan WorkDayTime {
            get {
                TimeSpan difference=TimeSpan.Zero;
                foreach(Hours hr in this._workDay) {
                    difference+=hr.Time;
                }
                return difference<=TimeSpan.Zero ? TimeSpan.Zero : difference;
            }
        }

        public TimeSpan LunchTime {
            get {
                TimeSpan difference=TimeSpan.Zero;
                foreach(Hours hr in this._lunch) {
                    difference+=hr.Time;
                }
                return difference<=TimeSpan.Zero ? TimeSpan.Zero : difference;
            }
        }

        public TimeSpan BreakTime {
            get {
                TimeSpan difference=TimeSpan.Zero;
                foreach(Hours hr in this._breaks) {
                    difference+=hr.Time;
                }
                return difference<=TimeSpan.Zero ? TimeSpan.Zero : difference;
            }
        }

        /// <summary>
        /// Prints the net work time in TimeSpan's default format, such as 07:00:00.
        /// </summary>
        public override string ToString() {
            return this.WorkTime.ToString();
        }

    }
}
