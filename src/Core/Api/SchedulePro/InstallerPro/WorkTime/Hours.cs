using System;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.SchedulePro.InstallerPro.WorkTime {
    /// <summary>
    /// One XJOBTIME period of a crew on a job: a work day, lunch or break. The end stays empty
    /// while the period is open; a lunch or break names its work-day period in Parent.
    /// </summary>
    [JsonObject]
    public class Hours {

        private const string SELECT="SELECT [SeqNum],[Date],[Time],[EndDate],[EndTime],[Parent],[Posted],[JobStatus] FROM [dbo].[XJOBTIME] WITH(NOLOCK) ";

        [JsonConstructor]
        private Hours() {
            this.JobTimeType=JobTimeType.Off;
        }

        internal Hours(int seqNum,string date,string time,string endDate,string endTime,int parent,bool posted,JobTimeType jobTimeType) : this() {
            this.SeqNum=seqNum;
            this.StartDate=Date.DateFromString(date);
            this.StartTime=Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(time,false);
            this.EndDate=Date.DateFromString(endDate);
            this.EndTime=Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(endTime,false);
            this.Parent=parent;
            this.Posted=posted;
            this.JobTimeType=jobTimeType;
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date StartDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time StartTime { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EndDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoTimeConverter))]
        public Zenlavo.Model.Types.Time EndTime { get; private set; }

        [JsonProperty]
        public int Parent { get; private set; }

        [JsonProperty]
        public bool Posted { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter),JobTimeType.Off)]
        public JobTimeType JobTimeType { get; private set; }

        /// <summary>
        /// Length of a closed period; an open one (no end yet) counts zero.
        /// </summary>
        [JsonProperty]
        public TimeSpan Time {
            get {
                if(this.StartDate==null||this.StartTime==null||this.EndDate==null||this.EndTime==null) {
                    return TimeSpan.Zero;
                }
                return Date.ToDateTime(this.EndDate,this.EndTime)-Date.ToDateTime(this.StartDate,this.StartTime);
            }
        }

        public override string ToString() {
            return this.JobTimeType+" "+this.Time;
        }

        private static Hours Read(SqlDataReader rdr) {
            return new Hours(rdr.GetInt32(0),rdr.GetString(1),rdr.GetString(2),rdr.GetString(3),rdr.GetString(4),rdr.GetInt32(5),(rdr.GetString(6).Length>0),
                             Utilities.IntToEnum(rdr.GetInt32(7),JobTimeType.Off));
        }

        private static Hours Get(SqlCommand cmd,int seqNum) {
            cmd.Parameters.Clear();
            cmd.CommandText=SELECT+"WHERE [SeqNum]=@SeqNum";
            cmd.Parameters.AddWithValue("@SeqNum",seqNum);
            using(SqlDataReader rdr=cmd.ExecuteReader()) {
                return rdr.Read() ? Read(rdr) : null;
            }
        }

        /// <summary>
        /// The crew's open period of this type on the job, or null.
        /// </summary>
        internal static Hours GetOpen(SqlCommand cmd,string crewname,int jobId,JobTimeType jobTimeType) {
            cmd.Parameters.Clear();
            cmd.CommandText=SELECT+"WHERE [JobID]=@JobId AND [CrewName]=@CrewName AND [JobStatus]=@Status AND [EndDate]='' ORDER BY [SeqNum] DESC";
            cmd.Parameters.AddWithValue("@JobId",jobId);
            cmd.Parameters.AddWithValue("@CrewName",crewname);
            cmd.Parameters.AddWithValue("@Status",(int)jobTimeType);
            using(SqlDataReader rdr=cmd.ExecuteReader()) {
                return rdr.Read() ? Read(rdr) : null;
            }
        }

        /// <summary>
        /// Inserts a period and returns it as stored, or null when the insert fails.
        /// </summary>
        internal static Hours Insert(SqlCommand cmd,string crewname,int jobId,JobTimeType jobTimeType,Date date,Zenlavo.Model.Types.Time time,Date endDate,Zenlavo.Model.Types.Time endTime,int parent) {
            cmd.Parameters.Clear();
            cmd.CommandText="INSERT INTO [dbo].[XJOBTIME] ([JobID],[CrewName],[JobStatus],[Message],[Date],[Time],[Timestamp],[Posted],[EndDate],[EndTime],[Parent]) VALUES (@JobId,@CrewName,@Status,'',@Date,@Time,@Timestamp,'',@EndDate,@EndTime,@Parent)";
            cmd.Parameters.AddWithValue("@JobId",jobId);
            cmd.Parameters.AddWithValue("@CrewName",crewname);
            cmd.Parameters.AddWithValue("@Status",(int)jobTimeType);
            SqlHelper.AddWithValue(cmd,"@Date",date);
            SqlHelper.AddWithValue(cmd,"@Time",time);
            cmd.Parameters.AddWithValue("@Timestamp",DateTime.Now);
            SqlHelper.AddWithValue(cmd,"@EndDate",endDate);
            SqlHelper.AddWithValue(cmd,"@EndTime",endTime);
            cmd.Parameters.AddWithValue("@Parent",parent);
            int seqNum=SqlHelper.ExecuteInsertWithIdentity(cmd);
            return seqNum>0 ? Get(cmd,seqNum) : null;
        }

        /// <summary>
        /// Ends an open period at the given moment and returns it as stored, or null.
        /// </summary>
        internal static Hours Close(SqlCommand cmd,Hours open,Date endDate,Zenlavo.Model.Types.Time endTime) {
            cmd.Parameters.Clear();
            cmd.CommandText="UPDATE [dbo].[XJOBTIME] SET [EndDate]=@EndDate,[EndTime]=@EndTime WHERE [SeqNum]=@SeqNum AND [EndDate]=''";
            SqlHelper.AddWithValue(cmd,"@EndDate",endDate);
            SqlHelper.AddWithValue(cmd,"@EndTime",endTime);
            cmd.Parameters.AddWithValue("@SeqNum",open.SeqNum);
            return SqlHelper.ExecuteUpdate(cmd,1) ? Get(cmd,open.SeqNum) : null;
        }

        /// <summary>
        /// Adds a period the crew entered by hand (start, end, type and parent of postedTime).
        /// </summary>
        public static Hours AddTime(string crewname,int jobId,Hours postedTime) {
            using(SqlCommand cmd=DbLogon.SqlCommand) {
                return Insert(cmd,crewname,jobId,postedTime.JobTimeType,postedTime.StartDate,postedTime.StartTime,postedTime.EndDate,postedTime.EndTime,postedTime.Parent);
            }
        }

        /// <summary>
        /// Writes the start and end of an unposted period; false when none was changed.
        /// </summary>
        public static bool UpdateTime(Hours postedTime) {
            using(SqlCommand cmd=DbLogon.SqlCommand) {
                cmd.CommandText="UPDATE [dbo].[XJOBTIME] SET [Date]=@Date,[Time]=@Time,[EndDate]=@EndDate,[EndTime]=@EndTime WHERE [SeqNum]=@SeqNum AND [Posted]=''";
                SqlHelper.AddWithValue(cmd,"@Date",postedTime.StartDate);
                SqlHelper.AddWithValue(cmd,"@Time",postedTime.StartTime);
                SqlHelper.AddWithValue(cmd,"@EndDate",postedTime.EndDate);
                SqlHelper.AddWithValue(cmd,"@EndTime",postedTime.EndTime);
                cmd.Parameters.AddWithValue("@SeqNum",postedTime.SeqNum);
                return SqlHelper.ExecuteUpdate(cmd,1);
            }
        }

        /// <summary>
        /// Deletes the crew's unposted period and the lunches and breaks under it; false when
        /// nothing was deleted.
        /// </summary>
        public static bool DeleteTime(string crewname,int seqNum) {
            using(SqlCommand cmd=DbLogon.SqlCommand) {
                cmd.CommandText="DELETE FROM [dbo].[XJOBTIME] WHERE ([SeqNum]=@SeqNum OR [Parent]=@SeqNum) AND [CrewName]=@CrewName AND [Posted]=''";
                cmd.Parameters.AddWithValue("@SeqNum",seqNum);
                cmd.Parameters.AddWithValue("@CrewName",crewname);
                return SqlHelper.ExecuteNonQueryWithErrorReporting(cmd).RowCount>0;
            }
        }
    }
}
