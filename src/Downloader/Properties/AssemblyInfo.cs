using System.Reflection;

[assembly: AssemblyTitle("Downloader")]
[assembly: AssemblyProduct("ElranexGame")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
