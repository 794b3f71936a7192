/*
 * Wraps an engine built from a COM pointer and chains each name in a semicolon-separated list of
 * extension assemblies into it, in list order. Disposing through the public method takes the
 * managed release path and suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    internal partial class Aardvark : IDisposable
    {
        private unsafe ScanningManagerPtr* _testEngine;

        private void Load(Engine engine, string asmNames)
        {
            if (engine == null)
            {
                throw new ArgumentNullException("engine");
            }


            // Splitting "A;;B" yields "A", "" and "B"; the empty or whitespace-only entries are
            // skipped below, so stray separators are harmless.
            var namesForChained = asmNames.Split(new[] { ';' });

            //Load (chain) the third party provided extensions
            for (int i = 0; i < namesForChained.Length; i++)
            {
                var userExtension = namesForChained[i];
                if (!string.IsNullOrWhiteSpace(userExtension))
                {
                    engine.ChainUserExtension(userExtension);
                }
            }
        }

        public unsafe Aardvark(IntPtr comEngine, string asmNames)
        {
            _testEngine = null;
            // The engine is created before Load runs, so Load's null check rejects an engine that
            // Create could not build.
            Load(Engine.Create(comEngine), asmNames);
        }

        #region IDisposable Support
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only one of the two release methods runs on each call, chosen by the disposing flag.
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
