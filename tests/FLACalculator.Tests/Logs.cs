using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace FLACalculator.Tests
{
    /// <summary>
    /// Writes small logs into temporary files and imports them the way New log does.
    /// </summary>
    static class Logs
    {
        static Logs()
        {
            // The test thread pumps no messages, so awaits must not wait for the forms' queue.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public static string Write(string text)
        {
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, text);
            return fileName;
        }

        /// <summary>Lines made by format(i, frameTime) for i = 1..count of 30 ms frames.</summary>
        public static string Rows(int count, Func<int, string, string> format)
        {
            return string.Concat(Enumerable.Range(1, count).Select(i => format(i, "30.000") + "\n"));
        }

        public static async Task<FLACalculations> Import(string text, object presentMonProcess = null)
        {
            using (var frm = new frmAddLog())
            {
                Assert.Equal("", await frm.ImportLog(Write(text), "Test", presentMonProcess));
                return frm.flaCalculations;
            }
        }

        public static string Times(FLACalculations calculations)
        {
            return string.Join(",", calculations.latencyRecords.Select(r => r.FrameTime.ToString("0.###", CultureInfo.InvariantCulture)));
        }
    }
}
