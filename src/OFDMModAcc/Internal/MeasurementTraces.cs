/*
 * Builds the list of OFDM ModAcc trace descriptions that one call hands back to its caller. Each
 * block in CreateMeasurementTraces pairs a result attribute with a TraceFactory trace type, axis
 * labels and a ConfigurationLexicon entry. Every result attribute gets a StaticModeOperations
 * fetch delegate, a units checker and a state checker, all built by the private helpers below.
 * Signal-level traces read through the shared _selectorString. Per-user traces are built as
 * repeated collections: a Number of Users index attribute and a per-index delegate that builds
 * each user's selector and attribute group. Every helper returns new checker and attribute
 * objects, except for two IQ traces that share one checker instance.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
#region Imported namespaces

using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

#endregion
    internal sealed class MeasurementTraces
    {
        #region Private Constants

        /// <summary>
        /// Selector key for the result index. Every selector dictionary in this class sets it to 0.
        /// </summary>
        private const string ResultSpecifier =  "WLANResult";
        /// <summary>
        /// Selector key for the signal index. Every selector dictionary in this class also sets it
        /// to 0.
        /// </summary>
        private const string SignalSpecifier =  "WLANSignal";
        /// <summary>
        /// Grouping name for the per-user attributes: the Number of Users index, User Index and
        /// every per-user trace attribute. Signal-level attributes use string.Empty instead.
        /// </summary>
        private const string UserFolder = "User";
        /// <summary>
        /// Key that the per-user builders add to the selector, through
        /// AttributeUtility.AppendSelectorString, with the user's index as its value.
        /// </summary>
        private const string UserSpecifier =  "WLANUser";
        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns one ITrace per block below, in the order the blocks call Add. Signal-level
        /// traces come first, then the per-user traces, then spectral flatness, pilot, phase noise,
        /// frequency, channel, IQ and EVM point traces. Each block except the last two passes its
        /// own new availability list from
        /// CreateAttributesDeterminingTraceAvailability(modeAttributes), built from the
        /// measurement-enabled and all-traces-enabled mode attributes.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // Backs the returned IEnumerable. The order of the Add calls fixes the order of the
            // traces the caller sees.
            List<ITrace> modAccTraces = new List<ITrace>();

            // Shared by the IQ gain imbalance and quadrature error per-subcarrier traces below. It
            // pairs the usual measurement and trace enable check with
            // IQImpairmentsPerSubCarrierStateChecker, so those two traces also depend on the
            // per-subcarrier IQ impairment state. Most other traces get their own checker instance
            // from MeasurementTraceStateChecker() or a checker built on it.
            VisibilityStateChecker iqImpairmentsPerSubcarrierStateChecker = new VisibilityStateChecker(new List<IStateChecker>() { MeasurementTraceStateChecker(), new IQImpairmentsPerSubCarrierStateChecker() });

            {
                // Signal-level constellation. The complex attribute reads through _selectorString
                // with an empty grouping, and its two legend entries are Data and then Pilot. The
                // same helper also builds the per-user constellation, which passes a per-user
                // selector instead.
                modAccTraces.Add(TraceFactory.CreateConstellationTrace(CreateDataAndPilotConstellationTraceAttribute(
                    _selectorString,
                    Strings.ConstellationTraceLabel,
                    AttributeTag.OFDMModAcc_Trace_ConstellationTrace.ToString(),
                    string.Empty,
                    MeasurementTraceStateChecker(),
                    new AttributeFactory.FetchComplexTraceArrayDelegate(StaticModeOperations.FetchOFDMModAccConstellationTrace)),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.ConstellationTraceLabel,
                    ConfigurationLexicon.OFDMModAccConstellationTrace));
            }

            {
                // Chain RMS EVM averaged per subcarrier, drawn as a line over a category x axis
                // labelled Subcarrier. EVMUnitsChecker ties its units to the EVM unit attribute
                // rather than to a fixed unit.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(CreateAnalogWaveformAttribute(
                    Strings.ChainRmsEvmPerSubcarrierMeanTraceLabel,
                    AttributeTag.OFDMModAcc_Trace_ChainRmsEvmPerSubcarrierMeanTrace.ToString(),
                    MeasurementTraceStateChecker(),
                    new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace),
                    EVMUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.ChainRmsEvmPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccChainRmsEvmPerSubcarrierMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Same construction as the per-subcarrier trace above, but indexed by symbol. The
                // two blocks after it differ only in fetching the data-only and pilot-only
                // variants.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.ChainRmsEvmPerSymbolMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_ChainRmsEvmPerSymbolMeanTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace),
                        EVMUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.ChainRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccChainRmsEvmPerSymbolMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Data-only variant of the per-symbol chain EVM trace. Its label, tag, fetch
                // delegate and lexicon entry all change together with the variant.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.ChainDataRmsEvmPerSymbolMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_ChainDataRmsEvmPerSymbolMeanTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace),
                        EVMUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.ChainDataRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccChainDataRmsEvmPerSymbolMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Pilot-only variant of the per-symbol chain EVM trace. It is built the same way
                // as the two blocks above.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.ChainPilotRmsEvmPerSymbolMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_ChainPilotRmsEvmPerSymbolMeanTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace),
                        EVMUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.ChainPilotRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Per-user constellation. Instead of a single attribute it passes a repeated
                // collection whose CreateUserConstellationTraceUserInstance delegate builds one
                // attribute group per user index.
                modAccTraces.Add(TraceFactory.CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateUserConstellationTraceUserInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.UserConstellationTraceLabel,
                    ConfigurationLexicon.OFDMModAccUserConstellationTrace));
            }

            {
                // Per-user stream EVM per subcarrier. The repeated collection takes the place of
                // the single attribute used by the chain-level trace, while the axis and plot
                // arguments stay the same.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateUserStreamRmsEvmPerSubcarrierMeanTraceUserInstance),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                RFSigAn.Resources.Strings.Subcarrier,
                Strings.UserStreamRmsEvmPerSubcarrierMeanTraceLabel,
                ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace,
                AxisType.Category,
                PlotType.Line));
            }

            {
                // Per-user stream EVM per symbol, built through the same repeated collection
                // pattern.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateUserStreamRmsEvmPerSymbolMeanTraceUserInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.UserStreamRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Per-user data-only stream EVM per symbol, built through the same repeated
                // collection pattern.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateUserStreamDataRmsEvmPerSymbolMeanTraceUserInstance),
                     CreateAttributesDeterminingTraceAvailability(modeAttributes),
                     RFSigAn.Resources.Strings.Symbol,
                     Strings.UserStreamDataRmsEvmPerSymbolMeanTraceLabel,
                     ConfigurationLexicon.OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace,
                     AxisType.Category,
                     PlotType.Line));
            }

            {
                // Per-user pilot-only stream EVM per symbol, built through the same repeated
                // collection pattern.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateUserStreamPilotRmsEvmPerSymbolMeanTraceUserInstance),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.UserStreamPilotRmsEvmPerSymbolMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Waveform-array trace with three legend labels in this order: measured flatness,
                // lower mask, upper mask. The selector builder wraps the shared _selectorString.
                // Units are fixed to dB rather than following an attribute.
                modAccTraces.Add(TraceFactory.CreateSpectralFlatnessMeanTrace(CreateAnalogWaveformArrayAttribute(
                    Strings.SpectralFlatnessMeanTraceLabel,
                    AttributeTag.OFDMModAcc_Trace_SpectralFlatnessMeanTrace.ToString(),
                    MeasurementTraceStateChecker(),
                    new SingleElementSelectorStringsBuilder(_selectorString),
                    new AttributeFactory.FetchWaveformArrayDelegate(StaticModeOperations.FetchOFDMModAccSpectralFlatnessMeanTrace),
                    DbUnitsChecker(),
                    new []
                    {
                        Strings.SpectralFlatnessPlotLabel,
                        Strings.SpectralFlatnessLowerMaskPlotLabel,
                        Strings.SpectralFlatnessUpperMaskPlotLabel,
                    }),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.SpectralFlatnessMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccSpectralFlatnessMeanTrace));
            }

            {
                // The only trace in this method that passes an explicit y-axis description. It
                // uses a dB label, a Range axis in Units.Db, values formatted with "F3" (three
                // decimals, for example 1.23456 shows as 1.235), and the bounds 0.0 and 100.0.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.CommonPilotErrorMagnitudeTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_CommonPilotErrorMagnitudeTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccCommonPilotErrorMagnitudeTrace),
                        DbUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.CommonPilotErrorMagnitudeTraceLabel,
                    ConfigurationLexicon.OFDMModAccCommonPilotErrorMagnitudeTrace,
                    AxisType.Category,
                    AxisInformationFactory.CreateYAxisInformation(
                        NationalInstruments.InstrumentFramework.Resources.Strings.DbLabel,
                        AxisType.Range,
                        Units.Db,
                        AxisValueFormatterFactory.CreateGeneralValueFormatter("F3"),
                        0.0,
                        100.0),
                    PlotType.Line));
            }

            {
                // Phase counterpart of the magnitude trace above. It is per symbol, in radians,
                // and uses the factory's default y axis.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.CommonPilotErrorPhaseTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_CommonPilotErrorPhaseTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccCommonPilotErrorPhaseTrace),
                        PhaseUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.CommonPilotErrorPhaseTraceLabel,
                    ConfigurationLexicon.OFDMModAccCommonPilotErrorPhaseTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Built through CreatePhaseNoisePSDMeanPointWaveformAttribute, because this trace
                // uses a point waveform with a Hertz x axis rather than a float waveform.
                modAccTraces.Add(TraceFactory.CreatePhaseNoisePSDTrace(
                    CreatePhaseNoisePSDMeanPointWaveformAttribute(),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.PhaseNoisePSDMeanLabel,
                    ConfigurationLexicon.OFDMModAccPhaseNoisePSDMeanTrace));
            }

            {
                // Uses the frequency-specific factory method, which takes no x-axis label or plot
                // type here. Values are checked against Hertz.
                modAccTraces.Add(TraceFactory.CreateModAccFrequencyTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.PreambleFrequencyErrorTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_PreambleFrequencyErrorTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccPreambleFrequencyErrorTrace),
                        FrequencyUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.PreambleFrequencyErrorTraceLabel,
                    ConfigurationLexicon.OFDMModAccPreambleFrequencyErrorTrace));
            }

            {
                // Channel frequency response magnitude per subcarrier, in dB. The next block is
                // its phase counterpart.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.ChannelFrequencyResponseMeanMagnitudeTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_ChannelFrequencyResponseMeanMagnitudeTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace),
                        DbUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.ChannelFrequencyResponseMeanMagnitudeTraceLabel,
                    ConfigurationLexicon.OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Phase of the channel frequency response per subcarrier, in radians. The lexicon
                // member's name is used exactly as it is declared.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.ChannelFrequencyResponseMeanPhaseTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_ChannelFrequencyResponseMeanPhaseTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace),
                        PhaseUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.ChannelFrequencyResponseMeanPhaseTraceLabel,
                    ConfigurationLexicon.OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Group delay per subcarrier, checked against seconds.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.GroupDelayMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_GroupDelayMeanTrace.ToString(),
                        MeasurementTraceStateChecker(),
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccGroupDelayMeanTrace),
                        SecondsUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.GroupDelayMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccGroupDelayMeanTrace,
                    AxisType.Category, PlotType.Line));
            }

            {
                // Uses iqImpairmentsPerSubcarrierStateChecker instead of a fresh
                // MeasurementTraceStateChecker(). The same checker object also guards the
                // quadrature-error trace in the next block.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.IQGainImbalancePerSubcarrierMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_IQGainImbalancePerSubcarrierMeanTrace.ToString(),
                        iqImpairmentsPerSubcarrierStateChecker,
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace),
                        DbUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.IQGainImbalancePerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccIQGainImbalancePerSubcarrierMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Quadrature error per subcarrier, in radians. It shares the IQ checker instance
                // with the gain-imbalance trace above.
                modAccTraces.Add(TraceFactory.CreateModAccTrace(
                    CreateAnalogWaveformAttribute(
                        Strings.IQQuadratureErrorPerSubcarrierMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_IQQuadratureErrorPerSubcarrierMeanTrace.ToString(),
                        iqImpairmentsPerSubcarrierStateChecker,
                        new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace),
                        PhaseUnitsChecker()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.IQQuadratureErrorPerSubcarrierMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace,
                    AxisType.Category,
                    PlotType.Line));
            }

            {
                // Guarded by MeasurementTraceStateCheckerForAxAndBe, so its visibility also
                // depends on the standard being 802.11ax or 802.11be. Its two legend labels are
                // the measured error and then the mask.
                modAccTraces.Add(TraceFactory.CreateUnusedToneErrorMeanTrace(
                    CreateAnalogWaveformArrayAttribute(
                        Strings.UnusedToneErrorMeanTraceLabel,
                        AttributeTag.OFDMModAcc_Trace_UnusedToneErrorMeanTrace.ToString(),
                        MeasurementTraceStateCheckerForAxAndBe(),
                        new SingleElementSelectorStringsBuilder(_selectorString),
                        new AttributeFactory.FetchWaveformArrayDelegate(StaticModeOperations.FetchOFDMModAccUnusedToneErrorMeanTrace),
                        DbUnitsChecker(),
                        new []
                        {
                            Strings.UnusedToneErrorPlotLabel,
                            Strings.UnusedToneErrorMaskPlotLabel,
                        }),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.UnusedToneErrorMeanTraceLabel,
                    ConfigurationLexicon.OFDMModAccUnusedToneErrorMeanTrace));
            }
            {
                // EVM over subcarriers, built from the per-symbol EVMs of each subcarrier. Unlike
                // the blocks above, no availability attribute list is passed to
                // CreateEVMPointWaveformsTrace.
                modAccTraces.Add(TraceFactory.CreateEVMPointWaveformsTrace(CreatePointWaveformArrayAttribute(
                    Strings.EVMSpectrumTraceLabel,
                    AttributeTag.OFDMModAcc_Trace_EVMSpectrumTrace.ToString(),
                    MeasurementTraceStateChecker(),
                    new AttributeFactory.FetchPointArrayDelegate(StaticModeOperations.FetchOFDMModAccSymbolEvmsPerSubcarrierTrace)),
                    RFSigAn.Resources.Strings.Subcarrier,
                    Strings.EVMSpectrumTraceLabel,
                    ConfigurationLexicon.OFDMModAccSubcarrierChainEvmPerSymbolTrace));
            }

            {
                // Mirror of the spectrum trace: the fetch delegate and the x-axis label are
                // swapped, so points are grouped per symbol along a Symbol axis.
                modAccTraces.Add(TraceFactory.CreateEVMPointWaveformsTrace(CreatePointWaveformArrayAttribute(
                    Strings.EVMTimeTraceLabel,
                    AttributeTag.OFDMModAcc_Trace_EVMTimeTrace.ToString(),
                    MeasurementTraceStateChecker(),
                    new AttributeFactory.FetchPointArrayDelegate(StaticModeOperations.FetchOFDMModAccSubcarrierEvmsPerSymbolTrace)),
                    RFSigAn.Resources.Strings.Symbol,
                    Strings.EVMTimeTraceLabel,
                    ConfigurationLexicon.OFDMModAccSymbolChainEvmPerSubcarrierTrace));
            }

            // The list is returned as built. The caller receives the same List object typed as
            // IEnumerable.
            return modAccTraces;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Looks up the two mode attributes that govern trace availability by their tags,
        /// measurement enabled first and then all traces enabled. A new list is built on every
        /// call, so no trace shares its availability list with another.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }

        /// <summary>
        /// Single-result float waveform attribute on the shared selector. It is read-only and ignores
        /// updates once committed. The unitsChecker defaults to null
        /// when omitted. Units.Second and NaN are passed unchanged to the factory for every trace
        /// built here, whatever the trace's own unit.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformAttribute(string label, string traceTag, IStateChecker stateChecker, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveform, IUnitsChecker unitsChecker = null)
        {
            // Same factory call as CreateWaveformTraceAttributes, except that it always uses
            // _selectorString and an empty grouping and returns the attribute itself rather than a
            // one-element list.
            return
                AttributeFactory.CreateFloatWaveformAttribute(
                    AttributeAccess.Read,
                    UpdateBehavior.IgnoreWhenCommitted,
                    0,
                    _selectorString,
                    true,
                    label,
                    traceTag,
                    string.Empty,
                    stateChecker,
                    fetchAnalogWaveform,
                    unitsChecker,
                    Units.Second,
                    double.NaN);
        }

        /// <summary>
        /// Float waveform array reader for traces that plot several curves together. The caller
        /// supplies the selector builder and the legend labels; both callers pass a
        /// SingleElementSelectorStringsBuilder over _selectorString and list the measured curve
        /// before the mask curves.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformArrayAttribute(
            string label, string traceTag, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder,
            AttributeFactory.FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            // Reads through the shared _selectorString with an empty grouping, like the other
            // signal-level helpers, while the selector builder and legend labels come from the
            // caller.
            return AttributeFactory.CreateFloatWaveformArrayAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                _selectorString,
                true,
                label,
                traceTag,
                string.Empty,
                stateChecker,
                selectorStringsBuilder,
                fetchWaveformArrayDelegate,
                unitsChecker,
                plotLegendLabels);
        }

        /// <summary>
        /// Point waveform array reader for the two EVM point traces. The caller chooses only the
        /// label, tag, state checker and fetch delegate.
        /// </summary>
        private static IDriverAttribute CreatePointWaveformArrayAttribute(
            string label, string traceTag, IStateChecker stateChecker, AttributeFactory.FetchPointArrayDelegate fetchPointWaveformArrayDelegate)
        {
            // The selector builder, Units.None and EVMUnitsChecker are fixed here, so both EVM
            // point traces always follow the EVM unit attribute.
            return AttributeFactory.CreatePointWaveformArrayAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                _selectorString,
                true,
                label,
                traceTag,
                string.Empty,
                stateChecker,
                new SingleElementSelectorStringsBuilder(_selectorString),
                Units.None,
                fetchPointWaveformArrayDelegate,
                EVMUnitsChecker());
        }

        /// <summary>
        /// Takes the selector and grouping as parameters so that one helper serves both the
        /// signal-level constellation (_selectorString, empty grouping) and each user's
        /// constellation (per-user selector, UserFolder).
        /// </summary>
        private static IDriverAttribute CreateDataAndPilotConstellationTraceAttribute(
            IDictionary<string, int> selectorString, string label, string traceTag, string grouping,
            IStateChecker stateChecker, AttributeFactory.FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate)
        {
            // The legend labels are Data then Pilot, and units are fixed to Units.None. The
            // selector builder wraps the same selector dictionary that the attribute itself
            // receives.
            return AttributeFactory.CreateComplexSingleArrayAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                selectorString,
                true,
                label,
                traceTag,
                grouping,
                stateChecker,
                new SingleElementSelectorStringsBuilder(selectorString),
                fetchComplexTraceArrayDelegate,
                new DefaultMetricUnitsChecker(Units.None),
                    new string[] { Strings.DataLabel, Strings.PilotLabel });
        }

        /// <summary>
        /// Every repeated trace in this class is per user, so this method only forwards to
        /// CreateUserRepeatedAttributesCollection with the caller's per-instance delegate.
        /// </summary>
        private static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateUserRepeatedAttributesCollection(createInstanceDelegate);
        }

        /// <summary>
        /// Combines three parts: the Number of Users index attribute, a User Index enum attribute,
        /// and the caller's delegate, which has the (parent, index) signature shared by the
        /// per-user builders below.
        /// </summary>
        private static IRepeatedAttributesCollection CreateUserRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createUserInstance)
        {
           // Index attribute that drives how many per-user instances the repeated collection
           // holds. It reads the Number of Users result at signal 0 and result 0. Its default is 1
           // and its range is 1 to int.MaxValue, so the collection always holds at least one user
           // instance. It only shows for multi-user packets of the listed standards.
           IRFmxAttribute indexAttribute =
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.Read,
                    UpdateBehavior.IgnoreWhenCommitted,
                    AttributeIDs.OFDMModAcc_Results_PPDUInfo_NumberofUsers,
                    new Dictionary<string, int>() { { SignalSpecifier, 0 },  { ResultSpecifier, 0 } },
                    true,
                    true,
                    "Number of Users",
                    AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofUsers.ToString(),
                    UserFolder,
                    MeasurementTraceStateCheckerForAcMuAndAxMu(),
                    1,
                    new DefaultMetricUnitsChecker(Units.None),
                    new Range(1, int.MaxValue),
                    true);

            // Unlike the read-only index attribute, User Index is ReadWrite with
            // UpdateBehavior.KeepExistingSchema. Its value map lists only 0 → "0", with default 0.
            // Both attributes build their own signal 0, result 0 selector dictionaries rather than
            // sharing _selectorString.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                indexAttribute,
                AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.KeepExistingSchema,
                    0,
                    new Dictionary<string, int>() { { SignalSpecifier, 0 }, { ResultSpecifier, 0 } },
                    false,
                    false,
                    "User Index",
                    AttributeTag.OFDMModAcc_Results_UserIndex.ToString(),
                    UserFolder,
                    MeasurementTraceStateCheckerForAcMuAndAxMu(),
                    new Dictionary<long, string>() { { 0, "0" } },
                    0,
                    isReadWhileRunning: true,
                    isReadOnly: false),
                createUserInstance);
        }

        /// <summary>
        /// Called with the parent collection and a user index, for example index 2 for the third
        /// user.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserConstellationTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            // AttributeUtility.AppendSelectorString combines the parent's index attribute with
            // UserSpecifier and this index. The result is the selector for both the read and its
            // selector builder.
            IDictionary<string, int> userSelectorString = AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index);
            // Reuses the signal-level constellation helper but passes the per-user selector, the
            // UserFolder grouping and the user-stream state checker, so per-user constellations
            // are shown under a different visibility rule.
            IDriverAttribute constellationAttribute = CreateDataAndPilotConstellationTraceAttribute(
                userSelectorString,
                Strings.UserConstellationTraceLabel,
                AttributeTag.OFDMModAcc_Trace_UserConstellationTrace.ToString(),
                UserFolder,
                 MeasurementTraceStateCheckerForUserStreamTrace(),
                new AttributeFactory.FetchComplexTraceArrayDelegate(StaticModeOperations.FetchOFDMModAccUserConstellationTrace));

            // Each user's group contains exactly one attribute, the constellation.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                            new List<IDriverAttribute>() { constellationAttribute });
        }

        /// <summary>
        /// Per-user data-only stream EVM per symbol. It builds the same one-attribute group as the
        /// other stream EVM builders, which differ only in label, tag and fetch delegate.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamDataRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(
                AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
            Strings.UserStreamDataRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAcc_Trace_UserStreamDataRmsEvmPerSymbolMeanTrace.ToString(), UserFolder,
                MeasurementTraceStateCheckerForUserStreamTrace(), new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace), EVMUnitsChecker()));
        }

        /// <summary>
        /// Per-user pilot-only stream EVM per symbol, built with the same pattern.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamPilotRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(
                AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamPilotRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAcc_Trace_UserStreamPilotRmsEvmPerSymbolMeanTrace.ToString(), UserFolder,
                    MeasurementTraceStateCheckerForUserStreamTrace(), new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace), EVMUnitsChecker()));
        }

        /// <summary>
        /// Per-user stream EVM per subcarrier, built with the same pattern.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamRmsEvmPerSubcarrierMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(
                AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamRmsEvmPerSubcarrierMeanTraceLabel, AttributeTag.OFDMModAcc_Trace_UserStreamRmsEvmPerSubcarrierMeanTrace.ToString(),
                UserFolder,
                    MeasurementTraceStateCheckerForUserStreamTrace(), new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace), EVMUnitsChecker()));
        }

        /// <summary>
        /// Per-user stream EVM per symbol over all subcarriers, built with the same pattern.
        /// </summary>
        private static IRepeatedAttributeGroup CreateUserStreamRmsEvmPerSymbolMeanTraceUserInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreateWaveformTraceAttributes(
                AttributeUtility.AppendSelectorString(parent.IndexAttribute, UserSpecifier, index),
                Strings.UserStreamRmsEvmPerSymbolMeanTraceLabel, AttributeTag.OFDMModAcc_Trace_UserStreamRmsEvmPerSymbolMeanTrace.ToString(), UserFolder,
                    MeasurementTraceStateCheckerForUserStreamTrace(), new AttributeFactory.FetchAnalogWaveformDelegate(StaticModeOperations.FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace), EVMUnitsChecker()));
        }

        /// <summary>
        /// Returns a new list holding exactly one float waveform attribute. The selector and
        /// grouping come from the caller, which lets the per-user builders set their own selector
        /// and UserFolder. Every shown caller passes EVMUnitsChecker(), so the null default is not
        /// used here.
        /// </summary>
        private static List<IDriverAttribute> CreateWaveformTraceAttributes(IDictionary<string, int> selectorString,
            string label, string traceTag, string grouping, IStateChecker stateChecker,
            AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker = null)
        {
            List<IDriverAttribute> driverAttributes = new List<IDriverAttribute>();

            // Uses the same Units.Second and double.NaN arguments as
            // CreateAnalogWaveformAttribute, so signal-level and per-user waveform traces are
            // configured the same apart from selector and grouping.
            var analogWaveformAttribute = AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                selectorString,
                true,
                label,
                traceTag,
                grouping,
                stateChecker,
                fetchAnalogWaveformDelegate,
                unitsChecker,
                Units.Second,
                double.NaN);
            driverAttributes.Add(analogWaveformAttribute);

            return driverAttributes;
        }

        /// <summary>
        /// Built from the EVM unit attribute's tag rather than a fixed unit, unlike the
        /// DefaultMetricUnitsChecker helpers below. A new instance is returned on each call.
        /// </summary>
        private static EVMUnitsChecker EVMUnitsChecker()
        {
            return new EVMUnitsChecker(AttributeTag.OFDMModAcc_EVMUnit.ToString());
        }

        /// <summary>
        /// Fixed-unit checker for dB traces: flatness, pilot error magnitude, channel magnitude, IQ
        /// gain imbalance and unused tone error.
        /// </summary>
        private static DefaultMetricUnitsChecker DbUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Db);
        }

        /// <summary>
        /// Fixed-unit checker for Hertz, used only by the preamble frequency error trace.
        /// </summary>
        private static DefaultMetricUnitsChecker FrequencyUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Hertz);
        }

        /// <summary>
        /// Fixed-unit checker for radians, used by the pilot error phase, channel phase and IQ
        /// quadrature error traces.
        /// </summary>
        private static DefaultMetricUnitsChecker PhaseUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Radian);
        }

        /// <summary>
        /// Fixed-unit checker for seconds, used only by the group delay trace.
        /// </summary>
        private static DefaultMetricUnitsChecker SecondsUnitsChecker()
        {
            return new DefaultMetricUnitsChecker(Units.Second);
        }

        /// <summary>
        /// Base visibility rule built from the measurement-enabled and all-traces-enabled tags.
        /// Every composite checker in this class includes a call to this method, and each call
        /// returns a new instance.
        /// </summary>
        private static IStateChecker MeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
        }

        /// <summary>
        /// Pairs the base rule with a standard-based checker that lists only 802.11ax and 802.11be.
        /// It is used only by the unused tone error trace.
        /// </summary>
        private static IStateChecker MeasurementTraceStateCheckerForAxAndBe()
        {
            return new VisibilityStateChecker(new List<IStateChecker> { MeasurementTraceStateChecker(), new StandardBasedVisibilityStateChecker(new List<StandardEnum> { StandardEnum.WLAN80211ax, StandardEnum.WLAN80211be }) });
        }

        /// <summary>
        /// Three checkers in order: the base rule, a standard check listing 802.11ac and 802.11ax,
        /// and a PPDU-type check that reads the PPDU Type result tag and lists only MU. It guards
        /// both attributes of the per-user collection.
        /// </summary>
        private static IStateChecker MeasurementTraceStateCheckerForAcMuAndAxMu()
        {
            List<IStateChecker> stateCheckerList = new List<IStateChecker>();
            stateCheckerList.Add(MeasurementTraceStateChecker());
            stateCheckerList.Add(new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.WLAN80211ac, StandardEnum.WLAN80211ax }));
            stateCheckerList.Add(new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() { PPDUTypeEnum.MU }));
            return new VisibilityStateChecker(stateCheckerList);
        }

        /// <summary>
        /// Outer checker holding the base rule and an inner VisibilityStateChecker. The inner
        /// checker holds the ac/ax multi-user checker and a standard check for 802.11be alone. The
        /// base rule appears both at the outer level and inside the multi-user checker. Every
        /// per-user trace attribute is built with this checker.
        /// </summary>
        private static IStateChecker MeasurementTraceStateCheckerForUserStreamTrace()
        {
            return new VisibilityStateChecker(new List<IStateChecker>() { MeasurementTraceStateChecker(),
            new VisibilityStateChecker(new List<IStateChecker>
            { MeasurementTraceStateCheckerForAcMuAndAxMu() ,
            new StandardBasedVisibilityStateChecker(new List<StandardEnum>() { StandardEnum.WLAN80211be }) })});
        }

        #endregion

        #region Internal Helper Methods

        /// <summary>
        /// The only single point-waveform attribute in this class. It reads through _selectorString
        /// with the base state checker and uses a Hertz x axis. Its units checker is given both
        /// LogarithmicRatio and Hertz, while the other checkers get a single unit.
        /// </summary>
        private static IDriverAttribute CreatePhaseNoisePSDMeanPointWaveformAttribute()
        {
            return AttributeFactory.CreatePointWaveformAttribute(
                AttributeAccess.Read,
                UpdateBehavior.IgnoreWhenCommitted,
                0,
                _selectorString,
                true,
                Strings.PhaseNoisePSDMeanLabel,
                AttributeTag.OFDMModAcc_Trace_PhaseNoisePSDMeanTrace.ToString(),
                string.Empty,
                MeasurementTraceStateChecker(),
                new AttributeFactory.FetchPointTraceDelegate(StaticModeOperations.FetchOFDMModAccPhaseNoisePSDMeanTrace),
                Units.Hertz,
                new DefaultMetricUnitsChecker(Units.LogarithmicRatio, Units.Hertz));
        }
        #endregion

        #region Internal Constants

        /// <summary>
        /// Tag of the all-traces-enabled mode attribute. Both the base state checker and the
        /// availability list use it, so the two stay tied to the same attribute.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.OFDMModAcc_AllTracesEnabled.ToString();
        /// <summary>
        /// Tag of the measurement-enabled mode attribute. It is used alongside the trace-enabled
        /// tag in the same two places.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OFDMModAcc_MeasurementEnabled.ToString();
        /// <summary>
        /// Signal 0, result 0 selector. The same dictionary instance is passed to every
        /// signal-level attribute and selector builder, and this class never modifies it after
        /// initialization.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString = new Dictionary<string, int>(){{ SignalSpecifier, 0 },  { ResultSpecifier, 0 } };
        #endregion
    }
}
