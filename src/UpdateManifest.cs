/*
 * Reads and writes the plain-text manifest of resource files: one "fileName,size,md5" line per
 * file plus a "flag,version,<value>" line, with entries keyed by file name in ItemsDict. Parse
 * fills the dictionary, and ToString and Save write it back with the version line first. The
 * remaining methods compare or extend entries by name and MD5.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;
/// <summary>
/// One manifest entry; ToString gives the same comma-separated form that Parse reads.
/// </summary>
public struct UpdateItem
{
    public string fileName;
    public int size;
    public string md5;
    public override string ToString()
    {
        return string.Format("{0},{1},{2}", fileName, size, md5);
    }
}

public class UpdateManifest
{
    // 文件列表
    public Dictionary<string, UpdateItem> ItemsDict = new Dictionary<string, UpdateItem>();
    public string Version { get; private set; }

    public void Load(string path)
    {
        using (TextReader reader = File.OpenText(path))
        {
            Parse(reader);
            reader.Close();
        }
    }

    /// <summary>
    /// A null version keeps the current Version, so Save(path) rewrites the entries without
    /// changing it.
    /// </summary>
    public void Save(string path, string version = null)
    {
        Version = version ?? Version;
        using (StreamWriter writer = new StreamWriter(path))
        {
            writer.Write(ToString());
            writer.Close();
        }
    }

    public void Parse(string text)
    {
        using (StringReader reader = new StringReader(text))
        {
            Parse(reader);
            reader.Close();
        }
    }

    /// <summary>
    /// Reads line by line and skips blank lines. A line without exactly three comma-separated
    /// fields logs an error and stops parsing, keeping the entries read so far; a file name
    /// containing a comma triggers this. A repeated file name keeps the last entry, and a
    /// non-numeric size makes Convert.ToInt32 throw.
    /// </summary>
    public void Parse(TextReader reader)
    {
        if (reader == null)
            return;
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            if (!string.IsNullOrEmpty(line))
            {
                string[] fields = line.Split(',');
                if (fields.Length != 3)
                {
                    Debug.LogError("Bad update manifest");
                    break;
                }
                if (fields[0].ToLowerInvariant() == "flag")
                {
                    fields[1].ToLower();
                    switch (fields[1].ToLowerInvariant())
                    {
                        case "version":
                            Version = fields[2].Trim();
                            break;
                        default:
                            Debug.LogErrorFormat("{0} is unsupported", fields[1]);
                            break;
                    }
                }
                else if (!string.IsNullOrEmpty(fields[0]))
                {
                    UpdateItem item = new UpdateItem();
                    item.fileName = fields[0];
                    item.size = Convert.ToInt32(fields[1]);
                    item.md5 = fields[2];
                    ItemsDict[item.fileName] = item;
                }
            }
        }
    }

    /// <summary>
    /// True only when an entry has the same file name and an identical, case-sensitive MD5 string.
    /// </summary>
    public bool Contains(UpdateItem item)
    {
        UpdateItem localItem;
        if (ItemsDict.TryGetValue(item.fileName, out localItem) && item.md5 == localItem.md5)
        {
            return true;
        }
        return false;
    }

    // 比较不同，返回本地与当前不同文件信息
    public List<UpdateItem> CompareDifference(UpdateManifest manifest)
    {
        // Collects entries of this manifest that are absent from the argument or have a different
        // MD5; entries present only in the argument are not returned.
        var difference = new List<UpdateItem>();
        foreach (var item in ItemsDict)
        {
            UpdateItem remoteItem;
            if (manifest.ItemsDict.TryGetValue(item.Key, out remoteItem)
                && remoteItem.md5 == item.Value.md5)
            {
                //未更新项
                continue;
            }
            //重新下载
            difference.Add(item.Value);
        }

        return difference;
    }

    public void UpdateData(List<UpdateItem> bundles)
    {
        for (int i = 0; i < bundles.Count; ++i)
        {
            ItemsDict[bundles[i].fileName] = bundles[i];
        }
    }

    /// <summary>
    /// The stored name is the path with its first startIdx characters removed, e.g. startIdx 5 on
    /// "root/a/b.bin" gives "a/b.bin"; the size is cast to int.
    /// </summary>
    public void AddFile(int startIdx, string path)
    {
        string fileName = path.Substring(startIdx);
        UpdateItem item = new UpdateItem();
        item.fileName = fileName;
        item.size = (int)(new FileInfo(path).Length);
        item.md5 = CryptoUtils.MD5Encrypt(File.OpenRead(path));
        ItemsDict[fileName] = item;
    }

    /// <summary>
    /// The version line comes first; a null Version is written as an empty third field.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.AppendLine("flag,version," + Version);
        foreach (var item in ItemsDict)
        {
            sb.AppendLine(item.Value.ToString());
        }
        return sb.ToString();
    }
}
