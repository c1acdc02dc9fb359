// Stand-in for the host program's waveform-file reader and its notifications. A waveform file is
// plain text: one complex sample a line, its I and Q values separated by a space or a comma;
// empty lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Internal
{
    public static class NIRfsgPlaybackAccessor
    {
        /// <summary>Returns 0, or -1 when the file can't be read as a waveform.</summary>
        public static int ReadWaveformFromFileComplex(string filePath, ref ComplexWaveform<ComplexSingle> waveform, IDriverOperations driverOperations)
        {
            try
            {
                var samples = new List<ComplexSingle>();
                foreach (string line in File.ReadLines(filePath).Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("#")))
                {
                    float[] values = line.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray();
                    if (values.Length != 2)
                    {
                        return -1;
                    }
                    samples.Add(new ComplexSingle(values[0], values[1]));
                }
                if (samples.Count == 0)
                {
                    return -1;
                }
                waveform = new ComplexWaveform<ComplexSingle>(samples.ToArray());
                return 0;
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is FormatException || exception is NotSupportedException)
            {
                return -1;
            }
        }

        public static void DisplayWaveformFilePathMessageNotification(string filePath, IDriverOperations driverOperations)
        {
            driverOperations.ShowNotification($"Reference waveform loaded from {filePath}.");
        }
    }
}
