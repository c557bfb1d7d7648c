/*
 * Checks UpdateManifest, which holds a version and a dictionary of files keyed by relative name,
 * each with a size and an md5. The text form is lines of name,size,md5, plus a flag,version line
 * for the version.
 */
using System.IO;
using System.Linq;
using Xunit;

public class UpdateManifestTests
{
    [Fact]
    public void SaveAndLoadKeepTheVersionFlagAndTheFiles()
    {
        UpdateManifest manifest = new UpdateManifest();
        // The flag,version line sets the version and is not itself an entry in ItemsDict.
        manifest.Parse("flag,version,1.0.2\na.ab,10,aaa\nlua/b.ab,20,bbb\n");
        string path = Path.GetTempFileName();

        // Save writes the version passed in, 1.0.3, in place of the parsed 1.0.2.
        manifest.Save(path, "1.0.3");
        UpdateManifest loaded = new UpdateManifest();
        loaded.Load(path);

        Assert.Equal("1.0.3", loaded.Version);
        Assert.Equal(new[] { "a.ab", "lua/b.ab" }, loaded.ItemsDict.Keys.OrderBy(k => k));
        Assert.Equal(20, loaded.ItemsDict["lua/b.ab"].size);
        Assert.Equal("bbb", loaded.ItemsDict["lua/b.ab"].md5);
    }

    [Fact]
    public void CompareDifferenceListsChangedAndNewFiles()
    {
        UpdateManifest local = new UpdateManifest();
        local.Parse("same.ab,1,x\nchanged.ab,1,new\nadded.ab,1,y\n");
        UpdateManifest remote = new UpdateManifest();
        remote.Parse("same.ab,1,x\nchanged.ab,1,old\ngone.ab,1,z\n");

        // Only local entries missing from the remote or differing in md5 count; gone.ab, present
        // only remotely, and same.ab, identical, are left out.
        var difference = local.CompareDifference(remote).Select(i => i.fileName).OrderBy(n => n);

        Assert.Equal(new[] { "added.ab", "changed.ab" }, difference);
    }

    [Fact]
    public void AddFileRecordsSizeAndMd5UnderTheRelativeNameAndClosesTheFile()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "data.txt");
        File.WriteAllText(file, "hello");
        UpdateManifest manifest = new UpdateManifest();

        // The first argument is how many leading characters of the path to drop: the folder plus
        // its separator, leaving data.txt.
        manifest.AddFile(dir.Length + 1, file);

        UpdateItem item = manifest.ItemsDict["data.txt"];
        Assert.Equal(5, item.size);
        Assert.Equal("5d41402abc4b2a76b9719d911017c592", item.md5);
        // Opening with FileShare.None succeeds only if AddFile left no handle open on the file.
        using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None)) { }
    }

    [Fact]
    public void AMalformedLineStopsTheParse()
    {
        UpdateManifest manifest = new UpdateManifest();

        // Parsing stops at the malformed line, so b.ab after it is never read.
        manifest.Parse("a.ab,1,x\nbroken line\nb.ab,1,y\n");

        Assert.Equal(new[] { "a.ab" }, manifest.ItemsDict.Keys);
    }
}
