/*
 * Builds one repeated collection for the DSSS ModAcc gate results. A read-only count attribute
 * sets how many groups exist, an enum index attribute selects one, and CreateGateResultsInstance
 * is passed in as the factory that makes each group. Each group holds two power results whose
 * selector adds the gate index to signal 0 and result 0, so group i reads gate i. Visibility
 * depends on two enabled settings through state checkers.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Range = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Builds the per-gate power results of the DSSS ModAcc measurement, one group for each
    /// custom power gate.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        private static readonly string _measurementEnabledTag = AttributeTag.DSSSModAcc_MeasurementEnabled.ToString();

        /// <summary>
        /// Folder shared by the count, the index and the gate results.
        /// </summary>
        private const string GateMeasurementFolder = "Custom Gate";

        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // One checker serves both the count and the index attribute. The count is kept within
            // 0 to 100.
            var measurementResultState = new MeasurementResultStateChecker(_measurementEnabledTag);
            var resultsCollections = new List<IRepeatedAttributesCollection>();

            // The count shares its identifier and selector with the Number of Custom Gates
            // setting, so reading it back gives as many gate groups as gates were configured.
            resultsCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly,
                    (UpdateBehavior.StopFetchResult | UpdateBehavior.StopCommitCancelWrite),
                    10498068,
                    new Dictionary<string, int>() { { "WLANSignal", 0 } },
                    true,
                    true,
                    "Power Number of Custom Gates",
                    AttributeTag.DSSSModAcc_Result_Power_NumberofCustomGates.ToString(),
                    GateMeasurementFolder,
                    measurementResultState,
                    0L,
                    new DefaultMetricUnitsChecker(Units.Unitless),
                    new Range(0L, 100L),
                    true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    (UpdateBehavior.Required),
                    0,
                    new Dictionary<string, int>() { { "WLANSignal", 0 } },
                    false,
                    true,
                    "Gate Index",
                    AttributeTag.DSSSModAcc_Result_Power_GateIndex.ToString(),
                    GateMeasurementFolder,
                    measurementResultState,
                    new Dictionary<long, string>() { { 0L, "0" } },
                    0L,
                    true,
                    false),
                CreateGateResultsInstance));

            return resultsCollections;
        }

        /// <summary>
        /// The collection calls this once per gate, with index running from zero.
        /// </summary>
        public static IRepeatedAttributeGroup CreateGateResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Every group gets a fresh list of two results and an empty child list, since gates
            // have no nested collections. Index 2 gives attributes under DSSSModAccGate 2.
            List<IDriverAttribute> attributes = CreateGateResults(index);
            var children = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// New checkers are made for each gate, so no two gates share state-checker objects.
        /// </summary>
        private static List<IDriverAttribute> CreateGateResults(int index)
        {
            // Gate results need both the measurement and its power measurement enabled.
            var gateVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new AutoAttributeBasedVisibilityStateChecker(AttributeTag.DSSSModAcc_Power_MeasurementEnabled.ToString(), true)
            }));

            var results = new List<IDriverAttribute>();

            // Average power of this gate in dBm; it stays NaN until read.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                10498079,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "DSSSModAccGate", index } },
                true,
                true,
                "Average Power Mean",
                AttributeTag.DSSSModAcc_Results_Power_CustomGateAveragePowerMean.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // Peak power of the same gate, in dBm, sharing the gate's visibility checker with the
            // average power.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                10498080,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "DSSSModAccGate", index } },
                true,
                true,
                "Peak Power Maximum",
                AttributeTag.DSSSModAcc_Results_Power_CustomGatePeakPowerMax.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            return results;
        }
    }
}
