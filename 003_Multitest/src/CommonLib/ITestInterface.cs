/*
 * Declares what each test module gives its host: name and caption, test data and parameters, a
 * user control, run and stop control, connection notices and XML persistence. SetParentForm hands
 * the module the host's IMainForm.
 */
using System.Windows.Forms;
using TestRTM;
using MeldeVex;
using System.Xml;

namespace CommonLib
{
    public interface ITestInterface
    {
        bool Enabled { get; set; }

        string GetCaption();
        string GetName();
        CTestData GetTestData();
        StateBSVCHK GetBSVCHK();
        CVariableParam GetVar(VarParamID type);
        UserControl GetFrame();
        string GetLicensedOptions();
        CTestProperties.TestStatus TestStatus { set; get; }
        void SetParentForm(IMainForm pForm);
        /// <summary>
        /// procFlag and pauseFlag are passed by ref, so the test can write to the caller's own
        /// variables.
        /// </summary>
        string RunTest(int R4M, int SK4M, int G7, int BU, ref bool procFlag, bool loop, ref bool pauseFlag);
        void StopTest();
        bool Is_R4M_Needed();
        bool Is_SK4M_Needed();
        bool Is_G7M_Needed();
        void SetR4MConnected(bool bConnected);
        void SetPSConnected(bool bConnected);
        void SetSK4MConnected(bool bConnected);
        bool Deserialize(XmlNode node);
        void LoadData(XmlNode node);
        bool Serialize(XmlWriter writer);
    }
}
