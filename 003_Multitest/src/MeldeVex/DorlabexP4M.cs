/*
 * Declares the interfaces for driving channels and markers. A channel collection holds channels,
 * and each channel gives its measurements along with frequency, power, averaging and correction
 * settings, plus sweep control. A marker collection holds markers, and each marker carries a
 * binding-trace name. Both collections find items by string name and offer Select, AddSelection
 * and GetSelected.
 */
using System;
using ComplexNumbers;

namespace MeldeVex
{
    /// <summary>
    /// Each member has an explicit value from 0 to 3, so these stay fixed when the enum is cast to
    /// or from int.
    /// </summary>
    public enum CtrlSyncOut { TTL = 0, InOnly = 1, OutEnable = 2, Virtual = 3 };

    public interface IMarkerP4M
    {
        double ValueIm { get; }
        double ValueRe { get; }
        double Value { get; }
        int Type { get; set; }
        double Stimulus { get; set; }
        bool Interpolated { get; set; }
        string BindingTrace { get; set; }
        string Name { get; }

        void Activate();
        void SearchMax();
        void SearchMin();
        void SetCenter();
    }

    public interface IMarkersP4M
    {
        int Count { get; }
        IMarkerP4M Item(string Name);
        IMarkerP4M Add(string Name, string NameTr);
        void Remove(string Name);
        void  RemoveAll();
        bool Select(string Name);
        bool AddSelection(string Name);
        IMarkerP4M GetSelected();
    }

    public interface IChannelP4M
    {
        IMeasurementsP4M Measurements { get; }
        int Averaging { get; set; }
        TypeCalibr CorrectionMethod { get; set; }
        bool CorrectionForReciprocal { get; set; }
        int IFBandwidth { get; set; }
        int MeasureTime { get; set; }
        string Name { get; }
        double StartFrequency { get; set; }
        double StopFrequency { get; set; }
        int NumberOfPoints { get; set; }
        int TypeChannel { get; set; }
        double TestPortPower { get; set; }
        double StartTestPortPower { get; set; }
        double StopTestPortPower { get; set; }
        double OffsetTestPort2Power { get; set; }
        double RRSfrequencyOffset { get; set; }
        int RRSfrequencyMultiplier { get; set; }
        int RRSfrequencyDivisor { get; set; }

        void Abort(bool bWait);
        void Continuous();
        void Hold(bool bWait);
        void AveragingRestart();
        void SelectCalSet(string file, bool bApplyParams);
        void Single(bool bWait);
    }

    public interface IChannelsP4M
    {
        int Count { get; }
        IChannelP4M Add(string Name);
        IChannelP4M Item(string Name);
        void Remove(string Name);
        void RemoveAll();
        bool Select(string Name);
        bool AddSelection(string Name);
        IChannelP4M GetSelected();
    }
}
