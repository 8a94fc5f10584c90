/*
 * Encrypts and decrypts strings with DES, using one fixed key and IV that both methods share, so
 * DESDecrypt reverses DESEncrypt, and the ciphertext travels as Base64. Both methods return an
 * empty string for empty input, and also for any exception after posting it through
 * Tools.PostError.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using FenteRio.DataAccess;
using Tools = FenteRio.DataAccess.Tools;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Android.Interface.Cryptography))]

namespace Mobile.Android.Interface
{
    public class Cryptography : ICryptography
    {
        /// <summary>
        /// The key and IV are static and shared, and changing either makes previously encrypted
        /// strings undecryptable.
        /// </summary>
        static byte[] KEY_64_QR = new byte[8] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
        static byte[] IV_64_QR = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        public string DESDecrypt(string value)
        {
            var result = "";

            try
            {
                if (value != "")
                {
                    var des = new DESCryptoServiceProvider();
                    result = new StreamReader(new CryptoStream(new MemoryStream(System.Convert.FromBase64String(value)),
                        des.CreateDecryptor(KEY_64_QR, IV_64_QR), CryptoStreamMode.Read)).ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return result;
        }

        public string DESEncrypt(string value)
        {
            var result = "";
            try
            {
                if (value != "")
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    MemoryStream memoryStream = new MemoryStream();
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(KEY_64_QR, IV_64_QR), CryptoStreamMode.Write);
                    StreamWriter streamWriter = new StreamWriter(cryptoStream);
                    streamWriter.Write(value);
                    streamWriter.Flush();
                    // FlushFinalBlock writes the last padded block, and without it the ciphertext
                    // would be cut short and fail to decrypt.
                    cryptoStream.FlushFinalBlock();
                    memoryStream.Flush();
                    // GetBuffer returns the whole backing array, which can be larger than the
                    // data, so Length limits the Base64 output to the bytes actually written.
                    result = Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return result;
        }
    }
}
