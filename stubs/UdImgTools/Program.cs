// Stand-in for UdImgTools.exe, the UdImage control maker's encryption tool, which can't be had here.
// UdImgTools -input "<file>" -password "<password>" checks that the file is an image and writes it
// encrypted as <name>.en<ext> beside it: AES-256-CBC, key = SHA-256 of the UTF-8 password,
// a random 16-byte IV before the cipher text. Exit codes: 0 done, 1 missing arguments,
// 2 an input that is missing or not an image.
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UdImgTools
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Run(args, Console.Out);
        }

        public static int Run(string[] args, TextWriter output)
        {
            string input = null, password = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "-input") input = args[i + 1];
                else if (args[i] == "-password") password = args[i + 1];
            }
            if (string.IsNullOrEmpty(input) || password == null)
            {
                output.WriteLine("usage: UdImgTools -input \"<file>\" -password \"<password>\"");
                return 1;
            }

            byte[] data;
            try
            {
                data = File.ReadAllBytes(input);
                using (Image.FromStream(new MemoryStream(data))) { }
            }
            catch (Exception e)
            {
                output.WriteLine("not an image: " + input + " (" + e.Message + ")");
                return 2;
            }
            string target = Path.Combine(Path.GetDirectoryName(input),
                Path.GetFileNameWithoutExtension(input) + ".en" + Path.GetExtension(input).TrimStart('.'));
            File.WriteAllBytes(target, Crypt(data, password, true));
            output.WriteLine("encrypted: " + target);
            return 0;
        }

        // Encrypts data (IV first), or decrypts what it encrypted.
        public static byte[] Crypt(byte[] data, string password, bool encrypt)
        {
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
                if (!encrypt)
                {
                    byte[] iv = new byte[16];
                    Array.Copy(data, iv, 16);
                    aes.IV = iv;
                    return aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                }
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                byte[] result = new byte[16 + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, 16);
                return result;
            }
        }
    }
}
