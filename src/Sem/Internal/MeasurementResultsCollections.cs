/*
 * Declares the per-offset SEM results as read-only driver attributes arranged as one repeated
 * collection. CreateResultsCollections pairs an integer count attribute with an offset-index
 * attribute and hands the collection factory CreateOffsetResultsInstance as the builder for each
 * entry. That builder calls CreateOffsetResults, which returns 24 result attributes whose
 * selectors differ from those of other offsets only in the "SEMOffsetResult" value, and wraps them
 * in a group. Every attribute built here shares two pieces of static state: the folder name and
 * the cached measurement-enabled tag string.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Holds no per-instance state. The two static fields are the only values shared across calls,
    /// and every attribute built here reads both of them.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Every attribute in this class uses this folder name, including the count and the index.
        /// Editing it moves all of them together, because no attribute carries its own folder
        /// string.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";

        /// <summary>
        /// Evaluated once, when the type is first used, from the enum member's name. Each
        /// MeasurementResultStateChecker built below receives this same string, so the count, the
        /// index and all 24 per-offset results are gated on one and the same enabled attribute.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Each call builds a new list, and new count and index attributes, from scratch. Two calls
        /// therefore return independent objects that share nothing except the static folder name
        /// and tag string.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // Typed as a concrete list so that collections can be added one by one. It is exposed
            // only as IEnumerable, so callers get no add or remove access through the return type.
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>();

            // The number of offsets and the offset index are part of the repeated collection, not of the attribute group.
            IRFmxAttribute numberOfOffsets = AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506246,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANSegment", 0 } },
                    true,
                    true,
                    "Number of Offsets",
                    AttributeTag.SEM_Results_Offset_NumberofOffsets.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    1,
                    new DefaultMetricUnitsChecker(Units.Unknown),
                    new Range(0, int.MaxValue),
                    true);

            // Unlike the count and every per-offset result, this attribute refreshes on collection
            // change rather than after a measurement. Its identifier is 0 and its label map holds
            // a single entry, 0 mapped to "0". Its selector uses the same two keys as the count,
            // not the five-key selector of the results.
            IDriverAttribute indexOfOffset = AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.OnCollectionChange,
                    0,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANSegment", 0 } },
                    false,
                    true,
                    "Offset Index",
                    AttributeTag.SEM_Results_Offset_OffsetIndex.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>() { { 0, "0" } },
                    0,
                    true,
                    false);

            // CreateOffsetResultsInstance is passed as a method group. Its (parent, index)
            // signature must therefore stay compatible with the delegate that
            // CreateRepeatedAttributesCollection expects, or this line stops compiling. The count
            // and the index go in as the collection's own attributes, not as members of any group.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfOffsets, indexOfOffset, CreateOffsetResultsInstance));

            // The returned sequence holds exactly one collection: the offset collection built just
            // above.
            return collections;
        }

        /// <summary>
        /// Builds the group for one offset position. It asks CreateOffsetResults for that index's
        /// attributes and wraps them with an empty child list. For example, index 2 yields a group
        /// of 24 attributes whose selectors all carry "SEMOffsetResult" = 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // A fresh list of fresh attribute objects is created on every call. Groups for
            // different indices, or repeated calls for the same index, never share attribute
            // instances.
            List<IDriverAttribute> results = CreateOffsetResults(index);
            // The group is created with an empty list of nested collections, so no further
            // repeated collection is nested under an offset.
            List<IRepeatedAttributesCollection> children = new List<IRepeatedAttributesCollection>();
            // The results are handed over in the order CreateOffsetResults added them: the twelve
            // lower-side entries first, then the twelve upper-side entries.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(results, children);
        }

        #region AttributeCreation

        /// <summary>
        /// Builds the fixed set of per-offset results, twelve for the lower side followed by twelve
        /// for the upper side, each drawn from the same selector with only the offset index
        /// varying. Each result is read-only, refreshed after a measurement, and gated on the SEM
        /// measurement-enabled state.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // Filled strictly in order, with no conditions. It ends with 24 entries whatever the
            // index is, including 0 or a negative value, because index is only copied into each
            // selector.
            List<IDriverAttribute> repeatedResults = new List<IDriverAttribute>();

            // The label map gives raw value 0 the label "Fail" and 1 the label "Pass", and 0 is
            // passed just after the map. The upper-side status further down is built the same way,
            // with only its identifier, name and tag changed.
            repeatedResults.Add(AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506273,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Measurement Status",
                    AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>() { { 0, "Fail" }, { 1, "Pass" } },
                    0,
                    true,
                    false));

            // Its identifier, 10506293, is out of sequence with its neighbours: the status is
            // 10506273 and the integrated power is 10506274. If the list is reordered, each
            // identifier must stay with its own label and tag. The default is NaN, and the
            // infinite range checker places no bound on the value.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506293,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Start Frequency",
                    AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Built identically to the start frequency, apart from identifier 10506294, its name
            // and its tag. Both use Hertz units and FrequencyFormatter.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506294,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Stop Frequency",
                    AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Absolute power results here use WattsPerHertz units with LogUnitsFormatter, while
            // their relative counterparts use Decibels with the same formatter. Within a pair,
            // that unit is the only argument that differs besides the identifier, name and tag.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506274,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Absolute Integrated Power",
                    AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // This is the relative partner of the entry above: Decibels instead of WattsPerHertz,
            // with identifier 10506275 directly after the absolute entry's 10506274.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506275,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Relative Integrated Power",
                    AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // The peak pair follows the same absolute-then-relative pattern as the integrated
            // pair. This absolute entry is WattsPerHertz with LogUnitsFormatter.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506276,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Absolute Peak Power",
                    AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // The relative peak power uses Decibels. From here through the end of the lower block,
            // identifiers rise by one per entry, reaching 10506282.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506277,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Relative Peak Power",
                    AttributeTag.SEM_Results_LowerOffset_RelativePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // This is a frequency result, so it takes Hertz with FrequencyFormatter, like the
            // start and stop frequencies, rather than a power unit with LogUnitsFormatter.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506278,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Peak Frequency",
                    AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // The margin itself is expressed in Decibels with LogUnitsFormatter. The two margin
            // power entries that follow repeat the absolute (WattsPerHertz) and relative
            // (Decibels) split used for the integrated and peak powers.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506279,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Margin",
                    AttributeTag.SEM_Results_LowerOffset_Margin.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // This is the absolute member of the margin power pair: WattsPerHertz, identifier
            // 10506280.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506280,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Margin Absolute Power",
                    AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // This is the relative member of the margin power pair: Decibels, identifier 10506281.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506281,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Margin Relative Power",
                    AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Last lower-side entry, identifier 10506282. It uses Hertz with FrequencyFormatter,
            // like the other frequency results.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506282,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Lower Offset Margin Frequency",
                    AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // The upper block starts here and mirrors the lower block entry for entry. Its
            // identifiers are the lower ones plus 10 for ten of the entries: status 10506273
            // becomes 10506283, and margin frequency 10506282 becomes 10506292. The start and stop
            // frequencies go up by only 2 (10506293 to 10506295, 10506294 to 10506296). The
            // Fail/Pass map matches the lower status.
            repeatedResults.Add(AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506283,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Measurement Status",
                    AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string>() { { 0, "Fail" }, { 1, "Pass" } },
                    0,
                    true,
                    false));

            // Upper start frequency, identifier 10506295: two above the lower start frequency's
            // 10506293, not ten. It uses the same Hertz units, NaN default and unbounded range.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506295,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Start Frequency",
                    AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Upper stop frequency, identifier 10506296, paired with the lower stop frequency's
            // 10506294. Otherwise it matches the upper start frequency.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506296,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Stop Frequency",
                    AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Mirrors the lower absolute integrated power, 10506274 plus 10 giving 10506284, with
            // WattsPerHertz units and LogUnitsFormatter.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506284,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Absolute Integrated Power",
                    AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower relative integrated power, 10506275 plus 10 giving 10506285, in
            // Decibels.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506285,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Relative Integrated Power",
                    AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower absolute peak power, 10506276 plus 10 giving 10506286, in
            // WattsPerHertz.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506286,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Absolute Peak Power",
                    AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower relative peak power, 10506277 plus 10 giving 10506287, in
            // Decibels.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506287,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Relative Peak Power",
                    AttributeTag.SEM_Results_UpperOffset_RelativePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower peak frequency, 10506278 plus 10 giving 10506288, in Hertz with
            // FrequencyFormatter.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506288,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Peak Frequency",
                    AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Mirrors the lower margin, 10506279 plus 10 giving 10506289, in Decibels.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506289,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Margin",
                    AttributeTag.SEM_Results_UpperOffset_Margin.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower margin absolute power, 10506280 plus 10 giving 10506290, in
            // WattsPerHertz.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506290,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Margin Absolute Power",
                    AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.WattsPerHertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the lower margin relative power, 10506281 plus 10 giving 10506291, in
            // Decibels.
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506291,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Margin Relative Power",
                    AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibels),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Final entry, mirroring the lower margin frequency: 10506282 plus 10 giving 10506292,
            // in Hertz. Like every per-offset result, it is read-only, refreshed after measurement
            // and carries the caller's index in "SEMOffsetResult".
            repeatedResults.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.AfterMeasurement,
                    10506292,
                    new Dictionary<string, int>() { { "WLANSignal", 0 }, { "WLANResult", 0 }, { "WLANSegmentResult", 0 }, { "WLANChainResult", 0 }, { "SEMOffsetResult", index } },
                    true,
                    true,
                    "Upper Offset Margin Frequency",
                    AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Returns the 24 attributes in insertion order. Nothing checks for duplicate
            // identifiers or tags, so keeping them distinct relies on the literals above.
            return repeatedResults;
        }

        #endregion
    }
}
