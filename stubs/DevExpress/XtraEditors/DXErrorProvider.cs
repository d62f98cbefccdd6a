// Stands in for DevExpress.XtraEditors.DXErrorProvider: error texts on controls, shown through a
// WinForms ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Error texts and their ErrorType are kept per control but drawn by one WinForms
    /// ErrorProvider, so every type other than None shows the same icon here, whereas DevExpress
    /// shows a different icon for Information, Warning and Critical.
    /// </summary>
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly System.Windows.Forms.ErrorProvider _provider = new System.Windows.Forms.ErrorProvider();
        private readonly Dictionary<Control, KeyValuePair<string, ErrorType>> _errors = new Dictionary<Control, KeyValuePair<string, ErrorType>>();

        public DXErrorProvider()
        {
            _provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DXErrorProvider(ContainerControl parentControl) : this()
        {
            ContainerControl = parentControl;
        }

        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        public object DataSource { get { return _provider.DataSource; } set { _provider.DataSource = value; } }
        public string DataMember { get { return _provider.DataMember; } set { _provider.DataMember = value; } }

        public bool HasErrors
        {
            get
            {
                foreach (KeyValuePair<string, ErrorType> error in _errors.Values)
                    if (!string.IsNullOrEmpty(error.Key)) return true;
                return false;
            }
        }

        public void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) _errors.Remove(control);
            else _errors[control] = new KeyValuePair<string, ErrorType>(errorText, errorType);
            _provider.SetError(control, errorType == ErrorType.None ? string.Empty : errorText ?? string.Empty);
        }

        public string GetError(Control control)
        {
            KeyValuePair<string, ErrorType> error;
            return control != null && _errors.TryGetValue(control, out error) ? error.Key : string.Empty;
        }

        public ErrorType GetErrorType(Control control)
        {
            KeyValuePair<string, ErrorType> error;
            return control != null && _errors.TryGetValue(control, out error) ? error.Value : ErrorType.None;
        }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
        {
            _provider.SetIconAlignment(control, alignment);
        }

        public IList<Control> GetControlsWithError()
        {
            return new List<Control>(_errors.Keys);
        }

        public void ClearErrors()
        {
            foreach (Control control in new List<Control>(_errors.Keys)) _provider.SetError(control, string.Empty);
            _errors.Clear();
        }

        public void UpdateBinding()
        {
            _provider.UpdateBinding();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
