/*
 * Maps Office tri-state flags to integers: false is 0, true is -1, and 1 is a second true value.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoCTrue = 1,
        msoFalse = 0,
        msoTrue = -1,
        msoTriStateMixed = -2,
        msoTriStateToggle = -3
    }
}
