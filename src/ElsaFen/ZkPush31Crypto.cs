using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ElsaFen
{
    /// <summary>
    /// Frame builder for PUSH protocol 3.1
    /// </summary>
    public static class ZkPush31Crypto
    {
        /// <summary>
        /// Build Protocol 3.1 encrypted Frame
        /// </summary>
        public static byte[] BuildFrame(string password, string command)
        {
            // 1. Derive 16-byte AES key by MD5 hashing the device Comm Key
            byte[] key = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(password));

            // 2. Encrypt the command string
            byte[] plaintext = Encoding.ASCII.GetBytes(command);
            // PKCS7 padding always adds 1 to 16 bytes, so the ciphertext is a multiple of 16 and
            // is never empty. For example, 20 command bytes give 32. Encoding.ASCII turns
            // characters outside ASCII into '?'.
            byte[] ciphertext = EncryptAesEcb(plaintext, key);

            // 3. Construct Frame
            ushort crc = Crc16Ccitt(ciphertext);
            
            using (var ms = new MemoryStream())
            {
                // Header: "P U S H" = Magic (50 55 53 48)
                ms.WriteByte(0x50); // P
                ms.WriteByte(0x55); // U
                ms.WriteByte(0x53); // S
                ms.WriteByte(0x48); // H

                // Length of encrypted payload
                ms.WriteByte((byte)(ciphertext.Length >> 8));
                // The length is written as two big-endian bytes, and the casts keep only its low
                // 16 bits. For example, 32 is written as 00 20.
                ms.WriteByte((byte)(ciphertext.Length & 0xFF));

                // Write Encrypted Payload
                ms.Write(ciphertext, 0, ciphertext.Length);

                // CRC-16
                ms.WriteByte((byte)(crc >> 8));
                // The CRC is written high byte first, the same as the length.
                ms.WriteByte((byte)(crc & 0xFF));

                return ms.ToArray();
            }
        }

        private static byte[] EncryptAesEcb(byte[] data, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                
                var encryptor = aes.CreateEncryptor();
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary>
        /// This is CRC-16 with polynomial 0x1021, initial value 0xFFFF, processed MSB first, with
        /// no final XOR.
        /// </summary>
        private static ushort Crc16Ccitt(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                // Each byte enters the high half of the register before its eight shift steps.
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (ushort)((crc << 1) ^ 0x1021);
                    else
                        crc <<= 1;
                }
            }
            return crc;
        }
    }
}
