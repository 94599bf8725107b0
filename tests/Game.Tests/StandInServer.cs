using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The stand-in server (stubs/Server, built beside the tests) on free loopback ports for the tests
    /// of one collection; the game's named hosts reach it through UNITY_HOSTS.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        /// <summary>
        /// One persistent folder per test run, the packaged data beside the tests, as the host sets them; BELMEZA.ResManager
        /// keeps its paths from its first use, which is here, on the default platform.
        /// </summary>
        [ModuleInitializer]
        internal static void Settings()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
            Host.ApplySettings();
            RuntimeHelpers.RunClassConstructor(typeof(BELMEZA.ResManager).TypeHandle);
        }

        readonly Process _process;

        public int HttpPort { get; private set; }
        public int TcpPort { get; private set; }

        /// <summary>The server's own data folder, beside its program.</summary>
        public static readonly string Data = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Server/bin",
            new DirectoryInfo(AppContext.BaseDirectory).Parent.Name, "net10.0/data"));

        public StandInServer() : this(Data)
        {
        }

        /// <summary>A server on the given data folder (SERVER_DATA); it takes over UNITY_HOSTS.</summary>
        internal StandInServer(string data)
        {
            string dll = Path.GetFullPath(Path.Combine(Data, "../Server.dll"));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + dll + "\" 0 0") { RedirectStandardOutput = true };
            start.Environment["SERVER_DATA"] = data;
            _process = Process.Start(start);
            Match m = Regex.Match(_process.StandardOutput.ReadLine() ?? "", @"http [\d.]+:(\d+), tcp [\d.]+:(\d+)");
            Assert.True(m.Success, "the stand-in server did not start: " + dll);
            HttpPort = int.Parse(m.Groups[1].Value);
            TcpPort = int.Parse(m.Groups[2].Value);
            _process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            string to = "=127.0.0.1:" + HttpPort;
            Environment.SetEnvironmentVariable("UNITY_HOSTS", string.Join(",",
                "fish.gamesite.example" + to, "m.gamesite.example" + to, "api.weixin.qq.com" + to, "graph.qq.com" + to));
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
            if (Directory.Exists(Application.persistentDataPath))
            {
                Directory.Delete(Application.persistentDataPath, true);
            }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<StandInServer>
    {
    }
}
