using System;
using System.Globalization;
using System.IO;

namespace ComplexNumbers
{
    /// <summary>
    /// Complex value of a measurement (re + j·im); fields are set one by one by the trace readers.
    /// </summary>
    public struct Complex
    {
        public double Re, Im;

        public static explicit operator Complex(double value)
        {
            Complex c;
            c.Re = value;
            c.Im = 0;
            return c;
        }

        public double Abs { get { return Math.Sqrt(Re * Re + Im * Im); } }

        /// <summary>Argument in radians, -π..π.</summary>
        public double Arg { get { return Math.Atan2(Im, Re); } }

        /// <summary>
        /// Writes a Touchstone 2-port file: frequencies in MHz, s = {S11, S21, S12, S22}, each point as
        /// dB/angle, magnitude/angle (degrees) or real/imaginary. A zero magnitude is written as -200 dB.
        /// </summary>
        public static void WriteS2P(StreamWriter writer, double[] freq, Complex[][] s, TypeS2P type)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            writer.WriteLine("# MHz S " + (type == TypeS2P.dB ? "DB" : type.ToString()) + " R 50");
            for (int k = 0; k < freq.Length; k++)
            {
                string line = freq[k].ToString(ci);
                for (int i = 0; i < 4; i++)
                {
                    Complex c = s[i][k];
                    double a = type == TypeS2P.RI ? c.Re : type == TypeS2P.MA ? c.Abs : Math.Max(-200, 20 * Math.Log10(c.Abs));
                    double b = type == TypeS2P.RI ? c.Im : c.Arg * 180 / Math.PI;
                    line += " " + a.ToString(ci) + " " + b.ToString(ci);
                }
                writer.WriteLine(line);
            }
        }
    }
}
