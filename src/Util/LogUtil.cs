using System;
using System.Threading;

namespace FenbeRio.Util
{
    public class LogUtil
    {

        /// <summary>
        /// Creates an empty file and holds the handle open for one second before releasing it.
        /// </summary>
        private static void CreateLogFile(string text)
        {


            using (System.IO.File.Create(text))
            {
                
                Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// Appends one timestamped line to a per-day file next to the executable, e.g.
        /// FenbeRio_20240131.txt for a run on that date. If the first write fails, it waits one
        /// second and retries, writing the error text before the message. If that also fails, the
        /// message goes to the Windows event log, and any failure there is swallowed, so this
        /// method never throws.
        /// </summary>
        public static void LogWriter(string text)
        {

            string appPathDLL = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Cuts the path at the last directory separator to keep the folder only.
            string appPath = appPathDLL.Substring(0, appPathDLL.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            string appLogFile = appPath + "\\\\FenbeRio_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            try
            {
                if (!System.IO.File.Exists(appLogFile))
                {
                    CreateLogFile(appLogFile);
                }

                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(appLogFile, true, System.Text.Encoding.UTF8))
                {
                    // The invariant culture keeps the timestamp format the same whatever the
                    // machine's regional settings.
                    sw.WriteLine(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
                }

            }

            catch (Exception ex)
            {
                Thread.Sleep(1000);

                try
                {
                    if (!System.IO.File.Exists(appLogFile))
                    {
                        CreateLogFile(appLogFile);
                    }

                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(appLogFile, true, System.Text.Encoding.UTF8))
                    {
                        sw.WriteLine(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + ex.Message + Environment.NewLine);
                        sw.WriteLine(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
                    }
                }
                catch
                {
                    try
                    {
                        System.Diagnostics.EventLog.WriteEntry("Ativação BeltaroPay.", text);
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
