/*
 * Static helpers for finding a documents folder, reading and writing whole files, DES string
 * encryption to and from Base64, and lowercase hex MD5 and SHA-256 digests; Encode and Decode
 * reverse each other because both build the same key and IV from KEY_64 and IV_64.
 */
using System; 
using System.IO; 
using System.Text;
using System.Security.Cryptography;

public class Utilities
{
    
    public static string KEY_64 = "KEY_PLCH";
    public static string IV_64 = "IV__PLCH";

    public static string GetDocumentPath()
    {
        // Drops the last five characters and then the last path segment, e.g. /a/App.app/Data
        // becomes /a/App.app, then /a, and the result is /a/Documents/.
        string path = UnityEngine.Application.dataPath.Substring(0, UnityEngine.Application.dataPath.Length - 5);
        path = path.Substring(0, path.LastIndexOf('/'));
        return path + "/Documents/";
    }

    public static byte[] ReadFile(string path)
    {
        FileStream str = new FileStream(path, FileMode.Open, FileAccess.Read);
        byte[] bytes = new byte[(int)str.Length];
        str.Read(bytes, 0, (int)str.Length);
        str.Close();
        return bytes;
    }

    public static void WriteFile(string path, byte[] bytes)
    {
        string dir = Path.GetDirectoryName(path);
        // Creates any missing parent folders first; FileMode.Create overwrites an existing file.
        Directory.CreateDirectory(dir);

        FileStream str = new FileStream(path, FileMode.Create);
        str.Write(bytes, 0, bytes.Length);
        str.Close();
    }

    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    public static string Encode(string data)
    {
        // The key and IV are the ASCII bytes of the two fields, and DES needs each of them to be
        // eight bytes long.
        byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY_64);
        byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(IV_64);

        DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
        MemoryStream ms = new MemoryStream();
        CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);

        StreamWriter sw = new StreamWriter(cst);
        sw.Write(data);
        sw.Flush();
        // The writer must be flushed before FlushFinalBlock, or text still in its buffer would be
        // left out of the padded final block.
        cst.FlushFinalBlock();
        sw.Flush();
        // GetBuffer can be longer than the data written, so only ms.Length bytes are encoded.
        return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);        
    }

    public static string Decode(string data)
    {
        byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY_64);
        byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(IV_64);

        byte[] byEnc;
        try
        {
            byEnc = Convert.FromBase64String(data);
        }
        catch
        {
            // Only invalid Base64 turns into null; errors raised while decrypting are not caught
            // here.
            return null;
        }

        DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
        MemoryStream ms = new MemoryStream(byEnc);
        CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read);
        StreamReader sr = new StreamReader(cst);
        return sr.ReadToEnd();        
    }

    public static string EncodeMD5(string original)
    {
        MD5 md5;  
        Byte[] originalBytes, encodedBytes;  
        md5 = new MD5CryptoServiceProvider();  
        // ASCII encoding turns non-ASCII characters into '?', so such inputs are hashed in that
        // form; the result is 32 hex characters here and 64 in SHA256.
        originalBytes = ASCIIEncoding.ASCII.GetBytes(original);  
        encodedBytes = md5.ComputeHash(originalBytes);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < encodedBytes.Length; i++)
        {
            sb.Append(encodedBytes[i].ToString("x2"));
        }
        return sb.ToString();
    }

    public static string SHA256(string str)
    {
        byte[] SHA256Data = System.Text.Encoding.ASCII.GetBytes(str);
        SHA256Managed Sha256 = new SHA256Managed();
        byte[] Result = Sha256.ComputeHash(SHA256Data);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < Result.Length; i++)
        {
            sb.Append(Result[i].ToString("x2"));
        }
        return sb.ToString();
    }
}
