/*
 * Groups the OFDMModAcc result attribute tags into seven labelled sets so that a caller of
 * GetResultGroupings can see which results belong together. Each set is a static array of
 * AttributeTag values. GetResultGroupings pairs each array with a localized label from
 * Resources.Strings and turns every tag into its enum member name. The arrays are the only data
 * the class holds, and every instance shares them. No code here writes to them after type
 * initialization, so calls need no particular order, and each call builds a fresh dictionary from
 * the same tags.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// Adds only the result grouping on top of BaseMeasurementResultsFormatter. Because the class
    /// is sealed, the GetResultGroupings below is the final override for this measurement.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// EVM group of 11 tags. It holds the composite, data and pilot RMS EVM means, then the
        /// per-field signal EVM means, then burst start time, number of symbols used and the noise
        /// compensation flag. Array order carries straight through to the order of the strings in
        /// the returned group.
        /// </summary>
        private static readonly AttributeTag[] _evmAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_CompositeRMSEVMMean,
            AttributeTag.OFDMModAcc_Results_CompositeDataRMSEVMMean,
            AttributeTag.OFDMModAcc_Results_CompositePilotRMSEVMMean,
            AttributeTag.OFDMModAcc_Results_LSigRmsEvmMean,
            AttributeTag.OFDMModAcc_Results_SigRmsEvmMean,
            AttributeTag.OFDMModAcc_Results_SigBRmsEvmMean,
            AttributeTag.OFDMModAcc_Results_USigRmsEvmMean,
            AttributeTag.OFDMModAcc_Results_EhtSigRmsEvmMean,
            AttributeTag.OFDMMODACC_Results_BurstStartTimeMean,
            AttributeTag.OFDMModAcc_Results_NumberofSymbolsUsed,
            AttributeTag.OFDMModAcc_Results_NoiseCompensationApplied,
        };

        /// <summary>
        /// Two tags that belong together: the margin comes first and its subcarrier index second,
        /// and the returned group keeps that order.
        /// </summary>
        private static readonly AttributeTag[] _spectralFlatnessAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_SpectralFlatnessMargin,
            AttributeTag.OFDMModAcc_Results_SpectralFlatnessMarginSubcarrierIndex,
        };

        /// <summary>
        /// Same shape as the spectral flatness group: the margin comes first, then its RU index
        /// tag, giving a two-string group.
        /// </summary>
        private static readonly AttributeTag[] _unusedToneErrorAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_UnusedToneError_Margin,
            AttributeTag.OFDMModAcc_Results_UnusedToneError_MarginRUindex,
        };

        /// <summary>
        /// Impairments group of 10 tags. It runs from the two frequency error results (mean and
        /// CCDF10) and symbol clock error, through the relative and absolute IQ origin offsets and
        /// the other IQ impairment means, to the common phase and pilot errors last.
        /// </summary>
        private static readonly AttributeTag[] _impairmentsAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_FrequencyErrorMean,
            AttributeTag.OFDMModAcc_Results_FrequencyErrorCCDF10,
            AttributeTag.OFDMModAcc_Results_SymbolClockErrorMean,
            AttributeTag.OFDMModAcc_Results_RelativeIQOriginOffsetMean,
            AttributeTag.OFDMModAcc_Results_AbsoluteIQOriginOffsetMean,
            AttributeTag.OFDMModAcc_Results_IQGainImbalanceMean,
            AttributeTag.OFDMModAcc_Results_IQQuadratureErrorMean,
            AttributeTag.OFDMModAcc_Results_IQTimingSkewMean,
            AttributeTag.OFDMModAcc_Results_RMSCommonPhaseErrorMean,
            AttributeTag.OFDMModAcc_Results_RMSCommonPilotErrorMean,
        };

        /// <summary>
        /// PPDU information group of 18 tags. It mixes per-PPDU values (type, user count, guard
        /// interval, PE duration) with the CRC and parity status tags and several values reported
        /// only at the first user.
        /// </summary>
        private static readonly AttributeTag[] _ppduInfoAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_PPDUInfo_PPDUType,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofUsers,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_RUOffsetAtFirstUser,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_RUSizeAtFirstUser,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_MCSIndexAtFirstUser,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofSpaceTimeStreamsAtFirstUser,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_NumberofHESIGBSymbols,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_GuardIntervalType,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_HELTFSize,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_LSIGParityCheckStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_SIGCRCStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_SIGBCRCStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_PSDU_CRCStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_U_SIG_CRCStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_EHT_SIG_CRCStatus,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_PEDuration,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_FECCodingTypeAtFirstUser,
            AttributeTag.OFDMModAcc_Results_PPDUInfo_DCMEnabledAtFirstUser,
        };

        /// <summary>
        /// Average-mean and peak-maximum tags come in pairs for each packet field; a new field should add both members of its pair so the group stays
        /// even. Entries run from the legacy fields through the HT, VHT, HE and EHT fields, then
        /// data, PE, and the whole PPDU last.
        /// </summary>
        private static readonly AttributeTag[] _powerAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_Power_LSTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_LSTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_LLTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_LLTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_LSIGAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_LSIGPeakPowerMaximum,
            AttributeTag.OFDMModAcc_Results_Power_RLSIGAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_RLSIGPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HTSIGAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HTSIGPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_VHTSIGAAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_VHTSIGAPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HESIGAAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HESIGAPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_VHTSIGBAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_VHTSIGBPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HESIGBAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HESIGBPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HTSTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HTSTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HTGFSTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HTGFSTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_VHTSTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_VHTSTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HESTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HESTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HTDLTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HTDLTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HTELTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HTELTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_VHTLTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_VHTLTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_HELTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_HELTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_USIGAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_USIGPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_EHTLTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_EHTLTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_EHTSIGAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_EHTSIGPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_EHTSTFAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_EHTSTFPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_DataAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_DataPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_PEAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_PEPeakPowerMaximum,

            AttributeTag.OFDMModAcc_Results_Power_PPDUAveragePowerMean,
            AttributeTag.OFDMModAcc_Results_Power_PPDUPeakPowerMaximum
        };

        /// <summary>
        /// Three coefficient tags kept in index order, 1 to 3, so the returned group lists them the
        /// same way.
        /// </summary>
        private static readonly AttributeTag[] _phaseRotationAttributeTags = new[]
        {
            AttributeTag.OFDMModAcc_Results_PhaseRotation_Coefficient1,
            AttributeTag.OFDMModAcc_Results_PhaseRotation_Coefficient2,
            AttributeTag.OFDMModAcc_Results_PhaseRotation_Coefficient3
        };

        /// <summary>
        /// Sets no state. All grouping data lives in the static arrays, so constructing many
        /// instances costs nothing extra and they all report identical groupings.
        /// </summary>
        public MeasurementResultsFormatter()
        {
        }

        /// <summary>
        /// Each call allocates a new dictionary and new string arrays, so the results of separate
        /// calls share no collections. For example, the spectral flatness entry maps its label to a
        /// two-element array holding "OFDMModAcc_Results_SpectralFlatnessMargin" and then
        /// "OFDMModAcc_Results_SpectralFlatnessMarginSubcarrierIndex". Across all seven groups a
        /// call yields 94 names: 11 EVM, 2 spectral flatness, 2 unused tone error, 10 impairments,
        /// 18 PPDU info, 48 power (24 average/peak pairs) and 3 phase rotation.
        /// </summary>
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            // The collection initializer calls Add for each entry. If two label resources resolved
            // to the same text, the call would throw ArgumentException rather than merge the
            // groups, so the labels must stay distinct in every culture. ToArray turns each
            // projection into a fixed array straight away, instead of leaving a lazy Select over
            // the static tag array for the caller to run.
            return new Dictionary<string, IEnumerable<string>>()
            {
                { Resources.Strings.EVMLabel, _evmAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.SpectralFlatnessLabel, _spectralFlatnessAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.UnusedToneErrorLabel, _unusedToneErrorAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.ImpairmentsLabel, _impairmentsAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.PPDUInfoLabel, _ppduInfoAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.PowerLabel, _powerAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()},
                { Resources.Strings.PhaseRotationLabel, _phaseRotationAttributeTags.Select((AttributeTag attribute) => attribute.ToString()).ToArray()}
            };
        }
    }
}
