/*
 * Encrypts and decrypts strings with AES, deriving both the key and the IV from a password and
 * salt through Rfc2898DeriveBytes, and carries the ciphertext as Base64. Decrypt repeats Encrypt's
 * setup step for step, so the same password and salt always yield the same key and IV. Any change
 * to the sizes, the GetBytes order or the salt encoding must be made in both methods.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DORLANIA.Security
    {
    public class SymmetircEncryptionMethodsFull
    {
        public static string Encrypt(string input, string generatePassword,string saltData)
        {
            // A null or empty salt or password throws an ArgumentException with no message.
            if (string.IsNullOrEmpty(saltData)) throw new ArgumentException();
            if (string.IsNullOrEmpty(generatePassword)) throw new ArgumentException();

            string InputText =input;

            byte[] PlainText = System.Text.Encoding.UTF8.GetBytes(InputText);
            byte[] SaltValueBytes = System.Text.Encoding.UTF8.GetBytes(saltData);

            AesManaged ManagedAES = new AesManaged();
            Rfc2898DeriveBytes PasswordHolders = new Rfc2898DeriveBytes(generatePassword, SaltValueBytes);

            // AesManaged allows only a 128-bit block and at most a 256-bit key, giving a 16-byte
            // IV and a 32-byte key.
            ManagedAES.BlockSize = ManagedAES.LegalBlockSizes[0].MaxSize;
            ManagedAES.KeySize = ManagedAES.LegalKeySizes[0].MaxSize;
            // Successive GetBytes calls continue one derived stream, so the key takes the first 32
            // bytes and the IV the next 16; swapping these two lines changes both values.
            ManagedAES.Key = PasswordHolders.GetBytes(ManagedAES.KeySize / 8);
            ManagedAES.IV = PasswordHolders.GetBytes(ManagedAES.BlockSize / 8);

            ICryptoTransform Encryptor = ManagedAES.CreateEncryptor();
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();

            CryptoStream cStream = new CryptoStream(mStream, Encryptor, CryptoStreamMode.Write);
            cStream.Write(PlainText, 0, PlainText.Length);
            cStream.Flush();
            // Close writes the final padded block, so ToArray must come after it; for example, 5
            // plaintext bytes become 16 ciphertext bytes and 24 Base64 characters.
            cStream.Close();

            byte[] OutputBytes = mStream.ToArray();

            return Convert.ToBase64String(OutputBytes);
        }

        public static string Decrypt(string base64Input, string generatePassword,string saltData)
        {
            if (string.IsNullOrEmpty(saltData)) throw new ArgumentException();
            if (string.IsNullOrEmpty(generatePassword)) throw new ArgumentException();

            byte[] inputBytes = Convert.FromBase64String(base64Input);
            byte[] SaltValueBytes = System.Text.Encoding.UTF8.GetBytes(saltData);

            AesManaged ManagedAES = new AesManaged();
            Rfc2898DeriveBytes PasswordHolders = new Rfc2898DeriveBytes(generatePassword, SaltValueBytes);

            ManagedAES.BlockSize = ManagedAES.LegalBlockSizes[0].MaxSize;
            ManagedAES.KeySize = ManagedAES.LegalKeySizes[0].MaxSize;
            ManagedAES.Key = PasswordHolders.GetBytes(ManagedAES.KeySize / 8);
            ManagedAES.IV = PasswordHolders.GetBytes(ManagedAES.BlockSize / 8);

            ICryptoTransform Decryptor = ManagedAES.CreateDecryptor();
            System.IO.MemoryStream mStream = new System.IO.MemoryStream();

            CryptoStream cStream = new CryptoStream(mStream, Decryptor, CryptoStreamMode.Write);
            cStream.Write(inputBytes, 0, inputBytes.Length);
            cStream.Flush();
            // Close also strips the padding; a wrong password or salt, or damaged input, usually
            // fails here with a CryptographicException.
            cStream.Close();

            byte[] OutputBytes = mStream.ToArray();

            return System.Text.Encoding.UTF8.GetString(OutputBytes, 0, OutputBytes.Length);
        }//end of decrypt
    }
    }//end of namespace class
