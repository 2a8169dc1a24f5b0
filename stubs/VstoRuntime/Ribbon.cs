// Stand-in for the VSTO runtime (Microsoft.Office.Tools, Microsoft.Office.Tools.Ribbon), which runs only
// inside Office on Windows: just the members the add-in calls. The controls keep their state, and a host
// raises Load and Click.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>
        /// The add-in's designer part attaches its handlers here; it runs before Startup is raised.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        public void OnStartup()
        {
            Initialize();
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Factory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();

        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonButtonType
    {
        Button,
        ToggleButton
    }

    public class RibbonFactory
    {
        /// <summary>
        /// Every ribbon made with this factory, in the order made.
        /// </summary>
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        /// <summary>
        /// These three do nothing here, while VSTO uses them to defer and redo the ribbon's layout.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        private string label;
        private bool enabled = true;
        private bool visible = true;

        /// <summary>
        /// Raised when Label, Enabled or Visible changes, so that a host can keep its view in step.
        /// </summary>
        public event EventHandler Changed;

        public string Label { get { return label; } set { label = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public RibbonControlSize ControlSize { get; set; }
        public bool ShowImage { get; set; }
        public string OfficeImageId { get; set; }
        public event RibbonControlEventHandler Click;

        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonSplitButton : RibbonButton
    {
        public RibbonButtonType ButtonType { get; set; }
        public RibbonControlSize ItemSize { get; set; }
    }

    public abstract class RibbonBase : RibbonComponent, IDisposable
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;

        public void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// The ribbon of type T that the host loaded, or null.
        /// </summary>
        protected T GetRibbon<T>() where T : RibbonBase
        {
            return factory.Ribbons.OfType<T>().LastOrDefault();
        }
    }
}
