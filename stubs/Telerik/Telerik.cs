// Stand-in for the Telerik WinForms controls (Telerik.WinControls, .UI, .Docking), which no
// package registry serves. Thin classes over the standard WinForms controls, with the members the
// program's forms use, so that the forms show and behave under Mono.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum RadAutoSizeMode { Auto, WrapAroundChildren, FitToAvailableSize }
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum RadDropDownStyle { DropDown, DropDownList }

    /// <summary>An element of a control's element tree; here only its settings are kept.</summary>
    public class RadElement
    {
        /// <summary>
        /// AutoSizeMode and ToolTipText are only stored in this stub, so no tooltip is shown and
        /// sizing is left to WinForms, whereas Telerik shows the tooltip over the element and sizes
        /// the element by this mode.
        /// </summary>
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public string ToolTipText { get; set; }
    }

    public class VisualElement : RadElement
    {
        /// <summary>
        /// ForeColor is only stored here and nothing paints with it, whereas in Telerik it sets the
        /// colour of the element's text.
        /// </summary>
        public Color ForeColor { get; set; }
    }

    public class RootRadElement : VisualElement
    {
    }

    /// <summary>An item shown inside a control: a combo entry or a tab.</summary>
    public class RadItem : VisualElement
    {
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public bool CanFocus { get; set; }
        public string Class { get; set; }
        public bool StretchVertically { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public ElementVisibility TextSeparatorVisibility { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class RadItemCollection : System.Collections.ObjectModel.Collection<RadItem>
    {
        public event EventHandler Changed;

        public void AddRange(RadItem[] items)
        {
            foreach (RadItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Base of the controls: a user control hosting one standard control.</summary>
    public class RadControl : UserControl, ISupportInitialize
    {
        public bool AllowShowFocusCues { get; set; }
        public bool EnableKeyMap { get; set; }
        /// <summary>
        /// ThemeName is only stored and no theme is applied, whereas Telerik styles the control by
        /// the named theme.
        /// </summary>
        public string ThemeName { get; set; }
        public RootRadElement RootElement { get; } = new RootRadElement();

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.UI
{
    using Telerik.WinControls.Enumerations;

    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }
    public enum TabScrollButtonsPosition { LeftTop, RightBottom, BothSides }
    public enum TabPositions { Left, Top, Right, Bottom }

    /// <summary>A button; its Click is raised when the inner button is pressed.</summary>
    public class RadButton : RadControl, IButtonControl
    {
        protected readonly ButtonBase Inner;

        public RadButton()
        {
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Inner.Click += (sender, e) => OnClick(e);
            Controls.Add(Inner);
        }

        protected virtual ButtonBase CreateInner()
        {
            return new Button();
        }

        [Browsable(true)]
        public override string Text { get { return Inner.Text; } set { Inner.Text = value; } }
        public Image Image { get { return Inner.Image; } set { Inner.Image = value; } }
        public TextImageRelation TextImageRelation { get { return Inner.TextImageRelation; } set { Inner.TextImageRelation = value; } }
        public DialogResult DialogResult { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != Inner)
                e.Control.BringToFront();
        }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Form form = FindForm();
            if (DialogResult != DialogResult.None && form != null && form.Modal)
                form.DialogResult = DialogResult;
        }
    }

    /// <summary>A check box; IsChecked, Checked and ToggleState are one state.</summary>
    public class RadCheckBox : RadButton
    {
        public event EventHandler ToggleStateChanged;

        public RadCheckBox()
        {
            Box.CheckedChanged += (sender, e) => ToggleStateChanged?.Invoke(this, e);
        }

        private CheckBox Box { get { return (CheckBox)Inner; } }

        protected override ButtonBase CreateInner()
        {
            return new CheckBox();
        }

        public bool IsChecked { get { return Box.Checked; } set { Box.Checked = value; } }
        public bool Checked { get { return Box.Checked; } set { Box.Checked = value; } }

        public ToggleState ToggleState
        {
            get { return Box.Checked ? ToggleState.On : ToggleState.Off; }
            set { Box.Checked = value == ToggleState.On; }
        }

        protected override void OnClick(EventArgs e)
        {
            // A click on the inner box has toggled it already; the event follows the new state.
            base.OnClick(e);
        }
    }

    public class RadLabel : RadControl
    {
        private readonly Label inner = new Label { Dock = DockStyle.Fill, AutoSize = false };

        public RadLabel()
        {
            Controls.Add(inner);
        }

        [Browsable(true)]
        public override string Text { get { return inner.Text; } set { inner.Text = value; } }
    }

    public class RadTextBox : RadControl
    {
        private readonly TextBox inner = new TextBox { Dock = DockStyle.Fill };

        public RadTextBox()
        {
            Controls.Add(inner);
            inner.TextChanged += (sender, e) => OnTextChanged(e);
        }

        [Browsable(true)]
        public override string Text { get { return inner.Text; } set { inner.Text = value ?? ""; } }
        public int MaxLength { get { return inner.MaxLength; } set { inner.MaxLength = value; } }
        public char PasswordChar { get { return inner.PasswordChar; } set { inner.PasswordChar = value; } }
        public bool ReadOnly { get { return inner.ReadOnly; } set { inner.ReadOnly = value; } }
        public bool UseGenericBorderPaint { get; set; }
    }

    public class RadComboBoxItem : RadItem
    {
        public RadComboBoxItem() { }

        public RadComboBoxItem(string text)
        {
            Text = text;
        }
    }

    /// <summary>A combo box whose entries are RadComboBoxItems.</summary>
    public class RadComboBox : RadControl
    {
        private readonly ComboBox inner = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public event EventHandler SelectedIndexChanged;

        public RadComboBox()
        {
            Controls.Add(inner);
            Items.Changed += (sender, e) => Refill();
            inner.SelectedIndexChanged += (sender, e) => SelectedIndexChanged?.Invoke(this, e);
        }

        public RadItemCollection Items { get; } = new RadItemCollection();
        public SizingMode DropDownSizingMode { get; set; }

        public RadDropDownStyle DropDownStyle
        {
            get { return inner.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { inner.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public int SelectedIndex { get { return inner.SelectedIndex; } set { inner.SelectedIndex = value; } }
        public RadItem SelectedItem { get { return inner.SelectedItem as RadItem; } }

        private void Refill()
        {
            inner.Items.Clear();
            foreach (RadItem item in Items)
                inner.Items.Add(item);
        }
    }

    public class RadSpinEditor : RadControl
    {
        private readonly NumericUpDown inner = new NumericUpDown { Dock = DockStyle.Fill };

        public RadSpinEditor()
        {
            Controls.Add(inner);
        }

        public decimal Value { get { return inner.Value; } set { inner.Value = Math.Max(inner.Minimum, Math.Min(inner.Maximum, value)); } }
        public decimal Maximum { get { return inner.Maximum; } set { inner.Maximum = value; } }
        public decimal Minimum { get { return inner.Minimum; } set { inner.Minimum = value; } }
        /// <summary>
        /// ShowBorder is only stored and the inner NumericUpDown keeps its own border, whereas
        /// Telerik's spin editor draws or hides its border by this flag.
        /// </summary>
        public bool ShowBorder { get; set; }
        // Kept, not applied: Mono's NumericUpDown clips a right-aligned value.
        public HorizontalAlignment TextAlignment { get; set; }
    }

    public delegate void TabEventHandler(object sender, TabEventArgs args);

    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(TabItem tabItem)
        {
            TabItem = tabItem;
        }

        public TabItem TabItem { get; private set; }
    }

    /// <summary>A tab: its title and the panel shown when it is selected.</summary>
    public class TabItem : RadItem
    {
        internal TabPage Page = new TabPage();

        public TabItem()
        {
            Page.Controls.Add(ContentPanel);
            ContentPanel.Dock = DockStyle.Fill;
        }

        public Panel ContentPanel { get; } = new Panel();

        public override string Text { get { return Page.Text; } set { Page.Text = value; } }

        public bool IsSelected
        {
            get { TabControl tabs = Page.Parent as TabControl; return tabs != null ? tabs.SelectedTab == Page : selected; }
            set { selected = value; TabControl tabs = Page.Parent as TabControl; if (value && tabs != null) tabs.SelectedTab = Page; }
        }

        private bool selected;
    }

    /// <summary>A strip of tabs; switching raises TabSelected.</summary>
    public class RadTabStrip : RadControl
    {
        private readonly TabControl inner = new TabControl { Dock = DockStyle.Fill };

        public event TabEventHandler TabSelected;

        public RadTabStrip()
        {
            Controls.Add(inner);
            Items.Changed += (sender, e) => Refill();
            inner.SelectedIndexChanged += (sender, e) =>
            {
                if (inner.SelectedIndex >= 0)
                    TabSelected?.Invoke(this, new TabEventArgs((TabItem)Items[inner.SelectedIndex]));
            };
        }

        public RadItemCollection Items { get; } = new RadItemCollection();
        public int ScrollOffsetStep { get; set; }
        public TabScrollButtonsPosition TabScrollButtonsPosition { get; set; }
        public Orientation TextOrientation { get; set; }

        public TabPositions TabsPosition
        {
            get { return (TabPositions)Enum.Parse(typeof(TabPositions), inner.Alignment.ToString()); }
            set { inner.Alignment = (TabAlignment)Enum.Parse(typeof(TabAlignment), value.ToString()); }
        }

        public TabItem SelectedTab
        {
            get { return inner.SelectedIndex >= 0 ? (TabItem)Items[inner.SelectedIndex] : null; }
            set { inner.SelectedTab = value.Page; }
        }

        private void Refill()
        {
            inner.TabPages.Clear();
            foreach (TabItem item in Items)
                inner.TabPages.Add(item.Page);
        }
    }
}

namespace Telerik.WinControls.Docking
{
    public enum DockState { Docked, TabbedDocument, Floating, AutoHide, Hidden }

    /// <summary>A document: a panel shown as one tab of the docking manager.</summary>
    public class DocumentPane : Panel, ISupportInitialize
    {
        public event EventHandler Activated;
        public event CancelEventHandler Closing;

        internal DockingManager Manager;
        internal TabPage Page;

        public Size AutoHideSize { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// DockState is only stored, and every pane is shown as a tab whatever its value, whereas
        /// Telerik docks, floats, auto-hides or hides the pane by it.
        /// </summary>
        public DockState DockState { get; set; }
        public Guid ID { get; set; }
        public Size PreferredDockSize { get; set; }
        public Size PreferredFloatSize { get; set; }
        public bool CloseButtonVisible { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Page != null)
                Page.Text = Text;
        }

        /// <summary>Brings the document to the front.</summary>
        public void Activate()
        {
            if (Manager != null)
                Manager.SetDocument(this);
        }

        internal void RaiseActivated()
        {
            Activated?.Invoke(this, EventArgs.Empty);
        }

        internal bool RaiseClosing()
        {
            CancelEventArgs e = new CancelEventArgs();
            Closing?.Invoke(this, e);
            return !e.Cancel;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The site that shows the documents, one tab each.</summary>
    public class DockSite : Panel
    {
        internal readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        internal DockingManager Manager;

        public DockSite()
        {
            base.Controls.Add(Tabs);
            Tabs.SelectedIndexChanged += (sender, e) =>
            {
                if (Tabs.SelectedTab != null)
                {
                    DocumentPane pane = (DocumentPane)Tabs.SelectedTab.Tag;
                    Manager.ActiveDocument = pane;
                    pane.RaiseActivated();
                }
            };
            Tabs.MouseDoubleClick += (sender, e) =>
            {
                if (Manager.TdiCloseButtonVisible && Tabs.SelectedTab != null)
                    Manager.CloseDocument((DocumentPane)Tabs.SelectedTab.Tag);
            };
        }

        public DocumentPane ActiveDocument { get; set; }
        public int PresenterMinSize { get; set; }

        /// <summary>Shows the pane as a document (adding it when new) and activates it.</summary>
        public void SetDocument(DocumentPane pane)
        {
            Manager.SetDocument(pane);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DocumentPane pane = e.Control as DocumentPane;
            if (pane != null)
                Manager.AddDocument(pane);
        }
    }

    /// <summary>Holds the documents of a window as tabs.</summary>
    public class DockingManager : Panel, ISupportInitialize
    {
        private readonly DockSite site = new DockSite { Dock = DockStyle.Fill };

        public DockingManager()
        {
            site.Manager = this;
            Controls.Add(site);
        }

        public System.Collections.Generic.List<DocumentPane> Documents { get; } = new System.Collections.Generic.List<DocumentPane>();
        public DocumentPane ActiveDocument { get; set; }
        public DockSite PrimarySiteComponent { get { return site; } }
        public object PrimarySite { get { return site; } }
        /// <summary>
        /// AllowDocking, AllowDrag and LayoutTree are only stored, so panes can't be dragged,
        /// redocked or laid out from a saved tree, as Telerik's docking manager allows.
        /// </summary>
        public bool AllowDocking { get; set; }
        public bool AllowDrag { get; set; }
        public string LayoutTree { get; set; }
        public double SizeWeight { get; set; }
        public bool TdiActiveMenuVisible { get; set; }
        public bool TdiCloseButtonVisible { get; set; }
        public bool TdiContainerVisible { get; set; }
        public bool TdiContextMenuVisible { get; set; }
        public string ThemeName { get; set; }

        internal void AddDocument(DocumentPane pane)
        {
            if (Documents.Contains(pane))
                return;
            pane.Manager = this;
            pane.Page = new TabPage(pane.Text) { Tag = pane };
            pane.Dock = DockStyle.Fill;
            pane.Page.Controls.Add(pane);
            Documents.Add(pane);
            site.Tabs.TabPages.Add(pane.Page);
        }

        /// <summary>Shows the pane as a document (adding it when new) and activates it.</summary>
        public void SetDocument(DocumentPane pane)
        {
            AddDocument(pane);
            ActiveDocument = pane;
            if (site.Tabs.SelectedTab != pane.Page)
                site.Tabs.SelectedTab = pane.Page;
            else
                pane.RaiseActivated();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DocumentPane pane = e.Control as DocumentPane;
            if (pane != null)
                AddDocument(pane);
        }

        /// <summary>Closes the pane unless its Closing handler cancels.</summary>
        public void CloseDocument(DocumentPane pane)
        {
            if (!Documents.Contains(pane) || !pane.RaiseClosing())
                return;
            Documents.Remove(pane);
            site.Tabs.TabPages.Remove(pane.Page);
            pane.Manager = null;
            pane.Page = null;
        }

        /// <summary>Closes every document but the one given.</summary>
        public void CloseAllDocuments(DocumentPane except)
        {
            foreach (DocumentPane pane in Documents.ToArray())
            {
                if (pane != except)
                    CloseDocument(pane);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
