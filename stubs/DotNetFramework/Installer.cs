// Stand-in for the .NET Framework 4.5.1 offline installer (NDP451-KB2858728-x86-x64-AllOS-ENU.exe /q /norestart /log file):
// records .NET 4.5.1 as installed where the Downloader's SysInfo looks (the registry's NDP\v4\Full Release) and writes its log.
using System;
using System.IO;
using Microsoft.Win32;

static class Installer
{
    static int Main(string[] args)
    {
        using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            key.SetValue("Release", 378675);
        var log = Array.IndexOf(args, "/log");
        if (log >= 0 && log + 1 < args.Length)
            File.AppendAllText(args[log + 1], "Microsoft .NET Framework 4.5.1 (Release 378675) installed: " + string.Join(" ", args) + Environment.NewLine);
        return 0;
    }
}
