/*
 * Gives the results tables three named tag groups: status and carrier, lower offsets, and upper
 * offsets. A new dictionary and new string arrays are built from the AttributeTag arrays on every
 * call.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Sorts the SEM results into the status and carrier table and one table for each side of the
    /// carrier. The per-offset tags are looked up in every offset, so each table shows them for
    /// every offset.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Keys of the grouping dictionary. Each label names one table.
        /// </summary>
        private const string StatusAndCarrierLabel = "Status and Carrier";
        private const string LowerOffsetsLabel = "Lower Offsets";
        private const string UpperOffsetsLabel = "Upper Offsets";

        /// <summary>
        /// The same four tags, in the same order, as the results built in MeasurementResults.
        /// </summary>
        private static readonly AttributeTag[] _statusAndCarrierAttributeTags = new[]
        {
            AttributeTag.SEM_Results_MeasurementStatus,
            AttributeTag.SEM_Results_Carrier_AbsoluteIntegratedPower,
            AttributeTag.SEM_Results_Carrier_AbsolutePeakPower,
            AttributeTag.SEM_Results_Carrier_PeakFrequency,
        };

        /// <summary>
        /// In the order of the offset results in MeasurementResultsCollections.
        /// </summary>
        private static readonly AttributeTag[] _lowerOffsetAttributeTags = new[]
        {
            AttributeTag.SEM_Results_LowerOffset_MeasurementStatus,
            AttributeTag.SEM_Results_LowerOffset_StartFrequency,
            AttributeTag.SEM_Results_LowerOffset_StopFrequency,
            AttributeTag.SEM_Results_LowerOffset_AbsoluteIntegratedPower,
            AttributeTag.SEM_Results_LowerOffset_RelativeIntegratedPower,
            AttributeTag.SEM_Results_LowerOffset_AbsolutePeakPower,
            AttributeTag.SEM_Results_LowerOffset_RelativePeakPower,
            AttributeTag.SEM_Results_LowerOffset_PeakFrequency,
            AttributeTag.SEM_Results_LowerOffset_Margin,
            AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower,
            AttributeTag.SEM_Results_LowerOffset_MarginRelativePower,
            AttributeTag.SEM_Results_LowerOffset_MarginFrequency,
        };

        /// <summary>
        /// Holds twelve tags, matching the lower list position for position but with UpperOffset
        /// tags, so the two tables have the same rows.
        /// </summary>
        private static readonly AttributeTag[] _upperOffsetAttributeTags = new[]
        {
            AttributeTag.SEM_Results_UpperOffset_MeasurementStatus,
            AttributeTag.SEM_Results_UpperOffset_StartFrequency,
            AttributeTag.SEM_Results_UpperOffset_StopFrequency,
            AttributeTag.SEM_Results_UpperOffset_AbsoluteIntegratedPower,
            AttributeTag.SEM_Results_UpperOffset_RelativeIntegratedPower,
            AttributeTag.SEM_Results_UpperOffset_AbsolutePeakPower,
            AttributeTag.SEM_Results_UpperOffset_RelativePeakPower,
            AttributeTag.SEM_Results_UpperOffset_PeakFrequency,
            AttributeTag.SEM_Results_UpperOffset_Margin,
            AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower,
            AttributeTag.SEM_Results_UpperOffset_MarginRelativePower,
            AttributeTag.SEM_Results_UpperOffset_MarginFrequency,
        };

        /// <summary>
        /// Each tag list is turned into strings with ToArray. Each grouping then holds fixed string
        /// arrays, so enumerating it does not rerun the conversion. Changing one of the tag arrays
        /// above changes the rows of that table.
        /// </summary>
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>()
            {
                { StatusAndCarrierLabel, _statusAndCarrierAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { LowerOffsetsLabel, _lowerOffsetAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
                { UpperOffsetsLabel, _upperOffsetAttributeTags.Select(attribute => attribute.ToString()).ToArray() },
            };
        }
    }
}
