using System.Runtime.InteropServices;

namespace Nokia.Multimedia.Euphoria.Common.Utility
{
    /// <summary>
    /// The Windows Shell's application association registration object (COM class).
    /// </summary>
    [ComImport]
    [Guid("591209C7-767B-42B2-9FBA-44EE4615F2C7")]
    public class ApplicationAssociationRegistration
    {
    }

    /// <summary>
    /// The Windows Shell's interface for querying and setting the default applications for file types and protocols.
    /// </summary>
    [ComImport]
    [Guid("4E530B0A-E611-4C77-A3AC-9031D022281B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IApplicationAssociationRegistration
    {
    }
}
