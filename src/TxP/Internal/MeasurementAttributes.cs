namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.TxP.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

    /// <summary>
    /// Builds the settings of the transmit power measurement. Each entry is keyed to the signal
    /// selector "WLANSignal" at index 0.
    /// </summary>
    internal static class MeasurementAttributes
    {
        private const string MeasurementFolder = "TxP";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();

            // The second identifier is that of All Traces Enabled below, as in the other
            // measurements.
            attributes.Add(CreateMeasurementEnabledAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.UpdateSignal,
                Measurement.MeasurementEnabledAttributeIdentifier,
                10489861,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 }
                },
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.TxP_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false));

            // The lower bound of double.Epsilon rejects zero but accepts any positive interval.
            // The default is 1 ms.
            attributes.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.UpdateSignal, 10489857, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Maximum Measurement Interval", AttributeTag.TxP_MaximumMeasurementInterval.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.001, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new SecondsFormatter(), true));

            attributes.Add(CreateBooleanEnumAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.UpdateSignal, 10489858, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Burst Detection Enabled", AttributeTag.TxP_BurstDetectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            attributes.Add(CreateBooleanEnumAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.UpdateSignal, 10489859, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Averaging Enabled", AttributeTag.TxP_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            // Must be at least 1; the default of 10 has no effect until Averaging Enabled is
            // turned on.
            attributes.Add(CreateIntegerAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.UpdateSignal, 10489860, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Averaging Count", AttributeTag.TxP_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true));

            // The trace state checker reads this tag, so the trace depends on this flag as well as
            // on the measurement being enabled.
            attributes.Add(CreateBooleanAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.UpdateSignal, 10489861, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.TxP_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            return attributes;
        }
    }
}
