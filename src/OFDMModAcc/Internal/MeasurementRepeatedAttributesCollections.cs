/*
 * Defines the driver attributes for a repeatable list of custom OFDMModAcc power gates.
 * CreateRepeatedAttributesCollections builds one collection whose size follows an integer count
 * attribute and whose elements are made by CreateGateInstance. Each element gets a start-time
 * attribute and a stop-time attribute, bound to that gate through the "OFDMModAccGate" selector.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder label shared by the count, index, start and stop attributes, so they are grouped
        /// together.
        /// </summary>
        private const string GateMeasurementFolder = "OFDMModAcc Gate Configurations";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // Count attribute, ID 10502168, defaulting to 0 gates and limited to 0 through 100.
            // Changes affect the capability table and are committed.
            var numberOfCustomGates = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWriteOnReset, UpdateBehavior.ChangeAffectsCapabilityTable | UpdateBehavior.Commit, 10502168, new Dictionary<string, int> { { "WLANSignal", 0 } }, true, false, "Number of Custom Gates", AttributeTag.OFDMModAcc_Power_NumberofCustomGates.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Unitless), new Range(0, 100), true);
            // The gate index attribute is monitor-mode read-only and capability-invariant.
            // CreateGateInstance is passed as the factory the collection uses to create each gate
            // from its index.
            repeatedAttributesCollections.Add(InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCustomGates, AttributeFactory.CreateEnumAttribute<long>(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.CapabilityInvariant, 0, new Dictionary<string, int> { { "WLANSignal", 0 } }, false, false, "Gate Index", AttributeTag.OFDMModAcc_Power_GateIndex.ToString(), GateMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>{{0, "0"}}, 0, true, false), CreateGateInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Returns one gate group holding that gate's timing attributes; the parent collection is
        /// not used here.
        /// </summary>
        public static IRepeatedAttributeGroup CreateGateInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateGateAttributes(index);
            // Gates contain no nested repeated collections, so this list stays empty with zero
            // capacity.
            var collections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Both attributes carry the gate index in their selector, so gate 2 maps to {
        /// "OFDMModAccGate", 2 }.
        /// </summary>
        private static List<IDriverAttribute> CreateGateAttributes(int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Start time defaults to 0 s and has an unbounded range, so negative values are also
            // accepted.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteOnReset, UpdateBehavior.ChangeAffectsCapabilityTable | UpdateBehavior.Commit, 10502169, new Dictionary<string, int> { { "WLANSignal", 0 }, { "OFDMModAccGate", index } }, true, false, "Gate Start Time", AttributeTag.OFDMModAcc_Power_CustomGateStartTime.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            // Stop time defaults to 1e-05 s, so a new gate spans 0 to 10 µs.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteOnReset, UpdateBehavior.ChangeAffectsCapabilityTable | UpdateBehavior.Commit, 10502170, new Dictionary<string, int> { { "WLANSignal", 0 }, { "OFDMModAccGate", index } }, true, false, "Gate Stop Time", AttributeTag.OFDMModAcc_Power_CustomGateStopTime.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 1e-05, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));

            return attributes;
        }
    }
}
