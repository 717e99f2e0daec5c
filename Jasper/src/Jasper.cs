using SpeechLib;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

#pragma warning disable 1591

namespace Jasper
{
    /* This is the main class for the program which for simplicity contains 
     * all of the construction of the other objects to run the program. It constructs
     * the other objects, wires up their events and runs the main form.
     */
    public class Jasper
    {
        private Form1 form1;
        private Recognizer recognizer;
        private Performer performer;
        private WebpagesHandler webpagesHandler;
        private ProgramsHandler programsHandler;
        private KeyHandler keyHandler;

        /* This constructor runs the Windows form and doesn't
         * return until the program finishes.
         */
        public Jasper()
        {
            initLog();
            keyHandler = new KeyHandler();
            recognizer = new Recognizer();
            recognizer.recognition += recognition;
            webpagesHandler = new WebpagesHandler();
            programsHandler = new ProgramsHandler();
            // The performer takes the same handler instances the form gets, so pages and programs
            // the form edits are the ones the performer uses.
            performer = new Performer(ref webpagesHandler, ref programsHandler); 
            performer.listeningChange += listeningChange;
            // This is wired after the performer exists because the handler reads
            // performer.listening on every confirmation.
            recognizer.confirmation += recognizer_confirmation;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            form1 = new Form1(ref recognizer, ref performer, ref webpagesHandler, ref programsHandler, ref keyHandler); 
            Application.Run(form1); //the form is passed the recognizer and performer so it can keep track of them
        }

        private void initLog()
        {
            // File.Create truncates an existing traceLog.txt, so each run starts with an empty
            // log.
            Stream fileStream = File.Create("traceLog.txt"); //this erases any previous trace file
            TextWriterTraceListener writer = new TextWriterTraceListener(fileStream);
            Trace.Listeners.Add(writer);
            Trace.Flush();
        }

        /// <summary>
        /// While listening is off, every confirmation prompt is dropped except "start listening",
        /// so paused mode stays silent.
        /// </summary>
        private void recognizer_confirmation(object sender, confirmationEventArgs e)
        {
            if (performer.listening)
            {
                recognizer.speak(e.command + "?"); //asks whether the assumed command is correct
            }
            else if(e.command == "start listening")
            {
                //while not listening, only a request to resume listening is confirmed
                recognizer.speak(e.command + "?");
            }
        }

        private void listeningChange(object sender, listeningChangeEventArgs e)
        {
            // The form is updated before recognition is switched, so its display follows every
            // state change, whichever way it goes.
            form1.checkListening(e.state);
            if (e.state)
                recognizer.enableRecognition(); //if the state is 'listening' then call enableRecognition
            else //if our state is FALSE, aka not listening
                recognizer.disableRecognition();
        }

        public void Run()
        {
        }//Run()

        public void recognition(object sender, recognitionEventArgs e)
        {
            // Recognized commands are dropped while the form reports it is disabled; they are not
            // queued for later.
            if (form1.isEnabled())
                performer.Perform(e.command);
        }
    }//Jasper Class

    public class Messenger //this class is used for sending messages via keystrokes
    {
        /* This method allows other parts to send keystroke emulations of text messages. Called
         * by performer
         * 
         * Args: a message with the form of an ASCII-type string
         * Returns: nothing
         */
        public void message(string message)
        {
            // SendWait blocks until the keystrokes are processed; braces, plus, caret, percent and
            // tilde in the text are read as SendKeys codes.
            SendKeys.SendWait(message);
        }
    }//Messenger Class
}//namespace
