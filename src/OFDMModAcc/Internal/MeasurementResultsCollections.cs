/*
 * Builds the metadata for the OFDM ModAcc result attributes that the instrument plugin exposes, as
 * two repeated collections: one of per-user results and one of per-custom-gate results.
 * CreateResultsCollections builds each collection from a count attribute, an index attribute and a
 * factory method. The factories CreateUserResultsInstance and CreateGateResultsInstance take a
 * parent collection and an index, and pass the index to CreateUserResults or CreateGateResults.
 * Those methods return read-only attributes whose scopes carry that index. Visibility comes from
 * state checkers that combine the measurement-enabled tag with standard, PPDU-type or power-enable
 * conditions.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Range = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Defines the set of results collections used by the OFDM ModAcc measurement.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// The tag string is computed once and reused by every MeasurementResultStateChecker built
        /// in this class. As a result, every count, index and result attribute depends on the same
        /// measurement-enabled attribute.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.OFDMModAcc_MeasurementEnabled.ToString();

        /// <summary>
        /// These folder names group the attributes: every gate attribute goes under
        /// GateMeasurementFolder and every user attribute under UserMeasurementFolder. Renaming a
        /// constant regroups all attributes that use it.
        /// </summary>
        private const string GateMeasurementFolder = "Custom Gate";
        private const string UserMeasurementFolder = "User Results";

        /// <summary>
        /// Builds the result metadata for the instrument plugin from the attribute definitions.
        /// </summary>
        /// <returns>
        /// An enumerable collection containing the result collections for the instrument plugin.
        /// </returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // This one checker is shared by both count attributes and the Gate Index attribute.
            // CreateGateResults and CreateUserResults each build their own checker from the same tag.
            var measurementResultState = new MeasurementResultStateChecker(_measurementEnabledTag);
            // The returned list holds exactly two collections, user results first and gate results
            // second, in the order of the two Add calls below.
            var resultsCollections = new List<IRepeatedAttributesCollection>();

            // Per-user collection. The count attribute is scoped to signal 0 and result 0,
            // defaults to 0 and is limited to the range 0 to int.MaxValue. The index attribute
            // starts with the single choice 0 and uses a DefaultStateChecker rather than the
            // measurement checker, unlike the Gate Index below. CreateUserResultsInstance is
            // passed as the factory for each per-user group.
            resultsCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.StopFetchResult | UpdateBehavior.StopCommitCancelWrite),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_NumberofUsers,
                new Dictionary<string, int>
                {
                    {AttributeScopes.WlanSignal, 0},
                    {AttributeScopes.WlanResult, 0}
                },
                true,
                true,
                "Number of Users",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofUsers.ToString(),
                UserMeasurementFolder,
                measurementResultState,
                0L,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new Range(0L, int.MaxValue),
                true),
            AttributeFactory.CreateEnumAttribute<long>(
                 AttributeAccess.ReadOnly,
                 (UpdateBehavior.Required),
                 0,
                 new Dictionary<string, int>
                 {
                    {AttributeScopes.WlanSignal, 0}
                 },
                 false,
                 true,
                 "User Index",
                 AttributeTag.OFDMModAcc_Results_UserIndex.ToString(),
                 UserMeasurementFolder,
                 new DefaultStateChecker(),
                 new Dictionary<long, string>() { { 0L, "0" } },
                 0L,
                 true,
                 false),
                 CreateUserResultsInstance));

            // Per-gate collection. Unlike the user count, the gate count is scoped only to signal
            // 0, with no result scope, and its range is capped at 0 to 100. Its Gate Index
            // attribute reuses the shared measurementResultState, so the count and the index
            // follow the same enable state.
            resultsCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.StopFetchResult | UpdateBehavior.StopCommitCancelWrite),
                AttributeIDs.OFDMModAcc_Result_Power_NumberofCustomGates,
                new Dictionary<string, int>
                {
                    {AttributeScopes.WlanSignal, 0}
                },
                true,
                true,
                "Power Number of Custom Gates",
                AttributeTag.OFDMModAcc_Result_Power_NumberofCustomGates.ToString(),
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
                new Dictionary<string, int>
                {
                    {AttributeScopes.WlanSignal, 0}
                },
                false,
                true,
                "Gate Index",
                AttributeTag.OFDMModAcc_Result_Power_GateIndex.ToString(),
                GateMeasurementFolder,
                 measurementResultState,
                new Dictionary<long, string>() { { 0L, "0" } },
                0L,
                true,
                false),
                CreateGateResultsInstance));

            // The concrete List is returned as an IEnumerable of the two collections built above.
            return resultsCollections;
        }

        /// <summary>
        /// Creates custom gate results and the instance of the child repeated attribute group.
        /// </summary>
        /// <param name="parent">
        /// The parent attributes collection that the instance belongs to.
        /// </param>
        /// <param name="index">
        /// The index of the instance to create.
        /// </param>
        /// <returns>
        /// The new repeated attribute group.
        /// </returns>
        public static IRepeatedAttributeGroup CreateGateResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The attribute list depends only on index, which becomes the OFDMModAccGate or
            // OFDMModAccGateResult scope value. The children list is empty, with capacity 0,
            // because a gate group has no nested repeated collections.
            List<IDriverAttribute> attributes = CreateGateResults(index);
            var children = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Creates user results and the instance of the child repeated attribute group.
        /// </summary>
        /// <param name="parent">
        /// The parent attributes collection that the instance belongs to.
        /// </param>
        /// <param name="index">
        /// The index of the instance to create.
        /// </param>
        /// <returns>
        /// The new repeated attribute group.
        /// </returns>
        public static IRepeatedAttributeGroup CreateUserResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Same pattern as the gate instance: index becomes the WlanUserResult scope value of
            // every user attribute, and the group gets an empty child list because user groups do
            // not nest further.
            List<IDriverAttribute> attributes = CreateUserResults(index);
            var children = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Builds a collection of attributes for Custom Gate results.
        /// </summary>
        /// <param name="index">
        /// The index of the repeated attribute instance that these attributes belong to.
        /// </param>
        /// <returns>
        /// A list of the attributes for Custom Gate results.
        /// </returns>
        private static List<IDriverAttribute> CreateGateResults(int index)
        {
            // Each call builds its own measurement checker. gateVisibility pairs it with an
            // automatic check on the power-measurement-enabled tag against true, so a gate
            // attribute's visibility depends on both the ModAcc and the power enable attributes.
            var measurementResultState = new MeasurementResultStateChecker(_measurementEnabledTag);
            var gateVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new AutoAttributeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Power_MeasurementEnabled.ToString(), true)
            }));

            // Four attributes are added in order: gate start time, gate stop time, average power
            // mean and peak power maximum. All four share gateVisibility.
            var results = new List<IDriverAttribute>();

            // The start and stop times are scoped by signal 0 plus the OFDMModAccGate index. The
            // two power results below also carry result 0 and use the OFDMModAccGateResult scope
            // instead. The default is NaN, the range checker accepts any double, and values are
            // shown with the seconds formatter.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_Power_CustomGateStartTime,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.OFDMModAccGate, index }
                },
                true,
                true,
                "Gate Start Time",
                AttributeTag.OFDMModAcc_Results_Power_CustomGateStartTime.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Second),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // Identical to the start time except for the ID, label and tag. The same
            // gateVisibility instance and the same OFDMModAccGate scope with this index are
            // reused.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_Power_CustomGateStopTime,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.OFDMModAccGate, index }
                },
                true,
                true,
                "Gate Stop Time",
                AttributeTag.OFDMModAcc_Results_Power_CustomGateStopTime.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Second),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // The power results use the three-level scope: signal 0, result 0 and the gate-result
            // index. They are reported in dBm through LogUnitsFormatter, with NaN as the default
            // before any value is read.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
               (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_Power_CustomGateAveragePowerMean,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.WlanResult, 0 },
                    { AttributeScopes.OFDMModAccGateResult, index }
                },
                true,
                true,
                "Average Power Mean",
                AttributeTag.OFDMModAcc_Results_Power_CustomGateAveragePowerMean.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // Scoping, units, default and formatting match the average power mean; only the ID,
            // label and tag differ.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_Power_CustomGatePeakPowerMax,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.WlanResult, 0 },
                    { AttributeScopes.OFDMModAccGateResult, index }
                },
                true,
                true,
                "Peak Power Maximum",
                AttributeTag.OFDMModAcc_Results_Power_CustomGatePeakPowerMax.ToString(),
                GateMeasurementFolder,
                gateVisibility,
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // The caller turns this list into one repeated attribute group for the given gate
            // index.
            return results;
        }

        /// <summary>
        /// Builds a collection of attributes for User results.
        /// </summary>
        /// <param name="index">
        /// The index of the repeated attribute instance that these attributes belong to.
        /// </param>
        /// <returns>
        /// A list of the attributes for User results.
        /// </returns>
        private static List<IDriverAttribute> CreateUserResults(int index)
        {
            // A fresh measurement checker is shared by the five visibility checkers below. Each
            // checker combines it with a different set of standard and PPDU-type conditions, and
            // each result attribute picks the one that matches the standards it applies to.
            var measurementResultState = new MeasurementResultStateChecker(_measurementEnabledTag);
            // Requires the standard to be 802.11ac, ax or be, and the PPDU type (read from the
            // PPDUType result tag) to be MU. Only the Number of Space Time Streams attribute uses
            // it.
            var userResultsVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>() {
                        StandardEnum.WLAN80211ac,
                        StandardEnum.WLAN80211ax,
                        StandardEnum.WLAN80211be,
                }),
                new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() {
                        PPDUTypeEnum.MU
                }, Visibility.Visible)
            }));

            // Narrower than the user checker: only 802.11ax passes the standard test. DCM Enabled
            // alone uses it.
            var dcmVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>() {
                        StandardEnum.WLAN80211ax,
                }),
                new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() {
                        PPDUTypeEnum.MU
                }, Visibility.Visible)
            }));

            // Allows 802.11ax and 802.11be with an MU PPDU type. Both RU Offset and RU Size use
            // this checker.
            var ruVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>() {
                        StandardEnum.WLAN80211ax,
                        StandardEnum.WLAN80211be,
                }),
                new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() {
                        PPDUTypeEnum.MU
                }, Visibility.Visible)
            }));

            // The widest standard list: 802.11n is added to ac, ax and be. The MU PPDU-type
            // condition still applies. Only FEC Coding Type uses it.
            var fecTypeVisibilityWithPPDUCheck = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new StandardBasedVisibilityStateChecker(new List<StandardEnum>() {
                        StandardEnum.WLAN80211n,
                        StandardEnum.WLAN80211ac,
                        StandardEnum.WLAN80211ax,
                        StandardEnum.WLAN80211be
                }),
                new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() {
                        PPDUTypeEnum.MU
                }, Visibility.Visible)
            }));

            // This checker has no standard condition, only the measurement and MU PPDU-type
            // checks. It is used by the three EVM results and by MCS Index.
            var muVisibility = new VisibilityStateChecker(new List<IStateChecker>
            (new IStateChecker[]
            {
                measurementResultState,
                new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType.ToString(), new List<PPDUTypeEnum>() {
                        PPDUTypeEnum.MU
                }, Visibility.Visible)
            }));

            // Attributes are added in this order: three EVM means, RU offset, RU size, MCS index,
            // FEC coding type, DCM enabled, and number of space-time streams.
            var results = new List<IDriverAttribute>();

            // Besides signal, result and the user index, the EVM results carry
            // OFDMModAccStreamResult fixed at 0, so each user group reports stream 0 only. The
            // units follow the EVM unit attribute through EVMUnitsChecker. The value is formatted
            // in scientific notation with 2 as the precision argument.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_UserStreamRMSEVMMean,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.WlanResult, 0 },
                    { AttributeScopes.WlanUserResult, index },
                    {AttributeScopes.OFDMModAccStreamResult, 0}
                },
                true,
                true,
                "RMS EVM Mean",
                AttributeTag.OFDMModAcc_Results_UserStreamRMSEVMMean.ToString(),
                UserMeasurementFolder,
                muVisibility,
                double.NaN,
                new EVMUnitsChecker(AttributeTag.OFDMModAcc_EVMUnit.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.ScientificNotation,
                true));

            // Same scoping, units checker, NaN default and formatting as RMS EVM Mean; only the
            // ID, label and tag select the data EVM.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_UserStreamDataRMSEVMMean,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.WlanResult, 0 },
                    { AttributeScopes.WlanUserResult, index },
                    {AttributeScopes.OFDMModAccStreamResult, 0}
                },
                true,
                true,
                "Data RMS EVM Mean",
                AttributeTag.OFDMModAcc_Results_UserStreamDataRMSEVMMean.ToString(),
                UserMeasurementFolder,
                muVisibility,
                double.NaN,
                new EVMUnitsChecker(AttributeTag.OFDMModAcc_EVMUnit.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.ScientificNotation,
                true));

            // Same pattern again, for the pilot EVM. All three EVM attributes share muVisibility,
            // so they have no standard condition.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_UserStreamPilotRMSEVMMean,
                new Dictionary<string, int>
                {
                    { AttributeScopes.WlanSignal, 0 },
                    { AttributeScopes.WlanResult, 0 },
                    { AttributeScopes.WlanUserResult, index },
                    {AttributeScopes.OFDMModAccStreamResult, 0}
                },
                true,
                true,
                "Pilot RMS EVM Mean",
                AttributeTag.OFDMModAcc_Results_UserStreamPilotRMSEVMMean.ToString(),
                UserMeasurementFolder,
                muVisibility,
                double.NaN,
                new EVMUnitsChecker(AttributeTag.OFDMModAcc_EVMUnit.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.ScientificNotation,
                true));

            // An integer with a default of 0 and a range checker covering all of int. Its label
            // covers both RU offset and MRU index under one attribute ID.
            results.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_RUOffset,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "RU Offset/MRU Index",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_RUOffset.ToString(),
                UserMeasurementFolder,
                ruVisibility,
                0L,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                true));

            // Each key is a tone count and each label is its breakdown. Combined sizes use the sum
            // as the key: 52+26 gives 78, 996+484+242 gives 1722, and 2x996+484 gives 2476. The
            // default is 26, the first entry.
            results.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_RUSize,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "RU Size",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_RUSize.ToString(),
                UserMeasurementFolder,
                ruVisibility,
                new Dictionary<long, string>
                {
                    {26L, "26"},
                    {52L, "52"},
                    {106L, "106"},
                    {242L, "242"},
                    {484L, "484"},
                    {996L, "996"},
                    {1992L, "2x996"},
                    {3984L, "4x996"},
                    {78L, "52+26" },
                    {132L, "106+26" },
                    {726L, "484+242" },
                    {1480L, "996+484" },
                    {1722L, "996+484+242" },
                    {2476L, "2x996+484" },
                    {2988L, "3x996" },
                    {3472L, "3x996+484" },
                },
                26L,
                true,
                false));

            // Uses muVisibility rather than the standard-restricted checkers, so it can appear for
            // any standard once the PPDU type is MU. The default is 0 and the range is all of int.
            results.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_MCSIndex,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "MCS Index",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_MCSIndex.ToString(),
                UserMeasurementFolder,
                muVisibility,
                0L,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                true));

            // Two choices, 0 for BCC and 1 for LDPC. The default is 1 (LDPC), not the first key.
            results.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_FECCodingType,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "FEC Coding Type",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_FECCodingType.ToString(),
                UserMeasurementFolder,
                fecTypeVisibilityWithPPDUCheck,
                new Dictionary<long, string>()
                {
                    {0L, "BCC" },
                    {1L, "LDPC" },
                },
                1L,
                true,
                false));

            // A boolean shown as an enum, with 0 for False and 1 for True and a default of 0.
            // dcmVisibility limits it to 802.11ax.
            results.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_DCMEnabled,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "DCM Enabled",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_DCMEnabled.ToString(),
                UserMeasurementFolder,
                dcmVisibility,
                new Dictionary<long, string>()
                {
                    {0L, "False" },
                    {1L, "True" },
                },
                0L,
                true,
                false));

            // The only attribute using userResultsVisibility. The default is 0 and the range
            // covers all of int.
            results.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                (UpdateBehavior.Conditional),
                AttributeIDs.OFDMModAcc_Results_PPDUInfo_NumberofSpaceTimeStreams,
                new Dictionary<string, int>
                {
                { AttributeScopes.WlanSignal, 0 },
                { AttributeScopes.WlanResult, 0 },
                { AttributeScopes.WlanUserResult, index }
                },
                true,
                true,
                "Number of Space Time Streams",
                AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofSpaceTimeStreams.ToString(),
                UserMeasurementFolder,
                userResultsVisibility,
                0L,
                new DefaultMetricUnitsChecker(Units.Unitless),
                new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                true));

            // CreateUserResultsInstance wraps this list in a repeated attribute group for the
            // given user index.
            return results;
        }
    }
}
