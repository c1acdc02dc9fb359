/*
 * Defines the SEM offset table as a repeated collection whose size is set by the Number of Offsets
 * attribute. Its entries are built by CreateOffsetInstance, which is passed to the factory as a
 * delegate. Each instance holds five attributes: start and stop frequency, sideband, and relative
 * limit start and stop. Their selector strings are built from the parent's index attribute with
 * "SEMOffset" and the instance index appended, so the same numeric identifiers can address each
 * offset on its own. The count and all five per-offset settings use SEMMaskTypeStateChecker, while
 * the index attribute is monitor-mode read-only and coerced.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

    internal static class MeasurementRepeatedAttributesCollections
    {
        private const string OffsetFolder = "Offset";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // Number of Offsets is a coercible integer with a default of 1 and Range(0,
            // int.MaxValue), so zero offsets is allowed. Its selector holds both WLANSignal 0 and
            // WLANSegment 0, unlike the single-key selectors of the top-level attributes.
            var numberOfOffsets = CreateIntegerCoercibleAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506246,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANSegment", 0 },
                },
                true,
                false,
                "Number of Offsets",
                AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new Range(0, int.MaxValue),
                true);

            // The count attribute, the index attribute and the instance factory are combined here.
            // The index attribute passes 0 as its identifier, is excluded through its first
            // boolean flag where the others pass true, and its value map holds the single entry 0
            // to "0", which is also its default.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfOffsets,
                CreateEnumAttribute<long>(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.CoerceValues,
                    0,
                    new Dictionary<string, int>()
                    {
                        { "WLANSignal", 0 },
                        { "WLANSegment", 0 },
                    },
                    false,
                    false,
                    "Offset Index",
                    AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                    OffsetFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string>()
                    {
                        { 0, "0" }
                    },
                    0,
                    true,
                    false),
                CreateOffsetInstance));

            return collections;
        }

        /// <summary>
        /// Builds one offset group from the owning collection and an index. The attributes are
        /// keyed to that index through the parent's index attribute, and the group gets an empty
        /// list of child collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateOffsetAttributes(parent.IndexAttribute, index);
            // Offsets have no nested collections, so the list is empty and given a capacity
            // of 0.
            var children = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Each call builds a new list. It also recomputes the selector for every attribute from
        /// the same parent index attribute and index, so all five settings of one offset share that
        /// selector.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            var attributes = new List<IDriverAttribute>();

            // Start frequency defaults to 9e6 Hz, which is 9 MHz. Its range is unbounded in both
            // directions, so negative frequencies are accepted.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506247,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                true,
                false,
                "Start Frequency",
                AttributeTag.SEM_Offset_StartFrequency.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                9e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Stop frequency defaults to 1.1e7 Hz, which is 11 MHz and 2 MHz above the start
            // default. It has the same unbounded range.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506248,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                true,
                false,
                "Stop Frequency",
                AttributeTag.SEM_Offset_StopFrequency.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                1.1e7,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Sideband maps 0L to Neg, 1L to Pos and 2L to Both, and defaults to 2L, Both.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506249,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                true,
                false,
                "Sideband",
                AttributeTag.SEM_Offset_Sideband.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                new Dictionary<long, string>()
                {
                    { 0L, "Neg" },
                    { 1L, "Pos" },
                    { 2L, "Both" }
                },
                2L,
                true,
                false));

            // Relative limits are checked in DecibelRelativeFullScale units and shown with
            // LogUnitsFormatter. The start limit defaults to 0 and has no bounds.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506250,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                true,
                false,
                "Relative Limit Start",
                AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                0,
                new DefaultMetricUnitsChecker(Units.DecibelRelativeFullScale),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            // The stop limit defaults to -20, so with default values the stop limit sits 20 below
            // the start limit of 0.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccessBehavior.ReadWrite,
                UpdateBehavior.CommitRequired,
                10506251,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                true,
                false,
                "Relative Limit Stop",
                AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
                OffsetFolder,
                new SEMMaskTypeStateChecker(),
                -20,
                new DefaultMetricUnitsChecker(Units.DecibelRelativeFullScale),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new LogUnitsFormatter(),
                true));

            return attributes;
        }
    }
}
