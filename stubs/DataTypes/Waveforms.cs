// Stand-in for the maker's measurement data types (waveforms, spectra, complex samples): plain
// containers for the samples the driver stand-in hands out, with no signal processing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments
{
    /// <summary>One complex sample.</summary>
    public struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; }

        public float Imaginary { get; }

        public override string ToString() => $"({Real}, {Imaginary})";
    }

    /// <summary>A waveform of real samples.</summary>
    public class AnalogWaveform<T>
    {
        public AnalogWaveform(T[] samples)
        {
            Samples = samples;
        }

        public T[] Samples { get; }
    }

    /// <summary>A waveform of complex samples.</summary>
    public class ComplexWaveform<T>
    {
        public ComplexWaveform(T[] samples)
        {
            Samples = samples;
        }

        public T[] Samples { get; }
    }

    /// <summary>Power values over frequency bins.</summary>
    public class Spectrum<T>
    {
        public Spectrum(T[] data)
        {
            Data = data;
        }

        public T[] Data { get; }
    }

    public static class EnumerableHelper
    {
        public static IEnumerable<T> ToEnumerable<T>(T item)
        {
            yield return item;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList())
            {
                action(item);
            }
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A plot of samples of any type, such as constellation points.</summary>
    public class GenericWaveform<T>
    {
        public GenericWaveform(T[] samples)
        {
            Samples = samples;
        }

        public T[] Samples { get; }
    }

    /// <summary>A plot of (x, y) points.</summary>
    public class PointWaveform
    {
        public PointWaveform(double[] x, double[] y)
        {
            X = x;
            Y = y;
        }

        public double[] X { get; }

        public double[] Y { get; }
    }
}
