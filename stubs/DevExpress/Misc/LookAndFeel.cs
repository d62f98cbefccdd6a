// Stands in for DevExpress.LookAndFeel and DevExpress.Skins: plain holders of the style and skin name.
// The stand-in controls draw with the WinForms look whatever these hold.
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public enum TouchUIMode { Default, True, False }

    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel(null);
        private LookAndFeelStyle _style = LookAndFeelStyle.Skin;
        private string _skinName = "DevExpress Style";
        private bool _useDefaultLookAndFeel = true;
        private bool _useWindowsXPTheme;

        public event EventHandler StyleChanged;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }

        public static UserLookAndFeel Default { get { return _default; } }

        public object Owner { get; private set; }
        public System.Windows.Forms.Control OwnerControl { get { return Owner as System.Windows.Forms.Control; } }

        public LookAndFeelStyle Style { get { return _style; } set { _style = value; OnStyleChanged(); } }
        public string SkinName { get { return _skinName; } set { _skinName = value; OnStyleChanged(); } }
        public bool UseDefaultLookAndFeel { get { return _useDefaultLookAndFeel; } set { _useDefaultLookAndFeel = value; OnStyleChanged(); } }
        public bool UseWindowsXPTheme { get { return _useWindowsXPTheme; } set { _useWindowsXPTheme = value; OnStyleChanged(); } }

        public LookAndFeelStyle ActiveStyle { get { return UseDefaultLookAndFeel && this != _default ? _default.Style : Style; } }
        public string ActiveSkinName { get { return UseDefaultLookAndFeel && this != _default ? _default.SkinName : SkinName; } }

        public void Assign(UserLookAndFeel source)
        {
            if (source == null) return;
            _style = source._style;
            _skinName = source._skinName;
            _useDefaultLookAndFeel = source._useDefaultLookAndFeel;
            _useWindowsXPTheme = source._useWindowsXPTheme;
            OnStyleChanged();
        }

        public void SetDefaultStyle()
        {
            _useDefaultLookAndFeel = true;
            OnStyleChanged();
        }

        public void SetSkinStyle(string skinName)
        {
            _skinName = skinName;
            _style = LookAndFeelStyle.Skin;
            _useDefaultLookAndFeel = false;
            OnStyleChanged();
        }

        public void SetFlatStyle() { Style = LookAndFeelStyle.Flat; }
        public void SetUltraFlatStyle() { Style = LookAndFeelStyle.UltraFlat; }
        public void SetStyle3D() { Style = LookAndFeelStyle.Style3D; }
        public void SetOffice2003Style() { Style = LookAndFeelStyle.Office2003; }

        public void Reset()
        {
            _style = LookAndFeelStyle.Skin;
            _skinName = "DevExpress Style";
            _useDefaultLookAndFeel = true;
            _useWindowsXPTheme = false;
            OnStyleChanged();
        }

        protected virtual void OnStyleChanged()
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>The component that sets the look and feel of the whole application.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where enabling form skins makes XtraForm
        /// windows draw skinned title bars and borders; the two methods below are empty as well.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
        public static void EnableFormSkinsIfNotVista() { }
    }
}

namespace DevExpress.Skins.XtraForm
{
    using System.Reflection;
    using System.Windows.Forms;

    public static class FormPainter
    {
        private const int WM_SYSCOMMAND = 0x0112;

        /// <summary>Delivers a WM_SYSCOMMAND to the form's window on its UI thread (there is no PostMessage under Mono).</summary>
        public static void PostSysCommand(Form form, IntPtr hWnd, int cmd)
        {
            Control target = Control.FromHandle(hWnd) ?? form;
            if (target == null || target.IsDisposed) return;
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInvoker deliver = delegate
            {
                if (target.IsDisposed) return;
                Message message = Message.Create(hWnd, WM_SYSCOMMAND, (IntPtr)cmd, IntPtr.Zero);
                wndProc.Invoke(target, new object[] { message });
            };
            if (target.IsHandleCreated) target.BeginInvoke(deliver);
            else deliver();
        }
    }
}
