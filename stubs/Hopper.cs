// Stand-in: the document feeder that the DCC, Panini and Canon scanner stand-ins share. It is the
// folder "hopper" beside the program; no folder means no scanner is connected.
using System;
using System.IO;

static class Hopper
{
    public static string Folder
    {
        get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hopper"); }
    }

    public static bool Connected
    {
        get { return Directory.Exists(Folder); }
    }
}
