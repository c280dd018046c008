// Stands in for the instruments behind VISA: PLG/SPG and Г7М signal generators, PLS/SPS power sensors, the Р4М
// network analyser, the СК4М/Х5М spectrum analyser, the BU switch unit and the PS power supply. They are listed in
// instruments.conf beside this DLL; each keeps the state its SCPI commands set. A sensor reads the power of the
// generators (of this process) whose RF is on at its frequency, else a noise floor of -70 dBm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonVISA
{
    public static class Bench
    {
        public static readonly object Sync = new object();
        public static readonly List<Instrument> Instruments = Load();

        static List<Instrument> Load()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(Bench).Assembly.Location), "instruments.conf");
            var list = new List<Instrument>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length == 4 && !f[0].StartsWith("#"))
                        list.Add(new Instrument(f[0], f[1], f[2], f[3]));
                }
            return list;
        }

        /// <summary>"TCPIP::" and "USB::" are board 0; case does not matter.</summary>
        static string Norm(string r)
        {
            r = r.Trim().ToUpperInvariant();
            return Regex.Replace(r, "^(TCPIP|USB)::", "${1}0::");
        }

        public static Instrument Find(string rsrc) => Instruments.FirstOrDefault(i => Norm(i.Resource) == Norm(rsrc ?? ""));
    }

    public class Instrument
    {
        public readonly string Kind, Model, Serial, Resource;
        const double fMin = 10e6, fMax = 20e9, pMin = -60, pMax = 15;
        double freq, power, start, stop, reading, modFreq;
        bool rf, modOn, outputs;
        int average, channel;
        string rosc, trace = "S21", closed = "";
        readonly double[] volt = new double[5], curr = new double[5];
        readonly Queue<string> errors = new Queue<string>();
        static readonly Random random = new Random();

        public Instrument(string kind, string model, string serial, string resource)
        {
            Kind = kind; Model = model; Serial = serial; Resource = resource;
            Reset();
        }

        void Reset()
        {
            freq = 1e9; power = -10; start = fMin; stop = fMax; reading = double.NaN;
            rf = false; average = 0; channel = 1; rosc = "INT";
        }

        /// <summary>SCPI short form of a header: optional SOURce/SENSe root dropped, each node cut to 4 letters
        /// (3 when the 4th is a vowel), e.g. "SENSe:FREQuency" and "FREQ" both give "FREQ".</summary>
        static string Header(string h)
        {
            var nodes = h.Trim(':').ToUpperInvariant().Split(':').Select(n =>
            {
                string q = n.EndsWith("?") ? "?" : "";
                n = n.TrimEnd('?');
                return (n.Length <= 4 ? n : n.Substring(0, "AEIOU".IndexOf(n[3]) >= 0 ? 3 : 4)) + q;
            }).ToList();
            if (nodes.Count > 1 && (nodes[0] == "SOUR" || nodes[0] == "SENS")) nodes.RemoveAt(0);
            return string.Join(":", nodes);
        }

        /// <summary>A number with an optional unit (Hz, kHz, MHz, GHz), or MIN/MAX of the given range.</summary>
        static double Number(string arg, double min, double max)
        {
            if (arg.StartsWith("MIN")) return min;
            if (arg.StartsWith("MAX")) return max;
            Match m = Regex.Match(arg, @"^([-+0-9.E]+)\s*(K|M|G)?");
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            string u = m.Groups[2].Value;
            // A value outside min..max is clamped to the nearer limit with no error queued,
            // whereas SCPI defines error -222 Data out of range for it; e.g. FREQ 30 GHz sets
            // 20e9.
            return Math.Max(min, Math.Min(max, v * (u == "K" ? 1e3 : u == "M" ? 1e6 : u == "G" ? 1e9 : 1)));
        }

        static string Text(double v) => v.ToString(CultureInfo.InvariantCulture);

        public string Execute(string command)
        {
            int sp = command.IndexOf(' ');
            string header = Header(sp < 0 ? command : command.Substring(0, sp));
            string arg = sp < 0 ? "" : command.Substring(sp + 1).Trim().ToUpperInvariant();
            bool on = arg == "ON" || arg == "1";
            try
            {
                switch (header)
                {
                    // *RST here resets only the values in Reset, so the trace, route, modulation,
                    // supply levels and output state keep what was set, unlike *RST on an
                    // instrument, which returns its whole state to defaults.
                    case "*RST": case "SYST:PRES": Reset(); return null;
                    case "*CLS": errors.Clear(); return null;
                    case "*IDN?": return "Simulated," + Model + "," + Serial + ",1.0";
                    case "*OPC?": return "1";
                    case "SYST:ERR?": return errors.Count > 0 ? errors.Dequeue() : "0,\"No error\"";
                    // These setup commands are accepted and ignored here: no state changes, and
                    // their query forms fall through to -113.
                    case "ABOR": case "INIT:CONT": case "TRIG:SOUR": case "FREQ:MODE": case "POW:MODE": case "SYST:SET": return null;
                }
                string reply = Kind == "generator" ? Generator(header, arg, on) : Kind == "sensor" ? Sensor(header, arg, on)
                    : Kind == "vna" ? Analyser(header, arg) : Kind == "switch" ? Switch(header, arg, on) : Kind == "supply" ? Supply(header, arg, on) : "";
                if (reply == "") errors.Enqueue("-113,\"Undefined header\"");
                return reply == "" ? null : reply;
            }
            catch (FormatException)
            {
                errors.Enqueue("-104,\"Data type error\"");
                return null;
            }
        }

        string Generator(string header, string arg, bool on)
        {
            switch (header)
            {
                case "ROSC:SOUR?": return rosc;
                case "ROSC:SOUR": rosc = arg.StartsWith("EXT") ? "EXT" : "INT"; return null;
                case "FREQ?": return Text(arg == "" ? freq : Number(arg, fMin, fMax));
                case "FREQ": freq = Number(arg, fMin, fMax); return null;
                case "POW?": return Text(arg == "" ? power : Number(arg, pMin, pMax));
                case "POW": power = Number(arg, pMin, pMax); return null;
                case "OUTP": case "OUTP:STAT": rf = on; return null;
                case "OUTP?": case "OUTP:STAT?": return rf ? "1" : "0";
                // A fixed calibration due date, the same for every generator; sensors answer
                // SERV:SENS:CDUE? with the same fixed value.
                case "SERV:SOUR:CDUE?": return "2030-01-01";
            }
            return "";
        }

        string Sensor(string header, string arg, bool on)
        {
            switch (header)
            {
                case "FREQ?": return Text(arg == "" ? freq : Number(arg, fMin, fMax));
                case "FREQ": freq = Number(arg, fMin, fMax); return null;
                case "AVER:COUN:AUTO": if (on) average = 0; return null;
                case "AVER:COUN": average = Math.Max(1, int.Parse(arg, CultureInfo.InvariantCulture)); return null;
                case "INIT": case "INIT:IMM": reading = Measure(); return null;
                case "FETC?": return (double.IsNaN(reading) ? Measure() : reading).ToString("F3", CultureInfo.InvariantCulture);
                case "SERV:SENS:CDUE?": return "2030-01-01";
            }
            return "";
        }

        /// <summary>Sum of the generators with RF on within 1 MHz of the sensor's frequency, over a -70 dBm floor, with
        /// a noise of 0.1 dB that averaging (automatic: 16) lowers.</summary>
        double Measure()
        {
            double mW = 1e-7;
            foreach (Instrument g in Bench.Instruments)
                if (g.Kind == "generator" && g.rf && Math.Abs(g.freq - freq) <= 1e6)
                    mW += Math.Pow(10, g.power / 10);
            double gauss = Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
            return 10 * Math.Log10(mW) + gauss * 0.1 / Math.Sqrt(average == 0 ? 16 : average);
        }

        /// <summary>Р4М: range queries, options, and the trace data of a through line (1 ns delay) as an
        /// IEEE 488.2 block of little-endian doubles over 201 points; СК4М/Х5М answer only the common commands.</summary>
        string Analyser(string header, string arg)
        {
            switch (header)
            {
                case "FREQ:STAR?": return Text(arg == "" ? start : fMin);
                case "FREQ:STOP?": return Text(arg == "" ? stop : fMax);
                case "SYST:MCL:CAT?": return "\"\"";
                case "CALC:PAR:SEL": trace = arg; return null;
                case "CALC:DATA?":
                    var data = new List<byte>();
                    double a = trace.Contains("21") || trace.Contains("12") ? 0.9 : 0.1;
                    for (int n = 0; n < 201; n++)
                    {
                        double phase = -2 * Math.PI * (start + (stop - start) * n / 200) * 1e-9;
                        if (arg.StartsWith("SDAT"))
                        {
                            data.AddRange(BitConverter.GetBytes(a * Math.Cos(phase)));
                            data.AddRange(BitConverter.GetBytes(a * Math.Sin(phase)));
                        }
                        else data.AddRange(BitConverter.GetBytes(20 * Math.Log10(a)));
                    }
                    string len = data.Count.ToString();
                    return "#" + len.Length + len + new string(data.Select(b => (char)b).ToArray());
            }
            return "";
        }

        string Switch(string header, string arg, bool on)
        {
            switch (header)
            {
                case "MOD:FREQ": modFreq = Number(arg, 0, fMax); return null;
                case "MOD:STAT": modOn = on; return null;
                // The switch only records the route text; closing a path connects no generator to
                // a sensor, since Measure looks only at frequency and RF state.
                case "ROUT:OPEN:ALL": closed = ""; return null;
                case "ROUT:CLOS": closed = arg; return null;
            }
            return "";
        }

        /// <summary>PS: four channels; INST:SEL? answers the selected one as two digits ("01").</summary>
        string Supply(string header, string arg, bool on)
        {
            switch (header)
            {
                case "INST:SEL":
                    int n = int.Parse(arg, CultureInfo.InvariantCulture);
                    if (n >= 1 && n <= 4) channel = n; else errors.Enqueue("-222,\"Data out of range\"");
                    return null;
                // Supply levels can be set but not read back: VOLT? and CURR? fall through to
                // -113, and neither the levels nor the global output state affect any reading.
                case "INST:SEL?": return channel.ToString("00");
                case "VOLT": volt[channel] = Number(arg, 0, 60); return null;
                case "CURR": curr[channel] = Number(arg, 0, 12.5); return null;
                case "GLOB:OUTP:STAT": outputs = on; return null;
            }
            return "";
        }
    }
}
