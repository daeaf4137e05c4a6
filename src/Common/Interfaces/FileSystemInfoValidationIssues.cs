/*
 * Bit flags for the problems found when checking a file system entry; values combine with bitwise
 * OR, and None means no problem.
 */
using System;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// With Flags, a combined value such as 2 | 4 prints as "PermissionDenied, ReadAccessDenied".
    /// </summary>
    [Flags()]
    public enum FileSystemInfoValidationIssues
    {
        None = 0,
        DoesNotExist = 1,
        PermissionDenied = 2,
        ReadAccessDenied = 4,
        WriteAccessDenied = 8,
        InvalidAttributes = 16,
        NonDiskDrive = 64,
        NonPermanentDrive = 128,
        AccessError = 256
    }
}
