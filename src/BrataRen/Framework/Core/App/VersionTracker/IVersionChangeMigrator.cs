/*
 * Describes a migration from FromVersion to ToVersion under MigratorKey, with Backup, a
 * bool-returning Migrate, Rollback and Destroy.
 */
namespace BrataRen.Framework.Core.App.VersionTracker
{
    public interface IVersionChangeMigrator
    {
        string FromVersion { get; }

        string ToVersion { get; }

        /// <summary>
        /// Import key for migration
        /// </summary>
        string MigratorKey { get; }

        void Backup();

        bool Migrate();

        void Rollback();

        void Destroy();
    }
}
