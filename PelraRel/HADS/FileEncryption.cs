using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace HADS
{
    /// <summary>
    /// Password-based encryption of whole files, used for the external mixer's cached
    /// correction files. The encrypted file holds the key-derivation salt, a password check
    /// value, the IV and then the AES ciphertext of the plain file.
    /// </summary>
    public static class FileEncryption
    {
        private const int SALT_SIZE = 16;
        private const int KEY_SIZE = 32;
        private const int CHECK_SIZE = 16;
        private const int ITERATIONS = 10000;

        /// <summary>
        /// Encrypts inputFile into outputFile. Returns false when either file cannot be used.
        /// </summary>
        public static bool EncryptFile(string inputFile, string outputFile, string password)
        {
            try
            {
                byte[] salt = new byte[SALT_SIZE];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(salt);
                }

                using (Aes aes = Aes.Create())
                using (Rfc2898DeriveBytes keyGen = new Rfc2898DeriveBytes(password, salt, ITERATIONS))
                {
                    aes.Key = keyGen.GetBytes(KEY_SIZE);
                    byte[] check = keyGen.GetBytes(CHECK_SIZE);
                    aes.GenerateIV();

                    using (FileStream input = new FileStream(inputFile, FileMode.Open, FileAccess.Read))
                    using (FileStream output = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
                    {
                        output.Write(salt, 0, salt.Length);
                        output.Write(check, 0, check.Length);
                        output.Write(aes.IV, 0, aes.IV.Length);
                        using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            input.CopyTo(crypto);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                DeleteQuietly(outputFile);
                return false;
            }
        }

        /// <summary>
        /// Decrypts inputFile (written by EncryptFile) into outputFile. Returns false when the
        /// file cannot be read or does not decrypt with the password.
        /// </summary>
        public static bool DecryptFile(string inputFile, string outputFile, string password)
        {
            try
            {
                using (Aes aes = Aes.Create())
                using (FileStream input = new FileStream(inputFile, FileMode.Open, FileAccess.Read))
                {
                    byte[] salt = ReadExactly(input, SALT_SIZE);
                    byte[] storedCheck = ReadExactly(input, CHECK_SIZE);
                    byte[] iv = ReadExactly(input, aes.BlockSize / 8);
                    using (Rfc2898DeriveBytes keyGen = new Rfc2898DeriveBytes(password, salt, ITERATIONS))
                    {
                        aes.Key = keyGen.GetBytes(KEY_SIZE);
                        // A file written with another password is refused before any output.
                        if (!storedCheck.SequenceEqual(keyGen.GetBytes(CHECK_SIZE)))
                            return false;
                    }
                    aes.IV = iv;

                    using (CryptoStream crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (FileStream output = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
                    {
                        crypto.CopyTo(output);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                DeleteQuietly(outputFile);
                return false;
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                    throw new EndOfStreamException();
                offset += read;
            }
            return buffer;
        }

        private static void DeleteQuietly(string file)
        {
            try
            {
                if (file != null && File.Exists(file))
                    File.Delete(file);
            }
            catch (Exception)
            {
            }
        }
    }
}
