/*
 * A base user control for one test view. It holds the test's data object and status and passes
 * notifications on to the parent main form. It also offers virtual hooks (device busy state, USB
 * removal, skin, chart width, current-work text) that do nothing by default, so a derived test
 * overrides only the ones it needs. SetParentForm must be called before ShowNotify, because
 * ShowNotify uses the stored form reference directly.
 */
using System.Windows.Forms;
using System.Xml;
using TestRTM;
using CommonLib;
using System.Resources;

namespace Multitest
{
    public class BaseTest : UserControl
    {
        protected CTestData TestData;
        protected CTestProperties.TestStatus status;

        protected bool bEnabled;
        protected MeldeVex.IMainForm pParentForm;

        /// <summary>
        /// The base version returns null and leaves TestData unset; LoadData calls this first, so a
        /// derived test supplies the data object here.
        /// </summary>
        protected virtual CTestData CreateTestData() { return null; }

        public virtual bool GetDeviceBusyState(string address)
        {
            return false;
        }
        public virtual void DeviceRemovedFromUSB(string address)
        {
            return;
        }

        public UserControl GetFrame() { return this; }
        public CTestData GetTestData() { return TestData; }
        /// <summary>
        /// This hides the inherited Enabled. The setter stores the flag and applies the same value
        /// to the control itself, because GetFrame returns this.
        /// </summary>
        public bool Enabled
        {
            get { return bEnabled; }
            set { GetFrame().Enabled = bEnabled = value; }
        }
        public CTestProperties.TestStatus TestStatus
        {
            get { return status; }
            set { status = value; }
        }
        public void SetParentForm(MeldeVex.IMainForm pForm) { pParentForm = pForm; }
        public void ShowNotify(string text, int delay) { pParentForm.ShowNotify(text, delay); }
        /// <summary>
        /// Calls CreateTestData, then fills TestData from the XML node; on failure the data object
        /// is dropped.
        /// </summary>
        public void LoadData(XmlNode node)
        {
            CreateTestData();
            if (TestData.Deserialize(node))
                TestStatus = CTestProperties.TestStatus.Loaded;
            else
                TestData = null;
            // Status is set again from TestData, so a failed Deserialize always ends as NoData.
            TestStatus = (TestData == null) ? CTestProperties.TestStatus.NoData : CTestProperties.TestStatus.Loaded;
        }

        public virtual void ChangeLookAndFill(string newSkinName)
        {
            return;
        }
        public virtual void ChangeChartSeriesWidth(int newWidth)
        {
            return;
        }

        public virtual string CurrentWork
        {
            get
            {
                return "";
            }
            set
            {
                return;
            }
        }

        public BaseTest()
        {
        }
    }
}
