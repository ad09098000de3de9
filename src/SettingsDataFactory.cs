/*
 * Builds and repairs the settings DataSet. CreateSettingsSchema defines six tables and seeds them
 * through SeedDefaultRows. LoadSettings works on a copy of the stored data: it merges that schema
 * in, fills nulls, resets unparseable flags and missing folders, drops item rows lacking their
 * first column and corrects the state value. Any exception during repair discards the copy and
 * returns the freshly seeded defaults instead. Both methods build the default paths the same way
 * from the documents folder and the application name, so repaired and seeded settings agree.
 */
using System.Data;
using System.IO;
using System;
using System.Collections;
using System.Drawing;
internal sealed class SettingsDataFactory
{
public SettingsDataFactory()
{
}
/// <summary>
/// Reads the items, options and state tables by name after the merge; a table that is absent or a
/// state table with no rows throws, and the call then ends in the defaults.
/// </summary>
internal static DataSet LoadSettings(DataSet source)
{
// Copy duplicates schema and rows, so every repair below touches only the copy and the caller's
// DataSet is left unchanged.
DataSet settings = source.Copy();
// Built before the try so the catch can return it; it already holds one seeded options row and one
// empty state row.
DataSet defaults = CreateSettingsSchema();
try
{
AppHelpers.MergeDataSetSchema(defaults,settings);
DataTable optionsTable=settings.Tables[AppStrings.SettingsTableName];
DataRow newRow;
// Guarantees there is an options row to repair; only row 0 is read or written afterwards.
if(optionsTable.Rows.Count==0){newRow=optionsTable.NewRow();optionsTable.Rows.Add(newRow);}
DataRow options=optionsTable.Rows[0];
if(options.IsNull(StringTable.Get(-1404625944))){options[StringTable.Get(-1404625944)]=true;}
bool firstFlag=false;
// A value whose text reads back as neither true nor false is reset to true.
if(!bool.TryParse(options[StringTable.Get(-1404625944)].ToString(),out firstFlag)){options[StringTable.Get(-1404625944)]=true;}
if(options.IsNull(StringTable.Get(-1404626155))){options[StringTable.Get(-1404626155)]=true;}
bool secondFlag=false;
if(!bool.TryParse(options[StringTable.Get(-1404626155)].ToString(),out secondFlag)){options[StringTable.Get(-1404626155)]=true;}
string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
// Adds the string-table suffix to the end of documentsPath only when it is missing, so the appends
// below join onto it without doubling that suffix.
if(!documentsPath.EndsWith(StringTable.Get(-1404626162))){documentsPath+=StringTable.Get(-1404626162);}
if(options.IsNull(StringTable.Get(-1404626122))){options[StringTable.Get(-1404626122)]=true;}
bool thirdFlag=false;
if(!bool.TryParse(options[StringTable.Get(-1404626122)].ToString(),out thirdFlag)){options[StringTable.Get(-1404626122)]=true;}
// Differs from defaultFolderPath only by the suffix added after the application name;
// SeedDefaultRows builds the same value.
string defaultFilePath=documentsPath+AppStrings.AppName+StringTable.Get(-1404626138);
if(options.IsNull(StringTable.Get(-1404626131))){options[StringTable.Get(-1404626131)]=defaultFilePath;}
string configuredFilePath=options[StringTable.Get(-1404626131)].ToString();
FileInfo fileInfo;
string directoryName;
// A path string FileInfo cannot accept throws, and a parent directory that does not exist is
// rejected too; both cases store the default file path, which is not itself checked.
try
{
fileInfo=new FileInfo(configuredFilePath);
directoryName=fileInfo.DirectoryName;
if(!Directory.Exists(directoryName)){options[StringTable.Get(-1404626131)]=defaultFilePath;}
}
catch{options[StringTable.Get(-1404626131)]=defaultFilePath;}
if(options.IsNull(StringTable.Get(-1404626109))){options[StringTable.Get(-1404626109)]=true;}
bool fourthFlag=false;
if(!bool.TryParse(options[StringTable.Get(-1404626109)].ToString(),out fourthFlag)){options[StringTable.Get(-1404626109)]=true;}
string defaultFolderPath=documentsPath+AppStrings.AppName;
if(options.IsNull(StringTable.Get(-1404626061))){options[StringTable.Get(-1404626061)]=defaultFolderPath;}
string configuredFolderPath=options[StringTable.Get(-1404626061)].ToString();
try
{
// The folder option follows the same rule: it must already exist, otherwise the default folder is
// stored without a check.
if(!Directory.Exists(configuredFolderPath)){options[StringTable.Get(-1404626061)]=defaultFolderPath;}
}
catch{options[StringTable.Get(-1404626061)]=defaultFolderPath;}
if(options.IsNull(StringTable.Get(-1404626073))){options[StringTable.Get(-1404626073)]=true;}
DataTable itemsTable=settings.Tables[AppStrings.NotesTableName];
// Rows are collected here and removed after the loop, because removing inside the index loop would
// shift later rows down and skip one.
ArrayList invalidRows=new ArrayList();
int rowIndex;
DataRow itemRow;
for(rowIndex=0;rowIndex<itemsTable.Rows.Count;rowIndex++)
{
itemRow=itemsTable.Rows[rowIndex];
// A row with a null first column is queued for removal but still gets defaults filled below.
if(itemRow.IsNull(StringTable.Get(-1404626793))){invalidRows.Add(itemRow);}
if(itemRow.IsNull(StringTable.Get(-1404626787))){itemRow[StringTable.Get(-1404626787)]=new Decimal(0);}
// Missing values in these two columns are staggered by row index: the first row gets 0 and the
// fourth row (index 3) gets 60 in both.
if(itemRow.IsNull(StringTable.Get(-1404626766))){itemRow[StringTable.Get(-1404626766)]=rowIndex*20;}
if(itemRow.IsNull(StringTable.Get(-1404626759))){itemRow[StringTable.Get(-1404626759)]=rowIndex*20;}
if(itemRow.IsNull(StringTable.Get(-1404626777))){itemRow[StringTable.Get(-1404626777)]=AppStrings.DefaultWidth;}
if(itemRow.IsNull(StringTable.Get(-1404626733))){itemRow[StringTable.Get(-1404626733)]=AppStrings.DefaultHeight;}
if(itemRow.IsNull(StringTable.Get(-1404626724))){itemRow[StringTable.Get(-1404626724)]=1;}
// Colours are stored as OLE integers produced by ColorTranslator, matching the int column type.
if(itemRow.IsNull(StringTable.Get(-1404626740))){itemRow[StringTable.Get(-1404626740)]=ColorTranslator.ToOle(Color.Black);}
if(itemRow.IsNull(StringTable.Get(-1404626692))){itemRow[StringTable.Get(-1404626692)]=StringTable.Get(-1404632070);}
if(itemRow.IsNull(StringTable.Get(-1404626705))){itemRow[StringTable.Get(-1404626705)]=9f;}
if(itemRow.IsNull(StringTable.Get(-1404626914))){itemRow[StringTable.Get(-1404626914)]=false;}
if(itemRow.IsNull(StringTable.Get(-1404626935))){itemRow[StringTable.Get(-1404626935)]=false;}
if(itemRow.IsNull(StringTable.Get(-1404626882))){itemRow[StringTable.Get(-1404626882)]=false;}
if(itemRow.IsNull(StringTable.Get(-1404626862))){itemRow[StringTable.Get(-1404626862)]=false;}
if(itemRow.IsNull(StringTable.Get(-1404626874))){itemRow[StringTable.Get(-1404626874)]=(byte)128;}
if(itemRow.IsNull(StringTable.Get(-1404626821))){itemRow[StringTable.Get(-1404626821)]=0;}
if(itemRow.IsNull(StringTable.Get(-1404626543))){itemRow[StringTable.Get(-1404626543)]=0;}
if(itemRow.IsNull(StringTable.Get(-1404626551))){itemRow[StringTable.Get(-1404626551)]=string.Empty;}
if(itemRow.IsNull(StringTable.Get(-1404626507))){itemRow[StringTable.Get(-1404626507)]=string.Empty;}
if(itemRow.IsNull(StringTable.Get(-1404626524))){itemRow[StringTable.Get(-1404626524)]=string.Empty;}
if(itemRow.IsNull(StringTable.Get(-1404626477))){itemRow[StringTable.Get(-1404626477)]=0;}
}
int removeIndex;
// Each queued row is removed by reference, so this pass does not depend on the index positions
// recorded in the loop above.
for(removeIndex=invalidRows.Count-1;removeIndex>=0;removeIndex--){itemsTable.Rows.Remove((DataRow)invalidRows[removeIndex]);}
DataTable stateTable=settings.Tables[AppStrings.AdminTableName];
// Reads row 0 directly; an empty state table throws here, and the catch then returns the defaults.
DataRow stateRow=stateTable.Rows[0];
// A missing value becomes -1000, while stored text that is not an integer becomes 0, so the two
// cases stay distinguishable afterwards.
if(stateRow.IsNull(StringTable.Get(-1404626486))){stateRow[StringTable.Get(-1404626486)]=-1000;}
else
{
string storedValue=stateRow[StringTable.Get(-1404626486)].ToString();
int parsedValue=0;
if(!int.TryParse(storedValue,out parsedValue)){stateRow[StringTable.Get(-1404626486)]=0;}
}
return settings;
}
catch(Exception)
{
// Any failure drops all source data, including every item row, and hands back the seeded defaults.
return defaults;
}
}
/// <summary>
/// Column names and types here bound what LoadSettings can fill: 21 item columns, 7 option columns
/// and 1 state column. The three tables added between items and options get no columns.
/// </summary>
internal static DataSet CreateSettingsSchema()
{
DataSet settings = new DataSet();
DataTable itemsTable=settings.Tables.Add(AppStrings.NotesTableName);
settings.Tables.Add(AppStrings.TextKeyC);
settings.Tables.Add(AppStrings.TextKeyD);
settings.Tables.Add(AppStrings.TextKeyE);
DataTable optionsTable=settings.Tables.Add(AppStrings.SettingsTableName);
DataTable stateTable=settings.Tables.Add(AppStrings.AdminTableName);
itemsTable.Columns.Add(StringTable.Get(-1404626793),typeof(string));
itemsTable.Columns.Add(StringTable.Get(-1404626787),typeof(decimal));
itemsTable.Columns.Add(StringTable.Get(-1404626766),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626759),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626777),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626733),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626724),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626740),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626692),typeof(string));
itemsTable.Columns.Add(StringTable.Get(-1404626705),typeof(float));
itemsTable.Columns.Add(StringTable.Get(-1404626914),typeof(bool));
itemsTable.Columns.Add(StringTable.Get(-1404626935),typeof(bool));
itemsTable.Columns.Add(StringTable.Get(-1404626882),typeof(bool));
itemsTable.Columns.Add(StringTable.Get(-1404626862),typeof(bool));
itemsTable.Columns.Add(StringTable.Get(-1404626874),typeof(byte));
itemsTable.Columns.Add(StringTable.Get(-1404626821),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626543),typeof(int));
itemsTable.Columns.Add(StringTable.Get(-1404626551),typeof(string));
itemsTable.Columns.Add(StringTable.Get(-1404626507),typeof(string));
itemsTable.Columns.Add(StringTable.Get(-1404626524),typeof(string));
itemsTable.Columns.Add(StringTable.Get(-1404626477),typeof(int));
optionsTable.Columns.Add(StringTable.Get(-1404625944),typeof(bool));
optionsTable.Columns.Add(StringTable.Get(-1404626155),typeof(string));
optionsTable.Columns.Add(StringTable.Get(-1404626122),typeof(bool));
optionsTable.Columns.Add(StringTable.Get(-1404626131),typeof(string));
optionsTable.Columns.Add(StringTable.Get(-1404626109),typeof(bool));
optionsTable.Columns.Add(StringTable.Get(-1404626061),typeof(string));
optionsTable.Columns.Add(StringTable.Get(-1404626073),typeof(bool));
stateTable.Columns.Add(StringTable.Get(-1404626486),typeof(int));
// Seeding last gives callers a ready set with an options row and a state row rather than empty
// tables.
SeedDefaultRows(settings);
return settings;
}
/// <summary>
/// Clears rows in every table first, so calling it on a populated DataSet resets it to exactly one
/// options row and one state row.
/// </summary>
internal static void SeedDefaultRows(DataSet settings)
{
int tableIndex;
DataTable table;
for(tableIndex=0;tableIndex<settings.Tables.Count;tableIndex++){table=settings.Tables[tableIndex];table.Rows.Clear();}
DataTable optionsTable=settings.Tables[AppStrings.SettingsTableName];
DataRow optionsRow=optionsTable.NewRow();
string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
string folderPath=documentsPath;
// Same suffix rule as LoadSettings: documents path, then the suffix, then the application name.
// The file path then adds a second string-table suffix.
if(!folderPath.EndsWith(StringTable.Get(-1404626162))){folderPath+=StringTable.Get(-1404626162);}
folderPath+=AppStrings.AppName;
string filePath=folderPath+StringTable.Get(-1404626138);
optionsRow[StringTable.Get(-1404625944)]=true;
optionsRow[StringTable.Get(-1404626155)]=true;
optionsRow[StringTable.Get(-1404626122)]=true;
optionsRow[StringTable.Get(-1404626131)]=filePath;
optionsRow[StringTable.Get(-1404626109)]=true;
optionsRow[StringTable.Get(-1404626061)]=folderPath;
optionsRow[StringTable.Get(-1404626073)]=true;
optionsTable.Rows.Add(optionsRow);
DataTable stateTable=settings.Tables[AppStrings.AdminTableName];
DataRow stateRow=stateTable.NewRow();
// The state row's only column stays null, which LoadSettings later turns into -1000.
stateTable.Rows.Add(stateRow);
}
}
