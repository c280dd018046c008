/*
 * Declares host-window calls for timed notices and progress display, each with an optional image,
 * plus a lookup of numbers by name.
 */
using System.Windows.Forms;
using System.Drawing;

using TestRTM;


namespace MeldeVex
{
    public interface IMainForm
    {
        void ShowNotify(string text, int timeLength, Image image);
        void ShowProgress(string text, double dProcess, Image image);
        void ShowNotify(string text, int timeLength);
        void ShowProgress(string text, double dProcess);
        double GetParameter(string Name);
    }
}
