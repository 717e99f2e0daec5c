/*
 * Runs SaveTime.exe on a fresh temporary folder and on an empty argument, checking what it prints
 * and what it leaves in time.dat.
 */
using System;
using System.IO;
using Xunit;

public class SaveTimeTests
{
    [Fact]
    public void recordsTheTrialStartAloneInTimeDat()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        // Seeding time.dat with other digits lets the file-contents check prove they are replaced
        // rather than kept or appended.
        File.WriteAllText(Path.Combine(folder, "time.dat"), "99999999999999999999");
        long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

        string[] printed = ProgramFolder.saveTime(folder).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

        Assert.Equal(folder + "\\time.dat", printed[0]);
        // The printed value must be Unix seconds taken after now, allowing five seconds for the
        // process to start and run.
        Assert.InRange(long.Parse(printed[1]), now, now + 5);
        Assert.Equal(printed[1], File.ReadAllText(Path.Combine(folder, "time.dat")));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void writesAndPrintsNothingWithoutAFolder()
    {
        Assert.Equal("", ProgramFolder.saveTime(""));
        Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "time.dat")));
    }
}
