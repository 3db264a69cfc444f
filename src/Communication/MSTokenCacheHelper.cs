/*
 * Persists an MSAL user token cache to a file in the user's application data folder, encrypted
 * with Windows DPAPI for the current user. EnableSerialization hooks two callbacks: before each
 * cache access the file is decrypted and loaded, and after an access that changed the cache the
 * file is rewritten. File errors are ignored in both callbacks, and a shared lock keeps reads and
 * writes from overlapping within the process.
 */
using Microsoft.Identity.Client;
using System;
using System.IO;
using System.Security.Cryptography;

namespace Zenlavo.Communication
{
    public static class MSTokenCacheHelper
    {
        /// <summary>
        /// Path to the token cache
        /// </summary>
        public static readonly string CacheFilePath = System.IO.Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "msalcache.bin3");

        /// <summary>
        /// Serializes file reads and writes between threads of this process; other processes are
        /// not covered by this lock.
        /// </summary>
        private static readonly object FileLock = new object();

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        /// <summary>
        /// A missing file passes null to DeserializeMsalV3. Any error, for example a file encrypted
        /// by another Windows user, is ignored, and the call goes ahead with whatever the in-memory
        /// cache holds.
        /// </summary>
        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                try
                {
                    byte[] data = File.Exists(CacheFilePath)
                        ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath)
                                                  , null
                                                  , DataProtectionScope.CurrentUser)
                                                  : null;

                    args.TokenCache.DeserializeMsalV3(data);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The file is written only when the access changed the cache. It can be decrypted only
        /// under the same Windows user account, and write errors are ignored.
        /// </summary>
        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    try
                    {
                        // reflect changesgs in the persistent store
                        File.WriteAllBytes(CacheFilePath,
                            ProtectedData.Protect(args.TokenCache.SerializeMsalV3()
                                                  , null
                                                  , DataProtectionScope.CurrentUser));
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
    }

}
