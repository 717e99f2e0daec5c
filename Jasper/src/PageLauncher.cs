/*
 * Opens a page or file through the shell with Process.Start. When the address can't be started, it
 * shows a Form3 message; the other two listed exceptions are ignored.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;

namespace Jasper
{
    public class PageLauncher
    {
        public void pageLunch(string page)
        {
            try
            {
                Process.Start(page);
            }
            catch (Win32Exception)
            {
                // The message quotes the address that failed so the user can see what to correct.
                Form3 f3 = new Form3("\"" + page + "\" is an invalid webpage address.\nPlease specify a correct webpage address in the webpages tab.", "Invalid webpage address");
                f3.Show();
            }
            catch (System.InvalidOperationException)
            {
                // Do nothing
            }
            catch (System.IO.FileNotFoundException)
            {
                // Do nothing;
            }
        }
    }
}
