/*
 * Keeps an in-memory copy of the programs table, which maps a command to a program, and fills it
 * through a table adapter when constructed. Rows are added or marked deleted in memory. They reach
 * the database only when updateDataBase pushes them, after which the table is reloaded. Lookups go
 * by command, and every command is passed to a grammar updater under "Programs".
 */
using System;
using System.Data;

namespace Jasper
{
    public class ProgramsHandler : TableHandler
    {
        public controlDataDataSetTableAdapters.programsTableAdapter programsAdapter;
        public controlDataDataSet.programsDataTable programsDataTable;
       
        public ProgramsHandler()
        {
            programsAdapter = new controlDataDataSetTableAdapters.programsTableAdapter();
            programsDataTable = new controlDataDataSet.programsDataTable();
            programsAdapter.Fill(programsDataTable);
            base.printRows(programsDataTable);
        }
        public void emptyDataTable()
        {
            base.emptyDataTable(programsDataTable);
        }
       public void insertCommandsToGrammarUpdater(GrammarUpdater grammarUpdater)
        {
            for (int i = 0; i < programsDataTable.Count; i++)
            {
                // Rows that emptyDataTable marked deleted stay counted until saved, and reading
                // them throws, so they are skipped.
                try
                {
                    string command = string.Concat(programsDataTable.Rows[i]["command"]);
                    grammarUpdater.insertNode("Programs", command);
                }
                catch (DeletedRowInaccessibleException e) { }
            }
        }
        public void insertIntoPrograms(string command, string program)
        {
            controlDataDataSet.programsRow row = programsDataTable.NewprogramsRow();
            row.command = command;
            row.program = program;
            // Adding a duplicate command key, or any other failed add, is silently dropped and the
            // table stays unchanged.
            try
            {
                programsDataTable.Rows.Add(row);
            }
            catch (Exception e) { }
        }
        private void refreash()
        {
            // Clearing first makes Fill load fresh rows instead of merging them into the old ones.
            programsDataTable.Clear();
            programsAdapter.Fill(programsDataTable);
        }
        public void updateDataBase()
        {
            programsAdapter.Update(programsDataTable);
            refreash();
        }
        public bool containsProgram(string phrase)
        {
            try
            {
                // FindBycommand gives null for an unknown command, so the property access throws
                // and the method returns false.
                string tmp = programsDataTable.FindBycommand(phrase).program;
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        public string getProgram(string phrase)
        {
            return programsDataTable.FindBycommand(phrase).program;
        }
    }
}
