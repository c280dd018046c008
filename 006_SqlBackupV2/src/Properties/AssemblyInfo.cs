using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SqlBackup.Tests")]
