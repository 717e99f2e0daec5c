/*
 * Shows the saved phrases in two editable grids, with labels for the listening state and the
 * registration or trial state. The constructor copies each handler table's rows into its grid
 * once, and from then on the grids hold the user's edits. Save writes the grids back through the
 * handlers, rebuilds the Webpages and Programs nodes of the grammar file, then has the recognizer
 * reload it. Register checks the typed key and saves it only when it is valid.
 */
using System;
using System.Windows.Forms;

namespace Jasper
{
    /// <summary>
    /// The main window: the phrases saved with a web address or a program, whether Jasper is
    /// listening, and the trial or the key.
    /// </summary>
    public partial class Form1 : Form
    {
        private Recognizer recognizer;
        private Performer performer;
        private WebpagesHandler webpagesHandler;
        private ProgramsHandler programsHandler;
        private KeyHandler keyHandler;

        public Form1(ref Recognizer newRecognizer, ref Performer newPerformer, ref WebpagesHandler newWebpagesHandler, ref ProgramsHandler newProgramsHandler, ref KeyHandler newKeyHandler)
        {
            InitializeComponent();
            recognizer = newRecognizer;
            performer = newPerformer;
            webpagesHandler = newWebpagesHandler;
            programsHandler = newProgramsHandler;
            keyHandler = newKeyHandler;
            // The grids are filled only here, so a table changed elsewhere after construction does
            // not show in its grid.
            foreach (controlDataDataSet.webpagesRow row in webpagesHandler.webpagesDataTable.Rows)
            {
                webpagesGridView.Rows.Add(row.command, row.webpage);
            }
            foreach (controlDataDataSet.programsRow row in programsHandler.programsDataTable.Rows)
            {
                programsGridView.Rows.Add(row.command, row.program);
            }
            // The label shows the state at construction. checkListening is public, so the label
            // can be set again when the state changes.
            checkListening(performer.listening);
            // Called only to set the trial label; the result is dropped.
            isEnabled();
        }

        public void checkListening(bool state)
        {
            listeningLabel.Text = state ? "Listening" : "Not listening";
        }

        /// <summary>
        /// True while a valid key is saved or days of the trial remain; the window says which.
        /// </summary>
        public bool isEnabled()
        {
            if (keyHandler.hasValidKey())
            {
                trialLabel.Text = "Registered";
                return true;
            }
            // A fractional count prints as it is, for example 2.5 gives "Trial: 2.5 days left".
            // Zero or less falls through to "The trial is over".
            double daysRemaining = keyHandler.getDaysRemaining();
            if (daysRemaining > 0)
            {
                trialLabel.Text = "Trial: " + daysRemaining + " days left";
                return true;
            }
            trialLabel.Text = "The trial is over";
            return false;
        }

        /// <summary>
        /// Saves the rows that have a phrase to the database, then puts the phrases in the grammar,
        /// so that they can be said at once.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Emptied first so that the table ends up holding only the grid's rows that have a
            // phrase. The handler tests show that of two rows with one phrase, the first is kept.
            webpagesHandler.emptyDataTable();
            foreach (DataGridViewRow row in webpagesGridView.Rows)
            {
                // string.Concat turns a null cell, such as the grid's empty new row, into an empty
                // string, so such rows are skipped instead of throwing.
                string command = string.Concat(row.Cells[0].Value);
                if (command != "")
                    webpagesHandler.insertIntoWebpages(command, string.Concat(row.Cells[1].Value));
            }
            webpagesHandler.updateDataBase();
            programsHandler.emptyDataTable();
            foreach (DataGridViewRow row in programsGridView.Rows)
            {
                string command = string.Concat(row.Cells[0].Value);
                if (command != "")
                    programsHandler.insertIntoPrograms(command, string.Concat(row.Cells[1].Value));
            }
            programsHandler.updateDataBase();

            // The grammar is rebuilt from the handlers' tables after they are saved. Both nodes
            // are cleared first so removed phrases leave it, and the file must be written before
            // reloadGrammar reads it.
            GrammarUpdater grammarUpdater = new GrammarUpdater();
            grammarUpdater.clearNodes("Webpages");
            grammarUpdater.clearNodes("Programs");
            webpagesHandler.insertCommandsToGrammarUpdater(grammarUpdater);
            programsHandler.insertCommandsToGrammarUpdater(grammarUpdater);
            grammarUpdater.updateFile();
            recognizer.reloadGrammar();
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            if (keyHandler.isValidKey(keyTextBox.Text))
            {
                keyHandler.saveKey(keyTextBox.Text);
                isEnabled();
            }
            else
            {
                // Show is not modal, so the handler returns at once with nothing saved.
                Form3 f3 = new Form3("\"" + keyTextBox.Text + "\" is not a valid key.", "Invalid key");
                f3.Show();
            }
        }
    }
}
