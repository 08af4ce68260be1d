// Stand-in for DevComponents DotNetBar written for this project: the concrete item types
// (buttons, labels, check boxes, combo boxes, text boxes, sliders, containers).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Arguments of the PopupOpen event; setting Cancel keeps the popup closed.</summary>
    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public PopupOpenEventArgs() { }
    }

    /// <summary>A push/toggle button; with SubItems it opens a drop-down menu.</summary>
    public class ButtonItem : BaseItem
    {
        private bool isChecked;
        private Image image;
        private eImagePosition imagePosition;
        private eButtonStyle buttonStyle;

        public ButtonItem() { }
        public ButtonItem(string name) : base(name) { }
        public ButtonItem(string name, string text) : base(name, text) { }

        public Image Image { get => image; set { image = value; UpdateViews(); } }
        public eImagePosition ImagePosition { get => imagePosition; set { imagePosition = value; UpdateViews(); } }
        public eButtonStyle ButtonStyle { get => buttonStyle; set { buttonStyle = value; UpdateViews(); } }
        /// <summary>
        /// ColorTable, the image padding and fixed size, SubItemsExpandWidth,
        /// NotificationMarkOffset, the three font flags, ForeColor, HotTrackingStyle, PopupSide,
        /// MenuVisibility and Shortcut are only stored in this stub. No view reads them, so
        /// changing them alters nothing on screen, unlike DotNetBar, where they affect how the
        /// button is drawn or how it opens.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public int ImagePaddingHorizontal { get; set; } = 8;
        public int ImagePaddingVertical { get; set; } = 6;
        public Size ImageFixedSize { get; set; }
        public int SubItemsExpandWidth { get; set; } = 12;
        public Point NotificationMarkOffset { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public bool FontUnderline { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public ePopupSide PopupSide { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public Keys Shortcut { get; set; }

        /// <summary>Buttons sharing a non-empty OptionGroup (in the same collection) act as radio buttons.</summary>
        public string OptionGroup { get; set; } = "";

        /// <summary>When true a click toggles Checked before Click runs.</summary>
        public bool AutoCheckOnClick { get; set; }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (value && !string.IsNullOrEmpty(OptionGroup) && ParentCollection != null)
                {
                    foreach (var other in ParentCollection.ToArray())
                        if (other != this && other is ButtonItem ob && ob.OptionGroup == OptionGroup && ob.Checked)
                            ob.Checked = false;
                }
                UpdateViews();
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
            if (Checked) (ParentCollection?.OwnerHost as ItemPanel)?.OnItemChecked(this);
        }

        /// <summary>Raises PopupOpen; false when a handler cancelled it.</summary>
        internal bool RaisePopupOpen()
        {
            var e = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, e);
            return !e.Cancel;
        }

        public override void RaiseClick()
        {
            if (!Enabled) return;
            if (!string.IsNullOrEmpty(OptionGroup))
            {
                if (!Checked) Checked = true;
                else if (AutoCheckOnClick && ParentCollection == null) Checked = false;
            }
            else if (AutoCheckOnClick)
                Checked = !Checked;
            OnClick(EventArgs.Empty);
        }

        /// <summary>Shows the SubItems as a context menu at a screen position.</summary>
        public void Popup(Point screenPosition) => PopupMenus.Show(this, screenPosition);

        /// <summary>Opens the item's drop-down (or a context menu below the first shown view).</summary>
        public void Expand()
        {
            foreach (var v in Views)
                if (v is ToolStripDropDownItem dd && v.Owner != null && v.Owner.Visible) { dd.ShowDropDown(); return; }
            Popup(Control.MousePosition);
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            ToolStripItem v;
            if (HasMenu)
            {
                ToolStripDropDownItem dd;
                if (kind == ViewKind.Menu) dd = new ToolStripMenuItem();
                else if (AutoExpandOnClick) dd = new ToolStripDropDownButton();
                else
                {
                    var sb = new ToolStripSplitButton();
                    sb.ButtonClick += (s, e) =>
                    {
                        if (AutoExpandOnClick) sb.ShowDropDown();
                        else RaiseClick();
                    };
                    dd = sb;
                }
                ItemBuilder.SetupDropDown(this, dd);
                v = dd;
            }
            else if (kind == ViewKind.Menu)
            {
                var mi = new ToolStripMenuItem();
                mi.Click += (s, e) => RaiseClick();
                v = mi;
            }
            else
            {
                var b = new ToolStripButton();
                b.Click += (s, e) => RaiseClick();
                v = b;
            }
            v.DoubleClickEnabled = true;
            v.DoubleClick += (s, e) => RaiseDoubleClick();
            v.MouseDown += (s, e) => RaiseMouseDown(e);
            v.MouseUp += (s, e) => RaiseMouseUp(e);
            return v;
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            ItemBuilder.ApplyImage(v, Image, ImagePosition, ButtonStyle);
            if (v is ToolStripButton b) b.Checked = Checked;
            else if (v is ToolStripMenuItem mi) mi.Checked = Checked;
        }
    }

    /// <summary>The ribbon's application (File) button; its SubItems form the application menu.</summary>
    public class ApplicationButton : ButtonItem
    {
        public ApplicationButton() { AutoExpandOnClick = true; }
        /// <summary>
        /// Only stored here: no backstage view is ever built, and with AutoExpandOnClick set in the
        /// constructor the button just opens its SubItems as a drop-down menu, unlike DotNetBar,
        /// which can show a backstage instead.
        /// </summary>
        public bool BackstageTabEnabled { get; set; }
    }

    /// <summary>A drop-down button for choosing a colour.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        private Color selectedColor = Color.Empty;

        /// <summary>
        /// The stub offers this fixed list of seventeen colours as plain menu entries, named by
        /// colour name or HTML code, unlike DotNetBar, which shows a colour grid.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.Black, Color.White, Color.Gray, Color.DarkGray, Color.Red, Color.DarkRed, Color.Orange, Color.Yellow,
            Color.Green, Color.DarkGreen, Color.Cyan, Color.Blue, Color.DarkBlue, Color.Magenta, Color.Purple, Color.Brown,
            Color.FromArgb(0x38, 0x7A, 0xB8)
        };

        public ColorPickerDropDown() { AutoExpandOnClick = true; }

        /// <summary>
        /// Only stored in this stub: the chosen colour is never painted onto the button image,
        /// unlike DotNetBar.
        /// </summary>
        public Rectangle SelectedColorImageRectangle { get; set; }
        public bool DisplayMoreColors { get; set; } = true;

        /// <summary>The chosen colour; changing it raises SelectedColorChanged.</summary>
        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                UpdateViews();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedColorChanged;

        internal override bool HasMenu => true;

        internal override void FillMenu(ToolStripItemCollection target)
        {
            foreach (var col in Palette)
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp))
                {
                    using (var br = new SolidBrush(col)) g.FillRectangle(br, 0, 0, 16, 16);
                    g.DrawRectangle(Pens.Black, 0, 0, 15, 15);
                }
                var mi = ItemBuilder.Keep(new ToolStripMenuItem(col.IsNamedColor ? col.Name : ColorTranslator.ToHtml(col), bmp));
                mi.Checked = SelectedColor.ToArgb() == col.ToArgb() && !SelectedColor.IsEmpty;
                mi.Click += (s, e) => { SelectedColor = col; RaiseClick(); };
                target.Add(mi);
            }
            if (DisplayMoreColors)
            {
                target.Add(ItemBuilder.Keep(new ToolStripSeparator()));
                var more = ItemBuilder.Keep(new ToolStripMenuItem("More Colors..."));
                more.Click += (s, e) =>
                {
                    using (var dlg = new ColorDialog { Color = SelectedColor.IsEmpty ? Color.Black : SelectedColor, FullOpen = true })
                        if (dlg.ShowDialog() == DialogResult.OK) { SelectedColor = dlg.Color; RaiseClick(); }
                };
                target.Add(more);
            }
            ItemBuilder.AddViews(target, SubItems, ViewKind.Menu);
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            ToolStripDropDownItem dd = kind == ViewKind.Menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ItemBuilder.SetupDropDown(this, dd);
            return dd;
        }

        public override void RaiseClick()
        {
            if (!Enabled) return;
            OnClick(EventArgs.Empty);
        }
    }

    /// <summary>A text label (with SubItems: a menu header that opens them).</summary>
    public class LabelItem : BaseItem
    {
        private Image image;
        public LabelItem() { }

        /// <summary>
        /// The colours, borders, padding, size, WordWrap and alignment properties are only stored
        /// in this stub. ApplyState sets just the image and ForeColor on the ToolStripLabel, unlike
        /// DotNetBar, where these properties shape how the label is drawn.
        /// </summary>
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public Color BorderColor { get; set; } = Color.Empty;
        public Color SingleLineColor { get; set; } = Color.Empty;
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool WordWrap { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public eImagePosition ImagePosition { get; set; }
        public Image Image { get => image; set { image = value; UpdateViews(); } }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            if (HasMenu) return base.CreateView(kind);
            return new ToolStripLabel();
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            if (image != null) ItemBuilder.ApplyImage(v, image, ImagePosition, eButtonStyle.ImageAndText);
            if (!ForeColor.IsEmpty) v.ForeColor = ForeColor;
        }
    }

    /// <summary>Arguments of CheckBoxItem.CheckedChanging/CheckedChanged.</summary>
    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(bool newChecked, bool oldChecked, eEventSource source)
        { NewChecked = newChecked; OldChecked = oldChecked; EventSource = source; }
        public bool NewChecked { get; }
        public bool OldChecked { get; }
        public eEventSource EventSource { get; }
        public bool Cancel { get; set; }
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public enum eEventSource { Code, Mouse, Keyboard }
    public enum eCheckBoxStyle { CheckBox, RadioButton }

    /// <summary>A check box item; CheckedChanged fires (sender = the item) for user and code changes.</summary>
    public class CheckBoxItem : BaseItem
    {
        private CheckState state = CheckState.Unchecked;

        public CheckBoxItem() { }

        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public bool TextVisible { get; set; } = true;
        /// <summary>
        /// Only stored: ApplyState never copies it to the check box's ForeColor, unlike DotNetBar,
        /// where it colours the text.
        /// </summary>
        public Color TextColor { get; set; } = Color.Empty;
        public bool AutoCheck { get; set; } = true;

        public bool Checked
        {
            get => state != CheckState.Unchecked;
            set => SetState(value ? CheckState.Checked : CheckState.Unchecked, eEventSource.Code);
        }

        public CheckState CheckState
        {
            get => state;
            set => SetState(value, eEventSource.Code);
        }

        public event CheckBoxChangeEventHandler CheckedChanging;
        public event CheckBoxChangeEventHandler CheckedChanged;

        /// <summary>Changes the state as the given source would; raises CheckedChanging/CheckedChanged.</summary>
        public void SetChecked(bool value, eEventSource source) => SetState(value ? CheckState.Checked : CheckState.Unchecked, source);

        internal void SetState(CheckState value, eEventSource source)
        {
            if (state == value) return;
            bool oldChecked = Checked;
            bool newChecked = value != CheckState.Unchecked;
            var e = new CheckBoxChangeEventArgs(newChecked, oldChecked, source);
            CheckedChanging?.Invoke(this, e);
            if (e.Cancel) { UpdateViews(); return; }
            state = value;
            if (newChecked && CheckBoxStyle == eCheckBoxStyle.RadioButton && ParentCollection != null)
                foreach (var other in ParentCollection.ToArray())
                    if (other != this && other is CheckBoxItem cb && cb.CheckBoxStyle == eCheckBoxStyle.RadioButton && cb.Checked)
                        cb.SetState(CheckState.Unchecked, source);
            UpdateViews();
            CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(newChecked, oldChecked, source));
        }

        /// <summary>A user click: toggles the state, then raises Click.</summary>
        public override void RaiseClick()
        {
            if (!Enabled) return;
            if (AutoCheck)
            {
                if (CheckBoxStyle == eCheckBoxStyle.RadioButton) SetState(CheckState.Checked, eEventSource.Mouse);
                else SetState(Checked ? CheckState.Unchecked : CheckState.Checked, eEventSource.Mouse);
            }
            OnClick(EventArgs.Empty);
        }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            ButtonBase box = CheckBoxStyle == eCheckBoxStyle.RadioButton ? (ButtonBase)new RadioButton { AutoCheck = false } : new CheckBox { AutoCheck = false };
            box.AutoSize = true;
            box.BackColor = Color.Transparent;
            box.Click += (s, e) => RaiseClick();
            return new ItemControlHost(box);
        }

        internal override void ApplyState(ToolStripItem v)
        {
            base.ApplyState(v);
            if (v is ToolStripControlHost h)
            {
                h.Control.Text = TextVisible ? Markup.Strip(Text) : "";
                if (h.Control is CheckBox cb) cb.CheckState = state;
                else if (h.Control is RadioButton rb) rb.Checked = Checked;
                h.Control.Enabled = Enabled;
            }
        }
    }

    /// <summary>A combo box item. Items behaves like ComboBox.Items; Invoke marshals to the UI thread.</summary>
    public class ComboBoxItem : BaseItem
    {
        internal readonly ComboBox Combo;

        public ComboBoxItem()
        {
            Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120, IntegralHeight = false };
            Combo.SelectedIndexChanged += (s, e) =>
            {
                UpdateViews();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            };
            Combo.TextChanged += (s, e) => { base.OnTextChanged(EventArgs.Empty); };
            Combo.GotFocus += (s, e) => RaiseGotFocus();
        }

        /// <summary>The list, a WinForms ComboBox.ObjectCollection (ComboItem or strings).</summary>
        public ComboBox.ObjectCollection Items => Combo.Items;

        public int SelectedIndex { get => Combo.SelectedIndex; set => Combo.SelectedIndex = value; }
        public object SelectedItem { get => Combo.SelectedItem; set => Combo.SelectedItem = value; }

        /// <summary>The text of the selection (or the typed text for an editable combo).</summary>
        public override string Text
        {
            get => Combo.Text;
            set
            {
                value = value ?? "";
                if (Combo.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    int i = Combo.FindStringExact(value);
                    if (i >= 0) Combo.SelectedIndex = i;
                    else if (value.Length == 0) Combo.SelectedIndex = -1;
                }
                else Combo.Text = value;
            }
        }

        public string Caption { get; set; } = "";
        public int ComboWidth { get => Combo.Width; set => Combo.Width = value; }
        public int DropDownHeight { get => Combo.DropDownHeight; set { if (value > 0) Combo.DropDownHeight = value; } }
        public int ItemHeight { get => Combo.ItemHeight; set { if (value > 0) Combo.ItemHeight = value; } }
        public ComboBoxStyle DropDownStyle { get => Combo.DropDownStyle; set => Combo.DropDownStyle = value; }
        public string DisplayMember { get => Combo.DisplayMember; set => Combo.DisplayMember = value; }

        /// <summary>The underlying WinForms ComboBox.</summary>
        [Browsable(false)]
        public ComboBox ComboBoxEx => Combo;

        public event EventHandler SelectedIndexChanged;

        /// <summary>Runs <paramref name="method"/> on the thread that owns the combo box.</summary>
        public void Invoke(MethodInvoker method) => UiInvoke.Run(this, Combo, method);

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            Combo.Visible = true;
            return new ItemControlHost(Combo) { AutoSize = false, Size = new Size(Combo.Width, Combo.Height) };
        }

        internal override void ApplyState(ToolStripItem v)
        {
            v.Enabled = Enabled;
            v.Available = Visible;
            v.ToolTipText = string.IsNullOrEmpty(Tooltip) ? null : Markup.Strip(Tooltip);
            if (v is ToolStripControlHost h && h.Width != Combo.Width) h.Size = new Size(Combo.Width, Combo.Height);
        }
    }

    /// <summary>Runs delegates on the UI thread of an item's control.</summary>
    internal static class UiInvoke
    {
        public static object Run(BaseItem item, Control preferred, Delegate method, params object[] args)
        {
            Control c = null;
            if (preferred != null && preferred.IsHandleCreated && !preferred.IsDisposed) c = preferred;
            else if (item.ContainerControl is Control host && host.IsHandleCreated && !host.IsDisposed) c = host;
            else
            {
                foreach (Form f in Application.OpenForms) { if (f.IsHandleCreated && !f.IsDisposed) { c = f; break; } }
            }
            if (c != null && c.InvokeRequired) return c.Invoke(method, args);
            return method.DynamicInvoke(args);
        }
    }

    /// <summary>A text box item; Text is the box's text.</summary>
    public class TextBoxItem : BaseItem
    {
        internal readonly TextBox Box;
        public TextBoxItem()
        {
            Box = new TextBox { Width = 64 };
            Box.TextChanged += (s, e) => OnTextChanged(EventArgs.Empty);
            Box.GotFocus += (s, e) => RaiseGotFocus();
            Box.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
        }

        public override string Text
        {
            get => Box.Text;
            set
            {
                if (Box.InvokeRequired) Box.BeginInvoke((MethodInvoker)(() => Box.Text = value ?? ""));
                else Box.Text = value ?? "";
            }
        }
        public string Caption { get; set; } = "";
        public int TextBoxWidth { get => Box.Width; set { Box.Width = value; UpdateViews(); } }
        public Color WatermarkColor { get; set; } = Color.Empty;
        public bool ReadOnly { get => Box.ReadOnly; set => Box.ReadOnly = value; }
        [Browsable(false)]
        public TextBox TextBox => Box;
        public event KeyEventHandler KeyUp;

        internal override ToolStripItem CreateView(ViewKind kind)
            => new ItemControlHost(Box) { AutoSize = false, Size = new Size(Box.Width, Box.Height) };

        internal override void ApplyState(ToolStripItem v)
        {
            v.Enabled = Enabled;
            v.Available = Visible;
            v.ToolTipText = string.IsNullOrEmpty(Tooltip) ? null : Markup.Strip(Tooltip);
            if (v is ToolStripControlHost h && h.Width != Box.Width) h.Size = new Size(Box.Width, Box.Height);
        }
    }

    /// <summary>A slider (track bar) item with Value/Minimum/Maximum and ValueChanged.</summary>
    public class SliderItem : BaseItem
    {
        internal readonly TrackBar Bar;
        private readonly Label label;
        private readonly Panel panel;
        private int value;
        // The strip sizes hosted panels by their docked children, so the width is kept here.
        private int width = 160;

        public SliderItem()
        {
            Bar = new TrackBar { Minimum = 0, Maximum = 100, TickStyle = TickStyle.None, AutoSize = false, Height = 24, Width = 120, Dock = DockStyle.Fill };
            label = new Label { AutoSize = false, Width = 38, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
            panel = new Panel { Width = 160, Height = 24, BackColor = Color.Transparent };
            panel.Controls.Add(Bar);
            panel.Controls.Add(label);
            Bar.ValueChanged += (s, e) => { if (Bar.Value != value) Value = Bar.Value; };
        }

        public int Value
        {
            get => value;
            set
            {
                int v = Math.Max(Minimum, Math.Min(Maximum, value));
                if (this.value == v) return;
                this.value = v;
                if (Bar.Value != v) Bar.Value = v;
                label.Text = LabelVisible ? (string.IsNullOrEmpty(Text) ? v.ToString() : Markup.Strip(Text)) : "";
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public int Minimum { get => Bar.Minimum; set { Bar.Minimum = value; if (this.value < value) Value = value; } }
        public int Maximum { get => Bar.Maximum; set { Bar.Maximum = value; if (this.value > value) Value = value; } }
        public int Step { get => Bar.SmallChange; set => Bar.SmallChange = value; }
        public bool LabelVisible { get => label.Visible; set => label.Visible = value; }
        public int LabelWidth { get => label.Width; set => label.Width = value; }
        public int Width { get => width; set { width = value; panel.Width = value; } }
        public Color TextColor { get; set; } = Color.Empty;
        public event EventHandler ValueChanged;

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            panel.MinimumSize = new Size(width, 24);
            return new ItemControlHost(panel) { AutoSize = false, Size = new Size(width, 24) };
        }

        internal override void ApplyState(ToolStripItem v)
        {
            v.Enabled = Enabled;
            v.Available = Visible;
            v.ToolTipText = string.IsNullOrEmpty(Tooltip) ? null : Markup.Strip(Tooltip);
            label.Text = LabelVisible ? (string.IsNullOrEmpty(Text) ? value.ToString() : Markup.Strip(Text)) : "";
        }
    }

    /// <summary>Groups items; its SubItems are shown inline where the container stands.</summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer() { }

        /// <summary>
        /// The styles, orientation, spacing, minimum size, alignment and MultiLine are only stored
        /// in this stub. CreateViews adds the SubItems one after another straight into the parent's
        /// strip, unlike DotNetBar, which lays them out inside the container's own area.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public bool MultiLine { get; set; }

        internal override bool IsInlineContainer => true;
        internal override bool HasMenu => false;

        internal override void CreateViews(ToolStripItemCollection target, ViewKind kind)
        {
            if (!Visible) return;
            ItemBuilder.AddViews(target, SubItems, kind);
        }

        internal override void OnSubItemsChanged()
        {
            // Whoever shows the container shows its items: let the parent rebuild.
            ParentCollection?.RaiseChanged();
        }

        public override bool Visible
        {
            get => base.Visible;
            set { if (base.Visible == value) return; base.Visible = value; ParentCollection?.RaiseChanged(); }
        }
    }

    /// <summary>A gallery: an inline container (recent files list etc.).</summary>
    public class GalleryContainer : ItemContainer
    {
        public GalleryContainer() { }
        /// <summary>
        /// Both flags are only stored: no gallery popup or scrollbars exist in this stub, and the
        /// items appear inline like any ItemContainer, unlike DotNetBar's scrollable gallery.
        /// </summary>
        public bool EnableGalleryPopup { get; set; } = true;
        public bool PopupUsesStandardScrollbars { get; set; } = true;
    }

    /// <summary>Hosts any WinForms control inside a bar or menu.</summary>
    public class ControlContainerItem : BaseItem
    {
        private Control control;
        public ControlContainerItem() { }

        public Control Control
        {
            get => control;
            set { control = value; ParentCollection?.RaiseChanged(); }
        }
        public bool AllowItemResize { get; set; } = true;
        public eMenuVisibility MenuVisibility { get; set; }

        internal override ToolStripItem CreateView(ViewKind kind)
        {
            if (control == null) return null;
            control.Visible = true;
            return new ItemControlHost(control) { AutoSize = false, Size = control.Size };
        }

        internal override void ApplyState(ToolStripItem v)
        {
            v.Enabled = Enabled;
            v.Available = Visible;
        }
    }

    /// <summary>The quick-access-toolbar customise button; shown as nothing here.</summary>
    public class QatCustomizeItem : BaseItem
    {
        public QatCustomizeItem() { }
        /// <summary>
        /// No view is created, so nothing appears in the bar, unlike DotNetBar, which shows a
        /// customise drop-down button on the quick access toolbar.
        /// </summary>
        internal override ToolStripItem CreateView(ViewKind kind) => null;
    }
}
