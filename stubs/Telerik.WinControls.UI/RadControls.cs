// Stand-in for the Telerik WinForms UI suite: the editing controls, list controls and message box the
// program's form uses, each over its Windows Forms twin. RootElement holds the designer's look
// settings and does nothing with them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public class RadRootElement
    {
        public Rectangle ControlBounds { get; set; }
        public bool Enabled { get; set; } = true;
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
    }

    /// <summary>
    /// Only None and Error exist in this stub, whereas Telerik's RadMessageIcon also offers Info,
    /// Question and Exclamation.
    /// </summary>
    public enum RadMessageIcon { None, Error }

    public static class RadMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon == RadMessageIcon.Error ? MessageBoxIcon.Error : MessageBoxIcon.None);
    }
}

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
}

namespace Telerik.WinControls.UI
{
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    /// <summary>
    /// Carries no data in this stub, whereas Telerik's StateChangedEventArgs gives the new
    /// ToggleState.
    /// </summary>
    public class StateChangedEventArgs : EventArgs { }

    public class RadButton : Button, ISupportInitialize
    {
        public RadRootElement RootElement { get; } = new RadRootElement();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel() { AutoSize = true; }
        public RadRootElement RootElement { get; } = new RadRootElement();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadRootElement RootElement { get; } = new RadRootElement();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadTextBoxControl : RadTextBox { }

    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        public RadCheckBox() { AutoSize = true; }
        public RadRootElement RootElement { get; } = new RadRootElement();
        public event StateChangedEventHandler ToggleStateChanged;
        // Mono's Checked setter raises CheckedChanged only, so the toggle is reported from there.
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs());
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadSpinEditor : NumericUpDown
    {
        public RadRootElement RootElement { get; } = new RadRootElement();
    }

    public class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        public RadDateTimePicker() { Format = DateTimePickerFormat.Short; }
        public RadRootElement RootElement { get; } = new RadRootElement();
        // Takes any date text the culture reads (Mono's picker takes only its own display format).
        public override string Text
        {
            get => base.Text;
            set { if (DateTime.TryParse(value, out DateTime date)) Value = date; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>An entry of a list control; shown by its Text.</summary>
    public class RadListDataItem
    {
        internal ListControl Owner;
        internal IList List;
        public RadListDataItem() { }
        public RadListDataItem(string text) { Text = text; }
        public string Text { get; set; }
        public bool Selected
        {
            get => Owner != null && Owner.SelectedIndex == List.IndexOf(this);
            // Setting false does nothing in this stub, whereas in Telerik it deselects the item.
            set { if (value && Owner != null) Owner.SelectedIndex = List.IndexOf(this); }
        }
        public override string ToString() => Text;
    }

    /// <summary>The items of a list control, kept in the WinForms control's own item list.</summary>
    public class RadListDataItemCollection
    {
        readonly ListControl owner;
        readonly IList list;
        internal RadListDataItemCollection(ListControl owner, IList list) { this.owner = owner; this.list = list; }
        public RadListDataItem this[int index] => (RadListDataItem)list[index];
        public int Count => list.Count;
        public void Add(RadListDataItem item) { item.Owner = owner; item.List = list; list.Add(item); }
        public void Clear()
        {
            // Dropping the selection first reports the change, which clearing alone does not under Mono.
            owner.SelectedIndex = -1;
            list.Clear();
        }
    }

    public class RadListControl : ListBox, ISupportInitialize
    {
        public RadListControl() { Items = new RadListDataItemCollection(this, base.Items); }
        public RadRootElement RootElement { get; } = new RadRootElement();
        public new RadListDataItemCollection Items { get; }
        public new RadListDataItem SelectedItem => (RadListDataItem)base.SelectedItem;
        public new event Data.PositionChangedEventHandler SelectedIndexChanged;
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new Data.PositionChangedEventArgs(SelectedIndex));
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        public RadDropDownList() { DropDownStyle = ComboBoxStyle.DropDownList; Items = new RadListDataItemCollection(this, base.Items); }
        public RadRootElement RootElement { get; } = new RadRootElement();
        public new RadListDataItemCollection Items { get; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
