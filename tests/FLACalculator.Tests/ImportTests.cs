/*
 * Imports generated frame-time logs through the shared Logs helper and checks the figures computed
 * from them: frame times, averages, per-second rates, variability and stuttering. One theory runs
 * every supported log layout through the same expectations, with each log built to describe 90
 * frames of 30 ms. The facts cover smoothing settings, seconds with few or no frames, and the
 * error messages frmAddLog returns. They also cover three round trips: a saved FLA II log, an
 * exported CSV and the compressed frame-time bytes. A test that changes Settings.Default reloads
 * it in a finally block, so later tests see the stored values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FLACalculator.Properties;
using Xunit;

namespace FLACalculator.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// These are PresentMon's columns; the eleventh, MsBetweenPresents, carries the frame time
        /// in the rows below.
        /// </summary>
        const string PresentMonHeader = "Application,ProcessID,SwapChainAddress,Runtime,SyncInterval,AllowsTearing,PresentFlags,"
            + "PresentMode,Dropped,TimeInSeconds,MsBetweenPresents,MsBetweenDisplayChange,MsInPresentAPI,MsUntilRenderComplete,MsUntilDisplayed";

        /// <summary>Each log holds 90 frames of 30 ms, in its own layout.</summary>
        public static IEnumerable<object[]> LogsOfEveryFormat()
        {
            // FRAPS rows hold cumulative times 0, 30, …, 2700 ms. The 91 rows therefore give 90
            // frame times as differences, numbered from 1.
            yield return new object[] { "FRAPS", "Frame, Time (ms)\n" + Logs.Rows(91, (i, t) => (i - 1) + ", " + (i - 1) * 30 + ".000"), null };
            yield return new object[] { "FCAT", "Frame,Time (ms)\n" + Logs.Rows(90, (i, t) => i + "," + t), null };
            yield return new object[] { "BF(4,1)", "Frame time, CPU frame, GPU frame\n" + Logs.Rows(90, (i, t) => t + ",9.5,11.5"), null };
            // The line after the StarSwarm header is not data and must be skipped. The frame time
            // is in the last column.
            yield return new object[] { "StarSwarm", "Frame,CurrentFPS,UnitCount,Batches,Milliseconds\nskipped\n" + Logs.Rows(90, (i, t) => i + ",33,500,900," + t), null };
            yield return new object[] { "FLA", "FrameTime, Variability, FrameRate\n" + Logs.Rows(90, (i, t) => t + ",30.000,0.0"), null };
            // CivBE puts every value on one line. The expected count of 90 means the leading
            // 0.000000 yields no frame.
            yield return new object[] { "CivBE", "0.000000," + string.Concat(Enumerable.Repeat("30.000,", 90)) + "\n", null };
            yield return new object[] { "AotS", new string('=', 74) + "\nBenchmark\n" + Logs.Rows(90, (i, t) => i + ",0," + t + ",0,0,0,0,0,0,0"), null };
            // Each game.exe row is followed by an other.exe row of 5 ms. The fourth argument
            // filters on game.exe, so only the 30 ms rows count, and the malformed last line adds
            // no frame.
            yield return new object[] { "PresentMon", PresentMonHeader + "\n"
                + Logs.Rows(90, (i, t) => "game.exe,1,0,DXGI,0,0,0,Flip,0,0," + t + ",30,1,1,1\nother.exe,2,0,DXGI,0,0,0,Flip,0,0,5.0,5,1,1,1")
                + "dropped last line\n", "game.exe" };
            // This is the FLA Calculator II layout: a title line, then the tool name and MA3F
            // flag, then one frame time per line.
            yield return new object[] { "FCAT", "FLA Calculator II\nFCAT,False\n" + Logs.Rows(90, (i, t) => t), null };
            // Civ6 logs are bare values with no header line.
            yield return new object[] { "Civ6", Logs.Rows(90, (i, t) => "30.00000"), null };
        }

        [Theory]
        [MemberData(nameof(LogsOfEveryFormat))]
        public async Task NewLogImportsEveryFormatAndComputesItsFigures(string toolName, string log, string process)
        {
            FLACalculations calc = await Logs.Import(log, process);

            Assert.Equal(toolName, calc.TestTool.ToolName);
            Assert.Equal(90, calc.latencyRecords.Count);
            Assert.Equal(Enumerable.Range(1, 90), calc.latencyRecords.Select(r => r.Frame));
            Assert.All(calc.latencyRecords, r => Assert.Equal(30.0, r.FrameTime, 9));
            Assert.Equal(30.0, calc.Average, 9);
            // The total is 90 × 0.03 s = 2.7 s.
            Assert.Equal(2.7, calc.TotalTime, 9);
            Assert.Equal(0.0, calc.Variability, 9);
            Assert.Equal(0.0, calc.Stuttering, 9);
            // Second 0 holds 33 frames, counted from one, so 34; second 1 holds 33 with the frame
            // that crosses into it; the 0.7 s tail of 24 frames counts as 34 fps.
            Assert.Equal(new double[] { 34, 33, 34, 0 }, calc.latencyRecords.Take(4).Select(r => r.FrameRate));
            // This is the average of the three per-second rates, (34 + 33 + 34) / 3. The records
            // after the third carry a rate of 0.
            Assert.Equal(101.0 / 3, calc.AvgFps, 9);
            Assert.Equal(33.0, calc.MinFps);
            Assert.Equal(34.0, calc.MaxFps);
            // The MA3F flag is expected only from the FRAPS and PresentMon layouts.
            Assert.Equal(toolName == "FRAPS" || toolName == "PresentMon", calc.MA3F);
        }

        [Fact]
        public async Task SmoothingSettingsReachVariabilityAndStuttering()
        {
            Settings.Default.FloatingAverageWidth = 3;
            Settings.Default.FloatingAverageDepth = 1;
            try
            {
                // A centred mean of three frames smooths 10, 20, 30, 40 into 15, 20, 30, 35.
                FLACalculations calc = await Logs.Import("Frame,Time (ms)\n1,10\n2,20\n3,30\n4,40\n");
                Assert.Equal(new[] { 15.0, 20, 30, 35 }, calc.latencyRecords.Select(r => r.SmoothTime));
                Assert.Equal(25.0, calc.Average, 9);
                // For variability, the smoothed times differ from the mean 25 by −10, −5, 5 and
                // 10; their squares sum to 250, and 250 / 4 = 62.5. For stuttering, raw minus
                // smoothed is −5, 0, 0 and 5, which gives 50 / 4 = 12.5.
                Assert.Equal(System.Math.Sqrt(62.5), calc.Variability, 9);
                Assert.Equal(System.Math.Sqrt(12.5), calc.Stuttering, 9);
                // The minimum and maximum come from the raw frame times, not the smoothed ones.
                Assert.Equal(10.0, calc.MinFrameTime);
                Assert.Equal(40.0, calc.MaxFrameTime);
            }
            finally
            {
                Settings.Default.Reload();
            }
        }

        [Fact]
        public async Task SecondsSkippedByOneLongFrameGetATenth()
        {
            // 30 frames end at 0.9 s, one 2300 ms frame ends at 3.2 s, 26 more end by 3.98 s and
            // the last 14 make a 0.4 s tail, which is dropped.
            FLACalculations calc = await Logs.Import("Frame,Time (ms)\n" + Logs.Rows(30, (i, t) => i + "," + t)
                + "31,2300\n" + Logs.Rows(40, (i, t) => (31 + i) + "," + t));

            // Second 0 holds 30 frames, counted from one, so 31. Seconds 1 and 2, in which no
            // frame ends, get 0.1 each. Second 3 holds the long frame and the 26 after it, so 27.
            Assert.Equal(new[] { 31, 0.1, 0.1, 27, 0 }, calc.latencyRecords.Take(5).Select(r => r.FrameRate));
            // The average is (31 + 0.1 + 0.1 + 27) / 4 = 14.55.
            Assert.Equal(58.2 / 4, calc.AvgFps, 9);
        }

        [Fact]
        public async Task VerySlowLogKeepsTheRatesItHasRecordsFor()
        {
            // One frame ends at 1.2 s and the second makes a 0.8 s tail: both records hold a rate.
            FLACalculations calc = await Logs.Import("Frame,Time (ms)\n1,1200\n2,600\n");
            // No frame ends in second 0, yet it still reads 1 because counting starts from one.
            // The tail from 1.0 to 1.8 s holds both frames.
            Assert.Equal(new double[] { 1, 2 }, calc.latencyRecords.Select(r => r.FrameRate));
            // The average is (1 + 2) / 2 = 1.5.
            Assert.Equal(1.5, calc.AvgFps, 9);

            // Three frames of 1.5 s last four and a half seconds.
            calc = await Logs.Import("Frame,Time (ms)\n1,1500\n2,1500\n3,1500\n");
            // The frames end at 1.5, 3.0 and 4.5 s. Only three records exist, so only three rates
            // are stored.
            Assert.Equal(new[] { 1, 1, 0.1 }, calc.latencyRecords.Select(r => r.FrameRate));
        }

        [Fact]
        public async Task NewLogRefusesWhatItCannotImport()
        {
            string fcat = Logs.Write("Frame,Time (ms)\n1,30\n");
            using (var frm = new frmAddLog())
            {
                // Each failed check returns its message as a string. The cases are a missing file,
                // a blank name, an unknown header, a header without rows, and an unparsable value,
                // whose message comes from .NET number parsing.
                Assert.Equal("Choose a log file.", await frm.ImportLog(fcat + ".missing", "Test", null));
                Assert.Equal("Enter a test name.", await frm.ImportLog(fcat, "  ", null));
                Assert.Equal("The file is not a log of a known format.", await frm.ImportLog(Logs.Write("Time;Frame\n1;2\n"), "Test", null));
                Assert.Equal("The log holds no frames.", await frm.ImportLog(Logs.Write("Frame,Time (ms)\n"), "Test", null));
                Assert.StartsWith("Input string", await frm.ImportLog(Logs.Write("Frame,Time (ms)\n1,abc\n"), "Test", null));
                // After all these failures, the form keeps no calculations.
                Assert.Null(frm.flaCalculations);
            }
        }

        [Fact]
        public async Task SavedFlaIILogReadsBackWithTheSameFramesAndFlag()
        {
            // The cumulative times 0, 10, 40, 50 and 90 ms give frame times of 10, 30, 10 and 40
            // ms.
            FLACalculations original = await Logs.Import("Frame, Time (ms)\n0,0\n1,10\n2,40\n3,50\n4,90\n");
            string fileName = Logs.Write("");

            Assert.True(await original.AsyncSaveFlacLogFile(fileName, true));
            // The saved file is read back through the same text import as any other log and is
            // recognised by its own layout.
            FLACalculations reloaded = await Logs.Import(File.ReadAllText(fileName));

            Assert.Equal(Logs.Times(original), Logs.Times(reloaded));
            Assert.Equal(new[] { 1, 2, 3, 4 }, reloaded.latencyRecords.Select(r => r.Frame));
            // The MA3F flag set by the FRAPS import survives the save.
            Assert.True(reloaded.MA3F);
            Assert.Equal("FRAPS", reloaded.TestTool.ToolName);

            // A tool name with commas reads back whole.
            FLACalculations battlefield = await Logs.Import("Frame time, CPU frame, GPU frame\n16.7,9.5,11.5\n");
            Assert.True(await battlefield.AsyncSaveFlacLogFile(fileName, true));
            Assert.Equal("BF(4,1)", (await Logs.Import(File.ReadAllText(fileName))).TestTool.ToolName);
        }

        [Fact]
        public async Task BadMa3fFlagComesBackAsImportError()
        {
            var calc = new FLACalculations();
            string error = await calc.AsyncImport(Logs.Write("FLA Calculator II\nFRAPS,maybe\n16.7\n"));
            Assert.Contains("Error line #2", error);
        }

        [Fact]
        public async Task ExportedLogReadsBack()
        {
            FLACalculations original = await Logs.Import("Frame,Time (ms)\n1,10\n2,20\n3,30\n");
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // With id 7, the export goes to Data\7.csv under the folder, and GpuDataFile records
            // that path.
            Assert.True(await original.AsyncSaveLogFile(7, folder, false));
            Assert.Equal(Path.Combine(folder, "Data", "7.csv"), original.GpuDataFile);
            FLACalculations exported = await Logs.Import(File.ReadAllText(original.GpuDataFile));

            // An exported log is recognised as the FLA layout when it is imported again.
            Assert.Equal("FLA", exported.TestTool.ToolName);
            Assert.Equal(Logs.Times(original), Logs.Times(exported));
        }

        [Fact]
        public async Task FrameTimesSurviveTheCompressedBytes()
        {
            FLACalculations original = await Logs.Import("Frame,Time (ms)\n1,10\n2,20.5\n3,30\n");
            // The copy is given an empty record list before the bytes are loaded into it.
            var copy = new FLACalculations { latencyRecords = new List<FLACalculations.LatencyRecord>() };

            await copy.AsyncSetFrameTimesFromBytes(original.GetBytesFromFrameTimes());

            Assert.Equal(Logs.Times(original), Logs.Times(copy));
            // The original's SmoothTime is rounded to three decimals before comparing, because
            // that is the precision the copy is expected to hold.
            Assert.Equal(original.latencyRecords.Select(r => System.Math.Round(r.SmoothTime, 3)), copy.latencyRecords.Select(r => r.SmoothTime));
            Assert.Equal(original.latencyRecords.Select(r => r.FrameRate), copy.latencyRecords.Select(r => r.FrameRate));
            // The total is (10 + 20.5 + 30) / 1000 = 0.0605 s, which shows the 20.5 ms frame
            // passes through the bytes unchanged.
            Assert.Equal(0.0605, copy.TotalTime, 9);
        }
    }
}
