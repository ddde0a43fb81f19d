// Stand-in del control CheckBoxComboBox de PresentationControls (código de terceros que ningún
// registro sirve): un ComboBox cuyos elementos llevan casilla. Elegir un elemento en la lista
// marca o desmarca su casilla; la caja cerrada muestra los elementos marcados.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; }
    }

    public class CheckBoxComboBoxItem
    {
        readonly CheckBoxComboBox owner;
        bool isChecked;

        internal CheckBoxComboBoxItem(CheckBoxComboBox owner, object value)
        {
            this.owner = owner;
            Value = value;
        }

        internal object Value { get; private set; }

        public string Text
        {
            get { return owner.GetItemText(Value); }
        }

        // Cada cambio se avisa con CheckBoxCheckedChanged, con el elemento como sender
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                owner.OnCheckBoxCheckedChanged(this);
            }
        }
    }

    public class CheckBoxComboBox : ComboBox
    {
        List<CheckBoxComboBoxItem> checkBoxItems = new List<CheckBoxComboBoxItem>();

        public CheckBoxComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxProperties CheckBoxProperties { get; set; } = new CheckBoxProperties();

        public string DisplayMemberSingleItem { get; set; }

        // Una casilla por elemento de Items, en su mismo orden
        public List<CheckBoxComboBoxItem> CheckBoxItems
        {
            get
            {
                checkBoxItems = Items.Cast<object>()
                    .Select(o => checkBoxItems.FirstOrDefault(i => Equals(i.Value, o)) ?? new CheckBoxComboBoxItem(this, o))
                    .ToList();
                return checkBoxItems;
            }
        }

        internal void OnCheckBoxCheckedChanged(CheckBoxComboBoxItem item)
        {
            Invalidate();
            CheckBoxCheckedChanged?.Invoke(item, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var items = CheckBoxItems;
            var text = string.Join(", ", items.Where(i => i.Checked).Select(i => i.Text));
            var x = e.Bounds.X + 2;
            if (e.Index >= 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                ControlPaint.DrawCheckBox(e.Graphics, x, e.Bounds.Y + 1, e.Bounds.Height - 2, e.Bounds.Height - 2,
                    items[e.Index].Checked ? ButtonState.Checked : ButtonState.Normal);
                text = items[e.Index].Text;
                x += e.Bounds.Height;
            }
            TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(x, e.Bounds.Y), CheckBoxProperties.ForeColor);
        }

        // Elegir un elemento en la lista marca o desmarca su casilla
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectedIndex >= 0)
                CheckBoxItems[SelectedIndex].Checked = !CheckBoxItems[SelectedIndex].Checked;
            base.OnSelectionChangeCommitted(e);
            BeginInvoke(new Action(() => SelectedIndex = -1));
        }
    }
}
