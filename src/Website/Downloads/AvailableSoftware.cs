/*
 * Builds, for one software version and one website user, a serializable list of downloadable
 * modules and their files, read from the software tables. The constructor first lists the distinct
 * module names for the version and moves the core module to the front. It then reuses one command
 * to fetch the active files of each module, keeping a file only when the user is admin or the
 * file's flags pass DownloadPermissions. Modules left with no files are dropped, and any exception
 * inside the try leaves an empty module list. Version, Date and Modules are data members, and
 * equality and hashing go by the version key.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Zenlavo.Website.Downloads
{
    [DataContract]
    [KnownType(typeof(SoftwareModule))]
    public class AvailableSoftware
    {
        /// <summary>
        /// Module name compared case-insensitively against the trimmed ModuleName column; a match
        /// is placed first in Modules.
        /// </summary>
        public static String CORE_MODULE = "Zenlavo Core";
        /// <summary>
        /// Within the core module only, a file whose trimmed name matches this, ignoring case, is
        /// placed first in that module's Software list.
        /// </summary>
        public static String CORE_UPDATE = "Zenlavo Update";

        private int _version;
        private String _versionName;
        private String _versionDate;
        private int _customer;
        private List<SoftwareModule> _modules;
        private DownloadPermissions _permissions;

        internal AvailableSoftware(int version, String versionName, String versionDate, Uri sourceUri, WebsiteUser siteUser)
        {
            _version = version;
            _versionName = versionName;
            _versionDate = versionDate;
            // siteUser must be non-null; a null user throws here, before the try block, so the
            // catch below does not cover it.
            _customer = siteUser.CustomerNumber;
            _modules = new List<SoftwareModule>();
            _permissions = new DownloadPermissions(_customer);

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = "SELECT [BasePath] FROM [dbo].[Internal_SoftwareVersion] WITH(NOLOCK) WHERE [SeqNum]=@Version";
                    command.Parameters.AddWithValue("@Version", version);
                    Utility.SqlHelper.ExecuteScalar<String>(command, "");

                    // The same command object is reused for every query, so parameters are cleared
                    // first; re-adding @Version without this would leave two parameters of that
                    // name.
                    command.Parameters.Clear();

                    // Get all modules
                    command.CommandText = "SELECT DISTINCT [ModuleName],[ModuleDescription] FROM [dbo].[Internal_SoftwareFile] WITH(NOLOCK) WHERE SoftwareVersion=@Version ORDER BY ModuleName ASC";
                    command.Parameters.AddWithValue("@Version", version);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        String name;

                        while (reader.Read())
                        {
                            name = reader.GetString(0).Trim();

                            if (name.Equals(CORE_MODULE, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Insert at 0 puts the core module ahead of the others, which keep
                                // the query's ascending ModuleName order; e.g. rows 'Alpha',
                                // 'Beta', 'Zenlavo Core' end up as Zenlavo Core, Alpha, Beta.
                                _modules.Insert(0, new SoftwareModule(name, reader.GetString(1)));
                            }
                            else
                            {
                                _modules.Add(new SoftwareModule(name, reader.GetString(1)));
                            }
                        }
                    }

                    command.Parameters.Clear();

                    // Get all software for each module
                    command.CommandText = "SELECT [SeqNum],[Flags],[SoftwareName],[SoftwareDescription],[Filename],[ReadmeFile],[ManualFile],[ReadmeUrl],[ManualUrl] "+
                        "FROM [dbo].[Internal_SoftwareFile] WITH(NOLOCK) "+
                        "WHERE [ModuleName]=@Module AND [SoftwareVersion]=@Version AND [IsActive]=1 " +
                        "ORDER BY [SoftwareName] ASC";
                    command.Parameters.AddWithValue("@Version", _version);
                    // @Module is added once with a fixed VarChar(256) type, and only its Value
                    // changes for each module in the loop below.
                    command.Parameters.Add(new SqlParameter("@Module", System.Data.SqlDbType.VarChar, 256));

                    foreach (SoftwareModule mod in _modules)
                    {
                        command.Parameters["@Module"].Value = mod.Name;

                        // One reader per module, each disposed before the next ExecuteReader on
                        // the same command.
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // If user is admin or user has permisson for application type then add it.
                                if (siteUser.IsAdmin || _permissions.CheckPermisson(reader.GetString(1)))
                                {
                                    // The name is trimmed before the core-update comparison, so
                                    // trailing spaces in SoftwareName do not stop a match.
                                    String name = reader.GetString(2).Trim();

                                    if (mod.Name.Equals(CORE_MODULE, StringComparison.InvariantCultureIgnoreCase) && name.Equals(CORE_UPDATE, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // The core update file goes to the front of the core
                                        // module's list while other files keep ascending
                                        // SoftwareName order. Each file gets the user, the version
                                        // name and the absolute source URI, so a null sourceUri
                                        // throws here and the catch empties all modules.
                                        mod.Software.Insert(0, new SoftwareFile(siteUser,
                                            versionName, sourceUri.AbsoluteUri,
                                            reader.GetInt32(0),
                                            name,
                                            reader.GetString(3),
                                            reader.GetString(4),
                                            reader.GetString(5), reader.GetString(6),
                                            reader.GetString(7), reader.GetString(8)));
                                    }
                                    else
                                    {
                                        mod.Software.Add(new SoftwareFile(siteUser,
                                            versionName, sourceUri.AbsoluteUri,
                                            reader.GetInt32(0),
                                            name,
                                            reader.GetString(3),
                                            reader.GetString(4),
                                            reader.GetString(5), reader.GetString(6),
                                            reader.GetString(7), reader.GetString(8)));
                                    }
                                }
                            }
                        }
                    }

                    // Remove any modules that have no software.
                    List<SoftwareModule> remove = new List<SoftwareModule>();
                    // Empty modules are collected first and removed afterwards, because removing
                    // from _modules while enumerating it would throw.
                    foreach (SoftwareModule mod in _modules)
                    {
                        if (mod.Software.Count == 0)
                        {
                            remove.Add(mod);
                        }
                    }

                    foreach (SoftwareModule mod in remove)
                    {
                        _modules.Remove(mod);
                    }
                }
            }
            catch (Exception)
            {
                // A failure partway through replaces the partly filled list, so callers see no
                // modules rather than a partial set.
                _modules = new List<SoftwareModule>();
            }
        }

        [DataMember]
        public string Version
        {
            get { return _versionName;  }
            // The setter discards its value; the field is only set by the constructor.
            set { }
        }
        [DataMember]
        public String Date
        {
            get { return _versionDate; }
            set { }
        }
        [DataMember]
        public List<SoftwareModule> Modules
        {
            get { return _modules;  }
            set { }
        }
        [IgnoreDataMember]
        public int Customer
        {
            get { return _customer; }
            set { }
        }

        public override string ToString()
        {
            return _versionName;
        }

        public override bool Equals(object obj)
        {
            // Two instances are equal when they share the version key, whatever user, customer or
            // modules they were built with.
            return (obj != null && obj is AvailableSoftware && ((AvailableSoftware)obj)._version == this._version);
        }

        public override int GetHashCode()
        {
            return _version.GetHashCode();
        }
    }
}
