/*
 * Reads frame-time logs from several benchmark tools into one list of LatencyRecord rows, computes
 * statistics from them, and writes them back out as text files or gzip bytes. GetLogFileType picks
 * a format from the file's first line. AsyncImport then copies that format's entry into TestTool
 * and runs the matching parser, which replaces latencyRecords. The calculation methods read and
 * write the same list and the public result fields, so later steps depend on earlier ones.
 * ComputeVariability with a non-smooth base needs Average, ComputeStuttering needs SmoothTime, and
 * ComputeAverageFrameRate needs CreateFrameRate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FLACalculator
{
    public class FLACalculations : IDisposable
    {
        private bool _disposed = false;

        /// <summary>
        /// One row per frame. The importers fill Frame and FrameTime; the calculation methods fill
        /// SmoothTime and FrameRate later, unless an FLA file or byte buffer already supplies them.
        /// </summary>
        public class LatencyRecord
        {
            public int Frame { get; set; }
            /// <summary>
            /// CreateFrameRate multiplies by 0.001 and ComputeAverageFrameTime divides the sum by
            /// 1000, so both treat this as milliseconds. ThreeFrameSmooth overwrites it in place.
            /// </summary>
            public double FrameTime { get; set; }
            /// <summary>
            /// Written by CreateSmoothedCurve and read by ComputeVariability and ComputeStuttering;
            /// stays 0 after importers that do not read it.
            /// </summary>
            public double SmoothTime { get; set; }
            /// <summary>
            /// Indexed by second rather than by frame: CreateFrameRate writes the frame count of
            /// second n into record n, and records past the last second keep their imported value.
            /// </summary>
            public double FrameRate { get; set; }

            public LatencyRecord(int frame, double frameTime)
            {
                Frame = frame;
                FrameTime = frameTime;
                SmoothTime = 0.0;
                FrameRate = 0.0;
            }
            public LatencyRecord(int frame, double frameTime, double smoothTime, double frameRate)
            {
                Frame = frame;
                FrameTime = frameTime;
                SmoothTime = smoothTime;
                FrameRate = frameRate;
            }
        }

        /// <summary>
        /// The keys are the type codes returned by GetLogFileType and switched on by AsyncImport.
        /// Each Header is compared to a file's first line for an exact match. Key 10's header is a
        /// regex tested separately, key 6 matches only after long lines are cut to their first
        /// item, and the headers of keys 5 and 9 are written by the save and byte methods.
        /// </summary>
        public static Dictionary<int, LogFileType> logFileTypes = new Dictionary<int, LogFileType>
        {
            {1, new LogFileType ("Frame, Time (ms)", "FRAPS", "FRAPS", true) },
            {2, new LogFileType ("Frame,Time (ms)", "FCAT","FCAT",false)},
            {3, new LogFileType ("Frame time, CPU frame, GPU frame", "BF(4,1)", "Battlefield 4, 1", false)},
            {4, new LogFileType ("Frame,CurrentFPS,UnitCount,Batches,Milliseconds", "StarSwarm", "Star Swarm Demo", false)},
            {5, new LogFileType ("FrameTime, Variability, FrameRate", "FLA", "FLA Calculator", false)},
            {6, new LogFileType ("0.000000", "CivBE", "Civilization: Beyond Earth", false)},
            {7, new LogFileType ("==========================================================================", "AotS", 
                                "Ashes of the Singularity", false)},
            {8, new LogFileType ("Application,ProcessID,SwapChainAddress,Runtime,SyncInterval,AllowsTearing,"+
                                 "PresentFlags,PresentMode,Dropped,TimeInSeconds,MsBetweenPresents,MsBetweenDisplayChange,"+
                                 "MsInPresentAPI,MsUntilRenderComplete,MsUntilDisplayed", "PresentMon", "PresentMon", true)},
            {9, new LogFileType ("FLA Calculator II", "FlaCalcII", "FLA Calculation II", false)},
            {10, new LogFileType ("^\\d+(\\.\\d{5})?$", "Civ6", "Civilization 6", false) }

        };

        /// <summary>
        /// Set by AsyncImport before parsing, or null when the type is unknown. ImportFla2 changes
        /// its ToolName, and SaveFlacLogFile writes that name back out.
        /// </summary>
        public LogFileType TestTool;
        /// <summary>
        /// MinFps and MinFrameTime start at double.MaxValue so the first compared value always
        /// replaces them; the compute methods reset them the same way on each call.
        /// </summary>
        public double Average, Variability, Stuttering, AvgFps,
                   MinFps = double.MaxValue, MaxFps, MinFrameTime = double.MaxValue, MaxFrameTime, TotalTime;
        public string GpuDataFile = String.Empty;
        /// <summary>
        /// ImportPrMon keeps only rows whose first column equals this value's ToString(), so it
        /// must be set before a PresentMon import.
        /// </summary>
        public object PresentMonProcess;
        /// <summary>
        /// True after ThreeFrameSmooth has changed FrameTime in place. It is saved and restored
        /// through the FLA Calculator II format.
        /// </summary>
        public bool MA3F;

        /// <summary>
        /// Each importer assigns a new list, so a second import discards the earlier records
        /// instead of appending. SetFrameTimesFromBytes is the exception: it appends.
        /// </summary>
        public List<LatencyRecord> latencyRecords;

        public FLACalculations()
        {
        }

        /// <summary>
        /// Returns 0 when the file cannot be read, is empty, or matches no known header; otherwise
        /// it returns a key of logFileTypes. Only the first line is read.
        /// </summary>
        public static int GetLogFileType(string fileName)
        {
            string firstLine;
            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                    firstLine = reader.ReadLine();
            }

            catch (Exception err)
            {
                // Reading errors are shown to the user here, and the 0 return makes AsyncImport
                // report a generic error.
                MessageBox.Show(err.Message, "FLA Calculator");
                return 0;
            }
            if (firstLine == null) return 0;
            // A line over 300 characters is reduced to its first comma item. A Civilization:
            // Beyond Earth log, which puts every value on one line, then compares as just its
            // leading value.
            if (firstLine.Length > 300)
                firstLine = firstLine.Split(',')[0];

            // Checked before the table because this header is a pattern. For example, "12.34567"
            // matches and gives 10, while "0.000000" has six decimals, fails the pattern, and goes
            // on to the table lookup.
            if (Regex.IsMatch (firstLine, @"^\d+(\.\d{5})?$")) return 10;

            int logType = 0;
            foreach (var row in logFileTypes)
                if (row.Value.Header == firstLine)
                {
                    logType = row.Key;
                    break;
                }
            return logType;
        }

        /// <summary>
        /// Fills the combo box with the distinct non-empty values of the first column, skipping the
        /// header line. It selects the first entry so PresentMonProcess can be taken from it. A
        /// file that cannot be read leaves the box as it was.
        /// </summary>
        public static void ReadPresentMonProcess(string fileName, ComboBox pmProcessComboBox)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (Exception)
            {
                return;
            }

            bool isFirst = true;
            pmProcessComboBox.Items.Clear();

            foreach (string line in lines)
                if (isFirst) isFirst = false;
                else
                {
                    string[] items = line.Split(',');
                    // Contains keeps each process name once even when it appears on thousands of
                    // rows.
                    if (items[0].Length > 0 && !pmProcessComboBox.Items.Contains(items[0]))
                        pmProcessComboBox.Items.Add(items[0]);
                }
            if (pmProcessComboBox.Items.Count > 0)
                pmProcessComboBox.SelectedIndex = 0;
        }

        #region Imports

        /// <summary>
        /// Returns an empty string on success or the error text on failure; the caller checks the
        /// string, not an exception.
        /// </summary>
        public async Task<string> AsyncImport(string importFileName)
        {
            int logType = FLACalculations.GetLogFileType(importFileName);
            string result;
            switch (logType)
            {
                case 0:
                    // An unknown type clears TestTool so that no earlier format stays attached to
                    // the new result.
                    this.TestTool = null;
                    result = "Unspecified error occurred";
                    break;
                case 1:
                    // TestTool must be set before the parser runs, because ImportFla2 writes
                    // TestTool.ToolName and would otherwise change the previous object or hit
                    // null. Each case works on a copy of the table entry.
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportFraps(importFileName);
                    break;
                case 2:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportFcat(importFileName);
                    break;
                case 3:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportBf4(importFileName);
                    break;
                case 4:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportStSwD(importFileName);
                    break;
                case 5:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportFla(importFileName);
                    break;
                case 6:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportCivBE(importFileName);
                    break;
                case 7:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportAotS(importFileName);
                    break;
                case 8:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportPrMon(importFileName);
                    break;
                case 9:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportFla2(importFileName);
                    break;
                // GetLogFileType can return only 0 to 10, so this branch handles type 10.
                default:
                    this.TestTool = FLACalculations.logFileTypes[logType].Copy();
                    result = await AsyncImportCiv6(importFileName);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Task.FromResult takes an already computed value, so each import in this region runs to
        /// completion on the calling thread before the await, which then finishes at once.
        /// </summary>
        private async Task<string> AsyncImportFraps(string importFileName)
        {
            return await Task.FromResult(ImportFraps(importFileName));
        }

        private async Task<string> AsyncImportFcat(string importFileName)
        {
            return await Task.FromResult(ImportFcat(importFileName));
        }

        private async Task<string> AsyncImportBf4(string importFileName)
        {
            return await Task.FromResult(ImportBf4(importFileName, 0));
        }

        private async Task<string> AsyncImportStSwD(string importFileName)
        {
            return await Task.FromResult(ImportStSwD(importFileName));
        }

        private async Task<string> AsyncImportFla(string importFileName)
        {
            return await Task.FromResult(ImportFla(importFileName));
        }

        private async Task<string> AsyncImportCivBE(string importFileName)
        {
            return await Task.FromResult(ImportCivBE(importFileName));
        }

        private async Task<string> AsyncImportAotS(string importFileName)
        {
            return await Task.FromResult(ImportAotS(importFileName));
        }

        private async Task<string> AsyncImportPrMon(string importFileName)
        {
            return await Task.FromResult(ImportPrMon(importFileName));
        }

        private async Task<string> AsyncImportFla2(string importFileName)
        {
            return await Task.FromResult(this.ImportFla2(importFileName));
        }

        private async Task<string> AsyncImportCiv6(string importFileName)
        {
            return await Task.FromResult(ImportCiv6(importFileName));
        }
        #endregion

        #region Saves
        /// <summary>
        /// Like the imports, the save runs synchronously on the calling thread; the returned task
        /// only wraps its result.
        /// </summary>
        public async Task<bool> AsyncSaveLogFile(int IdTest, string directoryToSave, bool overwrite)
        {
            return await Task.FromResult(SaveLogFile(IdTest, directoryToSave, overwrite));
        }

        public async Task<bool> AsyncSaveFlacLogFile(string fileName, bool overwrite)
        {
            return await Task.FromResult(SaveFlacLogFile(fileName, overwrite));
        }
        #endregion

        #region Calculations
        /// <summary>
        /// Task.Run moves the smoothing onto a thread-pool thread, unlike the FromResult wrappers,
        /// which compute on the caller's thread.
        /// </summary>
        public async Task AsyncThreeFrameSmooth()
        {
            await Task.Run(() => ThreeFrameSmooth());
        }

        /// <summary>
        /// The assignment to Average happens only after the computation, so a caller awaiting this
        /// can then call AsyncComputeVariability(false).
        /// </summary>
        public async Task AsyncComputeAverageFrameTime()
        {
            Average = await Task.FromResult(ComputeAverageFrameTime());
        }

        public async Task AsyncCreateSmoothedCurve(int floatingAverageWidth, int floatingAverageDepth)
        {
            await Task.Run(() => CreateSmoothedCurve(floatingAverageWidth, floatingAverageDepth));
        }

        public async Task AsyncComputeVariability(bool variabilityBaseSmooth)
        {
            Variability = await Task.FromResult(ComputeVariability(variabilityBaseSmooth));
        }

        public async Task AsyncComputeStuttering()
        {
            Stuttering = await Task.FromResult(ComputeStuttering());
        }

        public async Task AsyncCreateFrameRate()
        {
            await Task.Run(() => CreateFrameRate());
        }

        public async Task AsyncComputeAverageFrameRate()
        {
            AvgFps = await Task.FromResult(ComputeAverageFrameRate());
        }

        /// <summary>
        /// The parsing runs on a thread-pool thread and appends to latencyRecords, so nothing else
        /// should read the list until the task completes.
        /// </summary>
        public async Task AsyncSetFrameTimesFromBytes(byte[] buffer)
        {
            await Task.Run(() => SetFrameTimesFromBytes(buffer));
        }
        #endregion


        #region Logic from AsyncImport

        #region Calculations
        /// <summary>
        /// Replaces each FrameTime with the mean of itself and its two neighbours; the first and
        /// last frames average only two values. For example, 10, 20, 30 becomes 15, 20, 25. Calling
        /// it twice smooths twice.
        /// </summary>
        private void ThreeFrameSmooth()
        {
            int winSize = 2;
            // Reads come from this copy so each mean uses the original neighbours, not values
            // already overwritten earlier in the loop.
            double[] d = new double[latencyRecords.Count];
            for (int i = 0; i <= d.Length - 1; i++) d[i] = latencyRecords[i].FrameTime;

            for (int i = 0; i <= d.Length - 1; i++)
            {
                double s = 0;
                int q = 0;
                // With winSize 2 the range runs from i-1 to i+1. Indices outside the list are
                // skipped, and q counts only the values that were added.
                for (int j = i - winSize + 1; j <= i + winSize - 1; j++)
                {
                    if (j >= 0 && j <= d.Length - 1)
                    {
                        s += d[j];
                        q++;
                    }
                }
                latencyRecords[i].FrameTime = s / q;
            }
            // This flag is copied and saved, so a smoothed log is marked as such when written in
            // the FLA Calculator II format.
            MA3F = true;
        }

        /// <summary>
        /// Writes a moving average of FrameTime into SmoothTime, applied floatingAverageDepth
        /// times; FrameTime is left unchanged. A depth of 0 writes nothing.
        /// </summary>
        private void CreateSmoothedCurve(int floatingAverageWidth, int floatingAverageDepth)
        {
            int winSize = floatingAverageWidth;
            int nPass = floatingAverageDepth;
            // An even width is widened to the next odd size, and the centre value is later
            // removed. Width 4 therefore averages i-2, i-1, i+1 and i+2 without frame i.
            bool even = winSize % 2 == 0;
            if (even) winSize += 1;
            // For winSize 5, halfWin is 3 and the loop below covers i-2 to i+2, five values. For
            // width 1, halfWin is 1 and each value is averaged only with itself.
            int halfWin = winSize / 2 + 1;
            double[] arr0 = new double[latencyRecords.Count];
            for (int i = 0; i <= arr0.Length - 1; i++)
                arr0[i] = latencyRecords[i].FrameTime;

            // Each pass reads arr0, the previous pass's result, so a depth of 3 smooths the curve
            // three times over.
            for (int k = 1; k <= nPass; k++)
            {
                for (int i = 0; i <= arr0.Length - 1; i++)
                {
                    double s = 0;
                    int q = 0;
                    for (int j = i - halfWin + 1; j <= i + halfWin - 1; j++)
                    {
                        if (j >= 0 && j <= arr0.Length - 1)
                        {
                            s += arr0[j];
                            q++;
                        }
                    }
                    // Removing the centre keeps the window's size even. Near the ends, q is
                    // already smaller, and the subtraction lowers it by one more.
                    if (even)
                    {
                        s -= arr0[i];
                        q--;
                    }
                    latencyRecords[i].SmoothTime = s / q;
                }
                // Copying back after the whole pass means every average in a pass uses values from
                // the same earlier pass.
                for (int i = 0; i <= arr0.Length - 1; i++) arr0[i] = latencyRecords[i].SmoothTime;
            }
        }

        /// <summary>
        /// Returns the mean FrameTime and, in the same loop, updates MinFrameTime, MaxFrameTime and
        /// TotalTime. With an empty list, the double division returns NaN instead of throwing.
        /// </summary>
        private double ComputeAverageFrameTime()
        {
            double avgFrameTime = 0;
            MinFrameTime = double.MaxValue;
            MaxFrameTime = 0;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                avgFrameTime += latencyRecord.FrameTime;
                if (MinFrameTime > latencyRecord.FrameTime)
                    MinFrameTime = latencyRecord.FrameTime;
                if (MaxFrameTime < latencyRecord.FrameTime)
                    MaxFrameTime = latencyRecord.FrameTime;
            }
            // Frame times in milliseconds sum to total seconds. For example, 600 frames of 16.667
            // ms give TotalTime of about 10.0.
            TotalTime = avgFrameTime / 1000.0;
            return avgFrameTime / latencyRecords.Count;
        }

        /// <summary>
        /// Averages per-second frame rates written by CreateFrameRate. It walks from index 0 and
        /// stops at the first record whose FrameRate is not positive, or at the end of the list.
        /// Seconds with no frames get 0.1 so that this walk does not end early on them.
        /// </summary>
        private double ComputeAverageFrameRate()
        {
            int i = 0;
            double sumAvg = 0;
            MinFps = double.MaxValue;
            MaxFps = 0;
            // The walk stops at the first FrameRate that is 0 or negative, which marks the end of
            // the seconds CreateFrameRate wrote.
            for (; i < latencyRecords.Count && latencyRecords[i].FrameRate > 0; i++)
            {
                sumAvg += latencyRecords[i].FrameRate;
                if (MinFps > latencyRecords[i].FrameRate)
                    MinFps = latencyRecords[i].FrameRate;
                if (MaxFps < latencyRecords[i].FrameRate)
                    MaxFps = latencyRecords[i].FrameRate;
            }
            // i is the number of seconds summed. For example, rates 60, 58 and 62 give
            // (60+58+62)/3 = 60.
            return sumAvg / i;
        }

        /// <summary>
        /// Root-mean-square distance of the smoothed curve from a base. The base is either the mean
        /// of SmoothTime or Average, so Average must be computed first when variabilityBaseSmooth is
        /// false.
        /// </summary>
        private double ComputeVariability(bool variabilityBaseSmooth)
        {
            double smoothestFrameTimeSum = 0;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                smoothestFrameTimeSum += latencyRecord.SmoothTime;
            }

            double smoothestFrameTimeAvg = smoothestFrameTimeSum / latencyRecords.Count;
            // For example, SmoothTime values 10 and 20 with a smooth base give a mean of 15,
            // deviations of 5 each, and a variability of sqrt((25+25)/2) = 5.
            double variabilityBase = variabilityBaseSmooth ? smoothestFrameTimeAvg : Average;
            double variabilitySum = 0;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                variabilitySum += Math.Pow(variabilityBase - latencyRecord.SmoothTime, 2);
            }
            return Math.Sqrt(variabilitySum / latencyRecords.Count);
        }

        /// <summary>
        /// Root-mean-square gap between each raw frame time and its smoothed value, so
        /// CreateSmoothedCurve must run first. For example, FrameTime 10 and 20 with SmoothTime 15
        /// and 15 give sqrt((25+25)/2) = 5.
        /// </summary>
        private double ComputeStuttering()
        {
            double compFrameTimeSum = 0.0;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                compFrameTimeSum += Math.Pow(latencyRecord.SmoothTime - latencyRecord.FrameTime, 2);
            }

            return Math.Sqrt(compFrameTimeSum / latencyRecords.Count);
        }

        /// <summary>
        /// Counts frames per whole second of elapsed time and stores each count in the record whose
        /// index is that second. Seconds skipped over by one long frame get 0.1. A final partial
        /// second is scaled to a per-second rate when it lasts at least half a second.
        /// </summary>
        private void CreateFrameRate()
        {
            int prvAccuSecond = 0;
            int thisFrameNumb = 1;
            double accuTime = 0.0;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                // accuTime is the running total in seconds after adding this frame, and accuSecond
                // is its whole-second part. For example, three 400 ms frames reach 0.4, 0.8 and
                // 1.2, which gives seconds 0, 0 and 1.
                int accuSecond = (int)(accuTime += latencyRecord.FrameTime * 0.001);
                // The count starts at 1 and grows for each frame that stays in the same second.
                // With 400 ms frames it is 3 when the third frame crosses into second 1, so record
                // 0 gets 3.
                if (accuSecond == prvAccuSecond)
                    thisFrameNumb++;
                else
                {
                    // A very slow log lasts more seconds than it has records; those seconds are
                    // not stored.
                    if (prvAccuSecond < latencyRecords.Count)
                        latencyRecords[prvAccuSecond].FrameRate = thisFrameNumb;
                    // The frame that crossed into the new second starts the new count at 1.
                    thisFrameNumb = 1;
                    prvAccuSecond++;
                    // For example, a single 2500 ms first frame lands in second 2. Record 0 gets 1
                    // and record 1 gets 0.1, which keeps ComputeAverageFrameRate from stopping
                    // there.
                    for (; accuSecond - prvAccuSecond > 0; prvAccuSecond++)
                    {
                        if (prvAccuSecond < latencyRecords.Count)
                            latencyRecords[prvAccuSecond].FrameRate = 0.1;
                    }
                }
            }
            // k is the fraction of the last second that elapsed. For example, after 1.6 s with a
            // count of 2, k is 0.6, and record 1 gets (int)(2 / 0.6) = 3. A remainder under 0.5 s
            // is not stored.
            double k = accuTime - prvAccuSecond;
            if (k >= 0.5 && prvAccuSecond < latencyRecords.Count) latencyRecords[prvAccuSecond].FrameRate = (int)(thisFrameNumb / k);
        }
        #endregion

        #region Import
        /// <summary>
        /// The second column holds timestamps that keep increasing, so each record's FrameTime is
        /// the difference from the row before. The first data row only sets the starting time and
        /// adds no record.
        /// </summary>
        private string ImportFraps(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }


            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 0;
            double time = 0, previousTime = 0;
            int? previousFrameNumber = null;
            bool isFirst = true;

            foreach (string line in textLines)
            {
                if (isFirst) isFirst = false;
                else
                {
                    items = line.Split(',');
                    try
                    {
                        frameNumber = int.Parse(items[0]);
                        // The '.' in the file is swapped for the current culture's decimal
                        // separator before parsing with that culture. Under a culture using ','
                        // for decimals, "16.667" becomes "16,667" and still reads as 16.667.
                        time = double.Parse(items[1].Replace('.', NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]));
                    }
                    catch (Exception err)
                    {
                        // Parsing stops at the first bad row. The records added so far stay in
                        // latencyRecords, and the message with the last frame number becomes the
                        // import result.
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                    if (previousFrameNumber != null)
                        latencyRecords.Add(new LatencyRecord(frameNumber, time - previousTime));

                    previousFrameNumber = frameNumber;
                    previousTime = time;
                }
            }

            textLines = null;
            return String.Empty;
        }

        /// <summary>
        /// Same layout as FRAPS, but the second column is already a per-frame time and is stored as
        /// read, with the file's own frame numbers.
        /// </summary>
        private string ImportFcat(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 0;
            double time = 0;
            bool isFirst = true;

            foreach (string line in textLines)
            {
                if (isFirst) isFirst = false;
                else
                {
                    items = line.Split(',');
                    try
                    {
                        frameNumber = int.Parse(items[0]);
                        time = double.Parse(items[1].Replace('.', NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]));
                    }
                    catch (Exception err)
                    {
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                    latencyRecords.Add(new LatencyRecord(frameNumber, time));
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// item picks the column to read; AsyncImportBf4 passes 0, the "Frame time" column. Frame
        /// numbers are counted from 1 instead of read from the file.
        /// </summary>
        private string ImportBf4(string fileName, int item)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 1;
            double time = 0;
            bool isFirst = true;

            foreach (string line in textLines)
            {
                if (isFirst) isFirst = false;
                else
                {
                    items = line.Split(',');
                    try
                    {
                        time = double.Parse(items[item].Replace('.', NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]));
                    }
                    catch (Exception err)
                    {
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                    latencyRecords.Add(new LatencyRecord(frameNumber, time));
                    frameNumber++;
                }
            }
            return String.Empty;
        }

        private string ImportStSwD(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 1;
            double time = 0;
            // Two lines come before the data: the header the type was detected by, and one more
            // line that is skipped without being checked.
            int linesToSkip = 2;

            foreach (string line in textLines)
            {
                if (linesToSkip > 0)
                    linesToSkip--;
                else
                {
                    items = line.Split(',');
                    try
                    {

                        // Column 4 is the last of the five header columns, "Milliseconds".
                        time = double.Parse(items[4].Replace('.', NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]));
                    }
                    catch (Exception err)
                    {
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                    latencyRecords.Add(new LatencyRecord(frameNumber, time));
                    frameNumber++;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Reads the three columns that SaveLogFile writes, so SmoothTime and FrameRate come back
        /// as saved. Values are parsed with the invariant culture, matching how they were written.
        /// </summary>
        private string ImportFla(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 1;
            double time = 0, smooth = 0, rate = 0, totalTime = 0;
            bool isFirst = true;


            foreach (string line in textLines)
            {
                if (isFirst) isFirst = false;
                else
                {
                    items = line.Split(',');
                    try
                    {
                        time = double.Parse(items[0], CultureInfo.InvariantCulture);
                        smooth = double.Parse(items[1], CultureInfo.InvariantCulture);
                        rate = double.Parse(items[2], CultureInfo.InvariantCulture);
                        totalTime += time;
                        latencyRecords.Add(new LatencyRecord(frameNumber, time, smooth, rate));
                        frameNumber++;
                    }
                    catch (Exception err)
                    {
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                }
            }
            // The plain sum of the FrameTime values as read; ComputeAverageFrameTime later
            // replaces it with the sum divided by 1000.
            TotalTime = totalTime;
            return String.Empty;
        }

        /// <summary>
        /// Every value sits on the first line, separated by commas. The first item is skipped, and
        /// each later item becomes one frame with SmoothTime and FrameRate left at 0.
        /// </summary>
        private string ImportCivBE(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            int frameNumber = 1;
            double time = 0, smooth = 0, rate = 0, totalTime = 0;
            // TrimEnd drops trailing commas so the split does not end in an empty item that would
            // fail to parse.
            var items = textLines[0].TrimEnd(',').Split(',');
            bool isFirst = true;


            foreach (string item in items)
            {
                if (isFirst) isFirst = false;
                else
                {
                    try
                    {
                        time = double.Parse(item, CultureInfo.InvariantCulture);
                        totalTime += time;
                        latencyRecords.Add(new LatencyRecord(frameNumber, time, smooth, rate));
                        frameNumber++;
                    }
                    catch (Exception err)
                    {
                        return err.Message + "Error frame #" + frameNumber + "\r\n";
                    }
                }
            }
            TotalTime = totalTime;
            return String.Empty;
        }

        /// <summary>
        /// Lines are skipped until one splits into exactly ten items. That line is parsed as data
        /// too, as are all lines after it, with column 2 taken as the frame time.
        /// </summary>
        private string ImportAotS(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 1;
            double time = 0;
            bool header = true;

            foreach (var line in textLines)
            {
                if (header)
                    if (line.Split(',').Length == 10) header = false;
                if (!header)
                {
                    items = line.Split(',');
                    try
                    {
                        // The invariant culture is used here, unlike the FRAPS-style parsers, so
                        // '.' is always the decimal point whatever the current culture.
                        time = double.Parse(items[2], CultureInfo.InvariantCulture);
                    }
                    catch (Exception err)
                    {
                        return err.Message + " Frame " + frameNumber + "\r\n";
                    }
                    latencyRecords.Add(new LatencyRecord(frameNumber, time));
                    frameNumber++;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Finds the MsBetweenPresents column by name in the header and keeps only rows for the
        /// chosen process, numbering the kept frames from 1.
        /// </summary>
        private string ImportPrMon(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            var tLines = new List<string>(textLines);
            // The last line of the file is removed before parsing and is never read as a frame.
            tLines.RemoveAt(textLines.Length - 1);
            textLines = tLines.ToArray();

            latencyRecords = new List<LatencyRecord>();

            string[] items = null;
            int frameNumber = 1;
            double time = 0;
            bool header = true;
            int msBetweenPresentsItem = 0;

            foreach (var line in textLines)
            {
                items = line.Split(',');
                if (header)
                {
                    // If no header item equals "MsBetweenPresents", the index stays 0 and the
                    // first column is parsed as the time.
                    for (int i = 0; i < items.Length; i++)
                        if (items[i] == "MsBetweenPresents")
                            msBetweenPresentsItem = i;
                    header = false;
                }
                else
                {
                    try
                    {
                        // A null PresentMonProcess throws here. The catch below then turns that
                        // into the returned error text, as it does for parse failures.
                        string pmProcess = this.PresentMonProcess.ToString();
                        if (items[0] == pmProcess)
                        {
                            time = double.Parse(items[msBetweenPresentsItem], CultureInfo.InvariantCulture);
                            latencyRecords.Add(new LatencyRecord(frameNumber, time));
                            frameNumber++;
                        }
                    }
                    catch (Exception err)
                    {
                        return err.Message + " Frame " + frameNumber + "\r\n";
                    }
                }
            }
            return String.Empty;
        }

        private string ImportFla2(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            string[] items;
            int frameNumber = 1;
            double time = 0, totalTime = 0;
            var firstLine = true;
            var secondLine = true;
            string toolName = "";
            bool ma3f = false;

            foreach (string line in textLines)
            {
                // The header line was already used by GetLogFileType to pick this parser, so it is
                // skipped unchecked.
                if (firstLine)
                    firstLine = false;
                else
                    if (secondLine)
                    {
                        items = line.Split(',');
                        // The flag is the last item; a tool name such as "BF(4,1)" holds commas.
                        toolName = string.Join(",", items, 0, items.Length - 1);
                        // Must be "True" or "False". A bad value comes back as the import error.
                        try
                        {
                            ma3f = Boolean.Parse(items[items.Length - 1]);
                        }
                        catch (Exception err)
                        {
                            return err.Message + "Error line #2\r\n";
                        }
                        secondLine = false;
                    }
                    else
                    {
                        // Only column 0 is read. Extra columns are ignored, and a missing or
                        // non-numeric value stops the import.
                        items = line.Split(',');
                        try
                        {
                            time = double.Parse(items[0], CultureInfo.InvariantCulture);
                            latencyRecords.Add(new LatencyRecord(frameNumber, time));
                            totalTime += time;
                            frameNumber++;
                        }
                        catch (Exception err)
                        {
                            return err.Message + "Error frame #" + frameNumber + "\r\n";
                        }
                    }
            }

            TotalTime = totalTime;
            // TestTool is the copy AsyncImport made just before this call, so the name read from
            // the file stays with this result.
            this.TestTool.ToolName = toolName;
            MA3F = ma3f;
            return String.Empty;
        }

        /// <summary>
        /// Each line is one frame time matching the pattern GetLogFileType tested on the first
        /// line. An empty line fails to parse and ends the import with an error.
        /// </summary>
        private string ImportCiv6(string fileName)
        {
            string[] textLines;
            try
            {
                textLines = File.ReadAllLines(fileName);
            }
            catch (Exception err)
            {
                return err.Message;
            }

            latencyRecords = new List<LatencyRecord>();

            int frameNumber = 1;
            double time = 0, totalTime = 0;
            foreach (var item in textLines)
            {
                try
                {
                    time = double.Parse(item, CultureInfo.InvariantCulture);
                    latencyRecords.Add(new LatencyRecord(frameNumber, time));
                    totalTime += time;
                    frameNumber++;
                }
                catch (Exception err)
                {
                    return err.Message + "Error frame #" + frameNumber + "\r\n";
                }
            }
            TotalTime = totalTime;
            return String.Empty;
        }

        #endregion
        #endregion

        /// <summary>
        /// Copies the results into a new instance. The list is new, but it holds the same
        /// LatencyRecord objects, so changing a record's fields through either instance shows in
        /// both. TestTool and PresentMonProcess refer to the same objects as well.
        /// </summary>
        public FLACalculations Copy()
        {
            var flaCalc = new FLACalculations
            {
                Average = this.Average,
                AvgFps = this.AvgFps,
                GpuDataFile = this.GpuDataFile,
                MA3F = this.MA3F,
                MaxFps = this.MaxFps,
                MaxFrameTime = this.MaxFrameTime,
                MinFps = this.MinFps,
                MinFrameTime = this.MinFrameTime,
                PresentMonProcess = this.PresentMonProcess,
                Stuttering = this.Stuttering,
                TestTool = this.TestTool,
                TotalTime = this.TotalTime,
                Variability = this.Variability,
                latencyRecords = new List<LatencyRecord>(this.latencyRecords),
            };
            return (flaCalc);
        }

        #region Save Logfiles
        /// <summary>
        /// Writes the FLA Calculator format to Data\{idTest}.csv under directoryToSave, creating
        /// the folder if needed, and records the path in GpuDataFile even when the write is then
        /// refused. Errors and refusals are shown in a message box and give false.
        /// </summary>
        private bool SaveLogFile(int idTest, string directoryToSave, bool overwrite)
        {
            string[] textLines = new string[latencyRecords.Count + 1];
            textLines[0] = FLACalculations.logFileTypes[5].Header;

            int i = 1;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                // Values are right-aligned in ten characters, so 16.6667 is written as "
                // 16.667". ImportFla reads the padded values back, because double.Parse accepts
                // leading spaces by default.
                textLines[i] = String.Format(CultureInfo.InvariantCulture, "{0,10:0.000}, {1,10:0.000}, {2,10:0.0}",
                    latencyRecord.FrameTime, latencyRecord.SmoothTime, latencyRecord.FrameRate);
                i++;
            }

            try
            {
                string dataDirectory = Path.Combine(directoryToSave, "Data");
                if (!Directory.Exists(dataDirectory)) Directory.CreateDirectory(dataDirectory);
                GpuDataFile = Path.Combine(dataDirectory, idTest.ToString() + ".csv");

                // Writes when the file is missing or overwrite is set; otherwise it leaves the
                // existing file untouched and returns false.
                if (!File.Exists(GpuDataFile) | overwrite)
                {
                    File.WriteAllLines(GpuDataFile, textLines);
                    return true;
                }
                MessageBox.Show(string.Format("File '{0}' already exists", GpuDataFile), "FLA Calculator",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "FLA Calculator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes the FLA Calculator II format that ImportFla2 reads back: the header, then the
        /// tool name and MA3F, then one frame time per line with three decimals. TestTool must be
        /// set, because its ToolName is written.
        /// </summary>
        private bool SaveFlacLogFile(string fileName, bool overwrite)
        {
            string[] textLines = new string[latencyRecords.Count + 2];
            textLines[0] = FLACalculations.logFileTypes[9].Header;
            // The bool is written as "True" or "False", the only forms ImportFla2's Boolean.Parse
            // accepts.
            textLines[1] = string.Format("{0},{1}", TestTool.ToolName, MA3F);
            int i = 2;
            foreach (LatencyRecord latencyRecord in latencyRecords)
            {
                textLines[i] = String.Format(CultureInfo.InvariantCulture, "{0,0:0.000}",
                    latencyRecord.FrameTime);
                i++;
            }
            try
            {
                if (!File.Exists(fileName) | overwrite)
                {
                    File.WriteAllLines(fileName, textLines);
                    return true;
                }
                MessageBox.Show(string.Format("File '{0}' already exists", fileName), "FLA Calculator",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "FLA Calculator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Bytes
        /// <summary>
        /// Builds the same three columns as SaveLogFile without padding, then gzips the UTF-8 text.
        /// SetFrameTimesFromBytes reverses this.
        /// </summary>
        public byte[] GetBytesFromFrameTimes()
        {
            StringBuilder sb = new StringBuilder();

            using (TextWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture))
            {
                sw.WriteLine(FLACalculations.logFileTypes[5].Header);
                foreach (var row in this.latencyRecords)
                {
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.000},{1:0.000},{2:0.0}",
                        row.FrameTime, row.SmoothTime, row.FrameRate));
                }
            }

            return ZipText(sb.ToString());
        }

        /// <summary>
        /// Accepts gzip data or plain UTF-8 text of the three-column FLA format and appends one
        /// record per data line. latencyRecords must already exist, because this method never
        /// creates it, and frame numbers start at 1 even when records are already present.
        /// </summary>
        private void SetFrameTimesFromBytes(byte[] buffer)
        {
            int frame = 1;
            double frameTime = 0.0, smoothTime, fps;

            string frameTimeText;
            // 31, 139 and 8 are the gzip signature bytes followed by the deflate method byte, the
            // way ZipText's output begins. Any other start is read as uncompressed text.
            if (buffer[0] == 31 && buffer[1] == 139 && buffer[2] == 8)
                frameTimeText = UnZipByte(buffer);
            else
                frameTimeText = Encoding.UTF8.GetString(buffer);

            using (StringReader reader = new StringReader(frameTimeText))
            {
                bool isFirst = true;
                string line = string.Empty;
                // The first line is the header and is skipped. A line that fails to parse throws
                // out of this method, unlike the importers, which return the error text.
                while ((line = reader.ReadLine()) != null)
                {
                    if (isFirst)
                        isFirst = false;
                    else
                    {
                        var items = line.Split(',');
                        frameTime = double.Parse(items[0], CultureInfo.InvariantCulture);
                        smoothTime = double.Parse(items[1], CultureInfo.InvariantCulture);
                        fps = double.Parse(items[2], CultureInfo.InvariantCulture);
                        this.TotalTime += frameTime;
                        this.latencyRecords.Add(new LatencyRecord(frame, frameTime, smoothTime, fps));
                        frame++;
                    }
                }

                // Turns the accumulated milliseconds into seconds. Any value TotalTime held before
                // this call is divided along with the new sum.
                TotalTime /= 1000;
            }


        }

        private byte[] ZipText(string text)
        {
            using (var msi = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            using (var mso = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray, because disposing it writes the
                // last compressed block and the gzip trailer. MemoryStream.ToArray still works
                // after the stream is closed.
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    msi.CopyTo(gs);
                }

                return mso.ToArray();
            }
        }

        /// <summary>
        /// Decompresses the whole buffer into memory and decodes it as UTF-8, the encoding ZipText
        /// used.
        /// </summary>
        private string UnZipByte(byte[] bytes)
        {
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }
        #endregion

        /// <summary>
        /// No unmanaged resources are held. Disposing only drops the record list, and
        /// SuppressFinalize skips the finalizer, which would have nothing to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // After this the calculation and save methods have no list to read, so the
                // instance should not be used again.
                if (latencyRecords != null) latencyRecords = null;
            }

            _disposed = true;
        }

        /// <summary>
        /// Calls Dispose(false), which only sets the flag, because managed objects may already be
        /// collected during finalization.
        /// </summary>
        ~FLACalculations()
        {
            Dispose(false);
        }
    }
}
