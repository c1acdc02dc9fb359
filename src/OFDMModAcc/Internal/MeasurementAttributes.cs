/*
 * Builds the list of attribute objects that make up the OFDMModAcc measurement. The list holds
 * driver-backed settings made through AttributeFactory, a few custom attribute classes, and action
 * buttons whose delegates either call StaticModeOperations or change another attribute. Some
 * attributes are built first and kept in locals because several entries share the same instance.
 * The two noise-compensation arrays go to all three per-band channel attributes, the measurement
 * mode attribute is captured by the single-point calibrate action, and the shared LO connection
 * attribute is read by the multi-point calibrate action. The private factory methods return
 * closures, so each button reads or writes its target attribute only when it is invoked.
 */
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System.Collections.Generic;
using System.Linq;
using Strings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;
using System;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Holds only constants and readonly static tables. Each call to CreateMeasurementAttributes
    /// builds its own locals, so closures made in one call never refer to attribute instances from
    /// another call.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every attribute in the list gets this folder name, so the whole measurement's settings
        /// are grouped under one folder.
        /// </summary>
        private const string MeasurementFolder = "OFDMModAcc";
        /// <summary>
        /// This value is used in two places: as the "Reference Waveform" key in the Mode enum
        /// table, and as the enabling value for the Load Reference Waveform button. If the key in
        /// the table changes and this constant does not, the button no longer matches the mode that
        /// should enable it.
        /// </summary>
        private const long EVMReferenceDataSymbolReferenceWaveformValue = 1;
        /// <summary>
        /// Serves as the choice table for the Averaging Type attribute and as the source for the
        /// Vector value lookup below. Keys 0 and 5 are the enum values stored for RMS and Vector;
        /// there are no keys between them.
        /// </summary>
        private static readonly Dictionary<long, string> _averagingTypeSupportedEnumValuePair = new Dictionary<long, string>
        {
            {0, Rms},
            {5, Vector}
        };
        /// <summary>
        /// The table above refers to these constants before they are declared. That works because
        /// const values are fixed at compile time and do not depend on the order of static
        /// initialization.
        /// </summary>
        private const string Vector = "Vector";
        private const string Rms = "RMS";
        /// <summary>
        /// Readonly static initializers run in textual order, so the table must be declared above
        /// this line. If it came later it would still be null, and the type initializer would fail.
        /// The lookup finds "Vector" and yields 5. If no entry matched, FirstOrDefault would return
        /// a default pair whose Key is 0, which would quietly select RMS.
        /// </summary>
        private static readonly long _vectorAveragingTypeValue = _averagingTypeSupportedEnumValuePair.FirstOrDefault(x => x.Value == Vector).Key;

        /// <summary>
        /// Creates a new list on each call. The attributes that other entries depend on are built
        /// first: the measurement mode, the two noise-compensation arrays, the three band channel
        /// attributes, the shared LO flag and the Vector visibility checker. These same instances
        /// are then added to the list and passed into the action factories. An action therefore
        /// acts on the very object the caller receives, not on a copy.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // One instance is used twice: it goes into the list, and it is captured by
            // CreateCalibrationAction. Because of that, the calibrate button changes the same mode
            // attribute that the list exposes and configures.
            OFDMModAccMeasurementModeAttribute measurementModeAttribute = new OFDMModAccMeasurementModeAttribute();

            // Holds the noise-compensation center frequencies in hertz. It starts as an empty
            // array. Values are coerced into the range 1 Hz to positive infinity, and it is shown
            // only when EvmNoiseCompensationStateChecker allows. Reading it the same way as the
            // bandwidth array, a new entry starts at 1. This instance is also passed to all three
            // band channel attributes below, so they all work on the same array.
            DoubleArrayAttribute ofdmModAccNoiseCompensationCenterFrequencyArrayAttribute = (DoubleArrayAttribute)AttributeFactory.CreateDoubleArrayAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Custom,
                10502272,
                new Dictionary<string, int> { { "WLANSignal", 0 } },
                true,
                false,
                "Center Frequency",
                AttributeTag.OFDMModAcc_NoiseCompensation_CenterFrequencyArray.ToString(),
                MeasurementFolder,
                new EvmNoiseCompensationStateChecker(),
                new double[0],
                1,
                new DoubleArrayCoerceIntoRangeStrategy(),
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true);
            // Paired element by element with the center frequency array above, and shared the same
            // way. Each bandwidth is checked against the range 5 MHz to 320 MHz. With the 2e7
            // argument, a new entry defaults to 20 MHz.
            DoubleArrayAttribute ofdmModAccNoiseCompensationChannelBandwidthArrayAttribute = (DoubleArrayAttribute)AttributeFactory.CreateDoubleArrayAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Custom,
                10502273,
                new Dictionary<string, int> { { "WLANSignal", 0 } },
                true,
                false,
                "Channel Bandwidth",
                AttributeTag.OFDMModAcc_NoiseCompensation_ChannelBandwidthArray.ToString(),
                MeasurementFolder,
                new EvmNoiseCompensationStateChecker(),
                new double[0],
                2e7,
                new DoubleArrayCoerceIntoRangeStrategy(),
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(5e6, 320e6),
                NumericValueFormatterFactory.CreateFixedPrecisionSIValueFormatter(0), true);

            // The 2.4 GHz channel attribute gets the center frequency array and the bandwidth
            // array as one pair, so both arrays are available to it together. Its state checker is
            // tied to the 2.4 GHz band, and its Load button further down sets it to true.
            OFDMModAccNoiseCalibrateChannelAttribute ofdmModAccNoiseCalibrate2400MChannelAttribute = new OFDMModAccNoiseCalibrateChannelAttribute(WLANBand._2400MHz,
                "2.4G Channels",
                AttributeTag.OFDMModAcc_NoiseCalibrate_2400MChannelAttribute.ToString(),
                new WLANBandStateChecker(WLANBand._2400MHz), ofdmModAccNoiseCompensationCenterFrequencyArrayAttribute, ofdmModAccNoiseCompensationChannelBandwidthArrayAttribute);

            // Same construction as the 2.4 GHz entry, but bound to the 5 GHz band. It shares the
            // same two array instances.
            OFDMModAccNoiseCalibrateChannelAttribute ofdmModAccNoiseCalibrate5000MChannelAttribute = new OFDMModAccNoiseCalibrateChannelAttribute(WLANBand._5000MHz,
                "5G Channels",
                AttributeTag.OFDMModAcc_NoiseCalibrate_5000MChannelAttribute.ToString(),
                new WLANBandStateChecker(WLANBand._5000MHz), ofdmModAccNoiseCompensationCenterFrequencyArrayAttribute, ofdmModAccNoiseCompensationChannelBandwidthArrayAttribute);

            // Same construction again, for the 6 GHz band. All three channel attributes receive
            // the same pair of arrays, so a load from any band acts on one shared center frequency
            // list and one shared bandwidth list.
            OFDMModAccNoiseCalibrateChannelAttribute ofdmModAccNoiseCalibrate6000MChannelAttribute = new OFDMModAccNoiseCalibrateChannelAttribute(WLANBand._6000MHz,
                "6G Channels",
                AttributeTag.OFDMModAcc_NoiseCalibrate_6000MChannelAttribute.ToString(),
                new WLANBandStateChecker(WLANBand._6000MHz), ofdmModAccNoiseCompensationCenterFrequencyArrayAttribute, ofdmModAccNoiseCompensationChannelBandwidthArrayAttribute);

            // Built with the boolean factory and defaults to false. The composite checker combines
            // the shared-LO check with the noise-compensation check. The multi-point calibrate
            // action reads this flag through the instance kept here, so the flag's value at the
            // moment of the click is what gets passed to the calibration.
            IRFmxAttribute ofdmModAccNoiseCalibrateSharedLOConnectionAttribute = AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Custom,
                0,
                new Dictionary<string, int> { { "WLANSignal", 0 } },
                false,
                false,
                "Shared LO Connection",
                AttributeTag.OFDMModAcc_NoiseCalibrate_SharedLOConnection.ToString(),
                MeasurementFolder,
                new CompositeStateChecker(new SharedLOConnectionStateChecker(), new EvmNoiseCompensationStateChecker()),
                false,
                true);

            // One checker instance serves both the Time Alignment and Phase Alignment entries. It
            // ties them to the Averaging Type attribute with the single value 5 (Vector). With
            // Averaging Type at its default of 0 (RMS), the value does not match, so both follow
            // the checker's non-vector state.
            EnumValueBasedVisibilityStateChecker<long> vectorVisibilityStateChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.OFDMModAcc_Averaging_Type.ToString(), new[] { _vectorAveragingTypeValue });

            // The list's order is the order in which callers receive the attributes. Each Load
            // button is placed just before the channel attribute it sets. Range checkers bound the
            // inputs; for example, Measurement Offset accepts 0 to 10000 samples, Number of
            // Analysis Threads accepts 1 to 10, and Relative Delay Spread accepts 0.0 to 0.25. The
            // Acquisition Length lower bound is double.Epsilon, the smallest positive double, so 0
            // s is outside the range while 0.001 s, the default, is inside it.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, Measurement.MeasurementEnabledAttributeIdentifier, 10502149, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.OFDMModAcc_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502146, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Averaging Enabled", AttributeTag.OFDMModAcc_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502147, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Averaging Count", AttributeTag.OFDMModAcc_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502316, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Averaging Type", AttributeTag.OFDMModAcc_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), _averagingTypeSupportedEnumValuePair, 0, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502317, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Time Alignment Enabled", AttributeTag.OFDMModAcc_VectorAveraging_TimeAlignmentEnabled.ToString(), MeasurementFolder, vectorVisibilityStateChecker, true, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502318, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Phase Alignment Enabled", AttributeTag.OFDMModAcc_VectorAveraging_PhaseAlignmentEnabled.ToString(), MeasurementFolder, vectorVisibilityStateChecker, true, true),
                measurementModeAttribute,
                AttributeFactory.CreateDriverActionAttribute(AttributeAccess.ReadWrite, UpdateBehavior.CustomOrSingleRepeat, Strings.SinglePointCalibrate, AttributeTag.OFDMModAcc_Calibrate_ActionButton.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), CreateCalibrationAction(measurementModeAttribute), Strings.FewSecondsProgressMessage, string.Empty, Strings.SinglePointCalibrate),
                ofdmModAccNoiseCalibrateSharedLOConnectionAttribute,
                ofdmModAccNoiseCompensationCenterFrequencyArrayAttribute,
                ofdmModAccNoiseCompensationChannelBandwidthArrayAttribute,
                AttributeFactory.CreateActionAttribute(AttributeAccess.ReadWrite, ActionBehavior.Custom, "Load 2.4G Channels", AttributeTag.OFDMModAcc_NoiseCalibrate_2400MChannels_ActionButton.ToString(), MeasurementFolder, new CompositeStateChecker(new WLANBandStateChecker(WLANBand._2400MHz), new EvmNoiseCompensationStateChecker()), CreateOFDMModAccNoiseCalibrateChannelAction(ofdmModAccNoiseCalibrate2400MChannelAttribute)),
                ofdmModAccNoiseCalibrate2400MChannelAttribute,
                AttributeFactory.CreateActionAttribute(AttributeAccess.ReadWrite, ActionBehavior.Custom, "Load 5G Channels", AttributeTag.OFDMModAcc_NoiseCalibrate_5000MChannels_ActionButton.ToString(), MeasurementFolder, new CompositeStateChecker(new WLANBandStateChecker(WLANBand._5000MHz), new EvmNoiseCompensationStateChecker()), CreateOFDMModAccNoiseCalibrateChannelAction(ofdmModAccNoiseCalibrate5000MChannelAttribute)),
                ofdmModAccNoiseCalibrate5000MChannelAttribute,
                AttributeFactory.CreateActionAttribute(AttributeAccess.ReadWrite, ActionBehavior.Custom, "Load 6G Channels", AttributeTag.OFDMModAcc_NoiseCalibrate_6000MChannels_ActionButton.ToString(), MeasurementFolder, new CompositeStateChecker(new WLANBandStateChecker(WLANBand._6000MHz), new EvmNoiseCompensationStateChecker()), CreateOFDMModAccNoiseCalibrateChannelAction(ofdmModAccNoiseCalibrate6000MChannelAttribute)),
                ofdmModAccNoiseCalibrate6000MChannelAttribute,
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502274, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Reference Level Minimum", AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelMinimum.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), -30.0, new DefaultMetricUnitsChecker(Units.DecibelMilliwatts), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502275, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Reference Level Maximum", AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelMaximum.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), 10.0, new DefaultMetricUnitsChecker(Units.DecibelMilliwatts), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Custom, 10502276, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Reference Level Step Size", AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelStepSize.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), 0.5, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true),
                AttributeFactory.CreateDriverActionAttribute(AttributeAccess.ReadWrite, UpdateBehavior.CustomOrSingleRepeat, Strings.MultiPointCalibrate, AttributeTag.OFDMModAcc_NoiseCalibrate_ActionButton.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), CreateOFDMModAccNoiseCalibrateAction(ofdmModAccNoiseCalibrateSharedLOConnectionAttribute), Strings.MultiPointCalibration),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502321, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Allow Overflow", AttributeTag.OFDMModAcc_AllowOverflow.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateDriverActionAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, Strings.AutoLevelForEvm, AttributeTag.OFDMModAcc_AutoLevel_ActionButton.ToString(), MeasurementFolder, new DefaultStateChecker(), CreateOFDMModAccAutoLevelAction(), Strings.FewSecondsProgressMessage, string.Empty, Strings.AutoLevelAdditionalExceptionMessage, Strings.AutoLevelAction),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502291, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Mode", AttributeTag.OFDMModAcc_EVMReferenceDataSymbolMode.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "Acquired Waveform" }, { EVMReferenceDataSymbolReferenceWaveformValue, "Reference Waveform" } }, 0, true, false),
                new OFDMModAccFilePathAttribute(AttributeAccess.ReadWrite, "File Path", AttributeTag.OFDMModAcc_ReferenceWaveform_FilePath.ToString(), MeasurementFolder, new DefaultStateChecker(), StaticModeOperations.ConfigureReferenceWaveformForOFDMModAcc, true),
                AttributeFactory.CreateActionAttribute(
                    AttributeAccess.ReadWrite,
                    ActionBehavior.Custom,
                    Strings.LoadReferenceWaveform,
                    AttributeTag.OFDMModAcc_EVMReferenceDataSymbols_LoadReferenceWaveform_ActionButton.ToString(),
                    MeasurementFolder,
                    new EnumValueBasedEnabledStateChecker<long>(AttributeTag.OFDMModAcc_EVMReferenceDataSymbolMode.ToString(), EVMReferenceDataSymbolReferenceWaveformValue), () => { }, new ReferenceWaveformCustomVisualStrategy()),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502152, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "EVM Unit", AttributeTag.OFDMModAcc_EVMUnit.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>{ { 0, "Percentage" }, { 1, "dB" } }, 1, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502153, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Acquisition Length Mode", AttributeTag.OFDMModAcc_AutoAcquisitionLength.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502154, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Acquisition Length", AttributeTag.OFDMModAcc_AcquisitionLength.ToString(), MeasurementFolder, new AcquisitionLengthModeStateChecker(AttributeTag.OFDMModAcc_AutoAcquisitionLength.ToString()), 0.001, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new SecondsFormatter(), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502155, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Measurement Offset", AttributeTag.OFDMModAcc_MeasurementOffset.ToString(), MeasurementFolder, new DefaultStateChecker(), 0, new DefaultIntegerUnitsChecker(Units.Samples), new DefaultIntegerRangeChecker(0, 10000), true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502156, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Maximum Meas Length", AttributeTag.OFDMModAcc_MaximumMeasurementLength.ToString(), MeasurementFolder, new DefaultStateChecker(), 16, new DefaultIntegerUnitsChecker(Units.Samples), new DefaultIntegerRangeChecker(-1, int.MaxValue), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502277, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Burst Start Detection Enabled", AttributeTag.OFDMModAcc_BurstStartDetectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502270, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Frequency Error Estimation Method", AttributeTag.OFDMModAcc_FrequencyErrorEstimationMethod.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "Disabled" }, { 1, "Initial Preamble" }, { 2, "Preamble" }, { 3, "Preamble and Pilots" }, { 4, "Preamble, Pilots and Data" } }, 3, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502157, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Common Clock Source Enabled", AttributeTag.OFDMModAcc_CommonClockSourceEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502158, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Amplitude Tracking", AttributeTag.OFDMModAcc_AmplitudeTrackingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502159, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Phase Tracking", AttributeTag.OFDMModAcc_PhaseTrackingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502160, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Symbol Clock Error Correction Enabled", AttributeTag.OFDMModAcc_SymbolClockErrorCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502266, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Spectrum Inverted", AttributeTag.OFDMModAcc_SpectrumInverted.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502161, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Type", AttributeTag.OFDMModAcc_ChannelEstimation_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "Reference" }, { 1, "Reference and Data" } }, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502250, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Interpolation Type", AttributeTag.OFDMModAcc_ChannelEstimation_InterpolationType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "Linear" }, { 1, "Triangular Smoothing" }, { 2, "Wiener Filter" } }, 0, true, false),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502251, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Smoothing Length", AttributeTag.OFDMModAcc_ChannelEstimation_SmoothingLength.ToString(), MeasurementFolder, new DefaultStateChecker(), 5, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, int.MaxValue), true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502327, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Relative Delay Spread", AttributeTag.OFDMModAcc_ChannelEstimation_RelativeDelaySpread.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.125, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultDoubleRangeChecker(0.0, 0.25), new FrequencyFormatter(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502279, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "L-LTF Enabled", AttributeTag.OFDMModAcc_ChannelEstimation_LLTFEnabled.ToString(), MeasurementFolder, new OFDMAttributesVisibilityStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502167, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Power Measurement Enabled", AttributeTag.OFDMModAcc_Power_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502267, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Estimation Enabled", AttributeTag.OFDMModAcc_IQImpairments_EstimationEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502171, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Model", AttributeTag.OFDMModAcc_IQImpairments_Model.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "TX" }, { 1, "RX" } }, 0, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502172, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "I/Q Gain Imbalance Correction Enabled", AttributeTag.OFDMModAcc_IQImpairments_IQGainImbalanceCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502173, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "I/Q Quadrature Error Correction Enabled", AttributeTag.OFDMModAcc_IQImpairments_IQQuadratureErrorCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502174, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "I/Q Timing Skew Correction Enabled", AttributeTag.OFDMModAcc_IQImpairments_IQTimingSkewCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502271, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "I/Q Impairments Per Subcarrier Enabled", AttributeTag.OFDMModAcc_IQImpairments_IQImpairmentsPerSubcarrierEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502252, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Unused Tone Error Mask Reference", AttributeTag.OFDMModAcc_UnusedToneErrorMaskReference.ToString(), MeasurementFolder, new StandardBasedVisibilityStateChecker(new List<StandardEnum> { StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be }), new Dictionary<long, string> { { 0, "Limit1" }, { 1, "Limit2" } }, 0, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502247, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Enabled", AttributeTag.OFDMModAcc_NoiseCompensation_Enabled.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), false, true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502248, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Input Power Check Enabled", AttributeTag.OFDMModAcc_NoiseCompensation_InputPowerCheckEnabled.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), true, true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502249, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Reference Level Coercion Limit", AttributeTag.OFDMModAcc_NoiseCompensation_ReferenceLevelCoercionLimit.ToString(), MeasurementFolder, new EvmNoiseCompensationStateChecker(), 0.5, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new LogUnitsFormatter(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502268, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Enabled", AttributeTag.OFDMModAcc_OptimizeDynamicRangeForEVM_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502269, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Margin", AttributeTag.OFDMModAcc_OptimizeDynamicRangeForEVM_Margin.ToString(), MeasurementFolder, new OFDMModAccOptimizeDynamicRangeForEVMMarginStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Decibels), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true),
                AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502149, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "All Traces Enabled", AttributeTag.OFDMModAcc_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502148, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Number of Analysis Threads", AttributeTag.OFDMModAcc_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.Unknown), new DefaultIntegerRangeChecker(1, 10), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Custom, 10502283, new Dictionary<string, int> { { "WLANSignal", 0  } }, true, false, "Data Decoding Enabled", AttributeTag.OFDMModAcc_DataDecodingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true)
            };
        }

        /// <summary>
        /// Single-point calibrate. It writes 1 into the measurement mode attribute and pushes it to
        /// the driver. The attribute puts itself back to Measure in the next configuration.
        /// </summary>
        private static Action<IDriverOperations> CreateCalibrationAction(OFDMModAccMeasurementModeAttribute measurementModeAttribute)
        {
            // Returns a delegate instead of acting right away. The driver operations come from
            // whoever invokes the action attribute, and the mode instance is captured from the
            // call that built the list.
            return driverOperations =>
            {
                // The value must be written before Configure. Configure pushes the attribute's
                // current value, so if the order were reversed, the driver would receive the
                // previous mode instead of 1.
                measurementModeAttribute.CurrentValue = 1;
                // The second argument is passed as null here. The call depends only on the driver
                // operations and the value just written.
                measurementModeAttribute.Configure(driverOperations, null);
            };
        }

        /// <summary>
        /// Receives the shared LO attribute as IRFmxAttribute, the type the boolean factory
        /// returns. The attribute is cast to its boolean form only inside the delegate.
        /// </summary>
        private static Action<IDriverOperations> CreateOFDMModAccNoiseCalibrateAction(IRFmxAttribute ofdmModAccSharedLOConnectionAttribute)
        {
            // The CurrentValue is read each time the action runs, not when the delegate is made.
            // So a change to Shared LO Connection after the list is built still reaches the next
            // calibration. If the attribute does not implement IBooleanAttribute, the cast throws
            // InvalidCastException at invocation.
            return driverOperations => StaticModeOperations.OFDMModAccNoiseCalibrate(driverOperations, ((IBooleanAttribute)ofdmModAccSharedLOConnectionAttribute).CurrentValue);
        }

        /// <summary>
        /// Returns a plain Action with no driver operations, which matches the parameterless
        /// delegate that CreateActionAttribute takes for the Load channel buttons. One delegate is
        /// made for each band attribute.
        /// </summary>
        private static Action CreateOFDMModAccNoiseCalibrateChannelAction(IDriverAttribute ofdmModAccNoiseCalibrateChannelAttribute)
        {
            // Only sets the band's channel attribute to true; nothing is sent to the driver here.
            // The cast assumes the attribute implements IBooleanAttribute and throws
            // InvalidCastException at click time if it does not.
            return () => ((IBooleanAttribute)ofdmModAccNoiseCalibrateChannelAttribute).CurrentValue = true;
        }

        /// <summary>
        /// Wraps the auto-level operation so that it runs only when the Auto Level button invokes
        /// it with driver operations. Nothing is captured, so every invocation behaves the same for
        /// a given driver.
        /// </summary>
        private static Action<IDriverOperations> CreateOFDMModAccAutoLevelAction()
        {
            // Passes the invoking caller's driver operations straight through. Any exception from
            // the auto-level call reaches whoever invoked the action.
            return driverOperations => StaticModeOperations.PerformOFDMModAccAutoLevel(driverOperations);
        }
    }
}
