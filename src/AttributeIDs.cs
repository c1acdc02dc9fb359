namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Driver identifiers of the per-gate and per-user results. A per-user result shares its
    /// identifier with the first user's result, and a gate's start and stop times with the gate
    /// settings, since the selector tells them apart.
    /// </summary>
    internal static class AttributeIDs
    {
        public const int OFDMModAcc_Result_Power_NumberofCustomGates = 10502168;
        public const int OFDMModAcc_Results_Power_CustomGateStartTime = 10502169;
        public const int OFDMModAcc_Results_Power_CustomGateStopTime = 10502170;
        public const int OFDMModAcc_Results_Power_CustomGateAveragePowerMean = 10502162;
        public const int OFDMModAcc_Results_Power_CustomGatePeakPowerMax = 10502163;
        public const int OFDMModAcc_Results_PPDUInfo_NumberofUsers = 10502197;
        public const int OFDMModAcc_Results_PPDUInfo_MCSIndex = 10502194;
        public const int OFDMModAcc_Results_PPDUInfo_RUSize = 10502195;
        public const int OFDMModAcc_Results_PPDUInfo_RUOffset = 10502196;
        public const int OFDMModAcc_Results_PPDUInfo_FECCodingType = 10502314;
        public const int OFDMModAcc_Results_PPDUInfo_DCMEnabled = 10502315;
        public const int OFDMModAcc_Results_PPDUInfo_NumberofSpaceTimeStreams = 10502201;
        public const int OFDMModAcc_Results_UserStreamRMSEVMMean = 10502175;
        public const int OFDMModAcc_Results_UserStreamDataRMSEVMMean = 10502176;
        public const int OFDMModAcc_Results_UserStreamPilotRMSEVMMean = 10502177;
    }
}
