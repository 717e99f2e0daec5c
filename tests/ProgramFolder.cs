using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Under the test host, Application.StartupPath is the test host's folder: each test lays the
/// program's data files there afresh, as the build lays them in Jasper's output folder.
/// </summary>
static class ProgramFolder
{
    public static void reset()
    {
        foreach (string file in new string[] { "commands.xml", "controlData.sdf" })
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Application.StartupPath, file), true);
        }
        File.Delete(Path.Combine(Application.StartupPath, "time.dat"));
        File.Delete(Path.Combine(Application.StartupPath, "key.dat"));
    }

    /// <summary>
    /// Runs the built SaveTime.exe as the README does and returns what it printed.
    /// </summary>
    public static string saveTime(string arguments)
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "SaveTime.exe " + arguments);
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
