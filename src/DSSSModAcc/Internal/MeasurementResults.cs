/*
 * Produces a list of eight output result attributes, created one after another through
 * AttributeFactory and returned in that order. Each pairs a driver identifier with the fixed
 * selector of signal 0 and result 0, a tag from AttributeTag, a units checker and an unbounded
 * range checker. Each starts at NaN, or 0 for the integer result, until a value is read. A new
 * list and new checkers are made on every call, so two callers never share these attribute
 * objects.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Builds the DSSS modulation accuracy results: EVM, impairments and the number of chips
    /// used. Every result is read under signal 0 and result 0 and shows only while the
    /// measurement is enabled.
    /// </summary>
    internal static class MeasurementResults
    {
        /// <summary>
        /// Folder passed to every result here.
        /// </summary>
        private const string MeasurementFolder = "DSSSModAcc";

        /// <summary>
        /// Tag of the measurement's enabled setting, converted to text once for all calls.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.DSSSModAcc_MeasurementEnabled.ToString();

        /// <summary>
        /// Only creates the attributes; nothing is read from the driver here, so every value stays
        /// at its default until results are updated.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // One checker is shared by every result here, so they all show and hide together.
            MeasurementResultStateChecker measurementEnabledStateChecker = new MeasurementResultStateChecker(_measurementEnabledTag);

            var results = new List<IDriverAttribute>();

            // Both EVM results follow the EVM Unit setting: 0 shows them in percent, 1 in dB.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498071,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "RMS EVM Mean",
                AttributeTag.DSSSModAcc_Results_RMSEVMMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new EVMUnitsChecker(AttributeTag.DSSSModAcc_EVMUnit.ToString()),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SmartEngineeringUpToNano,
                true));

            // Same selector, checkers and formatting as RMS EVM; only the identifier, label and
            // tag differ.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498072,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "Peak EVM Maximum",
                AttributeTag.DSSSModAcc_Results_PeakEVMMaximum.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new EVMUnitsChecker(AttributeTag.DSSSModAcc_EVMUnit.ToString()),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SmartEngineeringUpToNano,
                true));

            // The only integer result here: it starts at 0 instead of NaN, has no unit and accepts
            // the whole int range.
            results.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498073,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "Number of Chips Used",
                AttributeTag.DSSSModAcc_Results_NumberofChipsUsed.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                0L,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                true));

            // Frequency error is formatted by FrequencyFormatter instead of a digit count and
            // mode, and its unit is hertz.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498074,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "Frequency Error Mean",
                AttributeTag.DSSSModAcc_Results_FrequencyErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // The unit is parts per million, with the same digit count and formatting mode as the
            // EVM results.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498075,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "Chip Clock Error Mean",
                AttributeTag.DSSSModAcc_Results_ChipClockErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new DefaultMetricUnitsChecker(Units.PartsPerMillion),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SmartEngineeringUpToNano,
                true));

            // Decibel results use LogUnitsFormatter; origin offset and gain imbalance both take
            // this form.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498076,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "I/Q Origin Offset Mean",
                AttributeTag.DSSSModAcc_Results_IQOriginOffsetMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // Same form as origin offset, with its own identifier and tag.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498077,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "I/Q Gain Imbalance Mean",
                AttributeTag.DSSSModAcc_Results_IQGainImbalanceMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // The unit is degrees, formatted with 2 and SmartEngineeringUpToNano; this is the last
            // of the eight results.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Output,
                UpdateBehavior.AllSignalsAndResults,
                10498078,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                true,
                "I/Q Quadrature Error Mean",
                AttributeTag.DSSSModAcc_Results_IQQuadratureErrorMean.ToString(),
                MeasurementFolder,
                measurementEnabledStateChecker,
                Double.NaN,
                new DefaultMetricUnitsChecker(Units.Degrees),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SmartEngineeringUpToNano,
                true));

            // The list order is the order of creation above.
            return results;
        }
    }
}
