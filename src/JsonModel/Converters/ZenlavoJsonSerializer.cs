using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.ServiceModel;
using System.Text;
using System.Xml;

namespace Zenlavo.JsonModel.Converters
{
    /// <summary>
    /// Shared JSON entry points. The string and zip methods use JsonConvert defaults; only the
    /// unzipped stream path uses _serializer.
    /// </summary>
    public static class ZenlavoJsonSerializer
    {
        #region Private Properties

        private static JsonSerializer _serializer;

        private static readonly NLog.Logger LOG;

        #endregion

        #region Static Constructor
        static ZenlavoJsonSerializer()
        {
            //Constructor
            LOG = NLog.LogManager.GetLogger(typeof(ZenlavoJsonSerializer).FullName);

            _serializer = new JsonSerializer();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes the specified object to a string
        /// USE SAME METHOD AS DESERIALIZE FOR A COHESIVE LOGICAL PATH
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="zip">true if the output should be zipped and base64 encoded</param>
        /// <returns></returns>
        public static string SerializeToString(object value, bool zip)
        {
            // Output is compact with no indentation, which keeps the payload small before optional
            // zipping.
            string ret = "";

            Newtonsoft.Json.Formatting formatType = Newtonsoft.Json.Formatting.None;

            //Serialize the object
            ret = JsonConvert.SerializeObject(value, formatType);

            // When compression fails, Base64Gzip returns "", so a zipped result can be empty with
            // no exception.
            if (zip)
            {
                //Zip & Base64 Encode the object
                ret = Base64Gzip(ret);
            }

            return ret;
        }

        /// <summary>
        /// Serializes the specified object to b64 gzipped stream
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static MemoryStream SerializeToStream(object obj, bool gzip)
        {
            MemoryStream ms = null;

            try
            {
                //Serialize Object
                if (gzip)
                {
                    //Serialize to string using our serializer
                    string sb = SerializeToString(obj, true);
                    // The zipped path encodes the base64 text as UTF-8 bytes, not the raw gzip
                    // bytes.
                    ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sb));
                }
                else // !gzip
                {
                    ms = new MemoryStream();
                    // The StreamWriter is not disposed, because disposing it would close ms before
                    // the caller reads it.
                    JsonTextWriter jsonWriter = new JsonTextWriter(new StreamWriter(ms));

                    _serializer.Serialize(jsonWriter, obj);

                    // Flushing pushes the buffered JSON into ms; without it the stream can be
                    // empty or cut short.
                    jsonWriter.Flush();

                    //Rewind stream
                    ms.Position = 0;
                }
            }
            catch (Exception ex)
            {
                // Failing to serialize returns null, not an exception.
                ms = null;
            }
            finally
            {
                try
                {
                    //Dispose of memory stream when operation completes.
                    if (OperationContext.Current != null)
                    {
                        OperationContext.Current.OperationCompleted += new EventHandler(delegate (object sender, EventArgs args)
                        {
                            try
                            {
                                //Dispose
                                if (ms != null)
                                {
                                    ms.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                ms = null;
                            }
                        }
                        );
                    }
                }
                catch (Exception ex)
                {
                    ms = null;
                }
            }

            return ms;
        }

        /// <summary>
        /// Deserialize the specified JSON to specified type.
        /// </summary>
        /// <param name="json">The JSON.</param>
        /// <param name="zipped">true if content is base64 gzipped</param>
        /// <returns></returns>
        public static T Deserialize<T>(string json, bool zipped)
        {
            if (zipped)
            {
                // A failed gunzip gives "", and DeserializeObject of "" returns default(T) instead
                // of throwing.
                json = ZenlavoJsonSerializer.Base64Gunzip(json);
            }

            //Deserialize the object
            T obj = JsonConvert.DeserializeObject<T>(json);

            return obj;
        }

        /// <summary>
        /// Deserialize the specified JSON to specified type.
        /// </summary>
        /// <param name="json">The JSON.</param>
        /// <returns></returns>
        public static T Deserialize<T>(string json)
        {
            T obj = default(T);

            try
            {
                
                obj = JsonConvert.DeserializeObject<T>(json);
                
            }
            catch (Exception ex)
            {
                LOG.Error("Error while deserializing: " + ex.Message);
            }

            return obj;
        }

        /// <summary>
        /// Serializes to string
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        public static string Serialize(object o, string exceptionMessage = "")
        {
            string ret = "";

            try
            {
                // The exceptionMessage parameter is never used; any failure returns "".
                ret = JsonConvert.SerializeObject(o);
            }
            catch (Exception ex)
            {
                ret = "";
            }

            return ret;
        }

        /// <summary>
        /// Compresses with gzip and encodes with base64 for transport.
        /// </summary>
        /// <param name="json">The JSON.</param>
        /// <returns></returns>
        public static string Base64Gzip(string json)
        {
            string ret = "";

            try
            {
                // Null or empty input returns "" and nothing is compressed.
                if (json != null && json.Length > 0)
                {
                    using (MemoryStream memStrInput = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
                    {

                        //Create a memory stream to hold the compressed stream
                        using (MemoryStream memStrCompressed = new MemoryStream((int)memStrInput.Length))
                        {

                            //Create a gzip stream linked to the output stream
                            using (GZipStream gzStr = new GZipStream(memStrCompressed, CompressionMode.Compress))
                            {

                                //Copy the bytes from the input stream to the output stream applying compression en route
                                memStrInput.CopyTo(gzStr);
                            }
                            //Encode everything with Base64
                            ret = Convert.ToBase64String(memStrCompressed.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures return "", the same as empty input, so callers cannot tell the two
                // apart.
                ret = "";
            }

            return ret;
        }

        /// <summary>
        /// Unzips and returns a stream from a base64 encoded and gzipped stream.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static string Base64Gunzip(string data)
        {
            string ret = "";

            try
            {
                if (data != null && data.Length > 0)
                {
                    // Invalid base64 or corrupt gzip data throws here and ends as "".
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
                    {
                        //Stream for unzipping data
                        using (GZipStream gzs = new GZipStream(ms, CompressionMode.Decompress))
                        {
                            //Stream for reading JSON
                            using (var readStream = new MemoryStream())
                            {
                                //Read and Unzip JSON
                                gzs.CopyTo(readStream);

                                //Convert from binary to string
                                ret = System.Text.Encoding.UTF8.GetString(readStream.ToArray());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret = "";
            }

            return ret;
        }

        /// <summary>
        /// Serializes an object the the first property off of the root object [{variable: {object}}]. This is used for 
        /// supporting APIv1 JSON to make ZENLAVO backward compatible with existing APIv1.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="obj">The object.</param>
        /// <param name="extraValues">Extra root properties to add.</param>
        /// <returns></returns>
        public static string SerializeWithProperty(string propertyName, object obj, Dictionary<string, Object> extraValues = null)
        {
            string ret = null;

            try
            {
                if (propertyName != null)
                {
                    //Serialize the object
                    JToken objJson = JToken.FromObject(obj);

                    // The named property is added first, so it is always the first property of the
                    // root.
                    JObject root = new JObject(new JProperty(propertyName, objJson));

                    //Extra values
                    if (extraValues != null)
                    {
                        foreach (var item in extraValues)
                        {
                            // Adding a key already on the root, including propertyName, throws,
                            // and the method returns null.
                            root.Add(new JProperty(item.Key, item.Value));
                        }
                    }

                    //Render JSON output
                    ret = root.ToString();
                }
                else
                {
                    // With no property name the object is serialized unwrapped.
                    ret = JsonConvert.SerializeObject(obj);
                }

            }
            catch (Exception ex)
            {
                ret = null;
            }

            return ret;
        }
        #endregion
    }
}
