// Stand-in for the game's version, resource and upload servers: one HTTP server on a free loopback port.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

/// <summary>
/// Serves the files of a folder for GET and HEAD (Content-Length; a Range gives 206) and saves
/// the files of a multipart POST into that folder. One request a connection.
/// </summary>
public class GameServer : IDisposable
{
    private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly string m_Root;

    public GameServer(string root)
    {
        m_Root = Path.GetFullPath(root);
        m_Listener.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "/";
        Task.Run(Accept);
    }

    /// <summary>The server's address, ending with '/'.</summary>
    public string Url { get; }

    /// <summary>False to answer HEAD without Content-Length, as a server that does not know the size.</summary>
    public bool LengthOnHead { get; set; } = true;

    /// <summary>"METHOD /path" of each request, followed by its Range header where it has one.</summary>
    public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

    public void Dispose()
    {
        m_Listener.Stop();
    }

    private async Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await m_Listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return; // stopped
            }
            _ = Task.Run(() => Serve(client));
        }
    }

    private void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                string[] lines = ReadHead(stream).Split("\r\n");
                string[] start = lines[0].Split(' ');
                Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 1; i < lines.Length; i++)
                {
                    int colon = lines[i].IndexOf(':');
                    if (colon > 0)
                        headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
                string path = Uri.UnescapeDataString(start[1].Split('?')[0]);
                headers.TryGetValue("Range", out string range);
                Requests.Enqueue((start[0] + " " + path + " " + range).TrimEnd());
                if (start[0] == "POST")
                    Upload(stream, headers);
                else
                    SendFile(stream, start[0] == "HEAD", path, range);
            }
            catch (IOException)
            {
                // the client went away
            }
        }
    }

    private static string ReadHead(Stream stream)
    {
        StringBuilder head = new StringBuilder();
        while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new IOException("connection closed");
            head.Append((char)b);
        }
        return head.ToString(0, head.Length - 4);
    }

    private static void WriteHead(Stream stream, string status, long length, string extra = "")
    {
        // Every reply closes the connection, whereas HTTP/1.1 keeps connections open by default.
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\n" + (length >= 0 ? "Content-Length: " + length + "\r\n" : "")
            + "Accept-Ranges: bytes\r\n" + extra + "Connection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
    }

    private void SendFile(Stream stream, bool head, string path, string range)
    {
        string file = Path.GetFullPath(Path.Combine(m_Root, path.TrimStart('/')));
        if (!file.StartsWith(m_Root + Path.DirectorySeparatorChar) || !File.Exists(file))
        {
            WriteHead(stream, "404 Not Found", 0);
            return;
        }
        using (FileStream input = File.OpenRead(file))
        {
            long first = 0, last = input.Length - 1;
            string status = "200 OK", extra = "";
            // Only a single bytes=first- or bytes=first-last range is taken. A suffix range such
            // as bytes=-100, or a list of ranges, does not match, so the whole file comes back
            // with 200, where HTTP lets a server answer them with 206.
            Match match = Regex.Match(range ?? "", @"^bytes=(\d+)-(\d*)$");
            if (match.Success)
            {
                first = long.Parse(match.Groups[1].Value);
                if (match.Groups[2].Length > 0)
                    last = Math.Min(last, long.Parse(match.Groups[2].Value));
                if (first > last)
                {
                    WriteHead(stream, "416 Range Not Satisfiable", 0, "Content-Range: bytes */" + input.Length + "\r\n");
                    return;
                }
                status = "206 Partial Content";
                extra = "Content-Range: bytes " + first + "-" + last + "/" + input.Length + "\r\n";
            }
            WriteHead(stream, status, head && !LengthOnHead ? -1 : last - first + 1, extra);
            if (head)
                return;
            input.Position = first;
            byte[] buffer = new byte[64 * 1024];
            for (long left = last - first + 1; left > 0;)
            {
                int count = input.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                stream.Write(buffer, 0, count);
                left -= count;
            }
        }
    }

    /// <summary>Saves each file part of a multipart/form-data body under its file name.</summary>
    private void Upload(Stream stream, Dictionary<string, string> headers)
    {
        headers.TryGetValue("Content-Length", out string length);
        headers.TryGetValue("Content-Type", out string type);
        // The body is read only by Content-Length. A chunked body, which HTTP/1.1 allows, reads as
        // empty and gets 400.
        byte[] body = new byte[long.TryParse(length, out long size) ? size : 0];
        stream.ReadExactly(body);
        // one char a byte, so that indexes in the text are offsets in the body
        string text = Encoding.Latin1.GetString(body);
        string boundary = "--" + Regex.Match(type ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
        int saved = 0;
        for (int at = text.IndexOf(boundary), next; at >= 0; at = next)
        {
            next = text.IndexOf(boundary, at + boundary.Length);
            int data = text.IndexOf("\r\n\r\n", at) + 4;
            if (next < 0 || data < 4 || data > next)
                break;
            Match name = Regex.Match(text.Substring(at, data - at), "filename=\"?([^\";\r\n]+)");
            if (name.Success)
            {
                File.WriteAllBytes(Path.Combine(m_Root, Path.GetFileName(name.Groups[1].Value)), body[data..(next - 2)]);
                saved++;
            }
        }
        WriteHead(stream, saved > 0 ? "200 OK" : "400 Bad Request", 0);
    }
}
