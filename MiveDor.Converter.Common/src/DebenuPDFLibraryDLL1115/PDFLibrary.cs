/*
 * Forwards the unsafe content stream setting to this instance's native library and returns 0 when
 * no library is loaded.
 */
using System;

namespace DebenuPDFLibraryDLL1115
{
    public partial class PDFLibrary
    {
        public Int32 UseUnsafeContentStreams(Int32 SafetyLevel)
        {
            if (dll == null)
            {
                return 0;
            }

            return dll.DebenuPDFLibraryUseUnsafeContentStreams(instanceID, SafetyLevel);
        }
    }
}
