/*
 * Holds a license and three file paths given at construction, and on each call to Do builds a
 * Database from the license and opens it with those paths. If opening throws, the new database is
 * disposed before the exception is rethrown.
 */
using System;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    internal class DatabaseCreator
    {
        private string AppFile;
        private string DataFile;
        private string EditProfileFile;
        private string License;

        public DatabaseCreator(
            string license,
            string appFile,
            string editProfileFile,
            string dataFile)
        {
            this.AppFile = appFile;
            this.DataFile = dataFile;
            this.EditProfileFile = editProfileFile;
            this.License = license;
        }

        /// <summary>
        /// Nothing is cached, so two calls give two separate opened Database instances, each owned
        /// by its caller.
        /// </summary>
        public Database Do()
        {
            var db = new Database(License);
            try
            {
                db.Open(AppFile, EditProfileFile, DataFile);
            }
            catch (Exception)
            {
                if (null != db)
                    ((IDisposable)db).Dispose();

                throw;
            }

            return db;
        }
    }
}
