// Stand-in for updater.exe, the separate program that the updater plug-in (008) starts to install a new
// version of its host. It only prints the arguments it was started with.
using System;

static class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("updater.exe started with " + args.Length + " argument(s):");
        foreach (string arg in args)
            Console.WriteLine("  [" + arg + "]");
    }
}
