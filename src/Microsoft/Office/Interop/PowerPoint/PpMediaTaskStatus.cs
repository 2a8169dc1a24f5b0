/*
 * Lists media task states in declaration order, from none (0) through queued (2) to failed (4).
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [Guid("B44003E4-31C5-46DA-9FBA-985A62352AFD")]
    public enum PpMediaTaskStatus
    {
        ppMediaTaskStatusNone,
        ppMediaTaskStatusInProgress,
        ppMediaTaskStatusQueued,
        ppMediaTaskStatusDone,
        ppMediaTaskStatusFailed
    }
}
