/*
 * Unzips archives and formats byte counts for display.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public static class FileUtilEx
{
    /// <summary>
    /// Unzips into targetDir; progress goes from 0 to 1 by entries as they are written.
    /// </summary>
    public static void DecompressToDirectory(string zipPath, string targetDir, out float progress)
    {
        progress = 0;
        using (ZipFile zip = new ZipFile(zipPath))
        {
            long done = 0;
            string root = Path.GetFullPath(targetDir);
            foreach (ZipEntry entry in zip)
            {
                // Each entry name is resolved against the full target path, so nested names get
                // their folders created below it.
                string path = Path.GetFullPath(Path.Combine(root, entry.Name));
                if (entry.IsDirectory)
                    Directory.CreateDirectory(path);
                else if (entry.IsFile)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(path))
                    {
                        input.CopyTo(output);
                    }
                }
                // progress refers to the caller's variable, so it moves as each entry finishes.
                // Directories count too, so an archive of 4 entries gives 0.25, 0.5, 0.75 and then
                // 1.
                progress = (float)++done / zip.Count;
            }
        }
        progress = 1;
    }

    /// <summary>
    /// A byte count as text: 512B, 1.5KB, 12.25MB, 1GB.
    /// </summary>
    public static string ConvertFileSize(long size)
    {
        string[] units = { "B", "KB", "MB", "GB" };
        double value = size;
        int unit = 0;
        // Divides until the value is below 1024 or the unit is GB: 1536 gives 1.5KB, and 2 TB
        // stays as 2048GB.
        while (value >= 1024 && unit < units.Length - 1)
        {
            value /= 1024;
            unit++;
        }
        return value.ToString("0.##") + units[unit];
    }
}
