/*
 * Static helpers for several jobs: saving and loading DataSets as XML, comparing DataSets and
 * merging their schemas, numbering identifier columns, building fonts, opening files with the
 * shell, running console commands, placing windows on the primary screen, finding week boundaries
 * and listing processes. The methods keep no shared state and can be called in any order. The one
 * chain between them is in the command helpers: ParseCommandOutput calls RunCommand, takes the
 * captured standard output, and cuts one item out of it after each marker it finds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Diagnostics;

internal sealed partial class AppHelpers
{
    #region メソッド

    #region I/O

    /// <summary>
    /// The schema is read from the file along with the data, so column types come back as saved.
    /// Errors from a missing or malformed file reach the caller.
    /// </summary>
    internal static DataSet LoadDataSetFromXml(string path)
    {
        DataSet dataSet = new DataSet();
        dataSet.ReadXml(path,XmlReadMode.ReadSchema);
        return dataSet;
    }

    /// <summary>
    /// The parent directory is created first, because WriteXml fails on a folder that does not
    /// exist. The schema is written into the file so that LoadDataSetFromXml can restore column
    /// types. The method returns true whenever it does not throw.
    /// </summary>
    internal static bool SaveDataSetToXml(string path,DataSet dataSet)
    {
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
        string directory = fileInfo.DirectoryName;
        if (false == System.IO.Directory.Exists(directory))
        {
            System.IO.Directory.CreateDirectory(directory);
        }
        dataSet.WriteXml(path,XmlWriteMode.WriteSchema);
        return true;
    }

    /// <summary>
    /// DataSet に差異があるか？
    /// </summary>
    internal static bool HasDataChanges(DataSet source,DataSet target)
    {
        // Only the tables of source are walked, so a table that exists only in target is never
        // compared. A source table or column missing from target throws instead of counting as a
        // change.
        for (int tableIndex = 0;tableIndex < source.Tables.Count;tableIndex++)
        {
            DataTable sourceTable = source.Tables[tableIndex];
            string tableName = sourceTable.TableName;
            if (false == target.Tables.Contains(tableName))
            {
                throw new ApplicationException(StringTable.GetString(-1404614139));
            }
            DataTable targetTable = target.Tables[tableName];
            // A different row count is reported as a change at once, without looking at any
            // values.
            if (sourceTable.Rows.Count != targetTable.Rows.Count)
            {
                return true;
            }

            // Rows are paired by position, not by key, so the same rows in a different order
            // report a change.
            for (int rowIndex = 0;rowIndex < sourceTable.Rows.Count;rowIndex++)
            {
                DataRow sourceRow = sourceTable.Rows[rowIndex];
                DataRow targetRow = targetTable.Rows[rowIndex];
                for (int columnIndex = 0;columnIndex < sourceTable.Columns.Count;columnIndex++)
                {
                    DataColumn column = sourceTable.Columns[columnIndex];
                    string columnName = column.ColumnName;
                    if (false == targetTable.Columns.Contains(columnName))
                    {
                        throw new ApplicationException(StringTable.GetString(-1404614139));
                    }
                    // Values are compared by their ToString text. DBNull and an empty string both
                    // give "" and count as equal, and so do the integer 1 and the string "1".
                    string sourceValue = sourceRow[columnName].ToString();
                    string targetValue = targetRow[columnName].ToString();
                    if (sourceValue != targetValue)
                    {
                        return true;
                    }
                }
            }
        }

        // This is reached only when every table, row and column of source matched its counterpart
        // in target.
        return false;
    }

    #endregion

    #region DataSet

    /// <summary>
    /// Same as the three-argument overload, using AppStrings.IdentifierFormat as the number format.
    /// </summary>
    internal static string GetNextIdentifier(DataTable table,string columnName)
    {
        return GetNextIdentifier(table,columnName,AppStrings.IdentifierFormat);
    }

    /// <summary>
    /// Returns one more than the value in whichever row the string-table sort expression puts
    /// first, formatted with format. An empty table gives 0 formatted.
    /// </summary>
    internal static string GetNextIdentifier(DataTable table,string columnName,string format)
    {
        // 存在しなければ、0 を返す
        string result = 0.ToString(format);

        // データベースが存在する場合
        if (0 < table.Rows.Count)
        {
            // The sort expression comes from the string table with the column name inserted.
            // Select with an empty filter returns the rows in that order. rows[0] is read only
            // after Rows.Count was checked to be above zero.
            string sort = string.Format(StringTable.GetString(-1404614111),columnName);
            DataRow[] rows = table.Select(string.Empty,sort);
            DataRow row = rows[0];
            string text = row[columnName].ToString();
            decimal value = new decimal(0);
            // An empty cell, including DBNull, leaves value at 0 with no increment, so the result
            // is 0, not 1. A first row holding 7 gives 8, formatted.
            if (0 < text.Length)
            {
                // Convert.ToDecimal accepts numbers and numeric strings. Text that is not a number
                // throws FormatException.
                value = Convert.ToDecimal(row[columnName]);
                value ++;
            }
            result = value.ToString(format);
        }

        return result;
    }

    internal static string GetMaxIdentifier(DataTable table,string columnName)
    {
        return GetMaxIdentifier(table,columnName,AppStrings.IdentifierFormat);
    }

    /// <summary>
    /// Works like GetNextIdentifier but returns the first row's value itself, without adding one. A
    /// first row holding 7 gives 7, and an empty table gives 0, formatted.
    /// </summary>
    internal static string GetMaxIdentifier(DataTable table,string columnName,string format)
    {
        // 存在しなければ、0 を返す
        string result = 0.ToString(format);

        // データベースが存在する場合
        if (0 < table.Rows.Count)
        {
            string sort = string.Format(StringTable.GetString(-1404614111),columnName);
            DataRow[] rows = table.Select(string.Empty,sort);
            DataRow row = rows[0];
            string text = row[columnName].ToString();
            decimal value = new decimal(0);
            if (0 < text.Length)
            {
                value = Convert.ToDecimal(row[columnName]);
            }
            result = value.ToString(format);
        }

        return result;
    }

    /// <summary>
    /// Rows の指定カラムに 0 から採番
    /// </summary>
    internal static bool FillColumnWithIndex(DataTable table,string columnName)
    {
        // The row count is captured once before the loop. Each row's column receives its position
        // as a string in AppStrings.IdentifierFormat, so three rows get 0, 1 and 2 in that format.
        // The method returns true whenever it does not throw.
        for (int count = table.Rows.Count,index = 0;index < count;index++)
        {
            DataRow row = table.Rows[index];
            row[columnName] = index.ToString(AppStrings.IdentifierFormat);
        }

        return true;
    }

    /// <summary>
    /// Reshapes target to match source, table by table. It adds missing tables as copies, adds
    /// missing columns, replaces columns whose type differs, and removes columns that source lacks.
    /// Tables found only in target are left untouched.
    /// </summary>
    internal static void MergeDataSetSchema(DataSet source,DataSet target)
    {
        // 上位
        for (int tableIndex = 0;tableIndex < source.Tables.Count;tableIndex++)
        {
            DataTable sourceTable = source.Tables[tableIndex];
            string tableName = sourceTable.TableName;

            // テーブルが存在しない場合 -> 新設
            if (false == target.Tables.Contains(tableName))
            {
                // Copy brings the source rows along with the structure, so the column loops that
                // follow find nothing to change in a table added here.
                target.Tables.Add(sourceTable.Copy());
            }
            DataTable targetTable = target.Tables[tableName];

            // テーブルが存在する場合 -> カラムの不足分を追加
            for (int columnIndex = 0;columnIndex < sourceTable.Columns.Count;columnIndex++)
            {
                DataColumn sourceColumn = sourceTable.Columns[columnIndex];
                string columnName = sourceColumn.ColumnName;
                // カラムが存在しない場合は追加、タイプが異なる場合は再生成
                if (false == targetTable.Columns.Contains(columnName))
                {
                    // Only the name and DataType are carried over, and the existing rows hold
                    // DBNull in the new column.
                    targetTable.Columns.Add(columnName,sourceColumn.DataType);
                }
                DataColumn targetColumn = targetTable.Columns[columnName];
                // Removing and re-adding a column discards its values and moves it to the end of
                // the column order.
                if (!(sourceColumn.DataType == targetColumn.DataType))
                {
                    targetTable.Columns.Remove(columnName);
                    targetTable.Columns.Add(columnName,sourceColumn.DataType);
                }
            }

            // 逆引き
            for (int reverseIndex = targetTable.Columns.Count - 1;reverseIndex >= 0;reverseIndex--)
            {
                DataColumn column = targetTable.Columns[reverseIndex];
                string name = column.ColumnName;
                if (false == sourceTable.Columns.Contains(name))
                {
                    targetTable.Columns.Remove(column);
                }
            }
        }
    }

    /// <summary>
    /// 定義に合わせて値をコピー
    /// </summary>
    internal static DataTable CloneTableData(DataTable source,DataTable definition)
    {
        // Clone copies the definition's structure and constraints but no rows. A value is copied
        // only when its column exists in the definition with the same DataType. Other columns keep
        // their defaults, so a source Int32 column that the definition declares as String stays
        // empty.
        DataTable resultTable = definition.Clone();

        for (int rowIndex = 0;rowIndex < source.Rows.Count;rowIndex++)
        {
            DataRow sourceRow = source.Rows[rowIndex];
            DataRow newRow = resultTable.NewRow();

            // コピー
            for (int columnIndex = 0;columnIndex < source.Columns.Count;columnIndex++)
            {
                string columnName = source.Columns[columnIndex].ColumnName;
                if (resultTable.Columns.Contains(columnName) && (resultTable.Columns[columnName].DataType == source.Columns[columnName].DataType))
                {
                    newRow[columnName] = sourceRow[columnName];
                }
            }

            // Constraints cloned from the definition apply here, so a row that breaks one throws.
            resultTable.Rows.Add(newRow);
        }

        return resultTable;
    }

    /// <summary>
    /// 定義に合わせて値をコピー
    /// </summary>
    internal static DataRow CopyRowValues(DataRow source,DataRow target)
    {
        // Overwrites in place every target column that has the same name and DataType as a source
        // column, leaves the rest alone, and returns the same target row.
        DataTable sourceTable = source.Table;
        DataTable targetTable = target.Table;

        // コピー
        for (int columnIndex = 0;columnIndex < sourceTable.Columns.Count;columnIndex++)
        {
            string columnName = sourceTable.Columns[columnIndex].ColumnName;
            if (targetTable.Columns.Contains(columnName) && (targetTable.Columns[columnName].DataType == sourceTable.Columns[columnName].DataType))
            {
                target[columnName] = source[columnName];
            }
        }

        return target;
    }

    #endregion

    #region GUI

    /// <summary>
    /// フォントを作成
    /// </summary>
    internal static Font CreateFont(string fontName,float fontSize,bool bold,bool italic,bool underline,bool strikeout,byte charSet)
    {
        // The fallback font uses a string-table font name at 9 pt with the requested character
        // set. It is returned unless one of the branches below builds the requested font.
        Font font = new Font(StringTable.GetString(-1404632070),9.0f,FontStyle.Regular,GraphicsUnit.Point,charSet);
        Font fallback = font;
        // Any exception from a Font constructor, such as a size of zero or less, is swallowed. In
        // that case font still refers to the fallback, which is what gets returned.
        try
        {
            // Each of the following tests matches one distinct mix of the four style flags.
            // Together with the closing catch-all they cover all sixteen mixes, so exactly one
            // Font is built.
            if ((false == bold) && (false == italic) && (false == underline) && (false == strikeout))
            {
                font = new Font(fontName,fontSize,FontStyle.Regular,GraphicsUnit.Point,charSet);
            }
            if (bold && (false == italic) && (false == underline) && (false == strikeout))
            {
                font = new Font(fontName,fontSize,FontStyle.Bold,GraphicsUnit.Point,charSet);
            }
            if (bold)
            {
                if (italic && (false == underline) && (false == strikeout))
                {
                    font = new Font(fontName,fontSize,FontStyle.Bold | FontStyle.Italic,GraphicsUnit.Point,charSet);
                }
            }
            if (bold)
            {
                if (italic)
                {
                    if (underline && (false == strikeout))
                    {
                        font = new Font(fontName,fontSize,FontStyle.Bold | FontStyle.Italic | FontStyle.Underline,GraphicsUnit.Point,charSet);
                    }
                }
            }
            if (bold)
            {
                if (italic)
                {
                    if (underline)
                    {
                        if (strikeout)
                        {
                            font = new Font(fontName,fontSize,FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout,GraphicsUnit.Point,charSet);
                        }
                    }
                }
            }
            if (false == bold)
            {
                if (italic && (false == underline) && (false == strikeout))
                {
                    font = new Font(fontName,fontSize,FontStyle.Italic,GraphicsUnit.Point,charSet);
                }
            }
            if (false == bold)
            {
                if (italic)
                {
                    if (underline && (false == strikeout))
                    {
                        font = new Font(fontName,fontSize,FontStyle.Italic | FontStyle.Underline,GraphicsUnit.Point,charSet);
                    }
                }
            }
            if (false == bold)
            {
                if (italic)
                {
                    if (underline)
                    {
                        if (strikeout)
                        {
                            font = new Font(fontName,fontSize,FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout,GraphicsUnit.Point,charSet);
                        }
                    }
                }
            }
            if (false == bold && false == italic)
            {
                if (underline && (false == strikeout))
                {
                    font = new Font(fontName,fontSize,FontStyle.Underline,GraphicsUnit.Point,charSet);
                }
            }
            if (false == bold && false == italic)
            {
                if (underline)
                {
                    if (strikeout)
                    {
                        font = new Font(fontName,fontSize,FontStyle.Underline | FontStyle.Strikeout,GraphicsUnit.Point,charSet);
                    }
                }
            }
            if (false == bold && false == italic && false == underline)
            {
                if (strikeout)
                {
                    font = new Font(fontName,fontSize,FontStyle.Strikeout,GraphicsUnit.Point,charSet);
                }
            }
            // Bold with underline or strikeout but not italic, and italic with strikeout but not
            // underline, have no branch above.
            if ((bold && (false == italic) && (underline || strikeout)) || (italic && strikeout && (false == underline)))
            {
                font = new Font(fontName,fontSize,(bold ? FontStyle.Bold : FontStyle.Regular) | (italic ? FontStyle.Italic : FontStyle.Regular) | (underline ? FontStyle.Underline : FontStyle.Regular) | (strikeout ? FontStyle.Strikeout : FontStyle.Regular),GraphicsUnit.Point,charSet);
            }
        }
        catch
        {}
        // The fallback is released when a branch has replaced it.
        if (font != fallback)
        {
            fallback.Dispose();
        }
        return font;
    }

    #endregion

    #region Application

    /// <summary>
    /// 関連付けられたアプリケーションで開く
    /// </summary>
    internal static bool OpenWithShell(string path)
    {
        try
        {
            // On the .NET Framework, Process.Start with a path goes through the shell, so a
            // document opens in its associated program. It returns null when no new process was
            // started. Only the Process handle is disposed, and the program it started keeps
            // running.
            Process process = Process.Start(path);
            if (process != null)
            {
                process.Dispose();
            }
            return true;
        }
        catch
        {
            // Any failure to start is reported as false, and the exception details are dropped.
            return false;
        }
    }

    /// <summary>
    /// 現在の日時
    /// </summary>
    internal static DateTime GetNow()
    {
        // Local time, not UTC.
        return DateTime.Now;
    }

    /// <summary>
    /// ユーザー名
    /// </summary>
    internal static string GetUserName()
    {
        return Environment.UserName;
    }

    /// <summary>
    /// ドメイン名
    /// </summary>
    internal static string GetUserDomainName()
    {
        return Environment.UserDomainName;
    }

    #endregion

    #region Assembly

    /// <summary>
    /// アセンブリー GUID
    /// </summary>
    internal static string GetAssemblyGuid()
    {
        // Reads the GuidAttribute of the assembly that contains this code, not the one that called
        // it.
        System.Runtime.InteropServices.GuidAttribute attribute = (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(),typeof(System.Runtime.InteropServices.GuidAttribute));
        return attribute.Value;
    }

    #endregion

    #region Position

    /// <summary>
    /// Centres a box of the given size within the primary screen's working area, which excludes the
    /// taskbar. Division truncates: an 800x600 box in a 1920x1040 area gives (560, 220).
    /// </summary>
    internal static Point GetCenteredPoint(int width,int height)
    {
        // プライマリー モニター
        Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
        // モニター サイズ
        int screenWidth = workingArea.Width;
        int screenHeight = workingArea.Height;
        // モニターの中心
        int centerX = screenWidth / 2;
        int centerY = screenHeight / 2;
        // 左上
        int left = centerX - (width / 2);
        int top = centerY - (height / 2);
        return new Point(left,top);
    }

    /// <summary>
    /// 右上に表示する座標を取得
    /// </summary>
    internal static Point GetRightAlignedPoint(int width,int height,int margin)
    {
        // Places the box margin pixels below the top and margin pixels in from the right edge. A
        // box 300 wide with a margin of 10 on a 1920-wide area gives (1610, 10).
        Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
        int screenWidth = workingArea.Width;
        int screenHeight = workingArea.Height;
        int top = margin;
        int left = screenWidth - (width + margin);
        return new Point(left,top);
    }

    #endregion

    #region Calendar

    /// <summary>
    /// 週が始まる日を設定
    /// </summary>
    internal static DateTime GetStartOfWeek(DateTime date)
    {
        // Weeks run Sunday to Saturday. Sunday is 0 in DayOfWeek, so subtracting the day's number
        // lands on Sunday: a Wednesday (3) moves back 3 days. The time of day is kept.
        DateTime result = date;
        DayOfWeek dayOfWeek = date.DayOfWeek;
        if (DayOfWeek.Sunday != dayOfWeek)
        {
            int days = (int)dayOfWeek * -1;
            result = date.AddDays(days);
        }
        return result;
    }

    /// <summary>
    /// 週が終わる日を設定
    /// </summary>
    internal static DateTime GetEndOfWeek(DateTime date)
    {
        // Saturday is 6, so a Thursday (4) moves forward 2 days. The time of day is kept.
        DateTime result = date;
        DayOfWeek dayOfWeek = date.DayOfWeek;
        if (DayOfWeek.Saturday != dayOfWeek)
        {
            int days = 6 - (int)dayOfWeek;
            result = date.AddDays(days);
        }
        return result;
    }

    #endregion

    #region Tasklist

    /// <summary>
    /// コマンド プロンプトでコマンドを実行し、結果を取得
    /// </summary>
    internal static void RunCommand(string command,out string output)
    {
        // プロセス実行情報の作成
        ProcessStartInfo startInfo = new ProcessStartInfo();
        // The program comes from an environment variable whose name is in the string table.
        // UseShellExecute must be false for output redirection to work, and standard error is not
        // captured.
        startInfo.FileName = Environment.GetEnvironmentVariable(StringTable.GetString(-1404614064));
        startInfo.RedirectStandardInput = false;   // true：標準入力をプロセスで行う
        startInfo.RedirectStandardOutput = true;   // true：標準出力をプロセスで行う
        startInfo.UseShellExecute = false;         // true：シェルを使用して起動
        startInfo.CreateNoWindow = true;           // true：新しいウィンドウを作成しない
        // The command text is inserted into a string-table argument template.
        startInfo.Arguments = string.Format(StringTable.GetString(-1404614078),command);  // 実行する実行可能ファイル オプション

        // プロセスの起動
        Process process = System.Diagnostics.Process.Start(startInfo);

        // コマンド プロンプトの結果を取得
        string result = process.StandardOutput.ReadToEnd();

        // 子プロセスが終了するのを待つ
        process.WaitForExit();
        // Output is read to the end before WaitForExit, so the child cannot stall on a full output
        // pipe while the parent waits.
        process.Dispose();

        output = result;
    }

    /// <summary>
    /// コマンドの結果から項目の一覧を取得
    /// </summary>
    internal static string[] ParseCommandOutput()
    {
        // Runs a string-table command, then returns one item for each occurrence of the marker.
        // Each item is the text after the marker, up to the first of three delimiter characters or
        // the end of the output. A delimiter right after a marker yields an empty item.
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        // 取得
        string marker = StringTable.GetString(-1404614065);
        int markerLength = marker.Length;
        string command = StringTable.GetString(-1404614028);
        string output = string.Empty;
        RunCommand(command,out output);
        int outputLength = output.Length;

        if (0 < output.Length)
        {
            // 目印ごとに切り出し
            int position = 0;
            while (true)
            {
                // The search is ordinal and starts past the previous marker, so each occurrence is
                // taken once, left to right.
                int found = output.IndexOf(marker, position, System.StringComparison.Ordinal);
                if (found < 0)
                {
                    break;
                }
                position = found + markerLength;
                string rest = output.Substring(position,outputLength - position);
                int length = 0;
                // 区切り文字までを取得
                for (int index = 0;index < rest.Length;index++)
                {
                    // Scans one character at a time until a delimiter is found. If no delimiter
                    // appears, the item runs to the end of the output.
                    string character = rest.Substring(index,1);
                    if ((StringTable.GetString(-1404617969) == character) || (StringTable.GetString(-1404623728) == character) || (StringTable.GetString(-1404623008) == character))
                    {
                        break;
                    }
                    length++;
                }
                string item = rest.Substring(0,length);
                items.Add(item);
            }
        }

        // 取得した項目のリスト
        string[] result = (string[])items.ToArray(typeof(string));

        return result;
    }

    #endregion

    #region Computername

    /// <summary>
    /// コンピューター名
    /// </summary>
    internal static string GetHostName()
    {
        // Host name of the local computer, from System.Net.Dns.
        return System.Net.Dns.GetHostName();
    }

    #endregion

    #region Process

    /// <summary>
    /// Builds one entry per running process from string-table pieces around the process name and
    /// ID. If reading a name or ID throws, for example because the process has exited, the message
    /// goes to the console and no entry is added. Each Process handle is disposed whether or not
    /// its entry was added, and the finished text replaces the clipboard contents.
    /// </summary>
    internal static void CopyProcessListToClipboard()
    {
        //すべてのプロセスを取得
        System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();

        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        foreach (System.Diagnostics.Process process in processes)
        {
            //プロセス名とプロセスIDを追加
            try
            {
                builder.Append(StringTable.GetString(-1404614041) + process.ProcessName + StringTable.GetString(-1404613737) + process.Id + StringTable.GetString(-1404629192));
            }
            catch (Exception exception)
            {
                Console.WriteLine(StringTable.GetString(-1404613731),exception.Message);
            }
            process.Dispose();
        }

        // String を格納
        Clipboard.SetText(builder.ToString());
    }

    #endregion

    #endregion
}
