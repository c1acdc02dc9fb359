namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

    /// <summary>
    /// Read-only results of the transmit power measurement. Each result is addressed by both a
    /// signal index and a result index, and shows only while the measurement is enabled.
    /// </summary>
    internal static class MeasurementResults
    {
        private const string MeasurementFolder = "TxP";

        private static readonly string _measurementEnabledTag = AttributeTag.TxP_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var results = new List<IDriverAttribute>();

            // The default is NaN, so a result that was never fetched reads as not-a-number rather
            // than as 0 dBm.
            results.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadOnly, UpdateBehavior.UpdateSignal, 10489862, new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } }, true, true, "Average Power Mean", AttributeTag.TxP_Results_AveragePowerMean.ToString(), MeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.DecibelMilliwatts), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));

            results.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadOnly, UpdateBehavior.UpdateSignal, 10489863, new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } }, true, true, "Peak Power Maximum", AttributeTag.TxP_Results_PeakPowerMaximum.ToString(), MeasurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.DecibelMilliwatts), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));

            return results;
        }
    }
}
