/*
 * Exercises the state checkers directly against a WlanHost's attributes, without running the
 * program. xUnit creates a new class instance, and so a new host, for each test method. Within one
 * test, Check writes its settings into that host before it queries the checker, so each later
 * Check builds on the values set by earlier ones. Some tests also call CheckForConfigure with the
 * list of attributes that just changed.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    /// <summary>The public state checkers, over the attributes the program creates.</summary>
    public class StateCheckerTests
    {
        private readonly WlanHost _host = new WlanHost();

        /// <summary>
        /// For each setting, only the first attribute carrying the tag is set. CheckState then
        /// receives all host attributes and a null second argument.
        /// </summary>
        private (bool visible, bool enabled) Check(IStateChecker stateChecker, params string[] settings)
        {
            foreach (string setting in settings)
            {
                string[] pair = setting.Split('=');
                _host.Find(pair[0]).First().SetValue(pair[1]);
            }
            stateChecker.CheckState(_host.AllAttributes, null, out bool visible, out bool enabled);
            return (visible, enabled);
        }

        [Fact]
        public void StandardBasedCheckersShowTheirStandardsOnly()
        {
            var ofdm = new OFDMAttributesVisibilityStateChecker();
            // Standard 7 shows the OFDM attributes and standard 1 hides them. Standard is the only
            // attribute reported as a cause of visibility changes.
            Assert.True(Check(ofdm, "Standard=7").visible);
            Assert.False(Check(ofdm, "Standard=1").visible);
            Assert.Equal(new[] { "Standard" }, ofdm.GetAttributesCausingVisibilityChange(_host.AllAttributes).Select(attribute => attribute.Tag));
        }

        [Fact]
        public void PPDUTypeCheckerShowsListedTypesOrHidesThemWhenMatchMeansHidden()
        {
            // Both checkers hold the same list {MU}, but Visibility.Hidden inverts the meaning of
            // a match.
            var shown = new PPDUTypeBasedVisibilityStateChecker("OFDM_Advanced_PPDUType", new List<PPDUTypeEnum> { PPDUTypeEnum.MU });
            var hidden = new PPDUTypeBasedVisibilityStateChecker("OFDM_Advanced_PPDUType", new List<PPDUTypeEnum> { PPDUTypeEnum.MU }, Visibility.Hidden);

            Assert.True(Check(shown, "OFDM_Advanced_PPDUType=MU").visible);
            // Without new settings the PPDU type is still MU from the line above, so the inverting
            // checker hides.
            Assert.False(Check(hidden).visible);
            Assert.False(Check(shown, "OFDM_Advanced_PPDUType=SU").visible);
            Assert.True(Check(hidden).visible);
        }

        [Fact]
        public void AutoPPDUTypeDetectionCheckerConsultsThePPDUTypeOnlyWhileDetectionIsOff()
        {
            // In order: Standard=5 with detection off and type SU hides, Standard=6 then shows
            // with SU still set, Trigger-based hides again, and detection on shows regardless of
            // the type. The reported causes come in the order detection, standard, PPDU type.
            var checker = new AutoPPDUTypeDetectionEnabledStateChecker(new List<StandardEnum> { StandardEnum.WLAN80211ax }, new List<PPDUTypeEnum> { PPDUTypeEnum.Triggerbased });

            Assert.False(Check(checker, "Standard=5", "OFDM_Advanced_AutoPPDUTypeDetectionEnabled=False", "OFDM_Advanced_PPDUType=SU").visible);
            Assert.True(Check(checker, "Standard=6").visible);
            Assert.False(Check(checker, "OFDM_Advanced_PPDUType=Trigger-based").visible);
            Assert.True(Check(checker, "OFDM_Advanced_AutoPPDUTypeDetectionEnabled=True").visible);
            Assert.Equal(new[] { "OFDM_Advanced_AutoPPDUTypeDetectionEnabled", "Standard", "OFDM_Advanced_PPDUType" },
                checker.GetAttributesCausingVisibilityChange(_host.AllAttributes).Select(attribute => attribute.Tag));
        }

        [Fact]
        public void PowerMeasurementCheckerHidesBeforeTheStandardIsRead()
        {
            // Standard=5 with power off hides and power on shows. Standard=6 falls outside the
            // list and hides even with power still on.
            var checker = new OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(new List<StandardEnum> { StandardEnum.WLAN80211ac });

            Assert.False(Check(checker, "Standard=5", "OFDMModAcc_Power_MeasurementEnabled=False").visible);
            Assert.True(Check(checker, "OFDMModAcc_Power_MeasurementEnabled=True").visible);
            Assert.False(Check(checker, "Standard=6").visible);
        }

        [Fact]
        public void IQImpairmentsPerSubcarrierCheckerFollowsItsSwitch()
        {
            var checker = new IQImpairmentsPerSubCarrierStateChecker();

            // The per-subcarrier switch is off by default, so the checker hides.
            Assert.False(Check(checker).visible);
            Assert.True(Check(checker, "OFDMModAcc_IQImpairments_IQImpairmentsPerSubcarrierEnabled=True").visible);
        }

        [Fact]
        public void MarginIsConfiguredOnlyWhenOptimizeDynamicRangeIsTurnedOn()
        {
            var checker = new OFDMModAccOptimizeDynamicRangeForEVMMarginStateChecker();
            IDriverAttribute margin = _host.Find("OFDMModAcc_OptimizeDynamicRangeForEVM_Margin").Single();
            IDriverAttribute enabled = _host.Find("OFDMModAcc_OptimizeDynamicRangeForEVM_Enabled").Single();

            // The margin is configured only when the changed attributes include the enable switch
            // and the switch is True. A change to the margin itself returns false even while the
            // switch is on.
            Assert.False(checker.CheckForConfigure(margin, _host.AllAttributes, new[] { enabled }, null));
            enabled.SetValue("True");
            Assert.True(checker.CheckForConfigure(margin, _host.AllAttributes, new[] { enabled }, null));
            Assert.False(checker.CheckForConfigure(margin, _host.AllAttributes, new[] { margin }, null));
        }

        [Fact]
        public void MaskTypeCheckerEnablesCustomLimitsAndConfiguresThemOnAChangeToCustom()
        {
            var checker = new SEMMaskTypeStateChecker();
            IDriverAttribute maskType = _host.Find("SEM_MaskType").Single();

            // The default mask type is visible but disabled, and a change to it does not ask for
            // configuration.
            Assert.Equal((true, false), Check(checker));
            Assert.False(checker.CheckForConfigure(null, _host.AllAttributes, new[] { maskType }, null));
            // Once the type is Custom, the limits are enabled. A change list that contains the
            // mask type asks for configuration, and an empty change list does not.
            Assert.Equal((true, true), Check(checker, "SEM_MaskType=Custom"));
            Assert.True(checker.CheckForConfigure(null, _host.AllAttributes, new[] { maskType }, null));
            Assert.False(checker.CheckForConfigure(null, _host.AllAttributes, new IDriverAttribute[0], null));
        }
    }
}
