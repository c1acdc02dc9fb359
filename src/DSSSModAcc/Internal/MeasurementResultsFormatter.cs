/*
 * Turns three fixed lists of DSSS modulation-accuracy result tags into a map from label to tag
 * names, which the base formatter's callers use to group results for display. Each group is keyed
 * by a localized label and holds the tags' enum names as strings, in array order.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.DSSSModAcc.Internal
{
    /// <summary>
    /// Sorts the DSSS modulation-accuracy results into labelled display groups, in the order of
    /// the tag arrays.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// EVM group: RMS EVM mean, peak EVM maximum and the number of chips the results were
        /// computed over, in this display order.
        /// </summary>
        private static readonly AttributeTag[] _evmAttributeTags = new[]
        {
            AttributeTag.DSSSModAcc_Results_RMSEVMMean,
            AttributeTag.DSSSModAcc_Results_PeakEVMMaximum,
            AttributeTag.DSSSModAcc_Results_NumberofChipsUsed,
        };

        /// <summary>
        /// Impairment means shown together in this order: frequency error, chip clock error, I/Q
        /// origin offset, gain imbalance and quadrature error.
        /// </summary>
        private static readonly AttributeTag[] _impairmentsAttributeTags = new[]
        {
            AttributeTag.DSSSModAcc_Results_FrequencyErrorMean,
            AttributeTag.DSSSModAcc_Results_ChipClockErrorMean,
            AttributeTag.DSSSModAcc_Results_IQOriginOffsetMean,
            AttributeTag.DSSSModAcc_Results_IQGainImbalanceMean,
            AttributeTag.DSSSModAcc_Results_IQQuadratureErrorMean,
        };

        /// <summary>
        /// The per-gate results, listed once for every custom gate.
        /// </summary>
        private static readonly AttributeTag[] _powerAttributeTags = new[]
        {
            AttributeTag.DSSSModAcc_Results_Power_CustomGateAveragePowerMean,
            AttributeTag.DSSSModAcc_Results_Power_CustomGatePeakPowerMax,
        };

        /// <summary>
        /// Builds a new dictionary and new string arrays on every call, so callers cannot alter the
        /// static tag arrays through the result. If two resource labels were equal, the collection
        /// initializer's Add would throw ArgumentException.
        /// </summary>
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>()
            {
                { Resources.Strings.EVMLabel, _evmAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.ImpairmentsLabel, _impairmentsAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.PowerLabel, _powerAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()}
            };
        }
    }
}
