using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Base of PowerPoint's collection interfaces; the add-in calls none of its own members.
    /// </summary>
    [ComImport]
    [Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    public interface Collection
    {
    }
}
