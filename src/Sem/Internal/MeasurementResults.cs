/*
 * Builds the four SEM results that are not per offset, in a fixed order: status, carrier absolute
 * integrated power, carrier absolute peak power and carrier peak frequency. Every one is
 * read-only, updated after the measurement, selected by WLANSignal 0 and WLANResult 0, and gated
 * by a result state checker on the SEM enabled tag. The three double results start as NaN and have
 * an unbounded range checker.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// Builds the SEM results that are not per offset: the measurement status and the carrier
    /// results. The per-offset results are in MeasurementResultsCollections.
    /// </summary>
    internal static class MeasurementResults
    {
        /// <summary>
        /// Folder passed to each result below.
        /// </summary>
        private const string MeasurementFolder = "Sem";

        /// <summary>
        /// The tag each result's state checker watches, so the results follow the SEM enabled
        /// setting.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // The results are added in the same order as the status and carrier tags in the
            // results formatter.
            var results = new List<IDriverAttribute>();

            // The primary result. Like the offset statuses, 0 is "Fail" and 1 is "Pass".
            results.Add(AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506265,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                    true,
                    true,
                    "Measurement Status",
                    AttributeTag.SEM_Results_MeasurementStatus.ToString(),
                    MeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>() { { 0, "Fail" }, { 1, "Pass" } },
                    0,
                    true,
                    false));

            // Carrier powers use the units of the offset absolute powers, so margins compare like
            // with like.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506266,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                    true,
                    true,
                    "Carrier Absolute Integrated Power",
                    AttributeTag.SEM_Results_Carrier_AbsoluteIntegratedPower.ToString(),
                    MeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Shares its units, unbounded range and log formatter with the integrated power, so
            // both carrier powers display alike.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506267,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                    true,
                    true,
                    "Carrier Absolute Peak Power",
                    AttributeTag.SEM_Results_Carrier_AbsolutePeakPower.ToString(),
                    MeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Unlike the carrier powers, this result uses hertz with a frequency formatter instead
            // of a log formatter.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506268,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                    true,
                    true,
                    "Carrier Peak Frequency",
                    AttributeTag.SEM_Results_Carrier_PeakFrequency.ToString(),
                    MeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // A new list is built on every call, so each caller gets its own instances.
            return results;
        }
    }
}
