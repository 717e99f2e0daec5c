/*
 * Turns a recognised phrase into an action. Perform first matches it against fixed commands, then
 * against the webpage and program lists held by the two handlers. The work itself is handed to a
 * keyboard sender, command prompter, page launcher, messenger or volume changer. A listening flag
 * gates everything: while it is false, only the phrase that turns it back on is acted on, and each
 * change of the flag is announced through the listeningChange event.
 */
using System.Data.SqlServerCe;

namespace Jasper
{
    public class Performer
    {
        /// <summary>
        /// The helpers are created here, so the volume changer reads the current volume as soon as
        /// a Performer is built; the two handlers are the caller's objects, stored as given.
        /// </summary>
        public Performer(ref WebpagesHandler newWebpagesHandler, ref ProgramsHandler newProgramsHandler)
        {
            listening = true;
            keyboardSender = new KeyboardSender();
            commandPrompter = new CommandPrompter();
            pageLauncher = new PageLauncher();
            messenger = new Messenger();
            volumeChanger = new VolumeChanger();
            webpagesHandler = newWebpagesHandler;
            programsHandler = newProgramsHandler;
        }

        public event listeningChangeEventHandler listeningChange;
        /// <summary>
        /// Starts true, so phrases are acted on from construction without a start command.
        /// </summary>
        public bool listening;
        private KeyboardSender keyboardSender;
        private CommandPrompter commandPrompter;
        private PageLauncher pageLauncher;
        private Messenger messenger;
        private VolumeChanger volumeChanger;
        private WebpagesHandler webpagesHandler;
        private ProgramsHandler programsHandler;

        /// <summary>
        /// Raises the event only when at least one handler is attached, passing this performer as
        /// sender.
        /// </summary>
        public void onlisteningChange(listeningChangeEventArgs e)
        {
            if (listeningChange != null)
            {
                listeningChange(this, e);
            }
        }

        public void Perform(string phrase)
        {
            // While not listening, every other phrase is ignored, including the fixed commands.
            if (listening == false) 
            {
                if (phrase == "start listening")
                {
                    listening = true;
                    listeningChangeEventArgs e = new listeningChangeEventArgs(listening);
                    this.onlisteningChange(e);
                }
            }
            else
            {
                // Matching is exact and case-sensitive, so "Lock" or " lock" matches none of these
                // cases. Each matched command returns, so a fixed phrase never reaches the webpage
                // or program lookups.
                switch (phrase)
                {
                    case "stop listening":
                        listening = false;
                        listeningChangeEventArgs e = new listeningChangeEventArgs(listening);
                        this.onlisteningChange(e);
                        return;
                    case "log off":
                        commandPrompter.commandPrompt("logoff", "");
                        return;
                    case "lock":
                        commandPrompter.commandPrompt("rundll32.exe", "user32.dll LockWorkStation");
                        return;
                    case "raise volume":
                        volumeChanger.increaseVolume();
                        return;
                    case "lower volume":
                        volumeChanger.decreaseVolume();
                        return;
                    case "home page":
                        pageLauncher.pageLunch("http://");
                        return;
                    case "backward":
                        messenger.message("%{LEFT}");
                        return;
                    case "forward":
                        messenger.message("%{RIGHT}");
                        return;
                    case "desktop":
                        keyboardSender.showDesktop();
                        return;
                    case "mute":
                        volumeChanger.mute();
                        return;
                    case "unmute":
                        volumeChanger.unMute();
                        return;
                }
                // The two lookups are independent: a phrase in both lists opens the page and also
                // runs the program, and a phrase in neither does nothing. "start listening" said
                // while already listening also falls through to here.
                if (webpagesHandler.containsWebpage(phrase))
                {
                    pageLauncher.pageLunch(webpagesHandler.getWebpage(phrase));
                }
                if (programsHandler.containsProgram(phrase))
                {
                    commandPrompter.commandPrompt(programsHandler.getProgram(phrase), "");
                }
            }
        }

        private void StartPerforming()
        {

        }

        private void EndPerforming()
        {

        }

        private void GoForward()
        {
            
        }

        private void GoBackward()
        {
            
        }



    }
}
