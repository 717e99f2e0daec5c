/*
 * Listens for spoken commands through a shared SAPI recognition context that uses the commands.xml
 * grammar, and runs a two-step dialogue. A phrase starting with "jasper" stores the rest of the
 * phrase as a pending command and raises confirmation. The next phrase then confirms it ("yes
 * please" raises recognition and speaks an acknowledgement), rejects it ("no thanks" speaks an
 * apology), or is handled again as a new phrase. The confirmming and newCommand fields carry this
 * state between recognition callbacks. reloadGrammar can be called again after the file changes.
 */
using System;
using SpeechLib;
using System.Windows.Forms;

namespace Jasper
{
    public class confirmationEventArgs : EventArgs
    {
        public string command;
        public confirmationEventArgs(string newCommand)
        {
            command = newCommand;
        }
    }

    public class recognitionEventArgs : EventArgs
    {
        public string command;
        public recognitionEventArgs(string newCommand)
        {
            command = newCommand;
        }
    }

    public class Recognizer
    {
        //the grammar file
        private string grammarFile = Application.StartupPath.ToString() + "\\commands.xml";
        //events
        public event confirmationEventHandler confirmation;
        public event recognitionEventHandler recognition;
        //Interop.SpeechLib dependencies
        private ISpeechRecoGrammar grammar;
        private SpSharedRecoContext speechRecognizer;
        //command to carry out
        string newCommand;

        /// <summary>
        /// True between a "jasper" phrase and its answer; it decides which branch the next
        /// recognition takes.
        /// </summary>
        bool confirmming = false;
        /// <summary>
        /// Checked only when a pending command is answered, so confirmation prompts and the unmute
        /// path still run while this is false.
        /// </summary>
        bool enabled = true;

        public Recognizer()
        {
            speechRecognizer = new SpSharedRecoContext();
            speechRecognizer.Recognition += speechRecognizer_Recognition;
            // Grammar id 0 starts empty; reloadGrammar fills it from the file and activates its
            // rules.
            grammar = speechRecognizer.CreateGrammar(0);
            reloadGrammar();
        }

        //raise the confirmation event
        public void onConfirmation(confirmationEventArgs e)
        {
            // Raising is skipped when no handler is subscribed, since invoking a null event would
            // throw.
            if (confirmation != null)
            {
                confirmation(this, e);
            }
        }

        //raise the recognition event
        public void onRecognition(recognitionEventArgs e)
        {
            if (recognition != null)
            {
                recognition(this, e);
            }
        }

        public void Run()
        {
        }

        //unused
        private void speechRecognizer_Hypothesis(int StreamNumber, object StreamPosition, ISpeechRecoResult Result)
        {
        }

        private void speechRecognizer_Recognition(int StreamNumber, object StreamPosition, SpeechRecognitionType RecognitionType, ISpeechRecoResult Result)
        {
            for (int i = 0; i < Result.PhraseInfo.Elements.Count; i++)
            {
            }
            //while unmuting, it always recognizes and executes the command
            if (Result.PhraseInfo.Elements.Item(1).DisplayText == "unmute")
            {
                //raise the recognition event
                recognitionEventArgs args = new recognitionEventArgs(Result.PhraseInfo.GetText(1, -1, false));
                onRecognition(args);
                //restart confirmation process
                confirmming = false;
                speakAchnowledgement();
            }

            // After the unmute branch clears the flag, the same phrase also reaches this check, so
            // a leading "jasper" starts a confirmation as well.
            if (!confirmming)
            {
                if (Result.PhraseInfo.Elements.Item(0).DisplayText == "jasper")
                {
                    // GetText(1, -1, false) takes every element after the first: "jasper open
                    // mail" stores "open mail".
                    newCommand = Result.PhraseInfo.GetText(1, -1, false);
                    //raise the confirm event
                    confirmationEventArgs args = new confirmationEventArgs(newCommand);
                    onConfirmation(args);
                    confirmming = true;
                }
            }
            else
            {
                confirmming = false;
                // While disabled, only a pending "start listening" can be confirmed; any other
                // answer is dropped, with confirmming already cleared.
                if (!enabled && newCommand != "start listening") { return; }
                if (Result.PhraseInfo.GetText(0, -1, false) == "no thanks")
                {
                    speakAppology();
                }
                else if (Result.PhraseInfo.GetText(0, -1, false) == "yes please")
                {
                    //raise the recognition event
                    recognitionEventArgs args = new recognitionEventArgs(newCommand);
                    onRecognition(args);
                    speakAchnowledgement();
                }
                else
                {
                    // With confirmming now false, the same result is handled as a fresh phrase, so
                    // a new "jasper ..." replaces the pending command; this recurses at most once
                    // because the flag stays false.
                    speechRecognizer_Recognition(StreamNumber, StreamPosition, RecognitionType, Result);
                }
            }
        }

        //say something appologetic
        private void speakAppology()
        {
            Random rInt = new Random();
            // Next(0, 4) returns 0 to 3, one value for each phrase below.
            int rAppology = rInt.Next(0, 4);
            switch (rAppology)
            {
                case 0:
                    this.speak("sorry");
                    break;
                case 1:
                    this.speak("very sorry");
                    break;
                case 2:
                    this.speak("I'm sorry");
                    break;
                case 3:
                    this.speak("so sorry");
                    break;
            }
        }

        //say something positive
        private void speakAchnowledgement()
        {
            Random rInt = new Random();
            // Next(0, 3) returns 0 to 2, matching the three phrases.
            int rAchnowledgement = rInt.Next(0, 3);
            switch (rAchnowledgement)
            {
                case 0:
                    this.speak("okay");
                    break;
                case 1:
                    this.speak("affirmative");
                    break;
                case 2:
                    this.speak("understood");
                    break;
            }
        }

        public void speak(string phrase)
        {
            // Null phrases and phrases of 100 or more characters are not spoken; each call creates
            // its own voice.
            if (phrase != null && phrase.Length < 100)
            {
                SpVoiceClass voice = new SpVoiceClass();
                voice.Speak(phrase);
            }
        }

        public void reloadGrammar()
        {
            
            //reset the grammar
            try
            {
                // SLODynamic loads the grammar so it can be changed at run time; on any exception
                // the previously loaded rules stay in effect.
                grammar.CmdLoadFromFile(grammarFile, SpeechLoadOption.SLODynamic);
                // Rule id 0 applies the active state to every top-level rule of the grammar.
                grammar.CmdSetRuleIdState(0, SpeechRuleState.SGDSActive);

            }
            catch (Exception)
            {
                //if something goes wrong on reload the grammar remains the same
            }
        }

        public void disableRecognition()
        {
            this.enabled = false;
        }

        public void enableRecognition()
        {
            this.enabled = true;
        }
    }
}
