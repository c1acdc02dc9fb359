using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System.Collections.Generic;
using Strings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    /// <summary>
    /// The Load Reference Waveform button: it asks the host's file dialog for a waveform file and
    /// writes the chosen path into File Path, whose configuration then loads and sends the
    /// waveform. Cancelling the dialog changes nothing.
    /// </summary>
    internal sealed class ReferenceWaveformCustomVisualStrategy : ICustomVisualStrategy
    {
        private Dictionary<string, IDriverAttribute> _attributeDictionary;
        private ISettingsPanelBuilder _settingsPanelBuilder;

        /// <summary>
        /// Called by the settings panel before its controls are built.
        /// </summary>
        public void SetPreRequisites(Dictionary<string, IDriverAttribute> attributeDictionary, ISettingsPanelBuilder settingsPanelBuilder)
        {
            _attributeDictionary = attributeDictionary;
            _settingsPanelBuilder = settingsPanelBuilder;
        }

        public void OnPressed(IDriverOperations driverOperations)
        {
            string filePath = _settingsPanelBuilder.ShowOpenFileDialog(Strings.LoadReferenceWaveform);
            if (filePath != null)
            {
                ((OFDMModAccFilePathAttribute)_attributeDictionary[AttributeTag.OFDMModAcc_ReferenceWaveform_FilePath.ToString()]).CurrentValue = filePath;
            }
        }
    }
}
