using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Zenlavo.Crypto
{
    /// <summary>
    /// Concrete AES encryption utilities
    /// </summary>
    public static class Aes
    {
        /// <summary>
        /// Encrypt a string using AES using secret key and init vector
        /// </summary>
        /// <param name="text">Text to encrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Initialization vector</param>
        /// <returns>Encrypted byte array or empty array on error</returns>
        public static byte[] Encrypt(string text, string key, byte[] iv)
        {
            // On success the result is never empty, because the default PKCS7 padding adds at
            // least one block. An empty array therefore means an error.
            byte[] encrypted = new byte[] { };

            try
            {
                using (System.Security.Cryptography.Aes aseAlg = System.Security.Cryptography.Aes.Create())
                {
                    // The key must encode to 16, 24 or 32 bytes and the IV to 16 bytes, otherwise
                    // the setters throw and the method returns an empty array. ASCII encoding
                    // turns any non-ASCII character into '?'.
                    aseAlg.Key = Encoding.ASCII.GetBytes(key);                 
                    aseAlg.IV = iv;                 
                    ICryptoTransform encryptor = aseAlg.CreateEncryptor(aseAlg.Key, aseAlg.IV);

                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            // The writer must be disposed before ToArray, because closing it
                            // closes the CryptoStream, and that writes the final padded block.
                            // StreamWriter writes UTF-8 without a byte order mark.
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                // write the message to the writer
                                swEncrypt.Write(text);
                            }

                            encrypted = msEncrypt.ToArray();
                        }
                    }
                }

            }
            catch (Exception)
            {
                encrypted = new byte[] { };
            }

            return encrypted;
        }

        /// <summary>
        /// Decrypt a message using AES using a secret key and init vector
        /// </summary>
        /// <param name="text">Encrypted message</param>
        /// <param name="key">Secret key (must be same used for encryption)</param>
        /// <param name="iv">Initialization vector (must be same used for encryption)</param>
        /// <returns>Decrypted message or empty string on error</returns>
        public static string Decrypt(byte[] text, string key, byte[] iv)
        {
            string plaintext = "";
            try
            {
                using (System.Security.Cryptography.Aes aesAlg = System.Security.Cryptography.Aes.Create())
                {
                    // get a buffer for the secret key
                    aesAlg.Key = Encoding.ASCII.GetBytes(key);
                    aesAlg.IV = iv;                    
                    // Uses the same key and IV rules as Encrypt. A wrong key or IV usually fails
                    // the padding check and gives an empty string.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (MemoryStream msDecrypt = new MemoryStream(text))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            // With no byte order mark, StreamReader decodes as UTF-8, matching
                            // what Encrypt wrote.
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                plaintext = "";
            }

            return plaintext;
        }
    }

    /// <summary>
    /// Concrete HMAC implementations
    /// </summary>
    public static class Hmac
    {
        /// <summary>
        /// Create HMAC SHA256 string
        /// </summary>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message to sign</param>
        /// <returns>Generate HMAC SHA256 string from input data</returns>
        public static string CreateHash(string key, string message)
        {
            // ASCIIEncoding.UTF8 is the ordinary UTF-8 encoding, so the string key is encoded as
            // UTF-8, not ASCII.
            return CreateHash(ASCIIEncoding.UTF8.GetBytes(key), message);
        }
        
        /// <summary>
        /// Create HMAC SHA256 string
        /// </summary>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message to sign</param>
        /// <returns>Generate HMAC SHA256 string from input data</returns>
        public static string CreateHash(byte[] key, string message)
        {
            string hash = "";
            try
            {
                // Gives 64 lowercase hex characters. Any exception, such as a null key or message,
                // gives an empty string.
                hash = CreateHashString(CreateHMAC(key).ComputeHash(Encoding.UTF8.GetBytes(message)));            
            }
            catch (Exception)
            {
                hash = "";
            }
            return hash;
        }

        /// <summary>
        /// Create HMAC SHA256 byte array
        /// </summary>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message to sign</param>
        /// <returns>Generate HMAC SHA256 byte array from input data</returns>
        public static byte[] CreateHashNoEncode(string key, string message)
        {
            return CreateHashNoEncode(ASCIIEncoding.UTF8.GetBytes(key), message);
        }
        
        /// <summary>
        /// Create HMAC SHA256 byte array
        /// </summary>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message to sign</param>
        /// <returns>Generate HMAC SHA256 byte array from input data</returns>
        public static byte[] CreateHashNoEncode(byte[] key, string message)
        {
            byte[] data = new byte[] { };
            try
            {
                data = CreateHMAC(key).ComputeHash(Encoding.UTF8.GetBytes(message));
            }
            catch (Exception)
            {
                data = new byte[] { };
            }
            return data;
        }

        /// <summary>
        /// Check HMAC SHA256 string
        /// </summary>
        /// <param name="hash">Hash to check</param>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message from hash to verify</param>
        /// <returns>True on match</returns>
        public static bool CheckHash(string hash, string key, string message)
        {
            return CheckHash(hash, ASCIIEncoding.UTF8.GetBytes(key), message);
        }

        /// <summary>
        /// Check HMAC SHA256 string
        /// </summary>
        /// <param name="hash">Hash to check</param>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message from hash to verify</param>
        /// <returns>True on match</returns>
        public static bool CheckHash(string hash, byte[] key, string message)
        {
            bool match = false;
            try
            {
                // The computed hex is lowercase, so the supplied hash is lowercased before
                // comparing and uppercase input still matches. A null hash throws and gives false.
                match = FixedTimeEquals(CreateHashString(CreateHMAC(key).ComputeHash(Encoding.UTF8.GetBytes(message))), hash.ToLower());
            }
            catch (Exception)
            {
                match = false;
            }
            return match;
        }

        /// <summary>
        /// Check HMAC SHA256 string
        /// </summary>
        /// <param name="hash">Hash to check</param>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message from hash to verify</param>
        /// <returns>True on match</returns>
        public static bool CheckHash(string hash, byte[] key, Stream message)
        {
            bool match = false;
            long position = 0;
            try
            {
                // The whole stream is hashed from offset 0 whatever its current position, and the
                // finally block puts the position back even when hashing fails.
                position = message.Position;
                message.Position = 0;

                byte[] buffer = new byte[1024];
                int bytes;
                MemoryStream ms = new MemoryStream();

                while ((bytes = message.Read(buffer, 0, 1024)) > 0)
                {
                    ms.Write(buffer, 0, bytes);
                }

                match = FixedTimeEquals(CreateHashString(CreateHMAC(key).ComputeHash(ms.ToArray())), hash.ToLower());
            }
            catch (Exception)
            {
                match = false;
            }
            finally
            {
                message.Position = position;
            }
            return match;
        }

        /// <summary>
        /// Check HMAC SHA256 string
        /// </summary>
        /// <param name="hash">Hash to check</param>
        /// <param name="key">Secret key</param>
        /// <param name="message">Message from hash to verify</param>
        /// <returns>True on match</returns>
        public static bool CheckHash(string hash, string key, Stream message)
        {
            return CheckHash(hash, ASCIIEncoding.UTF8.GetBytes(key), message);
        }

        /// <summary>
        /// Create a HMAC SHA256 hash object
        /// </summary>
        /// <param name="key">Secret key</param>
        /// <returns>HMAC object with key</returns>
        private static System.Security.Cryptography.HMAC CreateHMAC(byte[] key)
        {
            System.Security.Cryptography.HMAC hmac = System.Security.Cryptography.HMAC.Create("HMACSHA256");
            hmac.Key = key;
            return hmac;
        }
        
        /// <summary>
        /// Create a hash string from bytes
        /// </summary>
        /// <param name="bytes">Bytes to create string from</param>
        /// <returns>String representation of hash</returns>
        private static string CreateHashString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("x2"));
            }
            return sb.ToString().ToLower();
        }

        /// <summary>
        /// Compare two strings in time independent of where they differ
        /// </summary>
        /// <param name="a">First string</param>
        /// <param name="b">Second string</param>
        /// <returns>True if equal</returns>
        private static bool FixedTimeEquals(string a, string b)
        {
            // Only equal-length strings are compared in fixed time; a length mismatch returns at
            // once. The OR of the XORs is nonzero if any character differs, and the loop never
            // exits early.
            if (a.Length != b.Length)
            {
                return false;
            }
            int diff = 0;
            for (int i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }
    }

    /// <summary>
    /// Compute Md5 hash checksum
    /// </summary>
    public static class Md5
    {
        /// <summary>
        /// Compute MD5 checksum for byte array
        /// </summary>
        /// <param name="bytes">Bytes to hash</param>
        /// <returns>Lower case hex string</returns>
        public static string ComputeHash(byte[] bytes)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            StringBuilder sb = new StringBuilder();

            // Null input is hashed as empty input, so null and empty give the same result.
            byte[] hashBytes = md5Hash.ComputeHash((bytes == null ? new byte[] { } : bytes));
            foreach (byte b in hashBytes)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString().ToLower();
        }

        /// <summary>
        /// Compute MD5 checksum for string
        /// </summary>
        /// <param name="content">String to hash</param>
        /// <returns>Lower case hex string</returns>
        public static string ComputeHash(string content)
        {
            return ComputeHash(Encoding.UTF8.GetBytes((content == null ? "" : content)));
        }

        /// <summary>
        /// Create unique key from MD5 hash of string/date
        /// </summary>
        /// <param name="keyBase">Base string for key</param>
        /// <returns>Lower case hex string MD5 hash</returns>
        public static string GenerateKey(string keyBase)
        {
            // The current local time in round-trip "o" format is appended. Calls with the same
            // keyBase that see the same DateTime.Now value produce the same key.
            return ComputeHash(string.Format("{0}{1:o}", keyBase, DateTime.Now));
        }

        /// <summary>
        /// Compute MD5 checksum for file
        /// </summary>
        /// <param name="filename">Name of file to hash</param>
        /// <returns>Empty string if file does not exist</returns>
        public static string FileChecksum(string filename)
        {
            // A missing file gives an empty string; errors while reading an existing file still
            // throw.
            if (File.Exists(filename))
            {
                return ComputeHash(File.ReadAllBytes(filename));
            }
            return "";
        }
    }

    /// <summary>
    /// Concrete RC4 symmetric encryption
    /// </summary>
    public static class Rc4
    {
        /// <summary>
        /// Encrypt text with key
        /// </summary>
        /// <param name="text">Text to encrypt</param>
        /// <param name="keyString">Encryption key</param>
        /// <returns>Encrypted text</returns>
        public static string Encrypt(string text, string keyString)
        {
            Byte[] Sbox = new Byte[256];
            Byte[] Key = new Byte[256];
            Byte Temp;

            // Encrypt and Decrypt generate the same keystream, and XOR undoes itself. An empty key
            // makes the modulo below divide by zero.
            Byte[] Key_Bytes = Encoding.UTF8.GetBytes(keyString);
            Byte[] Text_Bytes = Encoding.UTF8.GetBytes(text);

            int i = 0;
            for (; i < 256; i++)
            {
                Sbox[i] = (Byte)i;
                // The key bytes repeat cyclically to fill all 256 slots. Key "ab", for example,
                // fills them as a,b,a,b,...
                Key[i] = Key_Bytes[i % (Key_Bytes.GetLength(0))];
            }

            Int32 j = 0;
            i = 0;
            for (; i < 256; i++)
            {
                j = (j + Sbox[i] + Key[i]) % 256;
                Temp = Sbox[i];
                Sbox[i] = Sbox[j];
                Sbox[j] = Temp;
            }

            i = j = 0;
            // Each text byte is XORed in place with the next keystream byte.
            for (int c = 0; c < Text_Bytes.GetLength(0); c++)
            {
                i = (i + 1) % 256;
                j = (j + Sbox[i]) % 256;
                Temp = Sbox[i];
                Sbox[i] = Sbox[j];
                Sbox[j] = Temp;
                Int32 t = (Sbox[i] + Sbox[j]) % 256;
                Text_Bytes[c] = (Byte)(Text_Bytes[c] ^ Sbox[t]);
            }

            // Output is lowercase hex, two characters per UTF-8 byte of the input.
            StringBuilder result = new StringBuilder();
            foreach (byte b in Text_Bytes)
            {
                result.Append(b.ToString("x2"));
            }

            return result.ToString();
        }

        /// <summary>
        /// Decrypt string
        /// </summary>
        /// <param name="text">Text to decrypt</param>
        /// <param name="keyString">Encryption key</param>
        /// <returns>Decrypted text</returns>
        public static string Decrypt(string text, string keyString)
        {
            Byte[] Sbox = new Byte[256];
            Byte[] Key = new Byte[256];
            Byte Temp;

            Byte[] Key_Bytes = Encoding.UTF8.GetBytes(keyString);
            // Invalid or odd-length hex makes this null, and the loop below then throws on
            // GetLength.
            Byte[] Text_Bytes = StringToByteArray(text);

            int i = 0;
            for (; i < 256; i++)
            {
                Sbox[i] = (Byte)i;
                Key[i] = Key_Bytes[i % (Key_Bytes.GetLength(0))];
            }

            Int32 j = 0;
            i = 0;
            for (; i < 256; i++)
            {
                j = (j + Sbox[i] + Key[i]) % 256;
                Temp = Sbox[i];
                Sbox[i] = Sbox[j];
                Sbox[j] = Temp;
            }

            i = j = 0;
            for (int c = 0; c < Text_Bytes.GetLength(0); c++)
            {
                i = (i + 1) % 256;
                j = (j + Sbox[i]) % 256;
                Temp = Sbox[i];
                Sbox[i] = Sbox[j];
                Sbox[j] = Temp;
                Int32 t = (Sbox[i] + Sbox[j]) % 256;
                Text_Bytes[c] = (Byte)(Text_Bytes[c] ^ Sbox[t]);
            }

            // Bytes that are not valid UTF-8 become replacement characters instead of throwing.
            return Encoding.UTF8.GetString(Text_Bytes);
        }

        /// <summary>
        /// Convert string to byte array
        /// </summary>
        /// <param name="hex">String to convert</param>
        /// <returns>Byte array</returns>
        private static byte[] StringToByteArray(string hex)
        {
            // The last pair of an odd-length string throws in Substring. For example, "a1f"
            // returns null.
            try
            {
                // get the length
                int length = hex.Length;
                // create a byte array
                byte[] bytes = new byte[length / 2];
                // loop through the string
                for (int i = 0; i < length; i += 2)
                {
                    // convert each set of 2 characters to a byte
                    // and add to the array
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                }
                return bytes;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Compute SHA1 checksum
    /// </summary>
    public static class Sha1
    {
        /// <summary>
        /// Compute SHA1 checksum for byte array
        /// </summary>
        /// <param name="bytes">Bytes to hash</param>
        /// <returns>Lower case hex string</returns>
        public static string ComputeHash(byte[] bytes)
        {
            SHA1 sha1Hash = new SHA1CryptoServiceProvider();
            StringBuilder sb = new StringBuilder();

            // Null input is hashed as empty input.
            byte[] hashBytes = sha1Hash.ComputeHash((bytes == null ? new byte[] { } : bytes));
            foreach (byte b in hashBytes)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString().ToLower();
        }

        /// <summary>
        /// Compute SHA1 checksum for string
        /// </summary>
        /// <param name="content">String to hash</param>
        /// <returns>Lower case hex string</returns>
        public static string ComputeHash(string content)
        {
            return ComputeHash(Encoding.UTF8.GetBytes((content == null ? "" : content)));
        }

        /// <summary>
        /// Create unique key from SHA1 hash of string/date
        /// </summary>
        /// <param name="keyBase">Base string for key</param>
        /// <returns>Lower case hex string SHA1 hash</returns>
        public static string GenerateKey(string keyBase)
        {
            // Calls with the same keyBase that see the same DateTime.Now value produce the same
            // key.
            return ComputeHash(string.Format("{0}{1:o}", keyBase, DateTime.Now));
        }

        /// <summary>
        /// Compute SHA1 checksum for file
        /// </summary>
        /// <param name="filename">Name of file to hash</param>
        /// <returns>Empty string if file does not exist</returns>
        public static string FileChecksum(string filename)
        {
            if (File.Exists(filename))
            {
                return ComputeHash(File.ReadAllBytes(filename));
            }
            return "";
        }
    }
}
