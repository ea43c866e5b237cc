// Stand-in for the Windows Script Host's WshShell COM object (wshom.ocx), which this machine lacks:
// a shortcut's fields are kept as "Name=value" lines in a small text file at the shortcut's path.
using System.IO;
using System.Linq;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at the path, reading its fields when the file exists; Save writes it.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
            if (!File.Exists(fullName))
            {
                return;
            }

            // Save writes every field, one "Name=value" line each.
            var fields = File.ReadAllLines(fullName).Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1]);
            Arguments = fields[nameof(Arguments)];
            Description = fields[nameof(Description)];
            IconLocation = fields[nameof(IconLocation)];
            TargetPath = fields[nameof(TargetPath)];
            WorkingDirectory = fields[nameof(WorkingDirectory)];
            WindowStyle = int.Parse(fields[nameof(WindowStyle)]);
        }

        public string FullName { get; }
        public string Arguments { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }
        public string TargetPath { get; set; }
        public int WindowStyle { get; set; } = 1;
        public string WorkingDirectory { get; set; }

        public void Save()
        {
            File.WriteAllLines(FullName, new[]
            {
                nameof(TargetPath) + "=" + TargetPath,
                nameof(Arguments) + "=" + Arguments,
                nameof(WorkingDirectory) + "=" + WorkingDirectory,
                nameof(IconLocation) + "=" + IconLocation,
                nameof(Description) + "=" + Description,
                nameof(WindowStyle) + "=" + WindowStyle
            });
        }
    }
}
