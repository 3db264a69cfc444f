/*
 * Decides whether a file extension may be accepted as an attachment by checking it against a fixed
 * set of rejected extensions, built once in the static constructor. Lookups lowercase the input.
 * The stored entries are lowercase and carry no leading dot, so the check ignores case but the
 * caller must pass the bare extension.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Common.Attachments
{
    public static class AttachmentRejectionList
    {
        /// <summary>
        /// Only the keys are consulted; each value just repeats its key. The dictionary uses the
        /// default case-sensitive comparer, so every entry must be added in lowercase to match the
        /// lowercased lookup.
        /// </summary>
        private static Dictionary<string, string> ExtensionsToReject;

        static AttachmentRejectionList()
        {
            ExtensionsToReject = new Dictionary<string, string>();

            // Add throws on a duplicate key, and an exception here surfaces as a
            // TypeInitializationException on the first use of the class, so each extension may
            // appear only once.
            ExtensionsToReject.Add("ade", "ade");
            ExtensionsToReject.Add("adp", "adp");
            ExtensionsToReject.Add("apk", "apk");
            ExtensionsToReject.Add("appx", "appx");
            ExtensionsToReject.Add("appxbundle", "appxbundle");
            ExtensionsToReject.Add("aspx", "aspx");
            ExtensionsToReject.Add("bat", "bat");
            ExtensionsToReject.Add("cab", "cab");
            ExtensionsToReject.Add("chm", "chm");
            ExtensionsToReject.Add("cmd", "cmd");
            ExtensionsToReject.Add("com", "com");
            ExtensionsToReject.Add("cpl", "cpl");
            ExtensionsToReject.Add("dll", "dll");
            ExtensionsToReject.Add("dmg", "dmg");
            ExtensionsToReject.Add("exe", "exe");
            ExtensionsToReject.Add("mde", "mde");
            ExtensionsToReject.Add("mfl", "mfl");
            ExtensionsToReject.Add("msi", "msi");
            ExtensionsToReject.Add("gz", "gz");
            ExtensionsToReject.Add("hta", "hta");
            ExtensionsToReject.Add("ins", "ins");
            ExtensionsToReject.Add("ipa", "ipa");
            ExtensionsToReject.Add("iso", "iso");
            ExtensionsToReject.Add("isp", "isp");
            ExtensionsToReject.Add("jar", "jar");
            ExtensionsToReject.Add("js", "js");
            ExtensionsToReject.Add("jse", "jse");
            ExtensionsToReject.Add("jsp", "jsp");
            ExtensionsToReject.Add("lib", "lib");
            ExtensionsToReject.Add("lnk", "lnk");
            ExtensionsToReject.Add("msc", "msc");
            ExtensionsToReject.Add("msix", "msix");
            ExtensionsToReject.Add("msixbundle", "msixbundle");
            ExtensionsToReject.Add("msp", "msp");
            ExtensionsToReject.Add("mst", "mst");
            ExtensionsToReject.Add("nsh", "nsh");
            ExtensionsToReject.Add("pif", "pif");
            ExtensionsToReject.Add("ps1", "ps1");
            ExtensionsToReject.Add("scr", "scr");
            ExtensionsToReject.Add("sct", "sct");
            ExtensionsToReject.Add("wsc", "wsc");
            ExtensionsToReject.Add("shb", "shb");
            ExtensionsToReject.Add("sys", "sys");
            ExtensionsToReject.Add("vb", "vb");
            ExtensionsToReject.Add("vbe", "vbe");
            ExtensionsToReject.Add("vbs", "vbs");
            ExtensionsToReject.Add("vxd", "vxd");
            ExtensionsToReject.Add("wsf", "wsf");
            ExtensionsToReject.Add("wsh", "wsh");

            ExtensionsToReject.Add("tar", "tar");
            ExtensionsToReject.Add("zip", "zip");
            ExtensionsToReject.Add("7z", "7z");
        }

        /// <summary>
        /// Returns false for null, empty or whitespace input and for any listed extension, and true
        /// otherwise. For example "EXE" becomes "exe", is found and gives false; "pdf" is not found
        /// and gives true; ".exe" keeps its dot, is not found and gives true.
        /// </summary>
        public static bool IsAllowedExtension(string extension)
        {
            bool allowed = false;
            if (!string.IsNullOrWhiteSpace(extension))
            {
                allowed = !(ExtensionsToReject.ContainsKey(extension.ToLower()));
            }

            return allowed;
        }
    }
}
