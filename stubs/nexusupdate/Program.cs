// Stand-in for nexusupdate.exe, the updater that NexusClass.UpdateNow starts: a separate program that is
// not part of this repository. It only records that it was started, in nexusupdate.log beside itself.
using System;
using System.IO;

static class Program
{
    static void Main()
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nexusupdate.log"), DateTime.Now + " nexusupdate started" + Environment.NewLine);
    }
}
