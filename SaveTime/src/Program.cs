/*
 * Writes the current Unix time, in whole seconds, as ASCII text into time.dat in the directory
 * named by the first argument, and echoes the path and value to the console; with no argument it
 * does nothing.
 */
using System;
using System.Text;
using System.IO;

namespace SaveTime
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {

                string timeFile = args[0]+"\\time.dat";
                Console.WriteLine(timeFile);

                // Either branch leaves an empty file, so the appending writer below holds only the
                // new value.
                if (!File.Exists(timeFile))
                {
                    FileStream fs = new FileStream(timeFile,
                         FileMode.CreateNew,
                         FileAccess.Write, FileShare.Write);
                    fs.Close();
                }
                else
                {
                    FileStream fs = new FileStream(timeFile,
                    FileMode.Truncate, 
                    FileAccess.Write, FileShare.Write);
                    fs.Close();
                }

                StreamWriter myFile = new StreamWriter(timeFile, true, Encoding.ASCII);

                TimeSpan t = (DateTime.UtcNow - new DateTime(1970, 1, 1));
                // The cast drops fractional seconds.
                int secondsSinceEpoch = (int)t.TotalSeconds;
                Console.WriteLine(secondsSinceEpoch);

                // Writes the decimal digits only, with no newline.
                myFile.Write(secondsSinceEpoch);

                myFile.Close();
            }
        }
    }
}
