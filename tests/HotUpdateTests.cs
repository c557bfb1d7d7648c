/*
 * Drives the resource hot update inside an UpdateScene and checks three results: the ordered
 * events it records, the requests its local server logs, and the files left in the resource cache.
 * Each test writes the remote version data, and optionally the zip, before calling Start. It then
 * pumps the scene with RunUntil until a named event appears, so all setup must come before Start.
 * The event list keeps growing for the life of the scene, including across a Retry.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static EUpdateEvent;

public class HotUpdateTests
{
    [Fact]
    public void TheUpdateRunsFromTheVersionCheckToUpdateComplete()
    {
        using UpdateScene scene = new UpdateScene();
        // The second version, 1.0.1, is what Util.GetResVersion reports after completion, so it is
        // the resource version that starts the download.
        scene.WriteVersion("1.0.0", "1.0.1");
        scene.WriteZip();
        scene.Start();

        Assert.True(scene.RunUntil(UpdateComplete));

        // The full success path: exactly these five stages in this order, with no extra or missing
        // event.
        Assert.Equal(new[] { StartGetVersion, StartUpdateRes, StartUnzipRes, CheckMd5, UpdateComplete }, scene.Events);
        Assert.Equal("1.0.1", Util.GetResVersion());
        Assert.Equal("Loading\n", File.ReadAllText(PathUtil.GetCachedResFilePath("scenes/loading.ab")));
        Assert.Equal("read\n", File.ReadAllText(PathUtil.GetCachedResFilePath("src.ab")));
        // The zip is unpacked into the cache and then removed from it.
        Assert.False(File.Exists(PathUtil.GetCachedResFilePath(UpdateScene.ZipName)));
        Assert.Equal("Update complete.", scene.Tips.text);
        Assert.Equal("Resource version 1.0.1", scene.ResVersion.text);
        Assert.NotNull(scene.Logo.sprite);
    }

    [Fact]
    public void AFailedVersionFetchIsTriedTryCountTimesAndRetryStartsAgain()
    {
        using UpdateScene scene = new UpdateScene();
        scene.Start();

        // Nothing has been written yet, so the version request cannot succeed.
        Assert.True(scene.RunUntil(GetVersionFailed));

        Assert.Equal(new[] { StartGetVersion, GetVersionFailed }, scene.Events);
        // Each failed fetch is logged by the server, so the count of version requests shows the
        // fetch was tried exactly TryCount times before GetVersionFailed.
        Assert.Equal(WebDownloader.Get().TryCount, scene.Server.Requests.Count(r => r == "GET /clientversion"));
        Assert.True(scene.Manager.CanRetry);

        // Equal versions are written before Retry, so the second pass ends in IsUptodate.
        scene.WriteVersion("1.0.0", "1.0.0");
        scene.Progress.Retry();

        Assert.True(scene.RunUntil(IsUptodate));
        Assert.Equal(new[] { StartGetVersion, GetVersionFailed, StartGetVersion, IsUptodate }, scene.Events);
    }

    [Fact]
    public void TheVersionCheckStopsForANewerAppForEqualResourcesAndWithoutNetwork()
    {
        using (UpdateScene scene = new UpdateScene())
        {
            // With 1.0.1 for both versions the run stops at NeedUpdateApp right after the version
            // check, before any resource download.
            scene.WriteVersion("1.0.1", "1.0.1");
            scene.Start();
            Assert.True(scene.RunUntil(NeedUpdateApp));
            Assert.Equal(new[] { StartGetVersion, NeedUpdateApp }, scene.Events);
        }
        using (UpdateScene scene = new UpdateScene())
        {
            scene.WriteVersion("1.0.0", "1.0.0");
            scene.WriteZip();
            scene.Start(appStart: false);
            Assert.True(scene.RunUntil(IsUptodate));
            Assert.Equal(new[] { StartGetVersion, IsUptodate }, scene.Events);
            // Only the version is requested; the zip written above is never fetched when resources
            // are current.
            Assert.Equal(new[] { "GET /clientversion" }, scene.Server.Requests);
            Assert.Equal("Resources are up to date.", scene.Tips.text);
            // Without an AppStart in the scene, the update makes one and starts the game on it.
            Assert.True(GameObject.Find("AppStart").GetComponent<AppStart>().LoadABInfo);
        }
        using (UpdateScene scene = new UpdateScene())
        {
            scene.WriteVersion("1.0.0", "1.0.1");
            // With no reachability the run fails before sending anything. BadNetwork is the only
            // event and the server log stays empty, but a retry is still offered.
            EngineHost.internetReachability = NetworkReachability.NotReachable;
            scene.Start();
            Assert.True(scene.RunUntil(BadNetwork));
            Assert.Equal(new[] { BadNetwork }, scene.Events);
            Assert.True(scene.Manager.CanRetry);
            Assert.Empty(scene.Server.Requests);
        }
    }

    [Fact]
    public void AnMd5MismatchFailsTheUpdate()
    {
        using UpdateScene scene = new UpdateScene();
        scene.WriteVersion("1.0.0", "1.0.1");
        // The zip's recorded MD5 for src.ab does not match, so the run gets through unzipping to
        // CheckMd5 and then fails with an error naming the file.
        scene.WriteZip(wrongMd5: true);
        scene.Start();

        Assert.True(scene.RunUntil(UpdateFailed));

        Assert.Equal(new[] { StartGetVersion, StartUpdateRes, StartUnzipRes, CheckMd5, UpdateFailed }, scene.Events);
        Assert.Equal("Md5 Mismatch: src.ab", scene.Manager.Error);
        Assert.True(scene.Manager.CanRetry);
    }

    [Fact]
    public void AZipOfUnknownSizeIsDownloaded()
    {
        using UpdateScene scene = new UpdateScene();
        // The server sends no length on HEAD, so the zip must be fetched without knowing its size;
        // the events match a normal update.
        scene.Server.LengthOnHead = false;
        scene.WriteVersion("1.0.0", "1.0.1");
        scene.WriteZip();
        scene.Start();

        Assert.True(scene.RunUntil(UpdateComplete));
        Assert.Equal(new[] { StartGetVersion, StartUpdateRes, StartUnzipRes, CheckMd5, UpdateComplete }, scene.Events);
    }

    [Fact]
    public void DownloadFileSavesUnderPersistentDataPathAndCallsBackEitherWay()
    {
        using UpdateScene scene = new UpdateScene();
        File.WriteAllText(Path.Combine(scene.Www, "notice.txt"), "hello");
        // A standalone WebDownloader is driven directly, outside the update flow.
        WebDownloader downloader = new GameObject("WebDownloader").AddComponent<WebDownloader>();
        int done = 0;

        downloader.DownloadFile(scene.Server.Url + "notice.txt", "notice.txt", () => done++);
        Assert.True(scene.RunUntil(() => done == 1, 5000));
        Assert.Equal("hello", File.ReadAllText(Path.Combine(scene.Data, "notice.txt")));

        // A missing file still runs the callback, so done reaches 2 whether or not the download
        // succeeded.
        downloader.DownloadFile(scene.Server.Url + "missing.txt", "missing.txt", () => done++);
        Assert.True(scene.RunUntil(() => done == 2, 5000));
    }

    [Fact]
    public void APartlyDownloadedZipResumesWithARange()
    {
        using UpdateScene scene = new UpdateScene();
        scene.WriteVersion("1.0.0", "1.0.1");
        byte[] zip = scene.WriteZip();
        string local = Path.Combine(scene.Data, "res", "1.0.0", UpdateScene.ZipName);
        Directory.CreateDirectory(Path.GetDirectoryName(local));
        // Only the first half is on disk. For a 1000-byte zip that leaves 500 bytes, so the
        // request must ask for bytes=500- and not for the whole file.
        File.WriteAllBytes(local, zip.Take(zip.Length / 2).ToArray());
        scene.Start();

        Assert.True(scene.RunUntil(StartUnzipRes));
        // The finished file equals the served zip byte for byte, so the fetched tail was appended
        // to the half already there.
        Assert.Equal(zip, File.ReadAllBytes(local));
        Assert.Contains("GET " + UpdateScene.ZipPath + " bytes=" + zip.Length / 2 + "-", scene.Server.Requests);
        Assert.True(scene.RunUntil(UpdateComplete));
    }
}
