/*
 * Lets the user refresh lists of instrument addresses: the button opens a VISA resource-manager
 * session, runs a resource search for each device name, and loads the found addresses into the
 * public combo boxes for other code to read. Two boxes take results from two names each, so the
 * first call for a box clears it and the second appends. The session is closed after the last
 * search.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Multitest
{
    public partial class FrameAddress : UserControl
    {
        public FrameAddress()
        {
            InitializeComponent();
            // comboBoxBU and its label stay hidden, and the click handler never fills that box.
            comboBoxBU.Visible = false;
            labelBU.Visible = false;
        }

        private void updateAddress_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int VisaManager;

           // Функция менеджера ресурсов, которая возвращает описатели сеанса связи между компьютером и указанным ресурсом.
            if (MiVisa.GetDefaultRM(out VisaManager) < 0) { return; }

            // Each box's clearing call must run before its appending call, or the second name's
            // addresses would be wiped.
            FillComboBoxAdressGivenPribor(VisaManager, "Р4М", comboBoxR4M, false);
            FillComboBoxAdressGivenPribor(VisaManager, "Г7М", comboBoxG7M, false);
            FillComboBoxAdressGivenPribor(VisaManager, "Р2М", comboBoxG7M, true);
            FillComboBoxAdressGivenPribor(VisaManager, "СК4М", comboBoxX5M, false);
            FillComboBoxAdressGivenPribor(VisaManager, "Х5М", comboBoxX5M, true);

            // All five searches share this one handle, so it is closed only after the last of
            // them.
            MiVisa.Close(VisaManager);
        }

        // Получить множество (коллекцию) допутимых Адрессов для имени прибора
        private Collection<string> GetAdressGivenPribor(Int32 VisaManager, string namePribor)
        {
            //Добавить в множество
            Collection<string> collectionAddress = new Collection<string>();

            char[] delimiterChars = { ':', ':' };
            int status, FindList = 0, countNumberFind = 0;
            StringBuilder resource = new StringBuilder(500);
            status = MiVisa.FindRsrc(VisaManager, namePribor, out FindList, out countNumberFind, resource);
            // FindRsrc writes the first match and FindNext each following one into the same buffer
            // until the status is no longer OK; no match yields an empty collection.
            while (status == MiVisa.OK)
            {
                string sAdress = resource.ToString();
                //заполняем ресурсы
                if (sAdress.Contains("TCPIP"))
                {
                    //Выделим из строки субстроку, которая разделена delimiterChars
                    var substrings = sAdress.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    //Проверим, что от прибора вернулось не менее 2-х субстрок
                    if (substrings.Length >= 2)
                    {
                        // Example: "TCPIP0::dev1::inst0::INSTR" splits, with empty entries
                        // dropped, into four parts, so "dev1" is kept.
                        string s = substrings[1];
                        // Добавить в коллекцию
                        collectionAddress.Add(s);
                    }
                }
                status = MiVisa.FindNext(FindList, resource);
            }
            return collectionAddress;
        }

        // Добавить в комбинированный список compoBox коллекцию (множество) допутимых Адрессов для имени Namepribor
        private void FillComboBoxAdressGivenPribor(Int32 VisaManager, string namePribor, ComboBoxEdit cb, bool isAdd)
        {
            if (!isAdd)
            {
                cb.Properties.Items.Clear();
            }
            Collection<string> collectionAddress = GetAdressGivenPribor(VisaManager, namePribor);
            // Заполним выбор адреса для заранее заданного прибора
            for (int iDevice = 0; iDevice < System.Linq.Enumerable.Count(collectionAddress); iDevice++) 
            {
                cb.Properties.Items.Add(collectionAddress[iDevice]);
            }


            // A box that already shows text keeps it; otherwise the first address is selected, and
            // an empty list leaves the box blank.
            if (String.IsNullOrEmpty(cb.Text) && cb.Properties.Items.Count != 0)
            {
                cb.SelectedItem = cb.Properties.Items[0];
            }

            cb.Update();
        }
    }
}
