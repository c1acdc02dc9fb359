/*
 * Describes the custom gate settings of the DSSS modulation accuracy power measurement as one
 * repeated collection made of a count attribute, an index attribute and a factory method that
 * builds one gate's settings. CreateRepeatedAttributesCollections wires CreateGateInstance in as
 * that factory. Each call to it passes an index, which CreateGateAttributes writes into the
 * selector map beside "WLANSignal". As a result, each gate's start and stop times are addressed
 * separately while sharing IDs 10498069 and 10498070.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.WlanMX;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        private const string GateMeasurementFolder = "DSSSModAcc Gate Configurations";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            DefaultStateChecker defaultStateChecker = new DefaultStateChecker();

            var attributeCollections = new List<IRepeatedAttributesCollection>();

            // Number of Custom Gates is coercible, limited by Range(0, 100), and defaults to 0.
            // The Gate Index entry uses ID 0 and UpdateBehavior.MeasurementResult, and its map
            // holds only code 0, labelled "0".
            attributeCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.UserProperty,
                    10498068,
                    new Dictionary<string, int>() { { "WLANSignal", 0 } },
                    true,
                    false,
                    "Number of Custom Gates",
                    AttributeTag.DSSSModAcc_Power_NumberofCustomGates.ToString(),
                    GateMeasurementFolder,
                    defaultStateChecker,
                    0L,
                    new DefaultMetricUnitsChecker(Units.Unitless),
                    new Range(0L, 100L),
                    true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.MeasurementResult,
                    0,
                    new Dictionary<string, int>() { { "WLANSignal", 0 } },
                    false,
                    false,
                    "Gate Index",
                    AttributeTag.DSSSModAcc_Power_GateIndex.ToString(),
                    GateMeasurementFolder,
                    defaultStateChecker,
                    new Dictionary<long, string>() { { 0L, "0" } },
                    0L,
                    true,
                    false),
                CreateGateInstance));

            return attributeCollections;
        }

        public static IRepeatedAttributeGroup CreateGateInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            List<IDriverAttribute> rootSettings = CreateGateAttributes(index);
            // Gates hold no nested collections, so an empty list with zero capacity is passed.
            List<IRepeatedAttributesCollection> subRepeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(rootSettings, subRepeatedAttributeCollections);
        }

        /// <summary>
        /// Builds a new checker and a new list for each gate, so no instance is shared between
        /// gates.
        /// </summary>
        private static List<IDriverAttribute> CreateGateAttributes(int index)
        {
            DefaultStateChecker defaultStateChecker = new DefaultStateChecker();

            var attributes = new List<IDriverAttribute>();

            // The "DSSSModAccGate" key carries the gate index. The start time accepts any value
            // from negative to positive infinity and defaults to 0 s.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498069,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "DSSSModAccGate", index } },
                true,
                false,
                "Gate Start Time",
                AttributeTag.DSSSModAcc_Power_CustomGateStartTime.ToString(),
                GateMeasurementFolder,
                defaultStateChecker,
                0.0,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Seconds),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // The stop time has the same unbounded range and defaults to 0.00001 s, ten
            // microseconds, so a new gate's defaults span 0 to 10 µs.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.UserProperty,
                10498070,
                new Dictionary<string, int>() { { "WLANSignal", 0 }, { "DSSSModAccGate", index } },
                true,
                false,
                "Gate Stop Time",
                AttributeTag.DSSSModAcc_Power_CustomGateStopTime.ToString(),
                GateMeasurementFolder,
                defaultStateChecker,
                0.00001,
                new DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Seconds),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            return attributes;
        }
    }
}
