/*
 * Creates the Windows shell's application association registration COM object and returns it
 * through its interface, turning COM activation failures into a null result.
 */
using System.Runtime.InteropServices;
using Nokia.Multimedia.Euphoria.Common.Utility;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// Creates instances of the Windows application association registration object.
    /// </summary>
    public sealed class ApplicationAssociationRegistrationFactory
    {
        public static IApplicationAssociationRegistration Create()
        {
            IApplicationAssociationRegistration result = null;
            try
            {
                result = new ApplicationAssociationRegistration() as IApplicationAssociationRegistration;
            }
            catch (COMException)
            {
            }
            // Null here means either a COMException or a failed as cast, so callers must check.
            return result;
        }

        private ApplicationAssociationRegistrationFactory()
        {
        }
    }
}
