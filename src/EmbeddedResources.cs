/*
 * Resolves manifest resource streams. The standard type-scoped lookup is tried first. Only if it
 * fails, and the type belongs to this assembly, is a map resource read through a counter-based
 * byte decoder; its records give name lengths and hashes, and the resource whose name matches them
 * is opened. LoadBitmap builds on this and falls back to Bitmap(Type, string) when no stream is
 * found.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Reflection;

internal static class EmbeddedResources
{
    #region Fields

    /// <summary>
    /// Set once by the static constructor. It is the assembly holding the map resource and the only
    /// one whose types get the fallback lookup.
    /// </summary>
    private static readonly Assembly ownAssembly;

    #endregion

    #region コンストラクター

    static EmbeddedResources()
    {
        ownAssembly = typeof(EmbeddedResources).Assembly;
    }

    #endregion

    #region メソッド

    internal static Stream GetResourceStream(Assembly assembly,Type type,string name)
    {
        Stream stream = assembly.GetManifestResourceStream(type,name);

        if (stream != null)
        {
            return stream;
        }

        if (assembly == null || type == null || name == null)
        {
            return stream;
        }

        // Types from other assemblies get no fallback, and the null from the first lookup is
        // returned.
        if (type.Assembly != ownAssembly)
        {
            return stream;
        }

        string resourceName = FindResourceName(assembly,type,name);
        if (resourceName != null)
        {
            stream = assembly.GetManifestResourceStream(resourceName);
        }

        return stream;
    }

    /// <summary>
    /// XORs the byte with the key and with a term taken from counter, then advances counter. The
    /// counter wraps through the byte cast. Shift binds tighter than XOR and + tighter than &amp;,
    /// so for counter 5 the term is 5 ^ (1 &lt;&lt; 3) = 13. Every byte must pass through here in
    /// stream order or later bytes decode differently.
    /// </summary>
    private static byte DecodeByte(byte value,ref byte counter,byte key)
    {
        value = (byte)(value ^ key ^ (counter ^ (counter & 1) << (2 + counter & 3)));
        counter = (byte)((int)counter + 1);

        return value;
    }

    /// <summary>
    /// Overload for ReadByte results. The cast keeps only the low 8 bits of the int.
    /// </summary>
    private static byte DecodeByte(int value,ref byte counter,byte key)
    {
        return DecodeByte((byte)value,ref counter,key);
    }

    /// <summary>
    /// 独自のハッシュ アルゴリズムで文字列のハッシュを計算します。
    /// </summary>
    private static int ComputeHash(string text)
    {
        // The shape of Jenkins's one-at-a-time hash, applied to the UTF-16LE bytes of the text.
        // The uint arithmetic wraps, and the final cast reinterprets the bits as a signed int.
        uint hash = 0u;

        foreach (byte value in Encoding.Unicode.GetBytes(text))
        {
            hash += value;
            hash += hash << 10;
            hash ^= hash >> 6;
        }

        hash += hash << 3;
        hash ^= hash >> 11;
        hash += hash << 15;

        return (int)hash;
    }

    /// <summary>
    /// Kind 1 selects the hash above. Any other kind gets a fixed value whatever the text.
    /// </summary>
    private static int ComputeHash(byte hashKind,string text)
    {
        byte kind = hashKind;
        if (kind == 1)
        {
            return ComputeHash(text);
        }

        return 1282383;
    }

    private static string FindResourceName(Assembly assembly,Type type,string name)
    {
        if (type == null || name == null)
        {
            return null;
        }

        Stream mapStream = ownAssembly.GetManifestResourceStream(StringTable.GetString(-1404613648));
        if (mapStream == null)
        {
            return null;
        }

        using (mapStream)
        {
            string typeName = type.FullName;
            if (typeName == null)
            {
                return null;
            }
            // A nested type name is cut at '+', so "A.B+C" is hashed as "A.B".
            int plusIndex = typeName.IndexOf('+');
            if (plusIndex != -1)
            {
                typeName = typeName.Substring(0,plusIndex);
            }

            byte[] buffer = new byte[6];
            // Five header bytes land at positions 1 to 5 of the buffer, and the key is derived
            // from them.
            mapStream.Read(buffer,1,5);
            byte key = (byte)((buffer[1] | 18 ^ buffer[3] + buffer[2]) + (buffer[2] >> 3) | (buffer[5] << 2) + (buffer[3] ^ 56) | buffer[1] & 252 ^ buffer[4] << 7);

            string[] resourceNames = GetResourceNames(assembly);
            if (resourceNames == null || resourceNames.Length == 0)
            {
                return null;
            }

            // The counter starts at 5, the number of header bytes already read. It rises once per
            // decoded byte and by the length of each skipped body, so it tracks the stream
            // position modulo 256.
            byte counter = 5;
            while (true)
            {
                byte low = DecodeByte(mapStream.ReadByte(),ref counter,key);
                byte high = DecodeByte(mapStream.ReadByte(),ref counter,key);
                // The record length is 16-bit little-endian. It counts the kind byte, which is why
                // one is subtracted before the body is read.
                short length = (short)(low | (high << 8));
                byte kind = DecodeByte(mapStream.ReadByte(),ref counter,key);

                if (kind == 2)
                {
                    // 終了
                    return null;
                }

                length -= 1;
                switch (kind)
                {
                    case 1:
                        // 指定バイト数だけ換字
                    {
                        // The body is stored from index 3, so the fields below are read at fixed
                        // offsets 3 to 16.
                        int bufferLength = length + 3;
                        buffer = new byte[bufferLength];
                        mapStream.Read(buffer,3,length);

                        for (short index = 3;index != bufferLength;index++)
                        {
                            buffer[index] = DecodeByte(buffer[index],ref counter,key);
                        }
                        break;
                    }
                    default:
                        // スキップ
                        mapStream.Seek(length,SeekOrigin.Current);
                        // Skipped bytes still advance the counter, so the next record decodes in
                        // step.
                        counter += (byte)length;
                        break;
                }

                switch (kind)
                {
                    case 1:
                        // Manifest Resources
                    {
                        // A record matches when the type name's length equals the stored length
                        // and its hash equals the stored hash. Only then is each resource name
                        // tested against the stored prefix length and prefix hash.
                        int typeNameLength = buffer[15] | (buffer[13] << 8);
                        if (typeName.Length == typeNameLength)
                        {
                            byte typeHashKind = buffer[10];
                            int typeHash = ComputeHash(typeHashKind,typeName);
                            int expectedTypeHash = buffer[16] | (buffer[8] << 8) | (buffer[12] << 16) | (buffer[14] << 24);
                            if (typeHash == expectedTypeHash)
                            {
                                int prefixLength = buffer[3] | (buffer[4] << 8);
                                byte prefixHashKind = buffer[6];
                                int expectedPrefixHash = buffer[5] | (buffer[7] << 8) | (buffer[9] << 16) | (buffer[11] << 24);

                                foreach (string resourceName in resourceNames)
                                {
                                    // The candidate needs a '.' right after the prefix and must
                                    // end with name. The length check then rules out extra text
                                    // between them: a prefix of 8 and the name "logo.png" require
                                    // exactly 17 characters.
                                    if (resourceName.Length > prefixLength && resourceName[prefixLength] == '.' && resourceName.EndsWith(name,StringComparison.InvariantCulture))
                                    {
                                        string prefix = resourceName.Substring(0,prefixLength);
                                        int prefixHash = ComputeHash(prefixHashKind,prefix);
                                        if (prefixHash == expectedPrefixHash && resourceName.Length == prefixLength + 1 + name.Length)
                                        {
                                            return resourceName;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                    default:
                        // Records of any other kind are passed over. A kind-1 record without a
                        // match also leaves the switch, and the loop reads the next record.
                        continue;
                }
            }
        }
    }

    internal static Bitmap LoadBitmap(Type type,string name)
    {
        Stream stream = GetResourceStream(type.Module.Assembly,type,name);
        if (stream == null)
        {
            // Looks the resource up beside the type's namespace and throws when it is not there.
            return new Bitmap(type,name);
        }

        // The stream stays open, because the bitmap reads from it for as long as it lives.
        Bitmap bitmap = new Bitmap(stream);

        return bitmap;
    }

    internal static string[] GetResourceNames(Assembly assembly)
    {
        // Returns the assembly's manifest resource names, in the form the fallback lookup compares
        // against.
        string[] names = assembly.GetManifestResourceNames();

        return names;
    }

    #endregion
}
