/*
 * Describes one downloadable software entry for a signed-in website user: its executable, an
 * optional readme and manual, a per-user download link for each, and when that user last
 * downloaded each file. The internal constructor builds the links from a template carrying the
 * user's token, a file-kind letter and the entry id. It then runs one query three times, changing
 * only the file name, to find each file's latest download date for that user, version and software
 * name. Properties are exposed for data-contract serialization, and equality rests on the entry
 * id.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Website.Downloads
{
    [DataContract]
    public class SoftwareFile : IEquatable<SoftwareFile>
    {
        /// <summary>
        /// The placeholders are the base address, the user token, the file kind ('x' executable,
        /// 'r' readme, 'm' manual) and the entry id. For example, base "/dl", token "abc" and id 7
        /// give "/dl/File?t=abc&amp;f=x&amp;i=7" for the executable.
        /// </summary>
        private static string URI_TEMPLATE = "{0}/File?t={1}&f={2}&i={3}";

        /// <summary>
        /// readmeFile and manualFile must not be null, since their Length is read. An empty name
        /// means that file is absent and its link is left empty, while the executable link is
        /// always built.
        /// </summary>
        internal SoftwareFile(WebsiteUser siteUser, string version, string uri, int seqNum, string softwareName, string softwareDescription, 
            string exeFile, string readmeFile, string manualFile, string readmeHtmlUri, string manualHtmlUri)
        {
            _seqNum = seqNum;
            _softwareName = softwareName;
            _softwareDescription = softwareDescription;
            _exeName = exeFile;
            _exeUri = String.Format(URI_TEMPLATE, uri, siteUser.Token, 'x', _seqNum);
            _readmeName = readmeFile;
            if (_readmeName.Length > 0)
            {
                _readmeUri = String.Format(URI_TEMPLATE, uri, siteUser.Token, 'r', _seqNum);
            }
            else
            {
                _readmeUri = "";
            }
            _manualName = manualFile;
            if (_manualName.Length > 0)
            {
                _manualUri = String.Format(URI_TEMPLATE, uri, siteUser.Token, 'm', _seqNum);
            }
            else
            {
                _manualUri = "";
            }
            // The same command serves all three lookups; only @Filename changes between runs, so
            // customer, version and software name stay fixed.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT MAX([Date]) FROM [dbo].[Internal_SoftwareDownload] WITH(NOLOCK) " +
                    "WHERE [Customer]=@Customer AND [Version]=@Version AND [SoftwareName]=@Softwarename AND [FileName]=@Filename";
                cmd.Parameters.AddWithValue("@Customer", siteUser.SeqNum);
                cmd.Parameters.AddWithValue("@Version", version);
                cmd.Parameters.AddWithValue("@Softwarename", softwareName);
                // @Filename is declared as varchar(256) rather than inferred from a value, and its
                // value is replaced before each of the three runs.
                cmd.Parameters.Add(new SqlParameter("@Filename", System.Data.SqlDbType.VarChar, 256));
                cmd.Parameters["@Filename"].Value = _exeName;
                DateTime lastAccess = SqlHelper.ExecuteScalar<DateTime>(cmd, DateTime.MinValue);
                // DateTime.MinValue, the default passed to ExecuteScalar, is read as "never
                // downloaded" and becomes an empty string. Any other date is shown in the current
                // culture's short date format.
                if(lastAccess != DateTime.MinValue)
                {
                    _exeLastDownload = lastAccess.ToShortDateString();
                }
                else
                {
                    _exeLastDownload = "";
                }

                // For an absent readme (an empty name) the query still runs, this time matching
                // rows whose FileName is empty.
                cmd.Parameters["@Filename"].Value = _readmeName;
                lastAccess = SqlHelper.ExecuteScalar<DateTime>(cmd, DateTime.MinValue);
                if (lastAccess != DateTime.MinValue)
                {
                    _readmeLastDownload = lastAccess.ToShortDateString();
                }
                else
                {
                    _readmeLastDownload = "";
                }

                cmd.Parameters["@Filename"].Value = _manualName;
                lastAccess = SqlHelper.ExecuteScalar<DateTime>(cmd, DateTime.MinValue);
                if (lastAccess != DateTime.MinValue)
                {
                    _manualLastDownload = lastAccess.ToShortDateString();
                }
                else
                {
                    _manualLastDownload = "";
                }
            }


            _readmeHtmlUri = readmeHtmlUri;
            _manualHtmlUri = manualHtmlUri;

        }

        [IgnoreDataMember]
        public int FileId
        {
            get { return _seqNum; }
            // This setter, like those below, throws the value away, so assignments have no effect
            // and content comes only from the constructor. FileId is also left out of the data
            // contract.
            set { ;}
        }

        [DataMember]
        public string SoftwareName
        {
            get { return _softwareName; }
            set { ;}
        }

        [DataMember]
        public string SoftwareDescription
        {
            get { return _softwareDescription; }
            set { ;}
        }

        [DataMember]
        public string ExeName
        {
            get { return _exeName; }
            set { ;}
        }

        [DataMember]
        public string ExeUri
        {
            get { return _exeUri; }
            set { ; }
        }

        [DataMember]
        public string ReadmeName
        {
            get { return _readmeName; }
            set { ;}
        }

        [DataMember]
        public string ReadmeUri
        {
            get { return _readmeUri; }
            set { ; }
        }

        [DataMember]
        public string ManualName
        {
            get { return _manualName; }
            set { ;}
        }

        [DataMember]
        public string ManualUri
        {
            get { return _manualUri; }
            set { ; }
        }

        [DataMember]
        public string ExeLastDownload
        {
            get { return _exeLastDownload; }
            set { ; }
        }

        [DataMember]
        public string ReadmeLastDownload
        {
            get { return _readmeLastDownload; }
            set { ; }
        }

        [DataMember]
        public string ManualLastDownload
        {
            get { return _manualLastDownload; }
            set { ; }
        }

        [DataMember]
        public string ReadmeHtmlUri
        {
            get { return _readmeHtmlUri; }
            set { ; }
        }
        
        [DataMember]
        public string ManualHtmlUri
        {
            get { return _manualHtmlUri; }
            set { ; }
        }

        #region IEquatable<SoftwareFile> Members

        /// <summary>
        /// Delegates to Equals(object), so two entries are equal only when their FileId matches,
        /// and a null argument gives false.
        /// </summary>
        public bool Equals(SoftwareFile other)
        {
            return this.Equals((object)other);
        }

        #endregion

        public override string ToString()
        {
            return _softwareName;
        }

        public override bool Equals(object obj)
        {
            return (obj != null && obj is SoftwareFile && ((SoftwareFile)obj).FileId == _seqNum);
        }

        public override int GetHashCode()
        {
            return _seqNum.GetHashCode();
        }

        #region SoftwareFile Fields

        private int _seqNum;
        private string _softwareName;
        private string _softwareDescription;
        private string _exeName;
        private string _readmeName;
        private string _manualName;
        private string _exeUri;
        private string _readmeUri;
        private string _manualUri;
        private string _exeLastDownload;
        private string _readmeLastDownload;
        private string _manualLastDownload;
        private string _readmeHtmlUri;
        private string _manualHtmlUri;
        #endregion SoftwareFile Fields

    }
}
