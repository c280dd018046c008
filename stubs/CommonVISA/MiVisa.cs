// Stands in for MiVisa, the static wrapper over the VISA runtime (viOpenDefaultRM, viOpen, viClose, viPrintf,
// viQueryf, viScanf, viRead, viFindRsrc, viFindNext, viGetAttribute, viSetAttribute) that Multitest calls.
// No VISA runtime here: sessions talk to the simulated instruments of Instruments.cs. Only the called members.
// Global namespace, as the callers in namespace Multitest use it without an import.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CommonVISA;

public static class MiVisa
{
    public const int VI_SUCCESS = 0, OK = 0;
    public const int VI_ERROR_INV_OBJECT = unchecked((int)0xBFFF000E);
    public const int VI_ERROR_RSRC_NFOUND = unchecked((int)0xBFFF0011);
    public const int VI_ERROR_TMO = unchecked((int)0xBFFF0015);
    public const int VI_ERROR_NSUP_ATTR = unchecked((int)0xBFFF001D);
    public const int VI_ERROR_IO = unchecked((int)0xBFFF003E);
    public const int VI_ERROR_RSRC_BUSY = unchecked((int)0xBFFF0072);
    public const int VI_ERROR_LIBRARY_NFOUND = unchecked((int)0xBFFF009E);
    public const int VI_ATTR_TMO_VALUE = 0x3FFF001A;

    public static class ObjectAttrs
    {
        public const int VI_ATTR_TMO_VALUE = MiVisa.VI_ATTR_TMO_VALUE;
        public const int VI_ATTR_MODEL_NAME = unchecked((int)0xBFFF0077);
        public const int VI_ATTR_USB_SERIAL_NUM = unchecked((int)0xBFFF01A0);
    }

    class Session { public Instrument Inst; public StringBuilder Output = new StringBuilder(); }
    class FindList { public List<Instrument> Found; public int Index; }

    static readonly Dictionary<int, object> handles = new Dictionary<int, object>();
    static int lastHandle;

    static int Add(object o) { lock (Bench.Sync) { handles[++lastHandle] = o; return lastHandle; } }
    static T Get<T>(int vi) where T : class { lock (Bench.Sync) { return handles.TryGetValue(vi, out var o) ? o as T : null; } }

    public static int GetDefaultRM(out int rm)
    {
        rm = Add("RM");
        return VI_SUCCESS;
    }

    public static int Open(int rm, string rsrc, int mode, int timeout, out int vi)
    {
        vi = 0;
        if (Get<string>(rm) == null) return VI_ERROR_INV_OBJECT;
        Instrument inst = Bench.Find(rsrc);
        if (inst == null) return VI_ERROR_RSRC_NFOUND;
        vi = Add(new Session { Inst = inst });
        return VI_SUCCESS;
    }

    public static int Close(int vi)
    {
        lock (Bench.Sync) return handles.Remove(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
    }

    public static int SetAttribute(int vi, int attr, int value)
    {
        Session s = Get<Session>(vi);
        if (s == null) return VI_ERROR_INV_OBJECT;
        return attr == VI_ATTR_TMO_VALUE ? VI_SUCCESS : VI_ERROR_NSUP_ATTR;
    }

    /// <summary>Model name and USB serial number, of an open session or of the current entry of a find list.</summary>
    public static int GetAttribute(int vi, int attr, StringBuilder value)
    {
        FindList f = Get<FindList>(vi);
        Instrument inst = f != null ? f.Found[f.Index] : Get<Session>(vi)?.Inst;
        if (inst == null) return VI_ERROR_INV_OBJECT;
        value.Clear();
        if (attr == ObjectAttrs.VI_ATTR_MODEL_NAME) value.Append(inst.Model);
        else if (attr == ObjectAttrs.VI_ATTR_USB_SERIAL_NUM) value.Append(inst.Serial);
        else return VI_ERROR_NSUP_ATTR;
        return VI_SUCCESS;
    }

    /// <summary>Formats %s, %d and %lf (C style, 6 decimals) and sends the text; each line is one command.</summary>
    public static int Printf(int vi, string format, params object[] args)
    {
        Session s = Get<Session>(vi);
        if (s == null) return VI_ERROR_INV_OBJECT;
        StringBuilder text = new StringBuilder();
        int n = 0;
        for (int i = 0; i < format.Length; i++)
        {
            if (format[i] != '%' || i + 1 >= format.Length) { text.Append(format[i]); continue; }
            if (format.Substring(i + 1).StartsWith("lf"))
            {
                text.Append(Convert.ToDouble(args[n++], CultureInfo.InvariantCulture).ToString("0.000000", CultureInfo.InvariantCulture));
                i += 2;
            }
            else if (format[i + 1] == 's' || format[i + 1] == 'd')
            {
                text.Append(Convert.ToString(args[n++], CultureInfo.InvariantCulture));
                i++;
            }
            else text.Append(format[i]);
        }
        lock (Bench.Sync)
            foreach (string cmd in text.ToString().Split('\n'))
                if (cmd.Trim().Length > 0)
                {
                    string reply = s.Inst.Execute(cmd.Trim());
                    if (reply != null) s.Output.Append(reply).Append('\n');
                }
        return VI_SUCCESS;
    }

    /// <summary>Reads one reply ("%T": up to the terminator, which is dropped). The instruments answer at once, so
    /// with nothing to read it times out without waiting.</summary>
    public static int Scanf(int vi, string format, StringBuilder value)
    {
        Session s = Get<Session>(vi);
        if (s == null) return VI_ERROR_INV_OBJECT;
        lock (Bench.Sync)
        {
            string all = s.Output.ToString();
            int end = all.IndexOf('\n');
            if (end < 0) return VI_ERROR_TMO;
            value.Clear().Append(all, 0, end);
            s.Output.Remove(0, end + 1);
        }
        return VI_SUCCESS;
    }

    public static int Queryf(int vi, string command, string format, StringBuilder value)
    {
        int st = Printf(vi, command);
        return st < 0 ? st : Scanf(vi, format, value);
    }

    /// <summary>Reads raw bytes of the pending reply (binary blocks carry one byte per char).</summary>
    public static int Read(int vi, byte[] buffer, int count, out int retCount)
    {
        retCount = 0;
        Session s = Get<Session>(vi);
        if (s == null) return VI_ERROR_INV_OBJECT;
        lock (Bench.Sync)
        {
            if (s.Output.Length == 0) return VI_ERROR_TMO;
            retCount = Math.Min(count, s.Output.Length);
            for (int i = 0; i < retCount; i++) buffer[i] = (byte)s.Output[i];
            s.Output.Remove(0, retCount);
        }
        return VI_SUCCESS;
    }

    /// <summary>expr is a list of device types ("SPG;PLG", "Р4М"): instruments whose model starts with one of them.</summary>
    public static int FindRsrc(int rm, string expr, out int findList, out int retCount, StringBuilder rsrc)
    {
        findList = retCount = 0;
        if (Get<string>(rm) == null) return VI_ERROR_INV_OBJECT;
        string[] types = expr.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        List<Instrument> found = Bench.Instruments.Where(i => types.Any(t => i.Model.StartsWith(t.Trim(), StringComparison.OrdinalIgnoreCase))).ToList();
        if (found.Count == 0) return VI_ERROR_RSRC_NFOUND;
        retCount = found.Count;
        findList = Add(new FindList { Found = found });
        rsrc.Clear().Append(found[0].Resource);
        return VI_SUCCESS;
    }

    public static int FindNext(int findList, StringBuilder rsrc)
    {
        FindList f = Get<FindList>(findList);
        if (f == null) return VI_ERROR_INV_OBJECT;
        if (f.Index + 1 >= f.Found.Count) return VI_ERROR_RSRC_NFOUND;
        rsrc.Clear().Append(f.Found[++f.Index].Resource);
        return VI_SUCCESS;
    }
}
