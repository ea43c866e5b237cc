using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the store stand-in (stubs/store/server.py) on 127.0.0.1 for the tests that fetch or post.
    /// </summary>
    public sealed class Store : IDisposable
    {
        public const int Port = 8901;
        public const string Url = "http://127.0.0.1:8901";
        /// <summary>
        /// The folder above the test binaries, where stubs/store is looked up.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        /// <summary>
        /// A fresh file name for each Store, so separate runs never read each other's posts.
        /// </summary>
        public readonly string PostLog = Path.Combine(Path.GetTempPath(), "store-posts-" + Guid.NewGuid().ToString("N") + ".log");
        private readonly Process server;

        public Store()
        {
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "store", "server.py") + "\" " + Port) { UseShellExecute = false };
            info.EnvironmentVariables["STORE_POST_LOG"] = PostLog;
            server = Process.Start(info);
            // Polls up to 100 times, 100 ms apart (about 10 s), until the port accepts a
            // connection. If it never does, the constructor still returns and the tests fail on
            // their own requests.
            for (var i = 0; i < 100; i++, Thread.Sleep(100))
                try { using (new TcpClient("127.0.0.1", Port)) return; } catch (SocketException) { }
        }

        public string Posts() { return File.Exists(PostLog) ? File.ReadAllText(PostLog) : ""; }

        /// <summary>
        /// Kill throws InvalidOperationException when the process has already exited.
        /// </summary>
        public void Dispose() { try { server.Kill(); } catch (InvalidOperationException) { } }
    }

    [CollectionDefinition("store")]
    public class StoreCollection : ICollectionFixture<Store> { }
}
