/*
 * Drives the main window as a user would: it fills grids and clicks buttons. It then checks the
 * grammar file, the database as seen by new handlers, the result of isEnabled and the key file.
 * Each test starts with ProgramFolder.reset, after which isEnabled is false until saveTime is
 * called.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Jasper;
using Xunit;

public class Form1Tests
{
    private static Form1 openWindow(out WebpagesHandler webpagesHandler, out ProgramsHandler programsHandler)
    {
        // With empty standard input, the speech stub's listening thread reaches the end at once,
        // so nothing is recognized during a test.
        Console.SetIn(new StringReader(""));
        KeyHandler keyHandler = new KeyHandler();
        Recognizer recognizer = new Recognizer();
        webpagesHandler = new WebpagesHandler();
        programsHandler = new ProgramsHandler();
        Performer performer = new Performer(ref webpagesHandler, ref programsHandler);
        Form1 form1 = new Form1(ref recognizer, ref performer, ref webpagesHandler, ref programsHandler, ref keyHandler);
        // Shown so that the buttons are visible, which PerformClick needs before it raises Click.
        form1.Show();
        return form1;
    }

    /// <summary>
    /// Searching all children finds the buttons inside the form; a missing name throws on the [0]
    /// index.
    /// </summary>
    private static void click(Form form, string button)
    {
        ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }

    private static string[] grammarList(string rule)
    {
        XmlDocument grammar = new XmlDocument();
        grammar.Load(Path.Combine(Application.StartupPath, "commands.xml"));
        // Returns the text of each P inside a LIST of the named rule, in file order.
        return grammar.SelectNodes("//RULE[@NAME='" + rule + "']//LIST/P").Cast<XmlNode>().Select(p => p.InnerText).ToArray();
    }

    [Fact]
    public void saveKeepsEachTabsPhrasesInTheDatabaseAndTheGrammar()
    {
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler;
        ProgramsHandler programsHandler;
        Form1 form1 = openWindow(out webpagesHandler, out programsHandler);
        DataGridView webpages = (DataGridView)form1.Controls.Find("webpagesGridView", true)[0];
        DataGridView programs = (DataGridView)form1.Controls.Find("programsGridView", true)[0];
        webpages.Rows.Add("search engine", "http://www.example.com");
        // A row without a phrase, which Save must leave out of both the database and the grammar.
        webpages.Rows.Add("", "http://www.example.org");
        programs.Rows.Add("editor", "/usr/bin/editor");

        click(form1, "saveButton");
        form1.Close();

        Assert.Equal(new string[] { "search engine" }, grammarList("Webpages"));
        Assert.Equal(new string[] { "editor" }, grammarList("Programs"));
        // New handlers read the database afresh, as after a restart.
        Form1 restarted = openWindow(out webpagesHandler, out programsHandler);
        Assert.Equal("http://www.example.com", webpagesHandler.getWebpage("search engine"));
        Assert.Equal(1, webpagesHandler.webpagesDataTable.Count);
        Assert.Equal("/usr/bin/editor", programsHandler.getProgram("editor"));
        Assert.Equal("search engine", ((DataGridView)restarted.Controls.Find("webpagesGridView", true)[0]).Rows[0].Cells[0].Value);
        restarted.Close();
    }

    [Fact]
    public void enabledOnlyWhileTheTrialLasts()
    {
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler;
        ProgramsHandler programsHandler;
        Form1 form1 = openWindow(out webpagesHandler, out programsHandler);

        Assert.False(form1.isEnabled());
        // After saveTime the trial has days left, so the same window becomes enabled.
        ProgramFolder.saveTime(Application.StartupPath);
        Assert.True(form1.isEnabled());
        form1.Close();
    }

    [Fact]
    public void aWrongKeyIsRefused()
    {
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler;
        ProgramsHandler programsHandler;
        Form1 form1 = openWindow(out webpagesHandler, out programsHandler);
        // Sixteen characters that isValidKey refuses. No key.dat may be written, and the window
        // stays disabled.
        form1.Controls.Find("keyTextBox", true)[0].Text = "1234567890123456";

        click(form1, "registerButton");

        // Single also checks that exactly one message window opened.
        Form3 refusal = Application.OpenForms.OfType<Form3>().Single();
        Assert.Equal("Invalid key", refusal.Text);
        Assert.False(File.Exists(Path.Combine(Application.StartupPath, "key.dat")));
        Assert.False(form1.isEnabled());
        refusal.Close();
        form1.Close();
    }
}
