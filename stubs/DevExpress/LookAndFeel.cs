// Stand-in for DevExpress WinForms look-and-feel and skins: only the members this product calls, on plain WinForms.
// Skins are not drawn: the names are kept and StyleChanged fires when the active name really changes.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel { useDefault = false, skinName = "Default" };

        bool useDefault = true;
        string skinName;
        EventHandler styleChanged;
        bool hooked;

        /// <summary>Raised when the skin this object shows changes; an object that follows the default one also
        /// passes on the default's changes.</summary>
        public event EventHandler StyleChanged
        {
            add { styleChanged += value; if (!hooked && this != Default) { hooked = true; Default.StyleChanged += DefaultChanged; } }
            remove { styleChanged -= value; }
        }

        void DefaultChanged(object sender, EventArgs e) { if (useDefault) styleChanged?.Invoke(this, EventArgs.Empty); }

        public UserLookAndFeel ActiveLookAndFeel => useDefault ? Default : this;
        public string ActiveSkinName => ActiveLookAndFeel.SkinName;

        public string SkinName
        {
            get => skinName ?? Default.skinName;
            set { string old = ActiveSkinName; skinName = value; if (old != ActiveSkinName) styleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseDefaultLookAndFeel
        {
            get => useDefault;
            set { string old = ActiveSkinName; useDefault = value && this != Default; if (old != ActiveSkinName) styleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public void SetSkinStyle(string name) => SkinName = name;
    }

    /// <summary>The application-wide look: its LookAndFeel is the shared default one.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
