/*
 * Represents one row of the Internal_SoftwareVersion table and serializes part of it as a data
 * contract; BasePath and the three status flags are marked to be left out. Filled objects come
 * from the static GetVersionInfo and GetLatestVersionInfo queries. Each runs BASE_QUERY plus a
 * WHERE clause and builds an object from each reader row by column position. Fields are set only
 * by the constructors, so an object does not change after it is built. GetAvailableSoftware passes
 * the id, version and release date on to an AvailableSoftware for a given user and source address.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.Website.Downloads
{
[DataContract()]
    public class SoftwareVersionInfo 
    {
        /// <summary>
        /// The public constructor gives an empty record with id 0, which Equals treats as equal to
        /// any other record with id 0.
        /// </summary>
        public SoftwareVersionInfo()
        {
            _seqNum = 0;
            _version = "";
            _basePath = "";
            _clarionVersion = "";
            _dotnetVersion = "";
            _releaseDate = "";
            _isPublished = false;
            _isActive = false;
            _notificationSent = false;
        }

        /// <summary>
        /// Columns are read by position, so they must stay in the order of the SELECT list in
        /// BASE_QUERY. A NULL in any column throws, and the calling query method turns that into a
        /// null result or an empty list.
        /// </summary>
        private SoftwareVersionInfo(SqlDataReader rs)
            : this()
        {
            _seqNum = rs.GetInt32(0);
            _version = rs.GetString(1);
            _basePath = rs.GetString(2);
            _clarionVersion = rs.GetString(3);
            _dotnetVersion = rs.GetString(4);
            // The release date is kept as text in the current culture's short date format, such as
            // month/day/year under en-US. Ordering is therefore done by the queries on the
            // ReleaseDate column, not on this text.
            _releaseDate = rs.GetDateTime(5).ToString("d");
            _isPublished = rs.GetBoolean(6);
            _isActive = rs.GetBoolean(7);
            _notificationSent = rs.GetBoolean(8);

        }


        #region Properties

        [DataMember()]
        public int VersionId
        {
            get { return _seqNum; }
            // Every setter ignores its value, so assigning a property, directly or through
            // deserialization, leaves the object unchanged.
            set { }
        }

        [DataMember()]
        public string Version
        {
            get { return _version; }
            set { }
        }

        [IgnoreDataMember()]
        public string BasePath
        {
            get { return _basePath; }
            set { }
        }

        [DataMember()]
        public string ClarionVersion
        {
            get { return _clarionVersion; }
            set { }
        }

        [DataMember()]
        public string DotnetVersion
        {
            get { return _dotnetVersion; }
            set { }
        }

        [DataMember()]
        public string ReleaseDate
        {
            get { return _releaseDate; }
            set { }
        }

        [IgnoreDataMember()]
        public bool IsPublished
        {
            get { return _isPublished; }
            set { }
        }

        [IgnoreDataMember()]
        public bool IsActive
        {
            get { return _isActive; }
            set { }
        }

        [IgnoreDataMember()]
        public bool NotificationSent
        {
            get { return _notificationSent; }
            set { }
        }

        #endregion

        #region Public Methods

        public AvailableSoftware GetAvailableSoftware
            (Uri sourceUri, WebsiteUser siteUser)
        {
            // The release date is passed on as the already formatted text, not as a date value.
            return new AvailableSoftware(_seqNum, _version, _releaseDate, sourceUri, siteUser);
        }

        #endregion


        #region Base Overrides

        public override string ToString()
        {
            return _version;
        }

        /// <summary>
        /// Two objects are equal when their VersionId values match, whatever the other fields hold.
        /// GetHashCode uses the same id, so the pair stays consistent in hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) &&
                    (obj is SoftwareVersionInfo) &&
                    ((SoftwareVersionInfo)obj).VersionId == _seqNum);
        }
        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }
        #endregion

        #region Static Methods

        public static SoftwareVersionInfo GetVersionInfo(string version)
        {
            SoftwareVersionInfo softwareVersionInfo = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    // The version is passed as a parameter rather than spliced into the SQL text.
                    cmd.CommandText = BASE_QUERY + "WHERE [Version]=@Version";
                    cmd.Parameters.AddWithValue("@Version", version);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; with no match or any error the
                        // method returns null.
                        if (reader.Read())
                        {
                            softwareVersionInfo = new SoftwareVersionInfo(reader);
                        }
                    }
                }
            }
            catch (Exception)
            {
                softwareVersionInfo = null;
            }

            return softwareVersionInfo;
        }

        public static SoftwareVersionInfo GetVersionInfo(int seqNum)
        {
            SoftwareVersionInfo softwareVersionInfo = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SeqNum", seqNum);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            softwareVersionInfo = new SoftwareVersionInfo(reader);
                        }
                    }
                }
            }
            catch (Exception)
            {
                softwareVersionInfo = null;
            }

            return softwareVersionInfo;
        }


        /// <summary>
        /// Gets all active software versions, ordered by release date.
        /// Non-admin users only get the published ones.
        /// </summary>
        /// <param name="siteUser"></param>
        /// <returns></returns>
        public static List<SoftwareVersionInfo> GetVersionInfo(WebsiteUser siteUser)
        {
            List<SoftwareVersionInfo> softwareVersionInfoList = new List<SoftwareVersionInfo>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Admins see every active version, published or not, while other users see
                    // only versions that are both published and active, oldest first in both
                    // cases. A null siteUser throws here, and the catch returns an empty list.
                    if (siteUser.IsAdmin)
                    {
                        cmd.CommandText = BASE_QUERY
                            + "WHERE [IsActive]=1"
                            + " ORDER BY [ReleaseDate] ASC";
                    }
                    else
                    {
                        cmd.CommandText = BASE_QUERY
                            + "WHERE [IsPublished]=1"
                            + " AND [IsActive]=1"
                            + " ORDER BY [ReleaseDate] ASC";
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            softwareVersionInfoList.Add(new SoftwareVersionInfo(reader));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any database or reading error gives an empty list, the same result as no
                // matching rows.
                softwareVersionInfoList = new List<SoftwareVersionInfo>();
            }

            return softwareVersionInfoList;
        }

        public static SoftwareVersionInfo GetLatestVersionInfo(WebsiteUser siteUser)
        {
            SoftwareVersionInfo softwareVersionInfo = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //
                    // Admins get the latest published version even if
                    // it is deactivated.
                    //
                    if (siteUser.IsAdmin)
                    {
                        cmd.CommandText = BASE_QUERY
                            + "WHERE [IsPublished]=1"
                            + " ORDER BY [ReleaseDate] DESC";
                    }
                    else
                    {
                        cmd.CommandText = BASE_QUERY
                            + "WHERE [IsPublished]=1"
                            + " AND [IsActive]=1"
                            + " ORDER BY [ReleaseDate] DESC";
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // The query sorts newest first, so the first row read is the latest
                        // release. With no rows or an error, the result is null.
                        if (reader.Read())
                        {
                            softwareVersionInfo = new SoftwareVersionInfo(reader);
                        }
                    }
                }
            }
            catch (Exception)
            {
                softwareVersionInfo = null;
            }

            return softwareVersionInfo;
        }

        #endregion


        #region Private Fileds

        private int _seqNum;
        private string _version;
        private string _basePath;
        private string _clarionVersion;
        private string _dotnetVersion;
        private string _releaseDate;
        private bool _isPublished;
        private bool _isActive;
        private bool _notificationSent;

        #endregion


        #region Constants

        /// <summary>
        /// The column order here fixes the positions read by the private constructor. WITH(NOLOCK)
        /// reads without taking shared locks, so rows from uncommitted transactions can be
        /// returned.
        /// </summary>
        private static string BASE_QUERY =
            "SELECT" +
            " [SeqNum]," +
            "[Version]," +
            "[BasePath]," +
            "[ClarionVersion]," +
            "[DotnetVersion]," +
            "[ReleaseDate]," +
            "[IsPublished]," +
            "[IsActive]," +
            "[NotificationSent]" +
            " FROM [dbo].[Internal_SoftwareVersion] WITH(NOLOCK) ";

        #endregion

    }
}
