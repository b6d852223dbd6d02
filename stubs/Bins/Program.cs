// Stand-in for Bins.exe and BinsLauncher.exe, the product's other programs, which the settings
// program starts and links to. The build copies it under both names beside the settings program.
// It appends its name and command line to launches.log beside it, and ends.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        string exe = typeof(Program).Assembly.Location;
        string log = Path.Combine(Path.GetDirectoryName(exe), "launches.log");
        File.AppendAllText(log, Path.GetFileName(exe) + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
