namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
	/// <summary>
	/// Static class representing the configuration key lexicon.
	/// </summary>
#if WEBSERVER
	internal static class ConfigurationLexicon
#else
	public static class ConfigurationLexicon
#endif
	{
		#region Modulation Accuracy Trace Keys

		private const string DSSSModAccConstellationTraceKey = "DSSSModAccConstellationTrace";
		/// <summary>
		/// An RFmxWLAN_DSSSModAccGetTraceData trace that includes the constellation points in the measured waveform
		/// </summary>
		public static string DSSSModAccConstellationTrace
		{
			get { return DSSSModAccConstellationTraceKey; }
		}

		private const string DSSSModAccEVMPerChipTraceKey = "DSSSModAccEVMPerChipTrace";
		/// <summary>
		/// An RFmxWLAN_DSSSModAccGetTraceData trace that includes the RMS EVM of chips in a Sync symbol
		/// </summary>
		public static string DSSSModAccEVMPerChipTrace
		{
			get { return DSSSModAccEVMPerChipTraceKey; }
		}

		private const string OFDMModAccChainDataRmsEvmPerSymbolMeanTraceKey = "ChainDataRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over non zero, data occupied subcarriers per chain per Packet.
		/// </summary>
		public static string OFDMModAccChainDataRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccChainDataRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccChainPilotRmsEvmPerSymbolMeanTraceKey = "ChainPilotRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over pilot subcarriers per chain per Packet.
		/// </summary>
		public static string OFDMModAccChainPilotRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccChainPilotRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccChainRmsEvmPerSubcarrierMeanTraceKey = "ChainRmsEvmPerSubcarrierMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per subcarrier and averaged across all symbols per chain per packet.
		/// </summary>
		public static string OFDMModAccChainRmsEvmPerSubcarrierMeanTrace
		{
			get { return OFDMModAccChainRmsEvmPerSubcarrierMeanTraceKey; }
		}

		private const string OFDMModAccIQGainImbalancePerSubcarrierMeanTraceKey = "OFDMModAccIQGainImbalancePerSubcarrierMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the chain I/Q gain imbalance per subcarrier and averaged across all symbols per chain per packet.
		/// </summary>
		public static string OFDMModAccIQGainImbalancePerSubcarrierMeanTrace
		{
			get { return OFDMModAccIQGainImbalancePerSubcarrierMeanTraceKey; }
		}

		private const string OFDMModAccIQQuadratureErrorPerSubcarrierMeanTraceKey = "OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the chain I/Q quadrature error per subcarrier and averaged across all symbols per chain per packet.
		/// </summary>
		public static string OFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace
		{
			get { return OFDMModAccIQQuadratureErrorPerSubcarrierMeanTraceKey; }
		}

		private const string OFDMModAccChainRmsEvmPerSymbolMeanTraceKey = "ChainRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over all active subcarriers per chain per packet.
		/// </summary>
		public static string OFDMModAccChainRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccChainRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccChannelFrequencyResponseMeanMagnitudeTraceKey = "OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the channel frequency response magnitude for every subcarrier averaged across valid results for a chain per packet,
		/// </summary>
		public static string OFDMModAccChannelFrequencyResponseMeanMagnitudeTrace
		{
			get { return OFDMModAccChannelFrequencyResponseMeanMagnitudeTraceKey; }
		}

		private const string OFDMModAccGroupDelayMeanTraceKey = "OFDMModAccGroupDelayMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the group delay averaged across valid results for a chain per packet,
		/// </summary>
		public static string OFDMModAccGroupDelayMeanTrace
		{
			get { return OFDMModAccGroupDelayMeanTraceKey; }
		}

		private const string OFDMModAccChannelFrequencyResponseMeanPhaseTraceKey = "OFDMModAccChannelFrequencyResponseMeanPhaseTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the channel frequency response phase for every subcarrier averaged across valid results for a chain per packet,
		/// </summary>
		public static string OFDMModAccChannelFreqeuncyResponseMeanPhaseTrace
		{
			get { return OFDMModAccChannelFrequencyResponseMeanPhaseTraceKey; }
		}

		private const string OFDMModAccCommonPilotErrorMagnitudeTraceKey = "OFDMModAccCommonPilotErrorMagnitudeTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the Common Pilot Error per symbol averaged across valid results for a chain per Packet.
		/// </summary>
		public static string OFDMModAccCommonPilotErrorMagnitudeTrace
		{
			get { return OFDMModAccCommonPilotErrorMagnitudeTraceKey; }
		}

		private const string OFDMModAccCommonPilotErrorPhaseTraceKey = "OFDMModAccCommonPilotErrorPhaseTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the Common Pilot Error Phase per symbol averaged across valid results for a chain per Packet.
		/// </summary>
		public static string OFDMModAccCommonPilotErrorPhaseTrace
		{
			get { return OFDMModAccCommonPilotErrorPhaseTraceKey; }
		}

		private const string OFDMModAccConstellationTraceKey = "OFDMModAccConstellationTrace";

		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the constellation points per OFDM symbol.
		/// </summary>
		public static string OFDMModAccConstellationTrace
		{
			get { return OFDMModAccConstellationTraceKey; }
		}

		private const string OFDMModAccPreambleFrequencyErrorTraceKey = "OFDMModAccPreambleFrequencyErrorTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the estimated preamble frequency error per chain for all the packets in acquisition
		/// </summary>
		public static string OFDMModAccPreambleFrequencyErrorTrace
		{
			get { return OFDMModAccPreambleFrequencyErrorTraceKey; }
		}

		private const string OFDMModAccSpectralFlatnessMeanTraceKey = "OFDMModAccSpectralFlatnessMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the spectral flatness per subcarrier averaged across valid results for a chain per packet.
		/// </summary>
		public static string OFDMModAccSpectralFlatnessMeanTrace
		{
			get { return OFDMModAccSpectralFlatnessMeanTraceKey; }
		}

		private const string OFDMModAccSubcarrierChainEvmPerSymbolTraceKey = "OFDMModAccSubcarrierChainEvmPerSymbolTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the subcarrier chain evm for all the symbols per chain per packet.
		/// </summary>
		public static string OFDMModAccSubcarrierChainEvmPerSymbolTrace
		{
			get { return OFDMModAccSubcarrierChainEvmPerSymbolTraceKey; }
		}

		private const string OFDMModAccSymbolChainEvmPerSubcarrierTraceKey = "OFDMModAccSymbolChainEvmPerSubcarrierTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the symbol chain evm for all the subcarriers per chain per packet.
		/// </summary>
		public static string OFDMModAccSymbolChainEvmPerSubcarrierTrace
		{
			get { return OFDMModAccSymbolChainEvmPerSubcarrierTraceKey; }
		}
		private const string OFDMModAccUserConstellationTraceKey = "OFDMModAccUserConstellationTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the constellation points per OFDM symbol for user.
		/// </summary>
		public static string OFDMModAccUserConstellationTrace
		{
			get { return OFDMModAccUserConstellationTraceKey; }
		}

		private const string OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTraceKey = "OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over non zero, data occupied subcarriers per user per stream per Packet.
		/// </summary>
		public static string OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccUserStreamDataRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTraceKey = "OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over pilot subcarriers per user per stream per Packet.
		/// </summary>
		public static string OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTraceKey = "OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per subcarrier and averaged across all symbols per user per stream per packet.
		/// </summary>
		public static string OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace
		{
			get { return OFDMModAccUserStreamRmsEvmPerSubcarrierMeanTraceKey; }
		}

		private const string OFDMModAccUserStreamRmsEvmPerSymbolMeanTraceKey = "OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the RMS EVM per OFDM symbol and averaged over all active subcarriers per user stream per packet.
		/// </summary>
		public static string OFDMModAccUserStreamRmsEvmPerSymbolMeanTrace
		{
			get { return OFDMModAccUserStreamRmsEvmPerSymbolMeanTraceKey; }
		}

		private const string OFDMModAccUnusedToneErrorMeanTraceKey = "OFDMModAccUnusedToneErrorMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the Unused Tone Error per symbol averaged across valid results for a chain per Packet.
		/// </summary>
		public static string OFDMModAccUnusedToneErrorMeanTrace
		{
			get { return OFDMModAccUnusedToneErrorMeanTraceKey; }
		}

		private const string OFDMModAccPhaseNoisePSDMeanTraceKey = "OFDMModAccPhaseNoisePSDMeanTrace";
		/// <summary>
		/// An RFmxWLAN_OFDMModAccGetTraceData trace that includes the phase noise spectral density per subcarrier and averaged across all symbols per chain per packet.
		/// </summary>
		public static string OFDMModAccPhaseNoisePSDMeanTrace
		{
			get { return OFDMModAccPhaseNoisePSDMeanTraceKey; }
		}
		#endregion

		#region Power Ramp Trace Keys

		private const string PowerRampRiseTraceKey = "PowerRampRiseTrace";
		/// <summary>
		/// An RFmxWLAN_PowerRampGetTraceData trace that includes the exclusion mask and limit masks and the expected slope of linear fit for the rise region, if configured.
		/// </summary>
		public static string PowerRampRiseTrace
		{
			get { return PowerRampRiseTraceKey; }
		}

		private const string PowerRampFallTraceKey = "PowerRampFallTrace";
		/// <summary>
		/// An RFmxWLAN_PowerRampGetTraceData trace that includes the exclusion mask and limit masks and the expected slope of linear fit for the fall region, if configured.
		/// </summary>
		public static string PowerRampFallTrace
		{
			get { return PowerRampFallTraceKey; }
		}
		#endregion

		#region SEM Trace Keys

		private const string SEMTraceKey = "SEMTrace";
		/// <summary>
		/// An RFmxWLAN_SEMGetTraceData trace that includes the trace eligible for peak search during SEM detection, the rbw filtered trace, the fail mask and pre-FEC limit mask and post-FEC limit mask, if configured.
		/// </summary>
		public static string SEMTrace
		{
			get { return SEMTraceKey; }
		}
		#endregion

		#region TXP Trace Keys

		private const string TXPTraceKey = "TXPTrace";
		/// <summary>
		/// An RFmxWLAN_TXPGetTraceData trace that includes the waveform envelope, user peak-to-average power ratio masks and user average power mask, if configured.
		/// </summary>
		public static string TXPTrace
		{
			get { return TXPTraceKey; }
		}
		#endregion
	}
}
