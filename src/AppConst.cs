/// <summary>
/// Shared constant holding the file name of the script asset bundle.
/// </summary>
public static class AppConst
{
    // 脚本包名
    public const string SRC_NAME = "src.ab";
}
