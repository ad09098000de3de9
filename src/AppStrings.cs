/// <summary>
/// Holds the program's shared constants. Text values are fetched from StringTable.GetString by
/// integer key and kept in static fields, and plain numeric settings cover sizes, margins, counts
/// and timing. The Build methods assemble longer strings on every call by concatenating table
/// entries in a fixed order. BuildSegmentedText is the shared body behind BuildFirstToken and
/// BuildSecondToken, which differ only in the prefix they pass. Every field is static and
/// assignable, so a later read sees any reassignment made elsewhere in the assembly.
/// </summary>
internal sealed class AppStrings {
    /// <summary>
    /// Static field initializers run in textual order when the type is initialized, so every lookup
    /// in this class happens then. A failure in any one of them surfaces as a
    /// TypeInitializationException on first use of AppStrings.
    /// </summary>
    internal static string AppName = StringTable.GetString(-1404630474);
    internal static string NotesTableName = StringTable.GetString(-1404630489);
    internal static string TextKeyC = StringTable.GetString(-1404630448);
    internal static string TextKeyD = StringTable.GetString(-1404630433);
    internal static string TextKeyE = StringTable.GetString(-1404630455);
    internal static string SettingsTableName = StringTable.GetString(-1404630412);
    internal static string AdminTableName = StringTable.GetString(-1404630431);
    internal static string AppDataFolderName = StringTable.GetString(-1404630126);
    internal static string HistoryFileFilter = StringTable.GetString(-1404630120);
    internal static string ExportFileFilter = StringTable.GetString(-1404630029);

    internal static string TextKeyK = StringTable.GetString(-1404630226);
    internal static string EditorFileFilter = StringTable.GetString(-1404630173);

    internal static string IdentifierFormat = StringTable.GetString(-1404630898);
    internal static string DataFileName = StringTable.GetString(-1404630875);
    internal static string TextKeyO = StringTable.GetString(-1404630823);
    internal static string ConfigFilePath = StringTable.GetString(-1404630835);

    /// <summary>
    /// Equals short.MaxValue, that is 2^15 − 1.
    /// </summary>
    internal static int MaxShortValue = 32767;

    internal static int DefaultPadding = 20;
    internal static int DefaultTimeout = 1000;
    internal static int DefaultWidth = 200;
    internal static int DefaultHeight = 250;

    internal static int MinWidth = 80;
    internal static int MinHeight = 120;

    internal static float PrintMargin = 30;

    internal static int PageMargin = 60;

    internal static string TextKeyQ = StringTable.GetString(-1404630816);
    internal static string TextKeyR = StringTable.GetString(-1404630801);

    internal static string TextKeyS = StringTable.GetString(-1404631013);
    internal static string TextKeyT = StringTable.GetString(-1404631033);

    internal static string TextKeyU = StringTable.GetString(-1404630989);
    internal static string TextKeyV = StringTable.GetString(-1404630983);

    internal static int DefaultFontSize = 14;

    internal static int DefaultMargin = 50;

    internal static string TextKeyW = StringTable.GetString(-1404630997);
    internal static string TextKeyX = StringTable.GetString(-1404630948);
    internal static string TextKeyY = StringTable.GetString(-1404630921);

    /// <summary>
    /// Uses the same table key as one of the preset formats DateFormatForm adds to its combo box,
    /// so both read the same string.
    /// </summary>
    internal static string TextKeyZ = StringTable.GetString(-1404631994);
    /// <summary>
    /// Same key as another preset format in DateFormatForm's list.
    /// </summary>
    internal static string HistoryTimeFormat = StringTable.GetString(-1404631882);

    internal static string OpenFileTitle = StringTable.GetString(-1404630938);

    internal static string SaveFileTitle = StringTable.GetString(-1404630629);
    internal static string TextKeyAd = StringTable.GetString(-1404630606);

    internal static string TextKeyAe = StringTable.GetString(-1404630765);
    internal static string TextKeyAf = StringTable.GetString(-1404630666);

    internal static string TextKeyAg = StringTable.GetString(-1404629319);
    internal static string TextKeyAh = StringTable.GetString(-1404629486);
    internal static string TextKeyAi = StringTable.GetString(-1404629415);

    internal static int BufferSize = 256;

    internal static int RetryCount = 5;

    internal static string TextKeyAj = StringTable.GetString(-1404629120);
    internal static string TextKeyAk = StringTable.GetString(-1404629037);

    /// <summary>
    /// TextKeyAl and TextKeyAm pass the identical key, so both fields start out holding the same
    /// string.
    /// </summary>
    internal static string TextKeyAl = StringTable.GetString(-1404629018);
    internal static string TextKeyAm = StringTable.GetString(-1404629018);

    /// <summary>
    /// With s for the entry keyed -1404629192, the pieces are appended as A s B C s D s E s F s G.
    /// There is no separator between B and C, and G is the entry keyed -1404629890, which also
    /// closes BuildSegmentedText.
    /// </summary>
    internal static string BuildLongText()
    {
        string text = string.Empty;
        text += StringTable.GetString(-1404629221);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629215);
        text += StringTable.GetString(-1404629148);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629839);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629768);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629985);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629890);

        return text;
    }
    /// <summary>
    /// Both token builders run the same sequence, and only the prefix argument differs between
    /// them.
    /// </summary>
    internal static string BuildFirstToken()
    {
        return BuildSegmentedText(StringTable.GetString(-1404629613));
    }
    internal static string BuildSecondToken()
    {
        return BuildSegmentedText(StringTable.GetString(-1404629604));
    }
    /// <summary>
    /// The prefix goes before the first, second and fourth pieces only. With prefix p the result
    /// begins p A p B s p C D E s and then follows with fixed entries, ending with the same s plus
    /// closing entry as BuildLongText. A null prefix concatenates as an empty string in C#, so it
    /// gives the same text as an empty prefix.
    /// </summary>
    internal static string BuildSegmentedText(string prefix)
    {
        string text = string.Empty;
        text = text + prefix + StringTable.GetString(-1404629623);
        text = text + prefix + StringTable.GetString(-1404629548);
        // The entry keyed -1404629192 recurs throughout the builders as the piece placed between
        // segments.
        text += StringTable.GetString(-1404629192);
        text = text + prefix + StringTable.GetString(-1404629741);
        text += StringTable.GetString(-1404629714);
        text += StringTable.GetString(-1404629653);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628316);
        text += StringTable.GetString(-1404628261);
        text += StringTable.GetString(-1404628246);
        text += StringTable.GetString(-1404628417);
        text += StringTable.GetString(-1404628354);
        text += StringTable.GetString(-1404628039);
        text += StringTable.GetString(-1404627982);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628201);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628182);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404629890);

        return text;
    }

    /// <summary>
    /// Four pieces joined by the same separator entry as the other builders: A s B s C s D. There
    /// is no closing entry at the end.
    /// </summary>
    internal static string BuildShortText()
    {
        string text = string.Empty;
        text += StringTable.GetString(-1404628815);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628780);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628937);
        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628586);

        return text;
    }
    /// <summary>
    /// Produces p A B p C s D, so the prefix appears twice. It ends with its own entry rather than
    /// the closing entry used by BuildLongText and BuildSegmentedText.
    /// </summary>
    internal static string BuildPrefixedText(string prefix)
    {
        string text = string.Empty;
        text = text + prefix + StringTable.GetString(-1404628543);
        text += StringTable.GetString(-1404628508);
        text = text + prefix + StringTable.GetString(-1404628703);

        text += StringTable.GetString(-1404629192);
        text += StringTable.GetString(-1404628622);

        return text;
    }
}
