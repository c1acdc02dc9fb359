// Stand-in for the host program's string resources that the plug-in uses.
namespace NationalInstruments.InstrumentFramework.Resources
{
    public static class Strings
    {
        public static string DbLabel => "dB";
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public static string SpectralEmissionMask => "Spectral Emission Mask";

        public static string SEM => "SEM";

        public static string AutoLevelForEvm => "Auto Level for EVM";

        public static string AutoLevelAction => "Auto Level";

        public static string AutoLevelAdditionalExceptionMessage => "Auto level could not be completed.";

        public static string SinglePointCalibrate => "Single-Point Calibrate";

        public static string MultiPointCalibrate => "Multi-Point Calibrate";

        public static string MultiPointCalibration => "Multi-point calibration in progress.";

        public static string FewSecondsProgressMessage => "This can take a few seconds.";

        public static string LoadReferenceWaveform => "Load Reference Waveform";
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Resources
{
    public static class Strings
    {
        public static string Subcarrier => "Subcarrier";

        public static string Symbol => "Symbol";
    }
}

// Namespaces the plug-in imports without using anything from them.
namespace NationalInstruments.Controls
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace NationalInstruments.ComponentModel
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Plugin.Internal
{
    internal static class NamespacePlaceholder
    {
    }
}
