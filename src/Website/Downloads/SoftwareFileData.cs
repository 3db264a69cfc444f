/*
 * Resolves one downloadable file, given its software-file key and a one-letter kind, into the path
 * and metadata of the file on disk, checking the user's download permission. The constructor maps
 * the kind to a column, joins the file row to its version row, and fills the fields only when the
 * user is admin or the file's flags pass DownloadPermissions. Otherwise, or on any exception, the
 * file name and path stay null. GetFileStream then opens that path read-only and, only when
 * opening works, records the download with the stored metadata; the returned stream belongs to the
 * caller.
 */
using System;
using System.Data.SqlClient;
using System.IO;

using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Website.Downloads
{
    public class SoftwareFileData
    {
        /// <summary>
        /// Holds the user's SeqNum, not CustomerNumber; it is written to the Customer column of the
        /// download log.
        /// </summary>
        private int _customer;
        private String _moduleName;
        private String _softwareName;
        private String _version;
        private String _clarionVersion;
        private String _dotNetVersion;
        private DateTime _releaseDate;
        private String _fileName;
        private String _fullPath;

        public SoftwareFileData(WebsiteUser siteUser, int seqNum, string type)
        {
            _customer = siteUser.SeqNum;
            _moduleName = "";
            _softwareName = "";
            _version = "";
            _clarionVersion = "";
            _dotNetVersion = "";
            _releaseDate = DateTime.MinValue;
            _fileName = null;
            _fullPath = null;

            // Column fragment spliced into the query; it stays null for any type other than x, r
            // or m, which skips the query entirely.
            String fileType = null;

            try
            {
                DownloadPermissions permissions = new DownloadPermissions(siteUser.CustomerNumber);

                // A null type throws on ToLower, which the catch turns into the default empty
                // fields.
                switch (type.ToLower())
                {
                    case "x":
                        // 'x' selects FileName, 'r' ReadmeFile and 'm' ManualFile; case is
                        // ignored, so 'X' works too.
                        fileType = ",S.[FileName]";
                        break;
                    case "r":
                        fileType = ",S.[ReadmeFile]";
                        break;
                    case "m":
                        fileType = ",S.[ManualFile]";
                        break;
                    default:
                        break;
                }

                if (fileType != null)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // The chosen column lands at index 4, which puts ModuleName, SoftwareName,
                        // Flags and Version at indexes 5 through 8 as read below.
                        command.CommandText = "SELECT V.[BasePath],V.[ClarionVersion],V.[DotnetVersion],V.[ReleaseDate]" + fileType + ",S.[ModuleName],S.[SoftwareName],S.[Flags],V.[Version] " +
                            "FROM [dbo].[Internal_SoftwareFile] S WITH(NOLOCK) " +
                            "JOIN [dbo].[Internal_SoftwareVersion] V WITH(NOLOCK) ON S.[SoftwareVersion]=V.[SeqNum] " +
                            "WHERE S.[SeqNum]=@SeqNum";
                        command.Parameters.AddWithValue("@SeqNum", seqNum);

                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            // Only the first row is read; no row, or a refused permission check,
                            // leaves the fields at their defaults.
                            if (reader.Read())
                            {
                                // User is allowed to access file.
                                if (siteUser.IsAdmin || permissions.CheckPermisson(reader.GetString(7)))
                                {
                                    _moduleName = reader.GetString(5);
                                    _softwareName = reader.GetString(6);
                                    _version = reader.GetString(8);
                                    _clarionVersion = reader.GetString(1);
                                    _dotNetVersion = reader.GetString(2);
                                    _releaseDate = reader.GetDateTime(3);
                                    _fileName = reader.GetString(4);
                                    // Path is BasePath, then the seqNum as a folder, then the file
                                    // name; e.g. base 'D:\Soft', seqNum 42 and 'setup.exe' give
                                    // 'D:\Soft\42\setup.exe'.
                                    _fullPath = Path.Combine(Path.Combine(reader.GetString(0), seqNum.ToString()), _fileName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Resets every field so a failure partway through the reads cannot leave a
                // half-filled object.
                _moduleName = "";
                _softwareName = "";
                _version = "";
                _clarionVersion = "";
                _dotNetVersion = "";
                _releaseDate = DateTime.MinValue;
                _fileName = null;
                _fullPath = null;
            }
        }

        public FileStream GetFileStream()
        {
            FileStream stream = null;

            try
            {
                // Null fields mean the lookup failed or was refused, so no file is opened and
                // nothing is logged.
                if (_fullPath != null && _fileName != null)
                {
                    // FileShare.Read lets other readers open the same file while this stream is
                    // open.
                    stream = System.IO.File.Open(_fullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                else
                {
                    stream = null;
                }
            }
            catch (Exception)
            {
                // A missing or unreadable file yields null, the same result as a refused lookup.
                stream = null;
            }

            if (stream != null)
            {                
                // The download is logged only after the file has opened. This insert sits outside
                // the try, so an exception from it reaches the caller.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = "INSERT INTO [dbo].[Internal_SoftwareDownload] ([Customer],[Date],[Version],[ModuleName],[SoftwareName],[FileName],[ClarionVersion],[DotnetVersion],[ReleaseDate]) " +
                        "VALUES (@Customer,GETDATE(),@Version,@ModuleName,@SoftwareName,@FileName,@ClarionVersion,@DotnetVersion,@ReleaseDate)";
                    command.Parameters.AddWithValue("@Customer", _customer);
                    command.Parameters.AddWithValue("@Version", _version);
                    command.Parameters.AddWithValue("@ModuleName", _moduleName);
                    command.Parameters.AddWithValue("@SoftwareName", _softwareName);
                    command.Parameters.AddWithValue("@FileName", _fileName);
                    command.Parameters.AddWithValue("@ClarionVersion", _clarionVersion);
                    command.Parameters.AddWithValue("@DotnetVersion", _dotNetVersion);
                    command.Parameters.AddWithValue("@ReleaseDate", _releaseDate);
                    SqlHelper.ExecuteInsert(command);
                }
            }

            return stream;
        }

        public string Filename
        {
            get { return _fileName;  }
        }

        public override string ToString()
        {
            // Returns the full path, or null when no file was resolved.
            return _fullPath;
        }
    }
}
