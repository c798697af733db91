using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Holds assemblies loaded from this program's embedded resources, keyed by full name, so an
/// AssemblyResolve handler can hand them back.
/// </summary>
public  class EmbeddedAssembly
{

    /// <summary>
    /// Stays null until the first Load; Get treats null and empty the same way.
    /// </summary>
    private static Dictionary<string, Assembly> dic = null;

    public static void Load(string embeddedResource, string fileName)
    {
        if (dic == null)
            dic = new Dictionary<string, Assembly>();

        byte[] ba = null;
        Assembly asm = null;
        Assembly curAsm = Assembly.GetExecutingAssembly();

        using (Stream stm = curAsm.GetManifestResourceStream(embeddedResource))
        {
            // Either the file is not existed or it is not mark as embedded resource
            if (stm == null)
                throw new Exception(embeddedResource + " is not found in Embedded Resources.");

            // Get byte[] from the file from embedded resource
            ba = new byte[(int)stm.Length];
            stm.Read(ba, 0, (int)stm.Length);
            try
            {
                // Add the assembly/dll into dictionary
                asm = Assembly.Load(ba);
                // Dictionary.Add throws if the full name is already present, so each assembly can
                // be added only once.
                dic.Add(asm.FullName, asm);
                return;
            }
            catch
            {
                // Purposely do nothing
                // Unmanaged dll or assembly cannot be loaded directly from byte[]
                // Let the process continue
            }
        }

        //// Get the SHA1 of the current assembly
        bool fileOk = false;
        string fileName2 = "";

        using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
        {
            // Generate SHA1 string from byte[]
            string hash1 = BitConverter.ToString(sha1.ComputeHash(ba)).Replace("-", string.Empty);
            // Path.GetTempPath ends with a separator, so fileName is appended directly.
            fileName2 = Path.GetTempPath() + fileName;

            // If the temp file is existed, check the hash with current assembly hash
            // so that it will not required to extract the file every time.
            if (File.Exists(fileName2))
            {
                byte[] ba2 = File.ReadAllBytes(fileName2);
                string hash2 = BitConverter.ToString(sha1.ComputeHash(ba2)).Replace("-", string.Empty);
                // Equal hashes mean the temp copy already matches the resource, so it is not
                // written again.
                if (hash1 == hash2)
                    fileOk = true;
                else
                    fileOk = false;
            }
            else
                fileOk = false;
        }

        // Re-create the dll/assembly if it is not existed or different with 
        // dll/assembly in the resource files
        if (fileOk == false)
            File.WriteAllBytes(fileName2, ba);

        // Load assembly through LoadFile as it is only existed in disk
        asm = Assembly.LoadFile(fileName2);
        dic.Add(asm.FullName, asm);
    }
    /// <param name="assemblyFullName">AssemblyName, Version=*.*.*.*, Culture=neutral, PublicKeyToken=null</param>
    public static Assembly Get(string assemblyFullName)
    {
        if (dic == null || dic.Count == 0)
            return null;

        // Lookup is an exact match on the whole full name, including version, culture and token.
        if (dic.ContainsKey(assemblyFullName))
            return dic[assemblyFullName];

        return null;
    }
}
