using System.Runtime.CompilerServices;

// The tests reach the import classes, which are internal.
[assembly: InternalsVisibleTo("Tests")]
