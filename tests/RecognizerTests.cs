using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Jasper;
using Xunit;

/// <summary>
/// Phrases go to the speech stand-in's input, and Jasper's answers come back on its output, with
/// the program wired as Program.Main wires it.
/// </summary>
public class RecognizerTests
{
    private static readonly string[] acknowledgements = { "okay", "affirmative", "understood" };
    private static readonly string[] apologies = { "sorry", "very sorry", "I'm sorry", "so sorry" };

    /// <summary>
    /// Runs Jasper on the phrases until it has said the number of answers, then closes it.
    /// </summary>
    private static string[] say(int answers, params string[] phrases)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetIn(new StringReader(string.Join("\n", phrases) + "\n"));
        Console.SetOut(output);
        DateTime giveUp = DateTime.Now.AddSeconds(20);
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            if (output.ToString().Split('\n').Length > answers || DateTime.Now > giveUp)
                Application.ExitThread();
        };
        timer.Start();
        new Jasper.Jasper();
        timer.Dispose();
        // Jasper keeps traceLog.txt open to the program's end: close it as that end would.
        Trace.Close();
        Trace.Listeners.Clear();
        Console.SetOut(console);
        return output.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void asksBackAndCarriesOutOnlyWhatIsConfirmedWhileListening()
    {
        ProgramFolder.reset();
        ProgramFolder.saveTime(Application.StartupPath);
        File.WriteAllText("traceLog.txt", "an earlier run");

        string[] answers = say(6,
            "jasper stop listening", "yes please",
            "jasper lock", "yes please",
            "jasper hello there",
            "jasper start listening", "yes please",
            "jasper desktop", "no thanks");

        Assert.Equal(6, answers.Length);
        Assert.Equal("stop listening?", answers[0]);
        Assert.Contains(answers[1], acknowledgements);
        Assert.Equal("start listening?", answers[2]);
        Assert.Contains(answers[3], acknowledgements);
        Assert.Equal("desktop?", answers[4]);
        Assert.Contains(answers[5], apologies);
        Assert.Equal("", File.ReadAllText("traceLog.txt"));
    }

    [Fact]
    public void unmuteActsAtOnceAndBringsBackTheLevel()
    {
        ProgramFolder.reset();
        ProgramFolder.saveTime(Application.StartupPath);
        NativeMethods.waveOutSetVolume(IntPtr.Zero, 0x30003000);

        say(4, "jasper mute", "yes please", "jasper unmute");

        uint level;
        NativeMethods.waveOutGetVolume(IntPtr.Zero, out level);
        Assert.Equal(0x30003000u, level);
    }
}
