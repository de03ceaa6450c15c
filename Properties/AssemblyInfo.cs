using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("GM Programmer")]
[assembly: AssemblyDescription("Engineering tool for motion controllers and servo drives")]
[assembly: AssemblyCompany("Lorvolin Corporation")]
[assembly: AssemblyProduct("GM Programmer")]
[assembly: AssemblyVersion("2.0.1.0")]
[assembly: InternalsVisibleTo("Tests")]
