/*
 * Starts an external program with the given arguments. If the file cannot be started, a Form3
 * message asks for a correct path; two other start failures are silently ignored.
 */
using System;
using System.Diagnostics;

namespace Jasper
{
    public class CommandPrompter
    {
        public void commandPrompt(string command, string arguments)
        {
            try
            {
                // Process.Start reports a file that cannot be opened as Win32Exception, which
                // leads to the message below.
                Process.Start(command, arguments); 
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Form3 f = new Form3("\"" + command + "\" is an invalid program path.\n" + "Please specify a correct program path in the programs tab.", "Invalid program path");
                f.Show();
            }
            catch (InvalidOperationException e) { }
            catch (System.IO.FileNotFoundException e) { }
        }
    }
}
