/*
 * Loads an attachment API assembly at run time through reflection, when the system configuration
 * turns paperless use on, and offers its operations as static calls: listing, fetching, importing
 * and relinking attachments, and reading document types. The static constructor resolves the
 * types, methods, constructors and fields once and keeps them in the private properties. IsLoaded
 * ends true only when the setting is on and all six types were found. The listing, fetching,
 * import and relink calls check IsLoaded first. Each then creates a fresh API or importer object,
 * runs its Initialize, makes one reflected call with JSON text or an args object, and runs
 * Shutdown in a finally block. Failures are logged and turned into empty, zero, null or false
 * results instead of being thrown, and PaperlessDocumentType wraps one row of the document type
 * table.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;

namespace Zenlavo.Model.Common.Attachments
{
    public static class PaperlessApiWrapper
    {
        /// <summary>
        /// Assigned first in the static constructor, before the try block, so the catch there and
        /// every later call can log through it.
        /// </summary>
        private static readonly NLog.Logger LOG;

        /// <summary>
        /// Only the static constructor sets this, so the outcome of the one load attempt lasts for
        /// the life of the process. CheckLoaded reads it before each reflected call.
        /// </summary>
        public static bool IsLoaded { get; private set; }

        #region Reflected calls

        /// <summary>
        /// Reflection handles that the static constructor resolves once and every call reuses. The
        /// handles for a type stay null when that type was not found, and IsLoaded is false in that
        /// case.
        /// </summary>
        private static Type AttachmentAPISilent { get; set; } = null;
        private static MethodInfo AttachmentAPISilent_Initialize { get; set; } = null;
        private static MethodInfo AttachmentAPISilent_GetAttachmentListByArgs { get; set; } = null;
        private static MethodInfo AttachmentAPISilent_GetAttachment { get; set; } = null;
        private static MethodInfo AttachmentAPISilent_GetAttachmentThumbnail { get; set; } = null;
        private static MethodInfo AttachmentAPISilent_Shutdown { get; set; } = null;

        private static Type AttachmentImporter { get; set; } = null;
        private static MethodInfo AttachmentImporter_Initialize { get; set; } = null;
        private static MethodInfo AttachmentImporter_ImportAttachmentSilent { get; set; } = null;
        private static MethodInfo AttachmentImporter_GetDocumentTypesByArgs { get; set; } = null;
        private static MethodInfo AttachmentImporter_GetDefaultDocumentTypeByArgs { get; set; } = null;
        private static MethodInfo AttachmentImporter_UpdateAttachmentSilent { get; set; } = null;
        private static MethodInfo AttachmentImporter_Shutdown { get; set; } = null;
        /// <summary>
        /// Public fields of the import argument type. AddAttachment writes them with
        /// FieldInfo.SetValue on an instance built through the parameterless constructor handle.
        /// </summary>
        private static Type ImportAttachmentArgs { get; set; } = null;
        private static ConstructorInfo ImportAttachmentArgs_Constructor { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_Source { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_DocumentTypeID { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_FileName { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_Description { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_TableName { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_Param1 { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_Param2 { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_Param3 { get; set; } = null;
        private static FieldInfo ImportAttachmentArgs_UserName { get; set; } = null;
        /// <summary>
        /// Fields read back from the object that ImportAttachmentSilent returns. There is no
        /// constructor handle because instances only come back from the API.
        /// </summary>
        private static Type ImportAttachmentReturnArgs { get; set; } = null;
        private static FieldInfo ImportAttachmentReturnArgs_Success { get; set; } = null;
        private static FieldInfo ImportAttachmentReturnArgs_DocumentID { get; set; } = null;
        private static FieldInfo ImportAttachmentReturnArgs_ErrorText { get; set; } = null;
        /// <summary>
        /// Update argument and reply members, used only by UpdateAttachmentLinking with the same
        /// pattern as the import members.
        /// </summary>
        private static Type UpdateAttachmentArgs { get; set; } = null;
        private static ConstructorInfo UpdateAttachmentArgs_Constructor { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_DocumentID { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_Param1 { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_Param2 { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_Param3 { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_Source { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_TableName { get; set; } = null;
        private static FieldInfo UpdateAttachmentArgs_UserName { get; set; } = null;
        private static Type UpdateAttachmentReturnArgs { get; set; } = null;
        private static FieldInfo UpdateAttachmentReturnArgs_DocumentID { get; set; } = null;
        private static FieldInfo UpdateAttachmentReturnArgs_Success { get; set; } = null;
        private static FieldInfo UpdateAttachmentReturnArgs_ErrorText { get; set; } = null;
        #endregion Reflected calls

        /// <summary>
        /// Runs once, on first use of any member, and reads DbLogon settings, so the configuration
        /// must be loadable by then. IsLoaded is set true first and each failed type lookup clears
        /// it, so one missing type turns the whole wrapper off even though the other handles stay
        /// resolved. The catch keeps any exception raised inside the try from escaping as a
        /// TypeInitializationException.
        /// </summary>
        static PaperlessApiWrapper()
        {
            LOG = NLog.LogManager.GetLogger(typeof(PaperlessApiWrapper).FullName);

            try
            {
                // The setting is read only here, so changing it later has no effect until the
                // process starts again.
                if (DbLogon.SystemConfiguration.CommonSettings.UsePaperless)
                {
                    IsLoaded = true;
                    // The assembly file name and folder are fixed, so the file must sit in the
                    // Zenlavo directory under exactly this name. A missing or unloadable file
                    // throws into the catch below.
                    Assembly apiAssembly = Assembly.LoadFrom(Path.Combine(DbLogon.ZenlavoDir, "PE_ZENLAVOAttachmentAPI.dll"));
                    if (apiAssembly != null)
                    {
                        //public class AttachmentAPISilent  
                        AttachmentAPISilent = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.AttachmentAPISilent");
                        if (AttachmentAPISilent != null)
                        {
                            // Type.GetMethod with a name alone throws AmbiguousMatchException when
                            // the name is overloaded. The outer catch then turns that into
                            // IsLoaded false.
                            AttachmentAPISilent_Initialize = AttachmentAPISilent.GetMethod("Initialize");
                            AttachmentAPISilent_GetAttachmentListByArgs = AttachmentAPISilent.GetMethod("GetAttachmentListByArgs");
                            AttachmentAPISilent_GetAttachment = AttachmentAPISilent.GetMethod("GetAttachment");
                            AttachmentAPISilent_GetAttachmentThumbnail = AttachmentAPISilent.GetMethod("GetAttachmentThumbnail");
                            AttachmentAPISilent_Shutdown = AttachmentAPISilent.GetMethod("Shutdown");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.AttachmentAPISilent");
                            AttachmentAPISilent_Initialize = null;
                            AttachmentAPISilent_GetAttachmentListByArgs = null;
                            AttachmentAPISilent_GetAttachment = null;
                            AttachmentAPISilent_GetAttachmentThumbnail = null;
                            AttachmentAPISilent_Shutdown = null;
                            IsLoaded = false;
                        }

                        //public class AttachmentImporter
                        AttachmentImporter = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.AttachmentImporter");
                        if (AttachmentImporter != null)
                        {
                            AttachmentImporter_Initialize = AttachmentImporter.GetMethod("Initialize");
                            AttachmentImporter_ImportAttachmentSilent = AttachmentImporter.GetMethod("ImportAttachmentSilent");
                            AttachmentImporter_GetDefaultDocumentTypeByArgs = AttachmentImporter.GetMethod("GetDefaultDocumentTypeByArgs");
                            AttachmentImporter_GetDocumentTypesByArgs = AttachmentImporter.GetMethod("GetDocumentTypesByArgs");
                            AttachmentImporter_UpdateAttachmentSilent = AttachmentImporter.GetMethod("UpdateAttachmentSilent");
                            AttachmentImporter_Shutdown = AttachmentImporter.GetMethod("Shutdown");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.AttachmentImporter");
                            AttachmentImporter_Initialize = null;
                            AttachmentImporter_ImportAttachmentSilent = null;
                            AttachmentImporter_GetDefaultDocumentTypeByArgs = null;
                            AttachmentImporter_GetDocumentTypesByArgs = null;
                            AttachmentImporter_UpdateAttachmentSilent = null;
                            AttachmentImporter_Shutdown = null;
                            IsLoaded = false;
                        }

                        // Import Attachment
                        ImportAttachmentArgs = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.ImportAttachmentArgs");
                        if (ImportAttachmentArgs != null)
                        {
                            // An empty Type array asks for the public parameterless constructor.
                            // GetField by name finds public fields only, so these members must be
                            // fields, not properties, for SetValue to reach them.
                            ImportAttachmentArgs_Constructor = ImportAttachmentArgs.GetConstructor(new Type[0]);
                            ImportAttachmentArgs_Source = ImportAttachmentArgs.GetField("Source");
                            ImportAttachmentArgs_DocumentTypeID = ImportAttachmentArgs.GetField("DocumentTypeID");
                            ImportAttachmentArgs_FileName = ImportAttachmentArgs.GetField("FileName");
                            ImportAttachmentArgs_Description = ImportAttachmentArgs.GetField("Description");
                            ImportAttachmentArgs_TableName = ImportAttachmentArgs.GetField("TableName");
                            ImportAttachmentArgs_Param1 = ImportAttachmentArgs.GetField("Param1");
                            ImportAttachmentArgs_Param2 = ImportAttachmentArgs.GetField("Param2");
                            ImportAttachmentArgs_Param3 = ImportAttachmentArgs.GetField("Param3");
                            ImportAttachmentArgs_UserName = ImportAttachmentArgs.GetField("UserName");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.ImportAttachmentArgs");
                            ImportAttachmentArgs_Constructor = null;
                            ImportAttachmentArgs_Source = null;
                            ImportAttachmentArgs_DocumentTypeID = null;
                            ImportAttachmentArgs_FileName = null;
                            ImportAttachmentArgs_Description = null;
                            ImportAttachmentArgs_TableName = null;
                            ImportAttachmentArgs_Param1 = null;
                            ImportAttachmentArgs_Param2 = null;
                            ImportAttachmentArgs_Param3 = null;
                            ImportAttachmentArgs_UserName = null;
                            IsLoaded = false;
                        }

                        ImportAttachmentReturnArgs = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.ImportAttachmentReturnArgs");
                        if (ImportAttachmentReturnArgs != null)
                        {
                            ImportAttachmentReturnArgs_Success = ImportAttachmentReturnArgs.GetField("Success");
                            ImportAttachmentReturnArgs_DocumentID = ImportAttachmentReturnArgs.GetField("DocumentID");
                            ImportAttachmentReturnArgs_ErrorText = ImportAttachmentReturnArgs.GetField("ErrorText");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.ImportAttachmentReturnArgs");
                            ImportAttachmentReturnArgs_Success = null;
                            ImportAttachmentReturnArgs_DocumentID = null;
                            ImportAttachmentReturnArgs_ErrorText = null;
                            IsLoaded = false;
                        }

                        // Update Attachment
                        UpdateAttachmentArgs = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.UpdateAttachmentArgs");
                        if (UpdateAttachmentArgs != null)
                        {
                            UpdateAttachmentArgs_Constructor = UpdateAttachmentArgs.GetConstructor(new Type[0]);
                            UpdateAttachmentArgs_DocumentID = UpdateAttachmentArgs.GetField("DocumentID");
                            UpdateAttachmentArgs_Param1 = UpdateAttachmentArgs.GetField("Param1");
                            UpdateAttachmentArgs_Param2 = UpdateAttachmentArgs.GetField("Param2");
                            UpdateAttachmentArgs_Param3 = UpdateAttachmentArgs.GetField("Param3");
                            UpdateAttachmentArgs_Source = UpdateAttachmentArgs.GetField("Source");
                            UpdateAttachmentArgs_TableName = UpdateAttachmentArgs.GetField("TableName");
                            UpdateAttachmentArgs_UserName = UpdateAttachmentArgs.GetField("UserName");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.UpdateAttachmentArgs");
                            UpdateAttachmentArgs_Constructor = null;
                            UpdateAttachmentArgs_DocumentID = null;
                            UpdateAttachmentArgs_Param1 = null;
                            UpdateAttachmentArgs_Param2 = null;
                            UpdateAttachmentArgs_Param3 = null;
                            UpdateAttachmentArgs_Source = null;
                            UpdateAttachmentArgs_TableName = null;
                            UpdateAttachmentArgs_UserName = null;
                            IsLoaded = false;
                        }

                        UpdateAttachmentReturnArgs = apiAssembly.GetType("PE_ZENLAVOAttachmentAPI.UpdateAttachmentReturnArgs");
                        if (UpdateAttachmentReturnArgs != null)
                        {
                            UpdateAttachmentReturnArgs_Success = UpdateAttachmentReturnArgs.GetField("Success");
                            UpdateAttachmentReturnArgs_DocumentID = UpdateAttachmentReturnArgs.GetField("DocumentID");
                            UpdateAttachmentReturnArgs_ErrorText = UpdateAttachmentReturnArgs.GetField("ErrorText");
                        }
                        else
                        {
                            LOG.Error("Error loading type PE_ZENLAVOAttachmentAPI.UpdateAttachmentReturnArgs");
                            UpdateAttachmentReturnArgs_Success = null;
                            UpdateAttachmentReturnArgs_DocumentID = null;
                            UpdateAttachmentReturnArgs_ErrorText = null;
                            IsLoaded = false;
                        }
                    }
                    else
                    {
                        IsLoaded = false;

                        LOG.Error("Error loading paperless interface.  " + Environment.NewLine +
                            "The file may be blocked.  " + Environment.NewLine +
                            "Check " + Path.Combine(DbLogon.ZenlavoDir, "PE_ZENLAVOAttachmentAPI.dll") + " General properties security at bottom.");
                    }
                }
                else
                {
                    // With paperless off nothing is resolved, and every call that goes through
                    // CheckLoaded logs an error and returns its empty result.
                    IsLoaded = false;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error loading paperless interface.  " + Environment.NewLine +
                    "The file may be blocked.  " + Environment.NewLine +
                    "Check " + Path.Combine(DbLogon.ZenlavoDir, "PE_ZENLAVOAttachmentAPI.dll") + " General properties security at bottom.");
                IsLoaded = false;
            }
        }

        /// <summary>
        /// Gate placed before the reflected calls. It logs an error on every failed check, so a
        /// disabled wrapper writes one error line per attempted call.
        /// </summary>
        private static bool CheckLoaded()
        {
            bool ret = false;

            if (IsLoaded)
            {
                ret = true;
            }
            else
            {
                LOG.Error("Paperless interface dll was not loaded correctly");
                ret = false;
            }

            return ret;
        }

        private static bool IsValidResponse(string response)
        {
            if (response != null && !response.Equals("null", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a new importer for each call through its public parameterless constructor and
        /// runs Initialize before handing it out. If Initialize throws, the instance is not
        /// returned, so the caller's variable stays null and no Shutdown runs for it. Exceptions
        /// raised inside Invoke arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object CreateAttachmentImporter()
        {
            object importer = Activator.CreateInstance(AttachmentImporter);
            AttachmentImporter_Initialize.Invoke(importer, new object[0]);
            return importer;
        }

        /// <summary>
        /// Every caller runs this from its finally block, including when creation failed and
        /// importer is null. Exceptions are swallowed so that a failing Shutdown cannot replace a
        /// result that the caller has already built.
        /// </summary>
        private static void ShutdownAttachmentImporter(object importer)
        {
            try
            {
                if (importer != null)
                {
                    // public void Shutdown()
                    AttachmentImporter_Shutdown.Invoke(importer, new object[0]);
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Same create-then-Initialize pattern as the importer, for the object that serves listing
        /// and content reads.
        /// </summary>
        private static object CreateAttachmentApiSilent()
        {
            object apiSilent = Activator.CreateInstance(AttachmentAPISilent);
            AttachmentAPISilent_Initialize.Invoke(apiSilent, new object[0]);
            return apiSilent;
        }

        /// <summary>
        /// Mirrors ShutdownAttachmentImporter: null is skipped and any exception from Shutdown is
        /// dropped.
        /// </summary>
        private static void ShutdownAttachmentApiSilent(object apiSilent)
        {
            try
            {
                if (apiSilent != null)
                {
                    AttachmentAPISilent_Shutdown.Invoke(apiSilent, new object[0]);
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// Asks the importer for the default document type id of one picture group. For a group
        /// whose integer value is 4 the request text is {"Source":1,"TableName":"4"}. Returns 0
        /// when the wrapper is not loaded or anything fails, and AddAttachment passes that 0 on as
        /// the type id.
        /// </summary>
        public static int GetPaperlessDefaultDocumentType(
            PictureGroups pictureGroup,
            int source = 1)
        {
            int ret = 0;
            object importer = null;
            Stopwatch sw = new Stopwatch();

            try
            {
                sw.Start();

                // CheckLoaded sits inside the try here, so the finally block still logs a time
                // even when nothing was loaded.
                if (CheckLoaded())
                {
                    importer = CreateAttachmentImporter();

                    string parameterJson = JsonConvert.SerializeObject(new Dictionary<string, object>() {
                        { "Source", 1 },
                        { "TableName", pictureGroup.ToDatabaseString() }
                    });

                    // The unboxing cast needs the reflected method to return a boxed int. Any
                    // other type throws InvalidCastException, which the catch turns into 0.
                    ret = (int)AttachmentImporter_GetDefaultDocumentTypeByArgs.Invoke(importer, new object[] { parameterJson });
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error getting paperless document types");
                ret = 0;
            }
            finally
            {
                ShutdownAttachmentImporter(importer);
                sw.Stop();

                LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
            }

            return ret;
        }

        /// <summary>
        /// Fetches the document type table for a user and picture group and keeps only the active
        /// rows. Any failure discards the rows gathered so far and returns an empty list rather
        /// than a partial one. Failures include a null table and a row that lacks an Active, ID,
        /// Name or Description column.
        /// </summary>
        public static List<PaperlessDocumentType> ListPaperlessDocumentTypes(
            string username,
            PictureGroups pictureGroup,
            int source = 1)
        {
            List<PaperlessDocumentType> ret = new List<PaperlessDocumentType>();
            object importer = null;
            Stopwatch sw = new Stopwatch();

            try
            {
                sw.Start();

                if (CheckLoaded())
                {
                    importer = CreateAttachmentImporter();

                    // For user1 and a group with value 4 the request is
                    // {"UserName":"user1","TableName":"4"}. A null username is written as JSON
                    // null.
                    string parameterJson = JsonConvert.SerializeObject(new Dictionary<string, object>() {
                        { "UserName", username },
                        { "TableName",   pictureGroup.ToDatabaseString() }
                    });

                    DataTable table = (DataTable)AttachmentImporter_GetDocumentTypesByArgs.Invoke(importer, new object[] { parameterJson });

                    foreach (DataRow row in table.Rows)
                    {
                        // Active is read as text and converted, with false as the second argument.
                        // Only rows that yield true become PaperlessDocumentType objects, and
                        // duplicate ids are kept in table order.
                        if (Utilities.ConvertType<bool>(row["Active"].ToString(), false))
                        {
                            ret.Add(new PaperlessDocumentType(row));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error getting paperless document types");
                ret = new List<PaperlessDocumentType>();
            }
            finally
            {
                ShutdownAttachmentImporter(importer);
                sw.Stop();

                LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
            }

            return ret;
        }

        /// <summary>
        /// Lists the attachments linked to the provider's picture group and its three parameter
        /// values. Item1 of the result is the elapsed milliseconds and Item2 is the list. When the
        /// wrapper is not loaded, the list is empty and no API object is created.
        /// </summary>
        public static Tuple<long, List<PaperlessAttachmentItem>> ListAttachments(
            IAttachmentParameterProvider provider,
            int source = 1)
        {
            List<PaperlessAttachmentItem> ret = new List<PaperlessAttachmentItem>();
            object apiSilent = null;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (CheckLoaded())
            {
                try
                {
                    apiSilent = CreateAttachmentApiSilent();

                    // The request carries the given source, IncludeFileExt true and an empty
                    // OriginalFileName. Null Param values are written as JSON null, whereas
                    // AddAttachment sends empty strings. Example:
                    // {"IncludeFileExt":true,"Source":1,"TableName":"4","Param1":"A100","Param2":null,"Param3":null,"OriginalFileName":""}.
                    string parameterJson = JsonConvert.SerializeObject(new Dictionary<string, object>() {
                        { "IncludeFileExt", true },
                        { "Source", source },
                        { "TableName",   provider.AttachmentPictureGroup.ToDatabaseString() },
                        { "Param1", provider.AttachmentParam1 },
                        { "Param2", provider.AttachmentParam2 },
                        { "Param3", provider.AttachmentParam3 },
                        { "OriginalFileName", "" } });

                    object json = AttachmentAPISilent_GetAttachmentListByArgs.Invoke(apiSilent, new object[] { parameterJson });
                    // A null reply and the literal text null both mean no attachments, matched
                    // without regard to case. A JSON empty array also deserializes to an empty
                    // list.
                    if (json == null || json.ToString().Equals("null", StringComparison.OrdinalIgnoreCase))
                    {
                        ret = new List<PaperlessAttachmentItem>();
                    }
                    else
                    {
                        // The cast requires the reply to be a string. Anything else throws, and
                        // the catch returns an empty list.
                        ret = JsonConvert.DeserializeObject<List<PaperlessAttachmentItem>>((string)json);
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "Could not list attachments");
                    ret = new List<PaperlessAttachmentItem>();
                }
                finally
                {
                    ShutdownAttachmentApiSilent(apiSilent);
                    sw.Stop();

                    LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
                }
            }

            return new Tuple<long, List<PaperlessAttachmentItem>>(sw.ElapsedMilliseconds, ret);
        }

        /// <summary>
        /// Imports the file at path as a new document, linked to the provider's picture group and
        /// parameters. Returns Success, DocumentID and ErrorText as read from the API's reply. When
        /// the wrapper is not loaded it returns (false, 0, "Did not run"), and on an exception it
        /// returns (false, 0, "Error: " plus the message).
        /// </summary>
        public static Tuple<bool, int, string> AddAttachment(
            string username,
            string path,
            string description,
            IAttachmentParameterProvider provider,
            int paperlessDocumentTypeId,
            bool asUrl,
            int source = 1)
        {
            Tuple<bool, int, string> ret = new Tuple<bool, int, string>(false, 0, "Did not run");
            object importer = null;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (CheckLoaded())
            {
                try
                {
                    importer = CreateAttachmentImporter();

                    // GetPaperlessDefaultDocumentType opens and shuts its own importer while this
                    // one stays open. If that lookup fails, its 0 is passed on unchanged as the
                    // type id.
                    if (paperlessDocumentTypeId == 1) // Auto - Need to get the default and use that
                    {
                        paperlessDocumentTypeId = GetPaperlessDefaultDocumentType(provider.AttachmentPictureGroup, source);
                    }

                    //public class ImportAttachmentArgs
                    object importArgs = ImportAttachmentArgs_Constructor.Invoke(new object[] { });
                    // SetValue throws ArgumentException when a value does not fit the field's
                    // type, and that ends in the catch with a false result.
                    ImportAttachmentArgs_Source.SetValue(importArgs, source);
                    ImportAttachmentArgs_DocumentTypeID.SetValue(importArgs, paperlessDocumentTypeId);
                    ImportAttachmentArgs_FileName.SetValue(importArgs, path);
                    ImportAttachmentArgs_Description.SetValue(importArgs, description);
                    ImportAttachmentArgs_TableName.SetValue(importArgs, provider.AttachmentPictureGroup.ToDatabaseString());
                    // Null parameters go in as empty strings, while the user name is passed
                    // through as it is.
                    ImportAttachmentArgs_Param1.SetValue(importArgs, provider.AttachmentParam1 != null ? provider.AttachmentParam1 : "");
                    ImportAttachmentArgs_Param2.SetValue(importArgs, provider.AttachmentParam2 != null ? provider.AttachmentParam2 : "");
                    ImportAttachmentArgs_Param3.SetValue(importArgs, provider.AttachmentParam3 != null ? provider.AttachmentParam3 : "");
                    ImportAttachmentArgs_UserName.SetValue(importArgs, username);

                    //public class ImportAttachmentReturnArgs
                    object returnArgs = AttachmentImporter_ImportAttachmentSilent.Invoke(importer, new object[] { importArgs });

                    if (returnArgs != null)
                    {
                        // The reply fields are read by name and unboxed, so Success must be a bool
                        // and DocumentID an int. A null ErrorText becomes an empty string.
                        string errorText = (string)ImportAttachmentReturnArgs_ErrorText.GetValue(returnArgs);
                        ret = new Tuple<bool, int, string>(
                            (bool)ImportAttachmentReturnArgs_Success.GetValue(returnArgs),
                            (int)ImportAttachmentReturnArgs_DocumentID.GetValue(returnArgs),
                            errorText != null ? errorText : "");
                    }
                    else
                    {
                        ret = new Tuple<bool, int, string>(false, 0, "Error: null result from call");
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "Could add attachment");
                    // When the API itself threw, ex is the TargetInvocationException from Invoke,
                    // so this text carries the wrapper's message. The inner exception is still
                    // logged along with it.
                    ret = new Tuple<bool, int, string>(false, 0, "Error: " + ex.Message);
                }
                finally
                {
                    ShutdownAttachmentImporter(importer);
                    sw.Stop();

                    LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
                }
            }

            return ret;
        }

        /// <summary>
        /// Points an existing document, given by its id, at the provider's picture group and
        /// parameters through UpdateAttachmentSilent. It uses the same call pattern, null handling
        /// and result shape as AddAttachment, and sends no file or document type.
        /// </summary>
        public static Tuple<bool, int, string> UpdateAttachmentLinking(
            string username,
            IAttachmentParameterProvider provider,
            int paperlessDocumentId,
            int source = 1)
        {
            Tuple<bool, int, string> ret = new Tuple<bool, int, string>(false, 0, "Did not run");
            object importer = null;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (CheckLoaded())
            {
                try
                {
                    importer = CreateAttachmentImporter();

                    //public class UpdateAttachmentArgs
                    object updateArgs = UpdateAttachmentArgs_Constructor.Invoke(new object[] { });

                    UpdateAttachmentArgs_Source.SetValue(updateArgs, source);
                    UpdateAttachmentArgs_DocumentID.SetValue(updateArgs, paperlessDocumentId);
                    UpdateAttachmentArgs_TableName.SetValue(updateArgs, provider.AttachmentPictureGroup.ToDatabaseString());
                    UpdateAttachmentArgs_Param1.SetValue(updateArgs, provider.AttachmentParam1 != null ? provider.AttachmentParam1 : "");
                    UpdateAttachmentArgs_Param2.SetValue(updateArgs, provider.AttachmentParam2 != null ? provider.AttachmentParam2 : "");
                    UpdateAttachmentArgs_Param3.SetValue(updateArgs, provider.AttachmentParam3 != null ? provider.AttachmentParam3 : "");
                    UpdateAttachmentArgs_UserName.SetValue(updateArgs, username);

                    //public class UpdateAttachmentReturnArgs
                    object returnArgs = AttachmentImporter_UpdateAttachmentSilent.Invoke(importer, new object[] { updateArgs });

                    if (returnArgs != null)
                    {
                        string errorText = (string)UpdateAttachmentReturnArgs_ErrorText.GetValue(returnArgs);
                        ret = new Tuple<bool, int, string>(
                            (bool)UpdateAttachmentReturnArgs_Success.GetValue(returnArgs),
                            (int)UpdateAttachmentReturnArgs_DocumentID.GetValue(returnArgs),
                            errorText != null ? errorText : "");
                    }
                    else
                    {
                        ret = new Tuple<bool, int, string>(false, 0, "Error: null result from call");
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "Could udpate attachment linking");
                    ret = new Tuple<bool, int, string>(false, 0, "Error: " + ex.Message);
                }
                finally
                {
                    ShutdownAttachmentImporter(importer);
                    sw.Stop();

                    LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies an attachment to another owner in three steps: it downloads the content, writes
        /// it to a temporary file with the attachment's extension, and imports that file under the
        /// destination. Only the import's success flag comes back, and the new document id is
        /// dropped. Returns false when the wrapper is not loaded, when the download gives no
        /// stream, or when any step throws.
        /// </summary>
        public static bool CopyTo(string username, Attachment sourceAttachment, IAttachmentParameterProvider destination, int source = 1)
        {
            bool ret = false;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (CheckLoaded())
            {
                try
                {
                    // GetAttachment opens and shuts its own API object. The stream it hands back
                    // is owned and disposed here by the using block.
                    using (Stream attStream = GetAttachment(sourceAttachment.SeqNum))
                    {
                        if (attStream != null)
                        {
                            string filePath = null;
                            string tempFile = null;

                            try
                            {
                                // Write to a temp directory
                                tempFile = Path.GetTempFileName();
                                // GetTempFileName creates an empty file, so a second name is built
                                // beside it. For example, tmpAB12.tmp with Extension pdf gives
                                // tmpAB12_tmp.pdf in the same folder, and the file passed to the
                                // import carries the attachment's extension.
                                filePath = Path.Combine(Path.GetDirectoryName(tempFile), Path.GetFileName(tempFile).Replace(".", "_") + "." + sourceAttachment.Extension);

                                using (FileStream writer = new FileStream(filePath, FileMode.Create))
                                {
                                    attStream.CopyTo(writer);
                                    writer.Flush();
                                }

                                ret = AddAttachment(username, filePath, sourceAttachment.Description, destination, source, false, source).Item1;
                            }
                            finally
                            {
                                // Both files are removed whatever the import returned. File.Delete
                                // does not throw when a file is already gone.
                                if (filePath != null)
                                {
                                    File.Delete(filePath);
                                }

                                if (tempFile != null)
                                {
                                    File.Delete(tempFile);
                                }

                                sw.Stop();

                                LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "Could not copy file from source to destination");
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Fetches an attachment's content by its sequence number. The caller owns the returned
        /// stream and must dispose it, and null comes back when the wrapper is not loaded or the
        /// call fails. Shutdown of the API object runs in the finally block before the stream
        /// reaches the caller.
        /// </summary>
        public static Stream GetAttachment(int id)
        {
            Stream ret = null;
            object apiSilent = null;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (CheckLoaded())
            {
                try
                {
                    apiSilent = CreateAttachmentApiSilent();

                    // public Stream GetAttachment(int seqNum)
                    ret = (Stream)AttachmentAPISilent_GetAttachment.Invoke(apiSilent, new object[] { id });
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "Could not get attachment bytes");
                    ret = null;
                }
                finally
                {
                    ShutdownAttachmentApiSilent(apiSilent);
                    sw.Stop();

                    LOG.Warn($"PAPERLESS TIME: {sw.ElapsedMilliseconds} ms.");
                }
            }

            return ret;
        }

        public static Stream GetThumbnail(int id)
        {
            return null;
        }
    }

    /// <summary>
    /// One document type from the importer's table, identified by Id. Two instances are equal when
    /// their Ids match, whatever their Name and description. GetHashCode also uses Id, so equality
    /// and hashing stay consistent in sets and dictionaries.
    /// </summary>
    public class PaperlessDocumentType
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PaperlessDocumentType).FullName);

        /// <summary>
        /// Starts every property at 0 or empty text so that a null row still yields a usable
        /// object.
        /// </summary>
        private PaperlessDocumentType()
        {
            this.Id = 0;
            this.Name = "";
            this.Decription = "";
        }

        internal PaperlessDocumentType(
            DataRow dataRow)
            : this()
        {
            if (dataRow != null)
            {
                // A missing column makes the DataRow indexer throw ArgumentException. A DBNull
                // value turns into empty text through ToString, and Name and description are
                // trimmed.
                this.Id = Utilities.ConvertType<int>(dataRow["ID"].ToString(), 0);
                this.Name = dataRow["Name"].ToString().Trim();
                this.Decription = dataRow["Description"].ToString().Trim();
            }
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Decription { get; private set; }

        #region Object Overrides

        /// <summary>
        /// Returns Name, so string conversion of the object shows the type's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is PaperlessDocumentType && ((PaperlessDocumentType)obj).Id == this.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        #endregion
    }
}
