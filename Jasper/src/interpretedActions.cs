/*
 * Declares the delegate signatures that Jasper's recognition, confirmation and listening-change
 * handlers match when subscribing to recognizer and performer events.
 */
using SpeechLib;
using System.Windows.Forms;

#pragma warning disable 1591

namespace Jasper
{
    public delegate void recognitionEventHandler(object sender, recognitionEventArgs e);

    public delegate void confirmationEventHandler(object sender, confirmationEventArgs e);

    /// <summary>
    /// Jasper's handler reads the argument's state flag: true enables recognition, false disables
    /// it.
    /// </summary>
    public delegate void listeningChangeEventHandler(object sender, listeningChangeEventArgs e);
}//namespace
