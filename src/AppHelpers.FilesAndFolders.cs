/*
 * Serializes objects to XML files and back with XmlSerializer, and builds paths to the application
 * folder, the roaming application-data folder, the system folders and the user's documents and
 * music folders. The folder helpers add a string-table trailing separator when it is missing, so
 * callers can append a file name directly. GetAppDataDirectory also creates its folder on first
 * use.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

internal sealed partial class AppHelpers
{
    #region メソッド

    /// <summary>
    /// The type passed in must match the root element in the file. The stream is closed in the
    /// finally block even when deserialization throws. The caller casts the result.
    /// </summary>
    internal static Object DeserializeXml(string path,Type type)
    {
        Object result = null;

        FileStream stream = new FileStream(path,FileMode.Open,FileAccess.Read);
        try
        {
            XmlSerializer serializer = new XmlSerializer(type);
            result = serializer.Deserialize(stream);
        }
        finally
        {
            stream.Close();
        }

        return result;
    }

    internal static void SerializeXml(string path,Object value)
    {
        // StreamWriter creates the file, or overwrites an existing one.
        StreamWriter writer = new StreamWriter(path);

        try
        {
            // Serialization uses the runtime type of value, so a derived object is written as its
            // own type. A null value throws NullReferenceException here.
            Type type = value.GetType();
            XmlSerializer serializer = new XmlSerializer(type);
            serializer.Serialize(writer,value);
        }
        finally
        {
            writer.Close();
        }
    }

    internal static string GetAppDirectory()
    {
        string path = Application.StartupPath;
        // The trailing separator is added only when it is missing, so it is never doubled.
        if ( false == path.EndsWith(StringTable.GetString(-1404626162)))
        {
            path += StringTable.GetString(-1404626162);
        }

        return path;
    }

    internal static string GetAppDataDirectory()
    {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        if ( false == path.EndsWith(StringTable.GetString(-1404626162)))
        {
            path += StringTable.GetString(-1404626162);
        }
        // A string-table path segment and AppStrings.AppDataFolderName are appended below the
        // roaming application-data folder.
        path = path + StringTable.GetString(-1404613892) + AppStrings.AppDataFolderName + StringTable.GetString(-1404626162);

        // ディレクトリーが存在しない場合は作成する
        if ( false == Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return path;
    }

    internal static string GetEnvironmentValue()
    {
        // Reads an environment variable named in the string table. The result is null when the
        // variable is not set.
        return Environment.GetEnvironmentVariable(StringTable.GetString(-1404613908));
    }

    internal static string GetSystemDirectory()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.System);
    }

    internal static string GetSystemRootPath()
    {
        string path = GetEnvironmentValue();
        // Gets the same trailing separator as the other folder helpers, then a string-table path
        // segment is appended.
        if ( false == path.EndsWith(StringTable.GetString(-1404626162)))
        {
            path += StringTable.GetString(-1404626162);
        }
        path += StringTable.GetString(-1404614119);

        return path;
    }

    internal static string GetMyDocumentsPath()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    }

    internal static string GetMyMusicPath()
    {
        return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
    }

    #endregion
}
