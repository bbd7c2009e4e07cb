using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace SettingSoftware.Tests
{
    /// <summary>
    /// Runs the IP station stand-in (stubs/ipstation.py) on 127.0.0.1 with a port the system picks,
    /// keeping its uploads in a fresh temp folder; Dispose stops it and removes the folder.
    /// </summary>
    public sealed class IpStationStandIn : IDisposable
    {
        private readonly Process _process;

        public int Port { get; private set; }
        public string Folder { get; private set; }

        public IpStationStandIn(string user, string password)
        {
            Folder = Path.Combine(Path.GetTempPath(), "ipstation_" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("python3",
                "\"" + Script() + "\" --port 0 --user \"" + user + "\" --password \"" + password + "\" --dir \"" + Folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            };
            _process = Process.Start(start);
            // The stand-in prints "listening on 127.0.0.1:PORT" once it accepts requests.
            var line = _process.StandardOutput.ReadLineAsync();
            if (!line.Wait(10000) || line.Result == null)
            {
                Dispose();
                throw new InvalidOperationException("the IP station stand-in did not start");
            }
            Port = int.Parse(line.Result.Substring(line.Result.LastIndexOf(':') + 1));
        }

        /// <summary>A file the stand-in keeps, e.g. "config.txt" or "sounds/NAME".</summary>
        public string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        /// <summary>The requests answered so far, one "METHOD PATH STATUS" line each.</summary>
        public string[] Requests()
        {
            return File.Exists(PathOf("requests.log")) ? File.ReadAllLines(PathOf("requests.log")) : new string[0];
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit(5000);
            }
            _process.Dispose();
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }

        // The repo root is found above the test's base directory, or, for a build put elsewhere
        // (--artifacts-path), above this source file.
        private static string Script([CallerFilePath] string source = "")
        {
            foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(source) })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string script = Path.Combine(dir.FullName, "stubs", "ipstation.py");
                    if (File.Exists(script))
                    {
                        return script;
                    }
                }
            }
            throw new FileNotFoundException("stubs/ipstation.py not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
