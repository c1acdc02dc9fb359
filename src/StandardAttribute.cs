/*
 * Keeps the WLAN measurement-enabled switches consistent with the selected standard. When this
 * attribute's value changes, CheckForConfigure looks up which measurements the new standard cannot
 * run and turns them off on the driver. If nothing is left enabled, it then turns on the
 * standard's default measurement, and if a modulation-accuracy measurement was just switched off,
 * it turns on the standard's own one. The related attributes and a per-standard table of them are
 * looked up once and cached in fields. The flag set while disabling is read by the later steps of
 * the same call, so disabling must run first.
 */
using NationalInstruments.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX.Fx45;
using System;
using System.Collections.Generic;
using System.Linq;
using RFmxWlanMX = NationalInstruments.RFmx.WlanMX.Fx45.RFmxWlanMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Configures the WLAN standard to configure measurement-specific ranges on upper-level attributes,
    /// for example, center frequency and expected power, to allow all other attributes to act accordingly.
    /// </summary>
    public class StandardAttribute : EnumAttribute<long>
    {
        /// <summary>
        /// Maps each standard value to its display name. Keys 0 to 7 match the keys of the
        /// per-standard table built in CacheAttributes, which is indexed with CurrentValue, so a
        /// value added here needs an entry there too or the lookup throws KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<long, string> _standardEnumValuePairs = new Dictionary<long, string>()
        {
            { 0L, "802.11a/g" },
            { 1L, "802.11b" },
            { 2L, "802.11j" },
            { 3L, "802.11p" },
            { 4L, "802.11n" },
            { 5L, "802.11ac" },
            { 6L, "802.11ax" },
            { 7L, "802.11be" }
        };

        /// <summary>
        /// Tags used to find the three measurement switches in the collection passed to
        /// CheckForConfigure.
        /// </summary>
        static readonly string _ofdmModAccMeasurementEnabledTag = AttributeTag.OFDMModAcc_MeasurementEnabled.ToString();
        static readonly string _dsssModAccMeasurementEnabledTag = AttributeTag.DSSSModAcc_MeasurementEnabled.ToString();
        static readonly string _powerRampMeasurementEnabledTag = AttributeTag.PowerRamp_MeasurementEnabled.ToString();

        /// <summary>
        /// Filled on the first CheckForConfigure that sees a standard change; once non-null they
        /// are not looked up again, so later calls reuse the same instances.
        /// </summary>
        private IDriverAttribute _ofdmModAccMeasurementEnabledAttribute;
        private IDriverAttribute _dsssModAccMeasurementEnabledAttribute;
        private IDriverAttribute _powerRampMeasurementEnabledAttribute;

        /// <summary>
        /// Kept as the deferred Where query, so each IsAnyMeasurementEnabled call re-enumerates the
        /// collection captured on the first call.
        /// </summary>
        private IEnumerable<IDriverAttribute> _allMeasurementEnabledAttributes;
        /// <summary>
        /// Holds three entries for each standard value: the measurements it cannot run, the one to
        /// enable when none is on, and the modulation-accuracy one to restore. For example, 802.11b
        /// (1) lists OFDM ModAcc as unsupported and uses DSSS ModAcc for both other slots.
        /// </summary>
        private IDictionary<long, (List<IDriverAttribute> attributes, IDriverAttribute defaultMeasurementEnabledAttribute, IDriverAttribute modAccMeasurementEnabledAttribute)> _unsupportedDefaultAndModAccMeasurementsForStandardTuple;

        /// <summary>
        /// Set by DisableUnsupportedMeasurements when it had to turn off a ModAcc measurement, so
        /// that a ModAcc measurement stays selected under the new standard.
        /// </summary>
        private bool _modAccEnabledForPreviousStandard;

        /// <summary>
        /// Initializes an instance of <see cref="StandardAttribute"/>.
        /// </summary>
        public StandardAttribute()
            : base(
                attributeAccessBehavior: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.ChangeAffectsCapabilityTable | UpdateBehavior.Commit,
                standardId: 10485761,
                selectorString: new DefaultSelectorStringBuilder(new Dictionary<string, int> { { "WLANSignal", 0 } }),
                repeatedCapability: true,
                applicableToMultiCarrierSignal: false,
                displayName: "Standard",
                tag: AttributeTag.Standard.ToString(),
                description: string.Empty,
                stateChecker: new DefaultStateChecker(),
                enumValues: ConvertEnumStringPairsToInformationPairs(_standardEnumValuePairs),
                0L,
                true,
                false)
        {
            MarkClean();
        }

        /// <summary>
        /// Configures the attribute with the provided attribute values collection.
        /// </summary>
        /// <param name="attributes">Represents the collection of attribute values.</param>
        /// <param name="changedAttributes">Represents the changed attributes.</param>
        /// <param name="deviceCapabilities">Specifies the driver device capabilities.</param>
        /// <param name="driverOperations">Specifies the driver operations object.</param>
        public override void CheckForConfigure(IEnumerable<IDriverAttribute> attributes,
            IEnumerable<IDriverAttribute> changedAttributes,
            IDeviceCapabilities deviceCapabilities,
            IDriverOperations driverOperations)
        {
            // Runs only when this attribute itself is among the changed ones; changes to other
            // attributes leave the measurement switches alone.
            if (changedAttributes.FirstOrDefault(attribute => attribute.Tag.Equals(Tag)) != null)
            {
                // Must come before the steps below, which index the cached table by CurrentValue.
                CacheAttributes(attributes);
                DisableUnsupportedMeasurements(driverOperations);

                // Example: switching to 802.11ac with only DSSS ModAcc on turns DSSS ModAcc off
                // and sets the flag. Nothing is left on, so OFDM ModAcc, the default, is enabled
                // here. The ModAcc step below then finds it already on and does nothing.
                if (!IsAnyMeasurementEnabled())
                {
                    EnableDefaultMeasurement(driverOperations);
                }

                // Matters when another measurement kept the default step from running. Example:
                // moving to 802.11b with OFDM ModAcc and another measurement on turns OFDM ModAcc
                // off, and the other one keeps IsAnyMeasurementEnabled true, so only this step
                // turns DSSS ModAcc on.
                if (_modAccEnabledForPreviousStandard)
                {
                    EnableModAccMeasurement(driverOperations);
                }
            }
        }

        private void CacheAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            // The ?? keeps the first lookup result, even a null one, without searching again.
            _ofdmModAccMeasurementEnabledAttribute = _ofdmModAccMeasurementEnabledAttribute ?? AttributeUtility.GetAttributeFromTag(attributes, _ofdmModAccMeasurementEnabledTag);
            _dsssModAccMeasurementEnabledAttribute = _dsssModAccMeasurementEnabledAttribute ?? AttributeUtility.GetAttributeFromTag(attributes, _dsssModAccMeasurementEnabledTag);
            _powerRampMeasurementEnabledAttribute = _powerRampMeasurementEnabledAttribute ?? AttributeUtility.GetAttributeFromTag(attributes, _powerRampMeasurementEnabledTag);
            _allMeasurementEnabledAttributes = _allMeasurementEnabledAttributes ?? CollectAllMeasurementEnabledAttributes(attributes);
            // Built after the three fields above so its tuples hold the resolved instances.
            // Because it is built only once, it keeps whatever those lookups returned on the first
            // call.
            _unsupportedDefaultAndModAccMeasurementsForStandardTuple = _unsupportedDefaultAndModAccMeasurementsForStandardTuple ?? new Dictionary<long, (List<IDriverAttribute> attributes, IDriverAttribute defaultMeasurementEnabledAttribute, IDriverAttribute modAccMeasurementEnabledAttribute)>
            {
                // 802.11a/g
                { 0L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11b
                { 1L, (new List<IDriverAttribute> { _ofdmModAccMeasurementEnabledAttribute }, _dsssModAccMeasurementEnabledAttribute, _dsssModAccMeasurementEnabledAttribute) },
                // 802.11j
                { 2L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11p
                { 3L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11n
                { 4L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11ac
                { 5L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11ax
                { 6L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) },
                // 802.11be
                { 7L, (new List<IDriverAttribute> { _dsssModAccMeasurementEnabledAttribute, _powerRampMeasurementEnabledAttribute }, _ofdmModAccMeasurementEnabledAttribute, _ofdmModAccMeasurementEnabledAttribute) }
            };
        }

        private IEnumerable<IDriverAttribute> CollectAllMeasurementEnabledAttributes (IEnumerable<IDriverAttribute> attributes)
        {
            // Selects by runtime type rather than by tag, so it covers every measurement switch,
            // not just the three cached ones.
            return attributes.Where(attribute => attribute is MeasurementEnabledAttribute);
        }

        private void DisableUnsupportedMeasurements(IDriverOperations driverOperations)
        {
            // Reset on every call so the flag reflects only this standard change.
            _modAccEnabledForPreviousStandard = false;
            foreach (IDriverAttribute attribute in _unsupportedDefaultAndModAccMeasurementsForStandardTuple[CurrentValue].attributes)
            {
                // Each listed attribute is cast to BooleanAttribute. Only switches that are on are
                // changed, so the driver is configured just for real changes.
                if (((BooleanAttribute)attribute).CurrentValue)
                {
                    ((BooleanAttribute)attribute).CurrentValue = false;
                    attribute.Configure(driverOperations);
                    // The |= keeps the flag true once any ModAcc switch has been turned off in
                    // this loop; turning off Power Ramp alone leaves it false.
                    _modAccEnabledForPreviousStandard |= attribute == _dsssModAccMeasurementEnabledAttribute || attribute == _ofdmModAccMeasurementEnabledAttribute;
                }
            }
        }

        private void EnableDefaultMeasurement(IDriverOperations driverOperations)
        {
            BooleanAttribute attribute = (BooleanAttribute)_unsupportedDefaultAndModAccMeasurementsForStandardTuple[CurrentValue].defaultMeasurementEnabledAttribute;
            // Skips the driver call when the default measurement is already on.
            if (!attribute.CurrentValue)
            {
                attribute.CurrentValue = true;
                attribute.Configure(driverOperations);
            }
        }

        private void EnableModAccMeasurement(IDriverOperations driverOperations)
        {
            BooleanAttribute attribute = (BooleanAttribute)_unsupportedDefaultAndModAccMeasurementsForStandardTuple[CurrentValue].modAccMeasurementEnabledAttribute;
            // Same guard as the default step, so an already-enabled ModAcc measurement is not
            // reconfigured.
            if (!attribute.CurrentValue)
            {
                attribute.CurrentValue = true;
                attribute.Configure(driverOperations);
            }
        }

        private bool IsAnyMeasurementEnabled ()
        {
            // Counts any kind of measurement, not only those in the per-standard table.
            return _allMeasurementEnabledAttributes.Any(x => ((IBooleanAttribute)x).CurrentValue);
        }
    }
}
