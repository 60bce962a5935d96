// Stands in for the game's patch server: a small HTTP responder on 127.0.0.1 for the maintenance notice, the notice images, the bundle index and the bundles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    public class PatchServer
    {
        // The passphrase patchMain.parsingAssetBundleInfo names; its UTF-16 bytes are both key and IV of the index.
        const string IndexPassphrase = "CHANGEME";

        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        TcpListener listener;

        // The maintenance windows workout.txt lists: "message,startTicks,endTicks" lines (none by default).
        public string Maintenance = string.Empty;
        public int Port { get; private set; }

        // One bundle per table file: "<dir>/<name>.unity3d", a zip whose one entry is the file, so AssetBundle.Load(name)
        // finds it; and "<dir>.txt", the index patchMain reads (atlasName,dir,file,MD5,date,length), encrypted.
        public PatchServer(string tablesFolder, string assetDir)
        {
            var index = new StringBuilder();
            foreach (string path in Directory.GetFiles(tablesFolder).OrderBy(f => f, StringComparer.Ordinal))
            {
                string name = Path.GetFileNameWithoutExtension(path), file = assetDir + "/" + name + ".unity3d";
                byte[] bundle = Bundle(path);
                files[file] = bundle;
                string md5 = Convert.ToHexString(MD5.HashData(bundle));
                string date = File.GetLastWriteTimeUtc(path).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                index.Append(name + "," + assetDir + "," + file + "," + md5 + "," + date + "," + bundle.Length + "\n");
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = aes.IV = Encoding.Unicode.GetBytes(IndexPassphrase);
                byte[] plain = Encoding.UTF8.GetBytes(index.ToString());
                using (ICryptoTransform enc = aes.CreateEncryptor()) files[assetDir + ".txt"] = enc.TransformFinalBlock(plain, 0, plain.Length);
            }
            files["noticej.png"] = files["noticeus.png"] = BlankPng();
        }

        static byte[] Bundle(string path)
        {
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                ZipArchiveEntry entry = zip.CreateEntry(Path.GetFileName(path));
                entry.LastWriteTime = new DateTimeOffset(File.GetLastWriteTimeUtc(path));
                using (Stream s = entry.Open()) s.Write(File.ReadAllBytes(path));
            }
            return ms.ToArray();
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        void Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }

        // One GET per connection: the path (query dropped) names the file; "<port>workout.txt" is the maintenance notice.
        void Serve(TcpClient tcp)
        {
            using (tcp)
            try
            {
                NetworkStream stream = tcp.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string path = request.Length > 1 ? Uri.UnescapeDataString(request[1].Split('?')[0].TrimStart('/')) : string.Empty;
                byte[] body = Regex.IsMatch(path, @"^\d*workout\.txt$") ? Encoding.UTF8.GetBytes(Maintenance ?? string.Empty) : files.TryGetValue(path, out byte[] f) ? f : null;
                string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: application/octet-stream\r\nContent-Length: "
                    + (body?.Length ?? 0) + "\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                if (body != null) stream.Write(body);
            }
            catch (IOException) { }
        }

        // A 1x1 transparent PNG (signature, IHDR, IDAT, IEND).
        static byte[] BlankPng()
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(ms, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) z.Write(new byte[5]);
            Chunk(ms, "IDAT", pixels.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            s.Write(BigEndian((uint)data.Length));
            s.Write(typed);
            s.Write(BigEndian(~crc));
        }

        static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
    }
}
