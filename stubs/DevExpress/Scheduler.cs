// Stand-in for DevExpress WinForms scheduler (DevExpress.XtraScheduler) and the filtering namespace (DevExpress.Data.Filtering): only what this product calls, on a ListView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    /// <summary>Which field of the data source gives each part of an appointment.</summary>
    public class AppointmentMappingInfo
    {
        public string AppointmentId { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Label { get; set; }
    }

    public class AppointmentStorage
    {
        object source;
        internal event EventHandler Changed;
        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public object DataSource { get => source; set { source = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class SchedulerStorage : Component
    {
        public SchedulerStorage() { }
        public SchedulerStorage(IContainer container) { container?.Add(this); }
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
    }

    /// <summary>The appointments of its storage from Start on, one row each: start, subject, location, description.</summary>
    public class SchedulerControl : ListView
    {
        SchedulerStorage storage;
        DateTime start = DateTime.Today;
        public SchedulerControl()
        {
            View = View.Details;
            FullRowSelect = true;
            foreach (string c in new[] { "Start", "Subject", "Location", "Description" }) Columns.Add(c, 160);
        }
        public DateTime Start { get => start; set { start = value; Fill(); } }
        public SchedulerStorage Storage
        {
            get => storage;
            set { storage = value; if (value != null) value.Appointments.Changed += (s, e) => Fill(); Fill(); }
        }

        void Fill()
        {
            Items.Clear();
            AppointmentStorage a = storage?.Appointments;
            if (!(ListBindingHelper.GetList(a?.DataSource) is IList rows)) return;
            foreach (object row in rows)
            {
                PropertyDescriptorCollection p = TypeDescriptor.GetProperties(row);
                string Get(string field) => field == null ? "" : Convert.ToString(p.Find(field, true)?.GetValue(row));
                if (DateTime.TryParse(Get(a.Mappings.Start), out DateTime when) && when < start) continue;
                Items.Add(new ListViewItem(new[] { Get(a.Mappings.Start), Get(a.Mappings.Subject), Get(a.Mappings.Location), Get(a.Mappings.Description) }));
            }
        }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Only named by a using line of the product; holds nothing.</summary>
    internal static class NamespaceMarker { }
}
