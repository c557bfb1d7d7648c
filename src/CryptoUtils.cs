using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class CryptoUtils
{
    /// <summary>
    /// MD5 of a stream as lower-case hex; the stream is closed.
    /// </summary>
    public static string MD5Encrypt(Stream stream)
    {
        using (stream)
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(stream);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    public static string MD5File(string path)
    {
        return MD5Encrypt(File.OpenRead(path));
    }
}
