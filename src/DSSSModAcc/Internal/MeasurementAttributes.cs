/*
 * Builds the flat list of settings for the DSSS modulation accuracy measurement. Each setting
 * comes from AttributeFactory with an access mode, an update behavior, a numeric ID, a selector
 * map, a display name, a tag string, a folder and a state checker, and numeric settings add a
 * default, a unit check and a range check. One static call returns the whole list in declaration
 * order. The settings are linked to each other only through state checkers that name another
 * entry's tag string. Every entry uses the same selector map, with the "WLANSignal" key at 0, and
 * sits under the one folder constant.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.WlanMX;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Holds no fields, so each call to the factory method builds a new list and new checker
    /// instances, and nothing is shared between calls.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name used by every entry in this list; the gate settings in the
        /// repeated-collections class use a separate folder string.
        /// </summary>
        private const string MeasurementFolder = "DSSSModAcc";

        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Most entries reuse this one checker instance; the last two entries build their own
            // DefaultStateChecker instead.
            DefaultStateChecker defaultStateChecker = new DefaultStateChecker();
            // Pulse Shaping Filter Type and Filter Parameter share this checker, so both depend on
            // the value stored under the Equalization Enabled tag string. If that tag is renamed,
            // this reference must be updated too.
            AutoAttributeBasedVisibilityStateChecker pulseShapingFilterStateChecker = new AutoAttributeBasedVisibilityStateChecker(AttributeTag.DSSSModAcc_EqualizationEnabled.ToString());

            var attributes = new List<IDriverAttribute>();
            // The measurement-enabled entry is written under its own ID,
            // Measurement.MeasurementEnabledAttributeIdentifier; 10498097 is the ID of All Traces
            // Enabled below, handed on beside it as the other measurements do.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                Measurement.MeasurementEnabledAttributeIdentifier,
                10498097,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.DSSSModAcc_MeasurementEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                false));

            // As in the numeric entries, the value after the state checker is the default, and
            // here it is true; Acquisition Length below reads this entry's tag through its own
            // checker.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498059,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Acquisition Length Mode",
                AttributeTag.DSSSModAcc_AutoAcquisitionLength.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                true,
                true));

            // Its checker is bound to the Acquisition Length Mode tag, so this setting's state
            // depends on that entry. The range starts at Double.Epsilon, so zero and negative
            // lengths are rejected; the default is 0.001 s, one millisecond.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498060,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Acquisition Length",
                AttributeTag.DSSSModAcc_AcquisitionLength.ToString(),
                MeasurementFolder,
                new AcquisitionLengthModeStateChecker(AttributeTag.DSSSModAcc_AutoAcquisitionLength.ToString()),
                0.001,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Seconds),
                new DefaultDoubleRangeChecker(Double.Epsilon, Double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // The offset is counted in samples, limited to 0 through 100000, and starts at 0.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498061,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Measurement Offset",
                AttributeTag.DSSSModAcc_MeasurementOffset.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                0L,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Samples),
                new DefaultIntegerRangeChecker(0, 100000),
                true));

            // The lower bound is -1 rather than 0, so -1 passes the range check along with any
            // non-negative count; the default is 1000 samples.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498062,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Maximum Measurement Length",
                AttributeTag.DSSSModAcc_MaximumMeasurementLength.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                1000L,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Samples),
                new DefaultIntegerRangeChecker(-1, int.MaxValue),
                true));

            // The dictionary maps stored codes to display text, and only codes 0 to 3 have names.
            // The default code 0 selects Rectangular.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498063,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Pulse Shaping Filter Type",
                AttributeTag.DSSSModAcc_PulseShapingFilterType.ToString(),
                MeasurementFolder,
                pulseShapingFilterStateChecker,
                new Dictionary<long, string>() { { 0L, "Rectangular" }, { 1L, "Raised Cosine" }, { 2L, "Root Raised Cosine" }, { 3L, "Gaussian" } },
                0L,
                true,
                false));

            // This unitless parameter is limited to 0.0 through 1.0 with a default of 0.5. It
            // shares the equalization-keyed checker with the filter type above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498064,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Filter Parameter",
                AttributeTag.DSSSModAcc_PulseShapingFilterParameter.ToString(),
                MeasurementFolder,
                pulseShapingFilterStateChecker,
                0.5,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Unitless),
                new DefaultDoubleRangeChecker(0.0, 1.0),
                2,
                DoubleFormattingMode.Automatic,
                true));

            // Starts false. Its tag string is the key the pulse shaping checker reads, so this tag
            // text must stay in step with that checker.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498065,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Equalization Enabled",
                AttributeTag.DSSSModAcc_EqualizationEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                false,
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498170,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Burst Start Detection Enabled",
                AttributeTag.DSSSModAcc_BurstStartDetectionEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                false,
                true));

            // Codes 0 and 1 map to Percentage and dB; the default code 0 selects Percentage.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498066,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "EVM Unit",
                AttributeTag.DSSSModAcc_EVMUnit.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                new Dictionary<long, string>() { { 0L, "Percentage" }, { 1L, "dB" } },
                0L,
                true,
                false));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498067,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Power Measurement Enabled",
                AttributeTag.DSSSModAcc_Power_MeasurementEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                false,
                true));

            // This setting and the two correction settings after it start true. The other
            // two-state enum settings here start false, apart from Acquisition Length Mode.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498092,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Frequency Error Correction Enabled",
                AttributeTag.DSSSModAcc_FrequencyErrorCorrectionEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                true,
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498093,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Chip Clock Error Correction Enabled",
                AttributeTag.DSSSModAcc_ChipClockErrorCorrectionEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                true,
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498094,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "I/Q Origin Offset Correction Enabled",
                AttributeTag.DSSSModAcc_IQOriginOffsetCorrectionEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                true,
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498095,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Averaging Enabled",
                AttributeTag.DSSSModAcc_Averaging_Enabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                false,
                true));

            // The count must be at least 1 and defaults to 10. It sits next to Averaging Enabled,
            // which starts false.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498096,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Averaging Count",
                AttributeTag.DSSSModAcc_Averaging_Count.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                10L,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Unitless),
                new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            // Unlike the other flags, this one is created as a plain Boolean attribute rather than
            // the two-state enum form, and it starts true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498097,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "All Traces Enabled",
                AttributeTag.DSSSModAcc_AllTracesEnabled.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                true,
                true));

            // The thread count is limited to 1 through 10 and defaults to 1.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498161,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Number of Analysis Threads",
                AttributeTag.DSSSModAcc_NumberofAnalysisThreads.ToString(),
                MeasurementFolder,
                defaultStateChecker,
                1L,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Unitless),
                new DefaultIntegerRangeChecker(1, 10),
                true));

            // This entry and Data Decoding Enabled each get a new DefaultStateChecker rather than
            // the shared instance, and both start false.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498171,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Spectrum Inverted",
                AttributeTag.DSSSModAcc_SpectrumInverted.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498172,
                new Dictionary<string, int>() { { "WLANSignal", 0 } },
                true,
                false,
                "Data Decoding Enabled",
                AttributeTag.DSSSModAcc_DataDecodingEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            // The returned order matches the Add calls above, so reordering those calls reorders
            // the settings the caller receives.
            return attributes;
        }
    }
}
