using System.Reflection;

[assembly: AssemblyTitle("selmeLor")]
[assembly: AssemblyProduct("selmeLor")]
[assembly: AssemblyCompany("Example Software Services")]
[assembly: AssemblyCopyright("Copyright (c) 2004-2006")]
[assembly: AssemblyVersion("1.0.0.0")]
