// Stand-in for SAPI 5's shared recognizer and voice (the SpeechLib type library), with only the
// members that Jasper's Recognizer calls. Standard input is the microphone: one line is one phrase,
// recognized when an active rule of the loaded SAPI XML grammar allows it. Speak writes the phrase
// on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace SpeechLib
{
    public enum SpeechLoadOption
    {
        SLOStatic = 0,
        SLODynamic = 1
    }

    public enum SpeechRuleState
    {
        SGDSInactive = 0,
        SGDSActive = 1
    }

    public enum SpeechRecognitionType
    {
        SRTStandard = 0
    }

    public delegate void _ISpeechRecoContextEvents_RecognitionEventHandler(int StreamNumber, object StreamPosition, SpeechRecognitionType RecognitionType, ISpeechRecoResult Result);

    public interface ISpeechRecoGrammar
    {
        void CmdLoadFromFile(string FileName, SpeechLoadOption LoadOption);
        void CmdSetRuleIdState(int RuleId, SpeechRuleState State);
    }

    public interface ISpeechRecoResult
    {
        ISpeechPhraseInfo PhraseInfo { get; }
    }

    public interface ISpeechPhraseInfo
    {
        ISpeechPhraseElements Elements { get; }
        string GetText(int StartElement, int Elements, bool UseReplacements);
    }

    public interface ISpeechPhraseElements
    {
        int Count { get; }
        ISpeechPhraseElement Item(int Index);
    }

    public interface ISpeechPhraseElement
    {
        string DisplayText { get; }
    }

    public class SpSharedRecoContext
    {
        public event _ISpeechRecoContextEvents_RecognitionEventHandler Recognition;
        private List<Grammar> grammars = new List<Grammar>();
        private TextReader microphone = Console.In;
        // Recognition is raised on the thread that made this context, through its message loop.
        private Control owner = new Control();

        public SpSharedRecoContext()
        {
            IntPtr handle = owner.Handle;
            Thread listener = new Thread(listen);
            listener.IsBackground = true;
            listener.Start();
        }

        public ISpeechRecoGrammar CreateGrammar(object GrammarId)
        {
            Grammar grammar = new Grammar();
            grammars.Add(grammar);
            return grammar;
        }

        private void listen()
        {
            string line;
            while ((line = microphone.ReadLine()) != null)
            {
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                owner.BeginInvoke(new Action<string[]>(hear), new object[] { words });
            }
        }

        private void hear(string[] words)
        {
            foreach (Grammar grammar in grammars)
            {
                if (words.Length > 0 && grammar.allows(words) && Recognition != null)
                {
                    // Stream number 1 and position 0 are fixed here, while SAPI reports the real
                    // stream and audio position.
                    Recognition(1, 0, SpeechRecognitionType.SRTStandard, new Phrase(words));
                    return;
                }
            }
        }
    }

    internal class Grammar : ISpeechRecoGrammar
    {
        private XmlDocument document;
        private List<XmlElement> activeRules = new List<XmlElement>();

        /// <summary>
        /// LoadOption is ignored here; in SAPI a dynamic load lets the grammar be changed after
        /// loading.
        /// </summary>
        public void CmdLoadFromFile(string FileName, SpeechLoadOption LoadOption)
        {
            XmlDocument newDocument = new XmlDocument();
            newDocument.XmlResolver = null;
            newDocument.Load(FileName);
            document = newDocument;
            activeRules.Clear();
        }

        /// <summary>
        /// Rule id 0 stands for every top-level rule.
        /// </summary>
        public void CmdSetRuleIdState(int RuleId, SpeechRuleState State)
        {
            foreach (XmlElement rule in document.GetElementsByTagName("RULE"))
            {
                if (RuleId == 0 ? rule.HasAttribute("TOPLEVEL") : rule.GetAttribute("ID") == RuleId.ToString())
                {
                    activeRules.Remove(rule);
                    if (State == SpeechRuleState.SGDSActive)
                        activeRules.Add(rule);
                }
            }
        }

        public bool allows(string[] words)
        {
            foreach (XmlElement rule in activeRules)
            {
                if (match(rule, words, 0).Contains(words.Length))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns every word position at which a match of the node, begun at the given one, can end.
        /// </summary>
        private List<int> match(XmlNode node, string[] words, int at)
        {
            List<int> ends = new List<int>();
            if (node is XmlText)
            {
                foreach (string word in node.Value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (at >= words.Length || words[at] != word)
                        return ends;
                    at++;
                }
                ends.Add(at);
            }
            else if (!(node is XmlElement))
            {
                // Comments say nothing.
                ends.Add(at);
            }
            else if (node.Name == "LIST" || node.Name == "L")
            {
                foreach (XmlNode child in node.ChildNodes)
                    ends.AddRange(match(child, words, at));
            }
            else if (node.Name == "RULEREF")
            {
                foreach (XmlElement rule in document.GetElementsByTagName("RULE"))
                {
                    if (rule.GetAttribute("NAME") == ((XmlElement)node).GetAttribute("NAME"))
                        ends.AddRange(match(rule, words, at));
                }
            }
            else
            {
                // RULE and P: their children one after another.
                ends.Add(at);
                // Any other element, O included, is treated here as a required sequence, whereas
                // in SAPI's XML grammar O makes its content optional.
                foreach (XmlNode child in node.ChildNodes)
                {
                    List<int> next = new List<int>();
                    foreach (int end in ends)
                        next.AddRange(match(child, words, end));
                    ends = next;
                }
            }
            return ends;
        }
    }

    internal class Phrase : ISpeechRecoResult, ISpeechPhraseInfo, ISpeechPhraseElements
    {
        private string[] words;

        public Phrase(string[] newWords)
        {
            words = newWords;
        }

        public ISpeechPhraseInfo PhraseInfo { get { return this; } }

        public ISpeechPhraseElements Elements { get { return this; } }

        public int Count { get { return words.Length; } }

        public ISpeechPhraseElement Item(int Index)
        {
            return new Word(words[Index]);
        }

        /// <summary>
        /// Elements -1 reads to the end of the phrase.
        /// </summary>
        public string GetText(int StartElement, int Elements, bool UseReplacements)
        {
            if (Elements < 0)
                Elements = words.Length - StartElement;
            return string.Join(" ", words, StartElement, Elements);
        }
    }

    internal class Word : ISpeechPhraseElement
    {
        private string text;

        public Word(string newText)
        {
            text = newText;
        }

        public string DisplayText { get { return text; } }
    }

    public class SpVoiceClass
    {
        /// <summary>
        /// Writes the text instead of speaking it, takes no flags and always returns 0, where
        /// SAPI's Speak speaks and returns a stream number.
        /// </summary>
        public int Speak(string Text)
        {
            Console.WriteLine(Text);
            return 0;
        }
    }
}
