using System;

/// <summary>
/// The server's version file: {"versions": [...]}.
/// </summary>
[Serializable]
public class VersionInfos
{
    public VersionInfo[] versions;
}
