/*
 * Builds the flat list of top-level SEM settings for the WLAN signal. Each entry comes from an
 * AttributeFactory call given an access behaviour, the commit-required update rule, a numeric
 * identifier, a selector map of WLANSignal 0, a display name, a tag string, the Sem folder, a
 * state checker and a default value. Unit checker, range checker and formatter arguments follow
 * where the value type needs them. Attributes appear in the order they are added.
 * Measurement.CreateAttributes calls this and then looks up the enable attribute by its tag, so
 * that tag has to stay in the list.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

    internal static class MeasurementAttributes
    {
        private const string MeasurementFolder = "Sem";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();

            // The enable attribute takes its identifier and display name from Measurement, so the
            // tag lookup there and the attribute created here refer to the same setting.
            attributes.Add(CreateMeasurementEnabledAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                Measurement.MeasurementEnabledAttributeIdentifier,
                10506263,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 }
                },
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.SEM_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false));

            // Mask type maps 0L to Standard and 1L to Custom, and the default is 0L, Standard.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506242, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Mask Type", AttributeTag.SEM_MaskType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "Standard" }, { 1L, "Custom" } }, 0L, true, false));

            // Carrier IBW is created read-only, with a default of 18000000.0 Hz, a range from 0 to
            // positive infinity, and display through FrequencyFormatter.
            attributes.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadOnly, UpdateBehavior.CommitRequired, 10506245, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Carrier IBW", AttributeTag.SEM_Carrier_IntegrationBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), 18000000.0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity), new FrequencyFormatter(), true));

            attributes.Add(CreateBooleanEnumAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506252, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Auto Span", AttributeTag.SEM_Span_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // Span uses SEMSpanAttributeStateChecker instead of the default checker. Its default
            // is 66000000.0 Hz, and because the range starts at 1.0 Hz, zero and negative spans
            // fall outside it.
            attributes.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506253, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Span", AttributeTag.SEM_Span_Span.ToString(), MeasurementFolder, new SEMSpanAttributeStateChecker(), 66000000.0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true));

            attributes.Add(CreateBooleanEnumAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506257, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Auto Sweep Time", AttributeTag.SEM_SweepTime_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // Sweep Time's state depends on the Auto Sweep Time tag through
            // AutoAttributeStateChecker with false. Its lower bound is double.Epsilon, the
            // smallest positive double, so any positive interval is in range but zero is not; the
            // default is 0.001 s.
            attributes.Add(CreateDoubleAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506258, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Sweep Time", AttributeTag.SEM_SweepTime_Interval.ToString(), MeasurementFolder, new AutoAttributeStateChecker(AttributeTag.SEM_SweepTime_Auto.ToString(), false), 0.001, new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new SecondsFormatter(), true));

            attributes.Add(CreateBooleanEnumAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506259, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Averaging Enabled", AttributeTag.SEM_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            // Averaging count defaults to 10 and accepts any value from 1 up to int.MaxValue, so
            // zero is rejected.
            attributes.Add(CreateIntegerAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506260, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Averaging Count", AttributeTag.SEM_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, int.MaxValue), true));

            // Averaging type values run from 0L to 4L; the default 0 selects RMS.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506261, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Averaging Type", AttributeTag.SEM_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "RMS" }, { 1L, "Log" }, { 2L, "Scalar" }, { 3L, "Max" }, { 4L, "Min" } }, 0, true, false));

            // Amplitude correction type has two values, and the default 0 selects RF Center
            // Frequency.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506262, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Amplitude Correction Type", AttributeTag.SEM_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "RF Center Frequency" }, { 1L, "Spectrum Frequency Bin" } }, 0, true, false));

            attributes.Add(CreateBooleanAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506263, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.SEM_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            // The number of analysis threads is limited to 1 through 10 and defaults to 1.
            attributes.Add(CreateIntegerAttribute(AttributeAccessBehavior.ReadWrite, UpdateBehavior.CommitRequired, 10506264, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Num Analysis Threads", AttributeTag.SEM_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, 10), true));

            return attributes;
        }
    }
}
