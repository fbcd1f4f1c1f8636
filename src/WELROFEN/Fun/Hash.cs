/*
 * Provides static helpers for AES (through Rijndael) and DES encryption, RSA with XML key strings,
 * MD5 and SHA1 digests, Base64, and byte, hex and file conversions. Most AES overloads turn their
 * string or byte keys into arrays and pass them to the three-array AES_Decrypt or AES_Encrypt.
 * Those pad or truncate the key to 32 bytes and the vector to 16 bytes, and overloads without a
 * vector supply one fixed 16-byte vector. String and file variants wrap those methods with Base64,
 * StringExpansion conversions and FileToBin. Many failures come back as null, false or an empty
 * string instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace WELROFEN.Fun
{
    public static class Hash
    {
        /// <summary>
        /// The key is UTF-8 encoded and then sized by the three-array overload, so a 5-character
        /// ASCII key becomes 5 bytes followed by 27 zero bytes. The vector is the same one used by
        /// AES_Encrypt(byte[], string), so output from that method decrypts here when given the
        /// same key string.
        /// </summary>
        public static byte[] AES_Decrypt(byte[] Data, string Key)
        {
            
            byte[] bKey = Encoding.UTF8.GetBytes(Key);
            byte[] bVector ={ 0xb4, 0xaf, 0xfc, 0xa4, 0xe3, 0xaa, 0x2a, 0x46, 0xd7, 0xee, 0x1f, 0x93, 0x82, 0x07, 0xf5, 0x7a };
            return AES_Decrypt(Data, bKey, bVector);
        }

        public static byte[] AES_Decrypt(byte[] Data, byte[] Key)
        {
            // The caller's array is cloned before it is passed on, and the callee then copies it
            // again into its own 32-byte buffer.
            byte[] bKey = (byte[])Key.Clone();
            byte[] bVector = new byte[] { 0xb4, 0xaf, 0xfc, 0xa4, 0xe3, 0xaa, 0x2a, 0x46, 0xd7, 0xee, 0x1f, 0x93, 0x82, 0x07, 0xf5, 0x7a };
            return AES_Decrypt(Data, bKey, bVector);
        }

        /// <summary>
        /// Both strings are UTF-8 encoded. A vector shorter than 16 bytes is padded with zeros, and
        /// a longer one is cut at 16 bytes.
        /// </summary>
        public static byte[] AES_Decrypt(byte[] Data, string Key, string Vector)
        {
            byte[] bKey = Encoding.UTF8.GetBytes(Key);
            byte[] bVector = Encoding.UTF8.GetBytes(Vector);
            return AES_Decrypt(Data, bKey, bVector);
        }

        public static byte[] AES_Decrypt(byte[] Data, byte[] Key, byte[] Vector)
        {
            // The key buffer is always 32 bytes, so Rijndael always receives a 256-bit key. A
            // 40-byte key keeps its first 32 bytes, and a 16-byte key gets 16 trailing zeros. A
            // null Key throws here, before the try block, so that exception reaches the caller.
            byte[] bKey = new byte[32];
            if (Key.Length > 32)
                for (int i = 0; i < 32; i++)
                    bKey[i] = Key[i];
            else
                Key.CopyTo(bKey, 0);
            byte[] bVector = new byte[16];
            if (Vector.Length > 16)
                for (int i = 0; i < 16; i++)
                    bVector[i] = Vector[i];
            else
                Vector.CopyTo(bVector, 0);
            Byte[] Cryptograph = null;
            // With Rijndael.Create defaults (CBC mode, PKCS7 padding), a wrong key or vector
            // typically fails the padding check at the end of the stream. That
            // CryptographicException is caught below and the method returns null.
            Rijndael Aes = Rijndael.Create();
            try
            {
                using (MemoryStream Memory = new MemoryStream(Data))
                {
                    using (CryptoStream Decryptor = new CryptoStream(Memory, Aes.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                    {
                        using (MemoryStream originalMemory = new MemoryStream())
                        {
                            // The loop reads plaintext in 1 KB chunks until Read returns 0, which
                            // happens once the final padded block has been removed.
                            Byte[] Buffer = new Byte[1024];
                            Int32 readBytes = 0;
                            while ((readBytes = Decryptor.Read(Buffer, 0, Buffer.Length)) > 0)
                            {
                                originalMemory.Write(Buffer, 0, readBytes);
                            }

                            // On success the method returns from inside the using blocks. The
                            // trailing return of Cryptograph is reached only after an exception,
                            // so it always yields null.
                            return originalMemory.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            { 
                Cryptograph = null;
            }
            return Cryptograph;
        }

        /// <summary>
        /// Decodes Base64, decrypts with the string-key overload, and converts the bytes with
        /// StringExpansion.toStr. Malformed Base64 throws FormatException to the caller because
        /// this call sits outside any try block. This overload pairs with AES_Encrypt(string,
        /// string).
        /// </summary>
        public static string AES_Decrypt(string encryptedString, string Key)
        {
            return StringExpansion.toStr(AES_Decrypt(Convert.FromBase64String(encryptedString), Key));
        }

        public static byte[] AES_Encrypt(byte[] Data, byte[] Key)
        {
            byte[] bKey = (byte[])Key.Clone();
            byte[] bVector = new byte[] { 0xb4, 0xaf, 0xfc, 0xa4, 0xe3, 0xaa, 0x2a, 0x46, 0xd7, 0xee, 0x1f, 0x93, 0x82, 0x07, 0xf5, 0x7a };
            return AES_Encrypt(Data, bKey, bVector);
        }

        public static byte[] AES_Encrypt(byte[] Data, string Key)
        {
            byte[] bKey = Encoding.UTF8.GetBytes(Key);
            byte[] bVector = new byte[] { 0xb4, 0xaf, 0xfc, 0xa4, 0xe3, 0xaa, 0x2a, 0x46, 0xd7, 0xee, 0x1f, 0x93, 0x82, 0x07, 0xf5, 0x7a };
            return AES_Encrypt(Data, bKey, bVector);
        }

        public static byte[] AES_Encrypt(byte[] Data, byte[] Key, byte[] Vector)
        {
            // Keys and vectors are normalized exactly as in the decrypt overload. Both sides must
            // size them the same way for a round trip to work.
            byte[] bKey = new byte[32];
            if (Key.Length > 32)
                for (int i = 0; i < 32; i++)
                    bKey[i] = Key[i];
            else
                Key.CopyTo(bKey, 0);
            byte[] bVector = new byte[16];
            if (Vector.Length > 16)
                for (int i = 0; i < 16; i++)
                    bVector[i] = Vector[i];
            else
                Vector.CopyTo(bVector, 0);
            Byte[] Cryptograph = null;

            Rijndael aes = Rijndael.Create();
            try
            {
                // 开辟一块内存流 
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // FlushFinalBlock writes the last padded block into memoryStream before
                    // ToArray runs. Without it the trailing partial block would be missing. Under
                    // PKCS7, 20 input bytes become 32 output bytes, and 16 input bytes also become
                    // 32.
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(Data, 0, Data.Length);
                        cryptoStream.FlushFinalBlock();
                        return memoryStream.ToArray();
                    }
                }
            }
            catch 
            {
                Cryptograph = null;
            }
            return Cryptograph;
        }

        public static byte[] AES_Encrypt(byte[] Data, string Key, string Vector)
        {
            byte[] bKey = Encoding.UTF8.GetBytes(Key);
            byte[] bVector = Encoding.UTF8.GetBytes(Vector);
            return AES_Encrypt(Data, bKey, bVector);
        }

        public static string AES_Encrypt(string strSource, string Key)
        {
            return Convert.ToBase64String(AES_Encrypt(StringExpansion.toBin(strSource), Key));
        }



        /// <summary>
        /// Any failure returns false. This includes a null result from AES_Encrypt, which throws at
        /// Cryptograph.Length, as well as file errors. FileMode.Create overwrites an existing file.
        /// </summary>
        public static bool AES_EncryptToFile(byte[] Data, string Key, string FilePath)
        {
            try
            {
                byte[] Cryptograph = AES_Encrypt(Data, Key);  //加密后的密文
                
                // 将加密后的密文写到磁盘上 
                using FileStream fsWrite = new FileStream(FilePath, FileMode.Create);
                fsWrite.Write(Cryptograph, 0, Cryptograph.Length);
                fsWrite.Close();
                return true;
            }
            catch 
            {
                return false;
            }
        }

        public static bool AES_EncryptToFile(string strSource, string Key, string FilePath)
        {
            return AES_EncryptToFile(StringExpansion.toBin(strSource), Key, FilePath);
        }

        /// <summary>
        /// Reads the whole file with FileToBin and decrypts it with the string key and the fixed
        /// vector. This matches what AES_EncryptToFile writes.
        /// </summary>
        public static string AES_DecryptFromFile(string FilePath, string Key)
        {
            return StringExpansion.toStr(AES_Decrypt(FileToBin(FilePath), Key));
        }

        public static byte[] AES_DecryptFromFileByte(string FilePath, string Key)
        {
            return AES_Decrypt(FileToBin(FilePath), Key);
        }

        /// <summary>
        /// Uses DES in ECB mode with the raw UTF-8 bytes of key and iv. DES needs an 8-byte key, so
        /// a key of any other length makes CreateEncryptor throw inside the inner try block, and
        /// the method returns null. The result is Base64 text.
        /// </summary>
        public static string DES_Encrypt(string sourceString, string key, string iv)
        {
            // EncryptString stays null. It is returned only when something outside the inner try
            // throws, such as GetBytes receiving a null argument.
            string EncryptString = null;
            try
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(key);
                byte[] IV = Encoding.UTF8.GetBytes(iv);

                DESCryptoServiceProvider objDES = new DESCryptoServiceProvider();
                objDES.Mode = CipherMode.ECB;
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    byte[] InputBytes = Encoding.UTF8.GetBytes(sourceString);
                    try
                    {
                        using (CryptoStream encryptStream = new CryptoStream(msEncrypt, objDES.CreateEncryptor(keyBytes, IV), CryptoStreamMode.Write))
                        {
                            encryptStream.Write(InputBytes, 0, InputBytes.Length);
                            encryptStream.FlushFinalBlock();
                        }
                        return Convert.ToBase64String(msEncrypt.ToArray());
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            catch
            {
            }
            return EncryptString;
        }

        /// <summary>
        /// Unlike DES_Encrypt, the key setup and Base64 decoding here run outside any try block, so
        /// null arguments or malformed Base64 throw to the caller. Only key errors and padding
        /// failures inside the stream produce null.
        /// </summary>
        public static string DES_Decrypt(string encryptedString, string key, string iv)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] IV = Encoding.UTF8.GetBytes(iv);

            DESCryptoServiceProvider objDES = new DESCryptoServiceProvider();
            objDES.Mode = CipherMode.ECB;
            using (MemoryStream msDecrypt = new MemoryStream())
            {
                Byte[] InputBytes = Convert.FromBase64String(encryptedString);
                try
                {
                    using (CryptoStream decryptStream = new CryptoStream(msDecrypt, objDES.CreateDecryptor(keyBytes, IV), CryptoStreamMode.Write))
                    {
                        decryptStream.Write(InputBytes, 0, InputBytes.Length);
                        decryptStream.FlushFinalBlock();
                    }
                    // Disposing the CryptoStream closes msDecrypt, but MemoryStream.ToArray still
                    // returns its contents after close.
                    return Encoding.UTF8.GetString(msDecrypt.ToArray());
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Derives the DES key from the first 8 characters of StringExpansion.toMd5(desKey), which
        /// UTF-8 encode to 8 bytes, and sets the IV equal to the key. The three-argument overloads
        /// use the raw key bytes instead, so ciphertexts from the two schemes do not interchange.
        /// Any failure returns null.
        /// </summary>
        public static string DES_Encrypt(string explainText, string desKey)
        {
            try
            {
                desKey = StringExpansion.toMd5(desKey).Substring(0, 8);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Mode = CipherMode.ECB;
                des.Key = Encoding.UTF8.GetBytes(desKey);
                des.IV = des.Key;

                byte[] inputByteArray = Encoding.UTF8.GetBytes(explainText);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors the two-argument DES_Encrypt, with the same key derivation and ECB mode.
        /// Malformed Base64, a wrong key or bad padding all return null.
        /// </summary>
        public static string DES_Decrypt(string encryptText, string desKey)
        {
            try
            {
                desKey = StringExpansion.toMd5(desKey).Substring(0, 8);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.Mode = CipherMode.ECB;
                des.Key = Encoding.UTF8.GetBytes(desKey);
                des.IV = des.Key;
                byte[] inputByteArray = Convert.FromBase64String(encryptText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                UTF8Encoding encoding = new UTF8Encoding();
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Invalid Base64 throws FormatException, since nothing here catches it.
        /// </summary>
        public static byte[] Base64_Decoding(string HashStr)
        {
            return Convert.FromBase64String(HashStr);
        }

        /// <summary>
        /// The encoding must match the one used by Base64_Encoding(String, Encoding) for the text
        /// to come back unchanged.
        /// </summary>
        public static String Base64_Decoding(String HashStr, Encoding encoding)
        {
            return encoding.GetString(Base64_Decoding(HashStr));
        }

        public static String Base64_Encoding(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static String Base64_Encoding(String str, Encoding encoding)
        {
            return Base64_Encoding(encoding.GetBytes(str));
        }

        /// <summary>
        /// MD5 yields 16 bytes, so the hex overloads return 32 characters.
        /// </summary>
        public static byte[] MD5(byte[] data)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            return md5Hash.ComputeHash(data);
        }

        /// <summary>
        /// A null encoding falls back to Encoding.Default inside StrToBin.
        /// </summary>
        public static byte[] MD5(String str, Encoding encoding)
        {
            return MD5(StrToBin(str, encoding));
        }

        public static String MD5(byte[] data, bool Upper)
        {
            return BinToHex(MD5(data), Upper);
        }

        public static String MD5(String str, Encoding encoding, bool Upper)
        {
            return MD5(StrToBin(str, encoding), Upper);
        }

        /// <summary>
        /// FileShare.Read lets other readers open the file while it is being hashed. The whole
        /// stream is fed to ComputeHash.
        /// </summary>
        public static byte[] MD5_File(string path)
        {
            using FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            MD5 md5Hash = new MD5CryptoServiceProvider();
            byte[] buffer = md5Hash.ComputeHash(file);
            file.Close();
            file.Dispose();
            return buffer;
        }

        public static string MD5_File(string path, bool Upper)
        {
            return BinToHex(MD5_File(path), Upper);
        }

        /// <summary>
        /// The new provider creates a random key pair. Index 0 holds XML that includes the private
        /// parameters, and index 1 holds the public parameters only. RSA_GenerateKeys below builds
        /// the same pair of strings.
        /// </summary>
        public static string[] GenerateKeys()
        {
            string[] Keys = new string[2];
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            Keys[0] = rsa.ToXmlString(true);
            Keys[1] = rsa.ToXmlString(false);
            return Keys;
        }

        /// <summary>
        /// Encrypts with PKCS#1 v1.5 padding (false means no OAEP), and nothing here catches
        /// errors. Text too long for the key throws CryptographicException to the caller. The
        /// output lists each ciphertext byte in decimal followed by a comma, so bytes {12, 200}
        /// become "12,200,".
        /// </summary>
        public static string EncryptString(string sSource, string sPublicKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            byte[] CypherTextBArray;
            rsa.FromXmlString(sPublicKey);
            rsa.Encrypt(Encoding.UTF8.GetBytes("a"), false);
            CypherTextBArray = rsa.Encrypt(Encoding.UTF8.GetBytes(sSource), false);

            StringBuilder Result = new StringBuilder();
            for (int i = 0; i < CypherTextBArray.Length; i++)
            {
                Result.Append(CypherTextBArray[i] + ",");
            }
            return Result.ToString();
        }

        public static string DecryptString(string sSource, string sPrivateKey)
        {
            byte[] DypherTextBArray;
            string Result;
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(sPrivateKey);
            // Test is a fresh ciphertext of "a" and serves only as a buffer whose length equals
            // this key's ciphertext length. The parsed bytes overwrite it index by index. The
            // empty element after the trailing comma is skipped. The input must therefore hold
            // exactly as many values as that length, which EncryptString output does.
            byte[] Test = rsa.Encrypt(Encoding.UTF8.GetBytes("a"), false);
            string[] decryptoStrings = sSource.Split(',');
            for (int i = 0; i < decryptoStrings.Length; i++)
                if (decryptoStrings[i] != "")
                    Test[i] = byte.Parse(decryptoStrings[i]);
            DypherTextBArray = rsa.Decrypt(Test, false);

            Result = Encoding.UTF8.GetString(DypherTextBArray);
            return Result;
        }

        public static string[] RSA_GenerateKeys()
        {
            string[] Keys = new string[2];
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            Keys[0] = rsa.ToXmlString(true);
            Keys[1] = rsa.ToXmlString(false);
            return Keys;
        }

        /// <summary>
        /// Expects Base64 ciphertext of UTF-16 text, so it pairs with RSA_Encrypt and not with
        /// EncryptString. ExportParameters(true) needs private parameters in the XML. If RSADecrypt
        /// returns null, GetString throws, and like every other failure this prints the message and
        /// returns an empty string.
        /// </summary>
        public static string RSA_Decrypt(string base64code, string PrivateKey)
        {
            try
            {
                UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                RSACryptoServiceProvider RSAProvider = new RSACryptoServiceProvider();
                RSAProvider.FromXmlString(PrivateKey);
                byte[] DataToDecrypt = RSADecrypt(Convert.FromBase64String(base64code), RSAProvider.ExportParameters(true), false);
                return unicodeEncoding.GetString(DataToDecrypt);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// UnicodeEncoding uses two bytes per character, so 10 characters become 20 bytes. Under
        /// PKCS#1 v1.5 the plaintext must be at least 11 bytes shorter than the key. A null result
        /// from RSAEncrypt makes Base64 encoding throw, which returns an empty string.
        /// </summary>
        public static string RSA_Encrypt(string toEncryptString, string PublicKey)
        {
            try
            {
                UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                byte[] Text = unicodeEncoding.GetBytes(toEncryptString);

                RSACryptoServiceProvider RSAProvider = new RSACryptoServiceProvider();
                RSAProvider.FromXmlString(PublicKey);
                // Encrypt text to an array of bytes.
                return Base64_Encoding(RSAEncrypt(Text, RSAProvider.ExportParameters(false), false));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// A new provider imports the given parameters for each call. Only CryptographicException
        /// is caught, logged and turned into null.
        /// </summary>
        private static byte[] RSADecrypt(byte[] DataToDecrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.ImportParameters(RSAKeyInfo);
                return RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
            }

            catch (CryptographicException e)

            {
                 Console.WriteLine(e.Message);
                return null;

            }

        }

        private static byte[] RSAEncrypt(byte[] DataToEncrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                RSA.ImportParameters(RSAKeyInfo);
                return RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
            }

            catch (CryptographicException e)

            {
                 Console.WriteLine(e.Message);
                return null;

            }

        }

        /// <summary>
        /// SHA1 yields 20 bytes, so the hex overloads return 40 characters.
        /// </summary>
        public static byte[] SHA1(byte[] data)
        {
            SHA1 shaHash = new SHA1CryptoServiceProvider();
            return shaHash.ComputeHash(data);
        }

        public static byte[] SHA1(String str, Encoding encoding)
        {
            return SHA1(StrToBin(str, encoding));
        }

        public static string SHA1(byte[] data, bool Upper)
        {
            return BinToHex(SHA1(data), Upper);
        }

        public static string SHA1(string str, Encoding encoding, bool Upper)
        {
            return SHA1(StrToBin(str, encoding), Upper);
        }

        /// <summary>
        /// ComputeHash reads the stream in pieces, so the file is not loaded into memory as a
        /// whole.
        /// </summary>
        public static byte[] SHA1_File(string path)
        {
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                SHA1 shaHash = new SHA1CryptoServiceProvider();
                return shaHash.ComputeHash(file);
            }
        }

        public static string SHA1_File(string path, bool Upper)
        {
            return BinToHex(SHA1_File(path), Upper);
        }

        /// <summary>
        /// A null buffer counts as empty. The result is buffer1 followed by buffer2, so {1,2} plus
        /// null gives {1,2}, and {1} plus {3} gives {1,3}.
        /// </summary>
        public static byte[] BinArraySum(byte[] buffer1, byte[] buffer2)
        {
            if (buffer1 == null)
                buffer1 = new byte[0];
            if (buffer2 == null)
                buffer2 = new byte[0];
            byte[] buffer3 = new byte[buffer1.Length + buffer2.Length];
            int i = 0;
            foreach (byte b in buffer1)
            {
                buffer3[i++] = b;
            }
            foreach (byte b in buffer2)
            {
                buffer3[i++] = b;
            }
            return buffer3;
        }

        /// <summary>
        /// "x2" writes two zero-padded lowercase hex digits per byte, so 0x0A becomes "0a". Upper
        /// then converts the whole string. A null buffer throws inside the try and returns an empty
        /// string.
        /// </summary>
        public static string BinToHex(byte[] buffer, bool Upper)
        {
            try
            {
                StringBuilder sBuilder = new StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    sBuilder.Append(buffer[i].ToString("x2"));
                }
                if (Upper)
                    return sBuilder.ToString().ToUpper();
                else
                    return sBuilder.ToString().ToLower();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Encoding.Default depends on the platform (UTF-8 on .NET Core), so hashes of non-ASCII
        /// text made with a null encoding can differ between runtimes.
        /// </summary>
        public static byte[] StrToBin(string Str, Encoding encoding)
        {
            if (encoding == null)
                encoding = Encoding.Default;
            return encoding.GetBytes(Str);
        }

        /// <summary>
        /// StreamReader is used only for its BaseStream. The bytes are copied raw, with no text
        /// decoding, into a buffer sized to the stream length.
        /// </summary>
        public static byte[] FileToBin(string FilePath)
        {
            using (StreamReader Reader = new StreamReader(FilePath))
            {
                byte[] originalFileBuffer = new byte[Reader.BaseStream.Length];
                Reader.BaseStream.Read(originalFileBuffer, 0, originalFileBuffer.Length);
                return originalFileBuffer;
            }
        }

    }
}
