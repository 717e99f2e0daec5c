/*
 * Two matching tests, one per handler. Each saves two rows with one phrase and loads a new handler
 * from the database. It then checks that only the first row's value survives and that an unknown
 * phrase is absent.
 */
using Jasper;
using Xunit;

/// <summary>
/// The saved phrases go through controlData.sdf and come back in a new handler, as after a restart.
/// </summary>
public class HandlerTests
{
    [Fact]
    public void webpagesRoundTripKeepTheFirstOfTwoRowsWithOnePhrase()
    {
        ProgramFolder.reset();
        WebpagesHandler webpagesHandler = new WebpagesHandler();
        webpagesHandler.insertIntoWebpages("search engine", "http://www.example.com");
        // The same phrase again with another address; it must not replace the first.
        webpagesHandler.insertIntoWebpages("search engine", "http://www.example.org");
        webpagesHandler.updateDataBase();

        WebpagesHandler restarted = new WebpagesHandler();

        Assert.True(restarted.containsWebpage("search engine"));
        Assert.Equal("http://www.example.com", restarted.getWebpage("search engine"));
        Assert.Equal(1, restarted.webpagesDataTable.Count);
        Assert.False(restarted.containsWebpage("news"));
    }

    [Fact]
    public void programsRoundTripKeepTheFirstOfTwoRowsWithOnePhrase()
    {
        ProgramFolder.reset();
        ProgramsHandler programsHandler = new ProgramsHandler();
        programsHandler.insertIntoPrograms("editor", "/usr/bin/editor");
        // The same phrase with another path; the first must stay.
        programsHandler.insertIntoPrograms("editor", "/usr/bin/vi");
        programsHandler.updateDataBase();

        ProgramsHandler restarted = new ProgramsHandler();

        Assert.True(restarted.containsProgram("editor"));
        Assert.Equal("/usr/bin/editor", restarted.getProgram("editor"));
        Assert.Equal(1, restarted.programsDataTable.Count);
        Assert.False(restarted.containsProgram("browser"));
    }
}
