namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal;

    /// <summary>
    /// Defines methods for executing mode methods that can be executed by a
    /// <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.
    /// </summary>
    public static class StaticModeOperations
    {
        /// <summary>
        /// Fetches the DSSS modulation accuracy (ModAcc) constellation traces .
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="constellationArray">Specifies the constellation traces.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchDSSSModAccConstellationTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.GenericWaveform<ComplexSingle>> constellationArray)
        {
            // Every method in this class casts driverOperations.ModeOperations to the internal
            // mode-operations interface and forwards the call; a fetch returns the status code
            // unchanged. The cast is explicit, so a
            // ModeOperations object that does not implement that interface throws
            // InvalidCastException instead of returning a status code. A null driverOperations
            // throws NullReferenceException before any driver call. The whole selectorStrings
            // array is forwarded, so its length and contents are checked downstream, not here.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchDSSSModAccConstellationTrace(selectorStrings, timeout, out constellationArray);
        }

        /// <summary>
        /// Fetches the DSSS modulation accuracy (ModAcc) mean EVM per chip trace.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="evmPerChipTrace">Specifies the mean of EVM values, calculated per chip, over the frame.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchDSSSModAccEVMPerChipMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> evmPerChipTrace)
        {
            // The caller's evmPerChipTrace is passed by reference, so the callee may fill the
            // existing waveform or replace it with a new instance. Callers should keep using the
            // variable after the call rather than an earlier copy of the reference. The selector
            // string and timeout are forwarded untouched, so their rules are whatever the internal
            // implementation enforces. A nonzero status is returned, not thrown, so callers must
            // check it.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchDSSSModAccEVMPerChipMeanTrace(selectorString, timeout, ref evmPerChipTrace);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the data portion of OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of data EVM obtained from the chains in each MIMO pair.Each trace corresponds to a MIMO pair and contains the mean traces of data EVM obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This data-portion chain trace forwards by reference like the other single-selector
            // fetches. Its pilot counterpart is below and its combined per-symbol trace is further
            // down. The three are separate calls, so each one does its own driver fetch with its
            // own timeout. Callers that want all three must handle three independent status codes,
            // and any one of them can fail while the others succeed.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChainDataRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the pilot portion of OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of pilot EVM obtained from the chains in each MIMO pair.Each trace corresponds to a MIMO pair and contains the mean traces of pilot EVM obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This is the pilot-portion counterpart of the data trace above. The signatures are
            // identical, so a swapped call compiles and returns the other portion's EVM without
            // any error. Callers must pick the method by name, not by type. The waveform is passed
            // by reference and may be replaced by the callee. The status code is passed straight
            // through from the internal interface.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChainPilotRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of Error Vector Magnitude (EVM) obtained from data portions in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of EVM values calculated from data tones.
        /// Each trace corresponds to a MIMO pair and contains the mean subcarrier-wise EVM obtained from active subcarriers over active OFDM symbols in <b>OFDM Symbol Offset</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This subcarrier-wise chain EVM fetch forwards by reference. The x-axis of the
            // returned waveform is subcarriers, unlike the symbol-wise traces next to it, even
            // though both use the same AnalogWaveform<Single> type. Code that plots these traces
            // cannot tell the axis from the type alone and has to go by which method filled the
            // waveform.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChainRmsEvmPerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the complete OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of EVM obtained from the chains in each MIMO pair.Each trace corresponds to a MIMO pair and contains the mean traces of EVM obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.
        /// This trace is the mean of <i>dataEVM</i> and <i>pilotEVM</i> traces corresponding to each chain.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This combined per-symbol chain EVM trace forwards by reference. It shares its
            // parameter list with the data and pilot variants, so the method name is the only
            // thing that tells them apart at a call site. A failure is reported through the
            // returned status, not an exception, unless the cast or the null dereference of
            // driverOperations throws first.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChainRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of group delay values.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of group delay.Each trace corresponds to a MIMO pair and contains the mean of group delay trace obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccGroupDelayMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The group-delay mean trace uses the same by-reference forwarding as the other
            // single-selector fetches. The waveform object the caller passes in may be reused or
            // replaced by the callee. The status is the only failure signal from the driver side.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccGroupDelayMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the Error Vector Magnitude (EVM) at per subcarrier per symbol for complete OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="pointWaveforms">Specifies the EVM waveforms at per subcarrier per symbol.Each PointWaveform corresponds to an active subcarrier and contains EVM obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute over active symbols in <b>OFDM Symbol Offset</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccSymbolEvmsPerSubcarrierTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.PointWaveform> pointWaveforms)
        {
            // Only selectorStrings[0] is forwarded, unlike the array-taking fetches that pass the
            // whole array. A null array throws NullReferenceException and an empty array throws
            // IndexOutOfRangeException, both before the driver is called and so before any status
            // code exists. Entries after the first are silently ignored, so passing several result
            // names fetches only the first. pointWaveforms is an out parameter and is assigned by
            // the callee.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccSymbolEvmsPerSubcarrierTrace(selectorStrings[0], timeout, out pointWaveforms);
        }

        /// <summary>
        /// Fetches the Error Vector Magnitude (EVM) at per symbol per subcarrier for complete OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="pointWaveforms">Specifies the EVM waveforms at per symbol per subcarrier.Each PointWaveform corresponds to an OFDM symbol and contains EVM obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute over active subcarriers.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccSubcarrierEvmsPerSymbolTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.PointWaveform> pointWaveforms)
        {
            // This is the per-symbol variant of the method above, and it keeps the same
            // first-element-only rule. A null or empty selectorStrings throws here, not in the
            // driver, and any extra selectors have no effect. The out enumerable is whatever the
            // internal implementation assigns. Whether it is materialised or lazily evaluated is
            // not decided in this class.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccSubcarrierEvmsPerSymbolTrace(selectorStrings[0], timeout, out pointWaveforms);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of magnitude of Channel Frequency Response estimated based on HT-LTF symbols or training symbol.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of magnitude of Channel Frequency Response.
        /// Each trace corresponds to a MIMO pair and contains the subcarrier-wise mean traces of magnitudes of Channel Frequency Response estimated using training symbol such as  CEF-Field  (unaveraged) for WLAN Mode.
        /// The CFR is estimated by using received signal data carrying CEF field of ac and ad frame.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The channel-response magnitude mean trace is forwarded by reference. It pairs with
            // the phase fetch below. The two are separate driver calls, so magnitude and phase
            // taken back to back are not guaranteed to come from the same acquisition unless the
            // caller controls when measurements are initiated.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChannelFrequencyResponseMeanMagnitudeTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of phase of Channel Frequency Response estimated based on HT-LTF symbols or training symbol.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of phase of Channel Frequency Response.
        /// Each trace corresponds to a MIMO pair and contains the subcarrier-wise mean traces of phase of Channel Frequency Response estimated using training symbols such as  CEF-Field  (unaveraged) for WLAN Mode.
        /// In WLAN mode the presence of CEF fields is applicable to ac and ad frame types.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This is the phase counterpart of the magnitude fetch above, with the same signature,
            // so the method name alone decides which quantity comes back. It uses the same cast
            // and by-reference forwarding, and the status is returned unchanged.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccChannelFrequencyResponseMeanPhaseTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the trace indicating magnitudes of common pilot errors.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of magnitude of common pilot error.
        /// Each trace corresponds to a MIMO pair and contains the mean magnitudes of common pilot errors, which are complex subcarrier-wise phase errors averaged over active subcarriers of all symbols.A common pilot error is recorded for every OFDM symbol associated with an active chain specified in <b>Active Chain Numbers</b> attribute</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccCommonPilotErrorMagnitudeTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The common pilot error magnitude trace is forwarded by reference. It pairs with the
            // phase fetch below. Each call needs its own valid selector and its own timeout.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccCommonPilotErrorMagnitudeTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the trace indicating phases of common pilot errors.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of phase of common pilot error.
        /// Each trace corresponds to a MIMO pair and contains the mean phases of common pilot errors, which are complex subcarrier-wise phase errors averaged over active subcarriers of all symbols.A common pilot error is recorded for every OFDM symbol associated with an active chain specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccCommonPilotErrorPhaseTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // This is the phase half of the common pilot error pair. It has the same forwarding
            // and by-reference semantics as the magnitude fetch.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccCommonPilotErrorPhaseTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of I/Q gain imbalances.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of I/Q gain imbalances.
        /// Each trace corresponds to a MIMO pair and contains the mean traces of subcarrier-wise I/Q gain imbalances obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The I/Q gain imbalance per-subcarrier mean trace is forwarded by reference. Its
            // signature matches the quadrature-error fetch below, so a wrong choice still compiles
            // and returns the other impairment.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccIQGainImbalancePerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of I/Q quadrature errors.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of I/Q quadrature errors.
        /// Each trace corresponds to a MIMO pair and contains the mean traces of subcarrier-wise I/Q quadrature errors obtained from active chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The quadrature-error counterpart of the gain imbalance fetch is forwarded by
            // reference in the same way, and its status code is passed through.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccIQQuadratureErrorPerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the trace indicating preamble frequency error for valid preambles.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the traces indicating preamble frequency error.
        /// Each trace corresponds to a MIMO pair and displays preamble frequency error for active chains specified in the <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccPreambleFrequencyErrorTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The preamble frequency error trace is forwarded by reference. Unlike most
            // neighbouring traces it is not a mean trace, but it has the same signature shape.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccPreambleFrequencyErrorTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of equalizer coefficients used for spectral flatness.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveforms">Specifies the subcarrier-wise mean traces of equalizer coefficients used for Spectral Flatness.Each trace corresponds to a MIMO pair and contains the trace indicating the mean of coefficients obtained from active subcarriers of active chain numbers specified in <b>Active Chain Numbers</b> attribute over active OFDM symbols in <b>OFDM Symbol Offset</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccSpectralFlatnessMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out NationalInstruments.AnalogWaveform<System.Single>[] analogWaveforms)
        {
            // The whole selectorStrings array is forwarded, and the result comes back through an
            // out array. The callee owns both its allocation and its length, so callers should not
            // assume the returned length equals the number of selectors.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccSpectralFlatnessMeanTrace(selectorStrings, timeout, out analogWaveforms);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of unused tones error.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveforms">Specifies the subcarrier-wise mean traces of unused tones error.Each trace corresponds to a MIMO pair and contains the mean of unused tones error obtained from chain numbers specified in <b>Active Chain Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUnusedToneErrorMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out NationalInstruments.AnalogWaveform<System.Single>[] analogWaveforms)
        {
            // The unused tone error mean trace follows the same array-in and out-array pattern as
            // the spectral flatness fetch. Each is a separate driver call.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUnusedToneErrorMeanTrace(selectorStrings, timeout, out analogWaveforms);
        }

        /// <summary>
        /// Fetches the OFDM modulation accuracy (ModAcc) constellation traces.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="ofdmModAccConstellationArray">Specifies the OFDM modulation accuracy (ModAcc) constellation traces.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccConstellationTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray)
        {
            // The OFDM constellation fetch forwards the whole array and receives an out
            // enumerable. Compare the DSSS constellation fetch at the top, which shares this
            // shape.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccConstellationTrace(selectorStrings, timeout, out ofdmModAccConstellationArray);
        }

        /// <summary>
        /// Fetches the data constellation traces.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="ofdmModAccConstellationArray">Specifies the data constellation traces.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUserConstellationTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.GenericWaveform<ComplexSingle>> ofdmModAccConstellationArray)
        {
            // The user (data) constellation has the same signature as the OFDM constellation
            // above, so only the method name selects which set of points is fetched.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUserConstellationTrace(selectorStrings, timeout, out ofdmModAccConstellationArray);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the data portion of OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of data EVM obtained from the user streams in each MU-MIMO pair.Each trace corresponds to a MU-MIMO pair and contains the mean traces of data EVM obtained from user streams numbers specified in <b>User Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The user-stream data EVM per-symbol trace is forwarded by reference. It mirrors the
            // chain variant but is indexed by user stream.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUserStreamDataRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the pilot portion of OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of pilot EVM obtained from the user streams in each MU-MIMO pair.Each trace corresponds to a MU-MIMO pair and contains the mean traces of pilot EVM obtained from user streams numbers specified in <b>User Numbers</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The user-stream pilot EVM trace shares its signature with the data version above.
            // Pick it by name.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUserStreamPilotRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the subcarrier-wise mean traces of Error Vector Magnitude (EVM) obtained from data portions for each user in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the subcarrier-wise mean traces of EVM values calculated from data tones.
        /// Each trace corresponds to a MU-MIMO pair and contains the mean subcarrier-wise EVM obtained from active subcarriers over active OFDM symbols in <b>OFDM Symbol Offset</b> attribute.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The user-stream per-subcarrier EVM is forwarded by reference, and its axis is
            // subcarriers, not symbols.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUserStreamRmsEvmPerSubcarrierMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the symbol-wise mean traces of Error Vector Magnitude (EVM) obtained from the complete OFDM symbols in the current measurement interval.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the symbol-wise mean traces of EVM obtained from the user streams in each MU-MIMO pair.Each trace corresponds to a MU-MIMO pair and contains the mean traces of EVM obtained from active user stream numbers specified in <b>User Numbers</b> attribute.
        /// This trace is the mean of <i>dataEVM</i> and <i>pilotEVM</i> traces corresponding to each chain.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The combined user-stream per-symbol EVM is forwarded by reference, with the same
            // status handling as its chain counterpart.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccUserStreamRmsEvmPerSymbolMeanTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the  PSD mean trace .
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="pointWaveform">Specifies the  PSD mean trace .</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchOFDMModAccPhaseNoisePSDMeanTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.InstrumentFramework.RFSigAn.PointWaveform pointWaveform)
        {
            // The phase-noise PSD is a PointWaveform passed by reference, unlike the
            // AnalogWaveform traces. Callers must supply that type.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchOFDMModAccPhaseNoisePSDMeanTrace(selectorString, timeout, ref pointWaveform);
        }

        /// <summary>
        /// Fetches the power ramp rise trace.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="powerRampRiseTrace">Specifies the power ramp rise trace.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchPowerRampRiseTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out NationalInstruments.AnalogWaveform<System.Single>[] powerRampRiseTrace)
        {
            // The rise trace comes back through an out array sized by the callee. The whole
            // selector array is forwarded.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchPowerRampRiseTrace(selectorStrings, timeout, out powerRampRiseTrace);
        }

        /// <summary>
        /// Fetches the power ramp fall trace.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorStrings">Specifies an array of selector string.
        /// To determine <paramref name="selectorStrings" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="powerRampFallTrace">Specifies the power ramp fall trace.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchPowerRampFallTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string[] selectorStrings, double timeout, out NationalInstruments.AnalogWaveform<System.Single>[] powerRampFallTrace)
        {
            // The fall counterpart of the rise fetch uses the same array-in and out-array pattern.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchPowerRampFallTrace(selectorStrings, timeout, out powerRampFallTrace);
        }

        /// <summary>
        /// Fetches the SEM composite mask trace.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="compositeMaskTrace">Specifies the SEM composite mask trace.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchSemCompositeMaskTrace(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.Spectrum<System.Single> compositeMaskTrace)
        {
            // The composite mask is returned as a Spectrum<Single> by reference, so it can be
            // overlaid on the spectrum fetched below.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchSemCompositeMaskTrace(selectorString, timeout, ref compositeMaskTrace);
        }

        /// <summary>
        /// Fetches the spectrum for spectral emission mask (SEM) measurement.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="spectrum">Specifies the spectrum for spectral emission mask (SEM) measurement.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchSemSpectrum(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.Spectrum<System.Single> spectrum)
        {
            // The SEM spectrum is fetched separately from the mask, and each call has its own
            // status code.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchSemSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the time domain power trace of the captured signal used for all Transmit Power measurements.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorString">Specifies a selector string.
        /// To determine <paramref name="selectorString" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="timeout">Specifies the maximum time to wait in seconds.</param>
        /// <param name="analogWaveform">Specifies the power in dBm of Time domain signal used in all Transmit Power measurements.</param>
        /// <returns>A Status code indicating success or failure.</returns>
        public static int FetchTxPAnalogWaveform(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, string selectorString, double timeout, ref NationalInstruments.AnalogWaveform<System.Single> analogWaveform)
        {
            // The time-domain power trace for Transmit Power is forwarded by reference. Its values
            // are in dBm.
            return ((IModeOperationsInternal)driverOperations.ModeOperations).FetchTxPAnalogWaveform(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Performs noise in Error Vector Magnitude (EVM) Calibrate.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="sharedLOConnection">Specifies whether the driver and signal analyzer share a local oscillator (LO).
        /// Set <paramref name="sharedLOConnection" /> to true if the devices share an LO.
        /// Set <paramref name="sharedLOConnection" /> to false if the devices do not share an LO.
        /// You must perform noise calibration after any configuration change in the noise floor affecting setups.
        /// This method returns an error if you call this method without committing the session.
        /// </param>
        public static void OFDMModAccNoiseCalibrate(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations, bool sharedLOConnection)
        {
            ((IModeOperationsInternal)driverOperations.ModeOperations).OFDMModAccNoiseCalibrate(sharedLOConnection);
        }

        /// <summary>
        /// Performs auto level at other relevant external attenuation after committing session.
        /// </summary>
        /// <param name="driverOperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        public static void PerformOFDMModAccAutoLevel(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driverOperations)
        {
            ((IModeOperationsInternal)driverOperations.ModeOperations).PerformOFDMModAccAutoLevel();
        }

        /// <summary>
        /// Configures the user-defined reference waveform.
        /// </summary>
        /// <param name="driveroperations">An instance of <see cref="NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations" />.</param>
        /// <param name="selectorstring">Specifies a selector string.
        /// To determine <paramref name="selectorstring" /> for this method, you must know the <b>Result Name</b> of the configured mode measurement(s).
        /// You can get the <b>Result Name</b> using the {RFmx WLAN GetAllMeasurementResultNames}(), () or the {GetAllMeasurementResults}()methods.
        /// If you have configured a measurement with a non-default result name, you must pass the result name using this parameter.</param>
        /// <param name="referencewaveform">Specifies the reference waveform.
        ///  If you set <b>Reference Waveform Configuration</b> attribute to User, you must specify this parameter.
        /// The RFmx driver uses this value only when the <b>Reference Waveform Configuration</b> attribute is set to User.</param>
        public static void ConfigureReferenceWaveformForOFDMModAcc(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations driveroperations, string selectorstring, NationalInstruments.ComplexWaveform<NationalInstruments.ComplexSingle> referencewaveform)
        {
            ((IModeOperationsInternal)driveroperations.ModeOperations).ConfigureReferenceWaveformForOFDMModAcc(selectorstring, referencewaveform);
        }
    }
}
