using System;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Reads back the clips a ClipFileWriter wrote, by serial number and id.</summary>
    public sealed class ClipFileReader : IDisposable
    {
        private ClipFile _ClipFile;
        private Application _LoadedApplication;

        public void Open(Application application, string clipFile)
        {
            if (_ClipFile != null)
                throw new InvalidOperationException("ClipFileReader Object is already open.");
            ClipFile file = new ClipFile();
            file.Open(application, clipFile);
            _ClipFile = file;
        }

        /// <summary>Opens the clip file with the application loaded from its file.</summary>
        public void Open(string applicationFile, string clipFile)
        {
            Application application = Application.LoadApplication(applicationFile);
            try
            {
                Open(application, clipFile);
            }
            catch
            {
                application.Dispose();
                throw;
            }
            _LoadedApplication = application;
        }

        /// <summary>The clip, or null when the file has none of that serial number and id.</summary>
        public Clip GetClip(int serialNumber, long id)
        {
            if (_ClipFile == null)
                throw new InvalidOperationException("ClipFileReader Object is not open.");
            return _ClipFile.GetClip(serialNumber, id);
        }

        public void Close()
        {
            if (_ClipFile != null)
                _ClipFile.Dispose();
            _ClipFile = null;
            if (_LoadedApplication != null)
                _LoadedApplication.Dispose();
            _LoadedApplication = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
