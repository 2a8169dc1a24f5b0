// Stand-in for PowerPoint's window: loads the add-in as VSTO does (Application handed in, InternalStartup and
// Startup, the ribbon created and its Load raised), shows the ribbon's buttons in step with the add-in's
// controls, and the slide list whose selection is the window's selection.
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using PowerPointToCmsAddIn;

namespace PowerPointHost
{
    public class HostForm : Form
    {
        private readonly ThisAddIn addIn;
        private readonly HostApplication application;

        public HostForm(string[] args)
        {
            application = new HostApplication(args[0], args.Skip(1).ToArray());
            Text = args[0];
            Width = 900;
            Height = 400;

            ListBox slideList = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended };
            foreach (HostSlide slide in application.Presentation.AllSlides)
            {
                slideList.Items.Add(slide);
            }
            slideList.SelectedIndexChanged += (sender, e) => application.Window.Select(slideList.SelectedItems.Cast<HostSlide>());
            Controls.Add(slideList);

            addIn = new ThisAddIn(new Factory(), application);
            addIn.OnStartup();
            Ribbon = new AddInRibbon();

            TabControl ribbonView = new TabControl { Dock = DockStyle.Top, Height = 110 };
            foreach (RibbonTab tab in Ribbon.Tabs)
            {
                TabPage page = new TabPage(tab.Label);
                FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill };
                foreach (RibbonGroup group in tab.Groups)
                {
                    FlowLayoutPanel buttons = new FlowLayoutPanel { Top = 15, Left = 3, AutoSize = true, WrapContents = false };
                    // Only RibbonButton controls placed directly in a group get a button. A split
                    // button therefore shows as one plain button with no drop-down, unlike in
                    // PowerPoint.
                    foreach (RibbonButton item in group.Items.OfType<RibbonButton>())
                    {
                        Button button = new Button { AutoSize = true };
                        EventHandler sync = (sender, e) => { button.Text = item.Label; button.Enabled = item.Enabled; button.Visible = item.Visible; };
                        sync(null, null);
                        item.Changed += sync;
                        button.Click += (sender, e) => item.PerformClick();
                        buttons.Controls.Add(button);
                    }
                    GroupBox box = new GroupBox { Text = group.Label, AutoSize = true, Height = 75 };
                    box.Controls.Add(buttons);
                    groups.Controls.Add(box);
                }
                page.Controls.Add(groups);
                ribbonView.TabPages.Add(page);
            }
            Controls.Add(ribbonView);
            Ribbon.OnLoad();
        }

        /// <summary>
        /// The ribbon that the add-in created here.
        /// </summary>
        public AddInRibbon Ribbon { get; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            addIn.OnShutdown();
            base.OnFormClosed(e);
        }
    }
}
