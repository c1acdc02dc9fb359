/*
 * Gives callers a marker collection by passing on the factory's default one, with no mode-specific
 * setup added here.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Internal
{
    static class ModeMarkerCollection
    {
        public static IMarkerCollection CreateModeMarkerCollection()
        {
            return MarkerCollectionFactory.CreateDefaultMarkerCollection();
        }
    }
}
