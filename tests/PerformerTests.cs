using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Jasper;
using Xunit;

public class PerformerTests
{
    private static Performer newPerformer()
    {
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler = new WebpagesHandler();
        ProgramsHandler programsHandler = new ProgramsHandler();
        return new Performer(ref webpagesHandler, ref programsHandler);
    }

    private static uint level()
    {
        uint volume;
        // waveOutGetVolume packs the left channel in the low 16 bits and the right channel in the
        // high 16 bits.
        NativeMethods.waveOutGetVolume(IntPtr.Zero, out volume);
        return volume;
    }

    [Fact]
    public void volumeStepsStayInRangeAndMuteHoldsTheLevel()
    {
        // Each channel starts at 60000. The expectations amount to a step of 11000 clamped to
        // 0..65535: raise gives 65535, lower then gives 54535 (0xD507), and lower from 4096 gives
        // 0.
        NativeMethods.waveOutSetVolume(IntPtr.Zero, 0xEA60EA60);
        Performer performer = newPerformer();

        performer.Perform("raise volume");
        Assert.Equal(0xFFFFFFFFu, level());
        performer.Perform("lower volume");
        Assert.Equal(0xD507D507u, level());
        // While muted, raise and lower leave the level at 0, and unmute brings back 54535.
        performer.Perform("mute");
        performer.Perform("raise volume");
        performer.Perform("lower volume");
        Assert.Equal(0u, level());
        performer.Perform("unmute");
        Assert.Equal(0xD507D507u, level());
        NativeMethods.waveOutSetVolume(IntPtr.Zero, 0x10001000);
        performer.Perform("lower volume");
        Assert.Equal(0u, level());
    }

    [DllImport("libc")]
    private static extern int dup(int fd);

    [DllImport("libc")]
    private static extern int dup2(int fd, int fd2);

    /// <summary>
    /// The keyboard stand-in prints each key event on the process's standard output, which is led
    /// into a file while the keys are sent.
    /// </summary>
    [Fact]
    public void desktopPressesWindowsAndM()
    {
        Performer performer = newPerformer();
        string keys = Path.GetTempFileName();
        // dup keeps a copy of descriptor 1 so that standard output can be put back after dup2
        // points it at the file.
        int stdout = dup(1);
        using (FileStream file = File.OpenWrite(keys))
        {
            // The file's handle is passed as a file descriptor here.
            dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
            performer.Perform("desktop");
            dup2(stdout, 1);
        }
        // Both keys go down, then come up in the same order.
        Assert.Equal(new string[] { "key 0x5B down", "key 0x4D down", "key 0x5B up", "key 0x4D up" }, File.ReadAllLines(keys));
    }

    [Fact]
    public void whileNotListeningOnlyStartListeningIsCarriedOut()
    {
        // A level that raise volume would change, so an ignored command shows in the level.
        NativeMethods.waveOutSetVolume(IntPtr.Zero, 0x10001000);
        Performer performer = newPerformer();
        int changes = 0;
        performer.listeningChange += delegate { changes++; };

        performer.Perform("stop listening");
        performer.Perform("raise volume");
        // A second stop while not listening does not fire listeningChange, so the count is 2: one
        // stop and one start.
        performer.Perform("stop listening");
        Assert.Equal(0x10001000u, level());
        Assert.False(performer.listening);
        performer.Perform("start listening");
        Assert.True(performer.listening);
        Assert.Equal(2, changes);
    }

    [Fact]
    public void savedPhrasesStartTheirProgramOrOpenTheirPage()
    {
        string marker = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // The script creates the marker file when run, which shows that the program was started.
        File.WriteAllText(marker + ".sh", "#!/bin/sh\ntouch " + marker + "\n");
        Process.Start("chmod", "+x " + marker + ".sh").WaitForExit();
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler = new WebpagesHandler();
        ProgramsHandler programsHandler = new ProgramsHandler();
        webpagesHandler.insertIntoWebpages("search engine", "http://www.example.com");
        programsHandler.insertIntoPrograms("make marker", marker + ".sh");
        Performer performer = new Performer(ref webpagesHandler, ref programsHandler);

        performer.Perform("make marker");
        performer.Perform("search engine");

        // The program runs on its own, so the test polls up to 100 times 50 ms, 5 seconds in all.
        for (int i = 0; i < 100 && !File.Exists(marker); i++)
            Thread.Sleep(50);
        Assert.True(File.Exists(marker));
        Form3 page = Application.OpenForms.OfType<Form3>().Single();
        // The test expects opening the page to end in a message window that begins with the quoted
        // address.
        Assert.StartsWith("\"http://www.example.com\" is an invalid webpage address", page.Controls["messageLabel"].Text);
        page.Close();
    }
}
