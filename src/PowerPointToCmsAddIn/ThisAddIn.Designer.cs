// The part of ThisAddIn that VSTO's designer generates, in its shortest working form: the host hands in
// the Factory and PowerPoint's Application and raises Startup.
namespace PowerPointToCmsAddIn
{
	public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
	{
		internal Microsoft.Office.Interop.PowerPoint.Application Application;

		public ThisAddIn(Microsoft.Office.Tools.Factory factory, Microsoft.Office.Interop.PowerPoint.Application application)
		{
			this.Application = application;
			Globals.ThisAddIn = this;
			Globals.Factory = factory;
			Globals.Ribbons = new ThisRibbonCollection(factory.GetRibbonFactory());
		}

		protected override void Initialize()
		{
			this.InternalStartup();
		}
	}

	internal sealed partial class Globals
	{
		internal static ThisAddIn ThisAddIn;
		internal static Microsoft.Office.Tools.Factory Factory;
		internal static ThisRibbonCollection Ribbons;
	}

	internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
	{
		internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
		{
		}
	}
}
