// Stands in for the installer of a newer version, the file the client API's upgrade answer names:
// NorsatorUpgrade downloads it into the program folder and starts it. It records that start (its
// path and arguments) in setup.log in STUB_LOG_DIR (default: beside itself).
using System;
using System.IO;

static class Setup
{
    static void Main(string[] args)
    {
        string exe = typeof(Setup).Assembly.Location, dir = Environment.GetEnvironmentVariable("STUB_LOG_DIR");
        File.AppendAllText(Path.Combine(string.IsNullOrEmpty(dir) ? Path.GetDirectoryName(exe) : dir, "setup.log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} started {1} {2}\n", DateTime.Now, exe, string.Join(" ", args)));
    }
}
