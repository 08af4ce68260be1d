// Stand-in for DevComponents DotNetBar written for this project: Wizard with WizardPages, a header
// (page title and description) and Back / Next / Finish / Cancel buttons; the Back / Next / Finish
// CancelEventHandler events can stop the page change.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>One page of a Wizard; its button states decide the footer buttons while it is shown.</summary>
    public class WizardPage : Panel
    {
        private eWizardButtonState nextVisible, nextEnabled, backVisible, backEnabled, finishEnabled, finishVisible, cancelVisible, cancelEnabled;
        private bool interior = true;
        private string title = "", description = "";

        public eWizardButtonState NextButtonVisible { get => nextVisible; set { nextVisible = value; Changed(); } }
        public eWizardButtonState NextButtonEnabled { get => nextEnabled; set { nextEnabled = value; Changed(); } }
        public eWizardButtonState BackButtonVisible { get => backVisible; set { backVisible = value; Changed(); } }
        public eWizardButtonState BackButtonEnabled { get => backEnabled; set { backEnabled = value; Changed(); } }
        public eWizardButtonState FinishButtonEnabled { get => finishEnabled; set { finishEnabled = value; Changed(); } }
        public eWizardButtonState FinishButtonVisible { get => finishVisible; set { finishVisible = value; Changed(); } }
        public eWizardButtonState CancelButtonVisible { get => cancelVisible; set { cancelVisible = value; Changed(); } }
        public eWizardButtonState CancelButtonEnabled { get => cancelEnabled; set { cancelEnabled = value; Changed(); } }

        /// <summary>Interior pages show the wizard header; exterior pages (false) use the whole area.</summary>
        public bool InteriorPage { get => interior; set { interior = value; Changed(); } }
        public string PageTitle { get => title; set { title = value ?? ""; Changed(); } }
        public string PageDescription { get => description; set { description = value ?? ""; Changed(); } }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool AntiAlias { get; set; }

        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler BackButtonClick;
        public event CancelEventHandler FinishButtonClick;

        internal void RaiseNext(CancelEventArgs e) => NextButtonClick?.Invoke(this, e);
        internal void RaiseBack(CancelEventArgs e) => BackButtonClick?.Invoke(this, e);
        internal void RaiseFinish(CancelEventArgs e) => FinishButtonClick?.Invoke(this, e);

        internal Wizard Wizard;
        private void Changed() => Wizard?.UpdateChrome();
    }

    /// <summary>The pages of a Wizard, in navigation order.</summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly Wizard owner;
        internal WizardPageCollection(Wizard owner) { this.owner = owner; }

        public void AddRange(WizardPage[] pages) { foreach (var p in pages) Add(p); }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            owner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            var p = this[index];
            base.RemoveItem(index);
            owner.PageRemoved(p);
        }

        protected override void ClearItems()
        {
            var all = this.ToList();
            base.ClearItems();
            foreach (var p in all) owner.PageRemoved(p);
        }
    }

    public enum eWizardPageChangeSource { BackButton, NextButton, Code }
    public enum eWizardStyle { Default, Office2007 }

    /// <summary>A page-by-page dialog body with header and footer buttons.</summary>
    public class Wizard : UserControl
    {
        private readonly Panel header;
        private readonly Label headerTitle;
        private readonly Label headerDescription;
        private readonly Panel footer;
        private readonly Panel pageArea;
        private readonly Button backButton, nextButton, finishButton, cancelButton, helpButton;
        private WizardPage selected;

        public Wizard()
        {
            WizardPages = new WizardPageCollection(this);
            header = new Panel { Dock = DockStyle.Top, Height = 60, BackColor = Color.White, Name = "WizardHeader" };
            headerTitle = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(Font, FontStyle.Bold), Name = "WizardHeaderTitle" };
            headerDescription = new Label { Location = new Point(28, 28), Size = new Size(600, 30), AutoEllipsis = true, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right, Name = "WizardHeaderDescription" };
            header.Controls.Add(headerTitle);
            header.Controls.Add(headerDescription);

            footer = new Panel { Dock = DockStyle.Bottom, Height = 46, Name = "WizardFooter" };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8, 10, 8, 8), Name = "WizardButtons" };
            backButton = new Button { Text = "< Back", Name = "ButtonBack", Width = 75 };
            nextButton = new Button { Text = "Next >", Name = "ButtonNext", Width = 75 };
            finishButton = new Button { Text = "Finish", Name = "ButtonFinish", Width = 75 };
            cancelButton = new Button { Text = "Cancel", Name = "ButtonCancel", Width = 75 };
            helpButton = new Button { Text = "Help", Name = "ButtonHelp", Width = 75, Visible = false };
            backButton.Click += (s, e) => NavigateBack();
            nextButton.Click += (s, e) => NavigateNext();
            finishButton.Click += (s, e) => NavigateFinish();
            cancelButton.Click += (s, e) => NavigateCancel();
            // right-to-left: Cancel rightmost, then Finish, Next, Back
            flow.Controls.Add(helpButton);
            flow.Controls.Add(cancelButton);
            flow.Controls.Add(finishButton);
            flow.Controls.Add(nextButton);
            flow.Controls.Add(backButton);
            footer.Controls.Add(flow);

            pageArea = new Panel { Dock = DockStyle.Fill, Name = "WizardPageArea" };
            Controls.Add(pageArea);
            Controls.Add(header);
            Controls.Add(footer);
            Size = new Size(500, 400);
        }

        public WizardPageCollection WizardPages { get; }
        public ElementStyle FooterStyle { get; } = new ElementStyle();
        public ElementStyle HeaderStyle { get; } = new ElementStyle();
        public Font HeaderCaptionFont { get => headerTitle.Font; set { if (value != null) headerTitle.Font = value; } }
        public Font HeaderDescriptionFont { get => headerDescription.Font; set { if (value != null) headerDescription.Font = value; } }
        public int HeaderDescriptionIndent { get => headerDescription.Left - headerTitle.Left; set => headerDescription.Left = headerTitle.Left + value; }
        public string LicenseKey { get; set; }
        public eWizardStyle ButtonStyle { get; set; }
        public string CancelButtonText { get => cancelButton.Text; set => cancelButton.Text = value; }
        public int FinishButtonTabIndex { get => finishButton.TabIndex; set => finishButton.TabIndex = value; }

        public event CancelEventHandler NextButtonClick;
        public event CancelEventHandler BackButtonClick;
        public event CancelEventHandler FinishButtonClick;

        /// <summary>The shown page; setting it shows that page.</summary>
        [Browsable(false)]
        public WizardPage SelectedPage
        {
            get => selected;
            set => ShowPage(value, eWizardPageChangeSource.Code);
        }

        /// <summary>
        /// The source argument is never read in this stub, so a page change raises no page-change
        /// event; DotNetBar's Wizard raises WizardPageChanging and WizardPageChanged, which carry
        /// the source and let a handler stop the change.
        /// </summary>
        private bool ShowPage(WizardPage page, eWizardPageChangeSource source)
        {
            if (page == null || page == selected) return page != null;
            selected = page;
            foreach (var p in WizardPages)
            {
                if (p == page) continue;
                if (p.Visible) { p.Visible = false; }
            }
            if (page.Parent != pageArea) pageArea.Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.Visible = true;
            page.BringToFront();
            UpdateChrome();
            return true;
        }

        internal void PageAdded(WizardPage p)
        {
            p.Wizard = this;
            pageArea.Controls.Add(p);
            p.Dock = DockStyle.Fill;
            if (selected == null) ShowPage(p, eWizardPageChangeSource.Code);
            else p.Visible = false;
            UpdateChrome();
        }

        internal void PageRemoved(WizardPage p)
        {
            p.Wizard = null;
            pageArea.Controls.Remove(p);
            if (selected == p)
            {
                selected = null;
                if (WizardPages.Count > 0) ShowPage(WizardPages[0], eWizardPageChangeSource.Code);
            }
            UpdateChrome();
        }

        /// <summary>Updates header text and the footer buttons from the shown page.</summary>
        internal void UpdateChrome()
        {
            var p = selected;
            if (p == null)
            {
                backButton.Enabled = nextButton.Enabled = false;
                return;
            }
            int idx = WizardPages.IndexOf(p);
            header.Visible = p.InteriorPage;
            headerTitle.Text = Markup.Strip(p.PageTitle);
            headerDescription.Text = Markup.Strip(p.PageDescription);

            backButton.Visible = p.BackButtonVisible != eWizardButtonState.False;
            backButton.Enabled = p.BackButtonEnabled == eWizardButtonState.True || p.BackButtonEnabled == eWizardButtonState.Auto && idx > 0;
            nextButton.Visible = p.NextButtonVisible != eWizardButtonState.False;
            nextButton.Enabled = p.NextButtonEnabled == eWizardButtonState.True || p.NextButtonEnabled == eWizardButtonState.Auto && idx < WizardPages.Count - 1;
            finishButton.Visible = p.FinishButtonVisible != eWizardButtonState.False;
            finishButton.Enabled = p.FinishButtonEnabled != eWizardButtonState.False;
            cancelButton.Visible = p.CancelButtonVisible != eWizardButtonState.False;
            cancelButton.Enabled = p.CancelButtonEnabled != eWizardButtonState.False;
        }

        /// <summary>As the Next button: raises NextButtonClick; unless cancelled shows the next page.</summary>
        public void NavigateNext()
        {
            var e = new CancelEventArgs();
            selected?.RaiseNext(e);
            if (!e.Cancel) NextButtonClick?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            int i = WizardPages.IndexOf(selected);
            if (i >= 0 && i < WizardPages.Count - 1) ShowPage(WizardPages[i + 1], eWizardPageChangeSource.NextButton);
        }

        /// <summary>As the Back button: raises BackButtonClick; unless cancelled shows the previous page.</summary>
        public void NavigateBack()
        {
            var e = new CancelEventArgs();
            selected?.RaiseBack(e);
            if (!e.Cancel) BackButtonClick?.Invoke(this, e);
            if (e.Cancel || selected == null) return;
            int i = WizardPages.IndexOf(selected);
            if (i > 0) ShowPage(WizardPages[i - 1], eWizardPageChangeSource.BackButton);
        }

        /// <summary>As the Finish button: raises FinishButtonClick (handlers may cancel).</summary>
        public void NavigateFinish()
        {
            var e = new CancelEventArgs();
            selected?.RaiseFinish(e);
            if (!e.Cancel) FinishButtonClick?.Invoke(this, e);
        }

        /// <summary>As the Cancel button: closes a modal parent form with Cancel.</summary>
        public void NavigateCancel()
        {
            var f = FindForm();
            if (f != null && f.Modal) f.DialogResult = DialogResult.Cancel;
        }
    }
}
