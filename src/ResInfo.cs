/// <summary>
/// One resource entry: file name, its md5 text and its size.
/// </summary>
public class ResInfo
{
    [ColumnMapping("filename")]
    public string filename;
    [ColumnMapping("md5text")]
    public string md5text;
    [ColumnMapping("fileSize")]
    public int fileSize;
}
