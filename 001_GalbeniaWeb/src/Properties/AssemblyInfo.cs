using System.Runtime.CompilerServices;

// The tests reach the framework's internal queues and caches (the guarder's blacklist).
[assembly: InternalsVisibleTo("Tests")]
