using System;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    internal partial class Aardvark
    {
        /// <summary>
        /// Loads the user extensions on a COM engine of its own (a test engine), for a host that has no
        /// engine to hand over; the test engine lives until this loader is disposed.
        /// </summary>
        public unsafe Aardvark(string asmNames)
        {
            _testEngine = (ScanningManagerPtr*)Marshal.AllocHGlobal(sizeof(ScanningManagerPtr));
            object manager = Activator.CreateInstance(Type.GetType(Hosting.ScanEngine.ComEngineClass, true));
            _testEngine->Manager = GCHandle.ToIntPtr(GCHandle.Alloc(manager));
            Load(Engine.Create(_testEngine->Manager), asmNames);
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>Frees the test engine; a second call finds it gone.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (_testEngine == null)
                return;
            if (_testEngine->Manager != IntPtr.Zero)
                GCHandle.FromIntPtr(_testEngine->Manager).Free();
            Marshal.FreeHGlobal((IntPtr)_testEngine);
            _testEngine = null;
        }
    }
}
