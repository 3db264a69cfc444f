/*
 * Turns an object into GZip-compressed UTF-8 JSON bytes with Newtonsoft.Json, and back again. The
 * two methods are inverses when the same type is used for both calls. Both report any failure by
 * returning null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.IO;
using J2N.Text;
using System.IO.Compression;
using Newtonsoft.Json;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;



namespace Zenlavo.Utility
{
    public static class CompressionHelper
    {
        /// <summary>
        /// Compress any serializable object to a byte array.
        /// </summary>
        public static byte[] Compress<T>(T toCompress)
        {
            byte[] compressed = null;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The GZipStream is closed before ms.ToArray is read, because it writes its
                    // final block and footer only when disposed; reading earlier would give
                    // truncated data.
                    using (var zipStreamEntry = new GZipStream(ms, CompressionLevel.Fastest))
                    {
                        byte[] data = JsonConvert.SerializeObject(toCompress).GetBytes(Encoding.UTF8);
                        zipStreamEntry.Write(data, 0, data.Length);
                    }

                    compressed = ms.ToArray();
                }
            }
            catch (Exception)
            {
                compressed = null;
            }

            return compressed;
        }

        /// <summary>
        /// unCompress any serializable object from a byte array.
        /// </summary>
        public static T Decompress<T>(byte[] deCompressBytes)
            where T : class
        {
            T rv = default(T);

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (MemoryStream msInput = new MemoryStream(deCompressBytes))
                    {
                        using (var zipStreamEntry = new GZipStream(msInput, CompressionMode.Decompress))
                        {
                            // The whole decompressed payload is copied into memory before the
                            // UTF-8 text is parsed as JSON of type T.
                            zipStreamEntry.CopyTo(ms);
                            byte[] data = ms.ToArray();
                            rv = JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A null or corrupt byte array, or JSON that does not fit T, ends here, and the
                // caller gets null.
                rv = default(T);
            }

            return rv;
        }
    }
}
