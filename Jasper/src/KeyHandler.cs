/*
 * Keeps a licence key and a trial start time in two files next to the executable. hasValidKey
 * reads the first line of key.dat and checks it with isValidKey, and saveKey overwrites that file.
 * getDaysRemaining reads a start time in Unix seconds from time.dat and counts down from 30 days.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Timers;

namespace Jasper
{
    public class KeyHandler
    {
        private string pathToKey;
        private string pathToTime;
        public KeyHandler()
        {
            pathToKey = Application.StartupPath.ToString() + "\\key.dat";
            pathToTime = Application.StartupPath.ToString() + "\\time.dat";
        }
        public bool hasValidKey()
        {
            if (File.Exists(pathToKey))
            {
                using (StreamReader sr = new StreamReader(pathToKey))
                {
                    string temp;
                    // Only the first line is read; an empty file gives null, which counts as no
                    // key.
                    if ((temp = sr.ReadLine()) != null && isValidKey(temp))
                        return true;
                }
            }
            return false;
        }
        public bool isValidKey(string s)
        {
            try
            {
                // A key must be exactly 16 characters and parse as an unsigned 64-bit number
                // divisible by the constant. Null, non-digit or overflowing text throws and ends
                // in the catch as false.
                if (s.Length == 16 && Convert.ToUInt64 (s) % 7584928478 == 0)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }
        public double getDaysRemaining()
        {
            // This stays -1 when time.dat is missing or empty, so elapsed time is counted from
            // just before 1970 and the result is far below zero.
            int start_time = -1;
            if (File.Exists(pathToTime))
            {        
                using (StreamReader sr = new StreamReader(pathToTime))
                {
                    try
                    {
                        string temp;
                        if((temp=sr.ReadLine())!=null)
                            start_time = Convert.ToInt32(temp);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
            int epoch_time = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            // Integer division truncates to whole days: 100000 seconds elapsed gives 1666 minutes,
            // 27 hours and 1 day, so 29 is returned.
            double daysRemaining = 30 - (((epoch_time - start_time)/60)/60)/24;
            return daysRemaining;

        }
        //assumes valid key
        public void saveKey(string key)
        {
            // The file is created empty or truncated first, so the appending writer below leaves
            // only the new key in it.
            if (File.Exists(pathToKey) == false)
            {
                FileStream fs = new FileStream(pathToKey, FileMode.CreateNew, FileAccess.Write, FileShare.Write);
                fs.Close();
            }
            else
            {
                FileStream fs = new FileStream(pathToKey, FileMode.Truncate, FileAccess.Write, FileShare.Write);
                fs.Close();
            }
            StreamWriter sw = new StreamWriter(pathToKey, true, Encoding.ASCII);
            sw.Write(key);
            sw.Close();
        }
    }
}
