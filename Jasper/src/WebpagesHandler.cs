/*
 * Keeps an in-memory copy of the webpages table, which maps a command to a webpage, and fills it
 * through a table adapter when constructed. Inserts and deletes happen in memory and are written
 * back by updateDataBase. Lookups go by command, and every command is passed to a grammar updater
 * under "Webpages".
 */
using System;


namespace Jasper
{
    public class WebpagesHandler : TableHandler
    {
        public controlDataDataSetTableAdapters.webpagesTableAdapter webpagesAdapter;
        public controlDataDataSet.webpagesDataTable webpagesDataTable;
       
        public WebpagesHandler()
        {
            webpagesAdapter = new controlDataDataSetTableAdapters.webpagesTableAdapter();
            webpagesDataTable = new controlDataDataSet.webpagesDataTable();
            webpagesAdapter.Fill(webpagesDataTable);
        }
        public void insertIntoWebpages(string command, string webpage)
        {
            controlDataDataSet.webpagesRow row = webpagesDataTable.NewwebpagesRow();
            row.command = command;
            row.webpage = webpage;
            try
            {
                // Adding a duplicate command key, or any other failed add, is swallowed and leaves
                // the table unchanged.
                webpagesDataTable.Rows.Add(row);
            }
            catch (Exception e) { }
        }
        public void emptyDataTable()
        {
            base.emptyDataTable(webpagesDataTable);
        }
        private void refresh()
        {
            // Here rows are marked deleted rather than cleared before Fill reloads them.
            base.emptyDataTable(webpagesDataTable);
            webpagesAdapter.Fill(webpagesDataTable);
        }
        public void updateDataBase()
        {
            webpagesAdapter.Update(webpagesDataTable);
        }
      
        public void insertCommandsToGrammarUpdater(GrammarUpdater grammarUpdater)
        {
            // Count includes rows marked deleted, and this loop does not skip them, so reading one
            // throws DeletedRowInaccessibleException out of the method.
            for (int i = 0; i < webpagesDataTable.Count; i++)
            {
                string command = string.Concat(webpagesDataTable.Rows[i]["command"]);
                grammarUpdater.insertNode("Webpages", command);
            }
        }
        public bool containsWebpage(string phrase)
        {
            try
            {
                // FindBycommand gives null for an unknown command, so the property access throws
                // and the method returns false.
                string tmp = webpagesDataTable.FindBycommand(phrase).webpage;
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        public string getWebpage(string phrase)
        {
            return webpagesDataTable.FindBycommand(phrase).webpage;
        }
    }
}
