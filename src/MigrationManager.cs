/*
 * Upgrades saved data by chaining registered migration functions from the data's version. Execute
 * repeatedly asks GetNearestVersion for the next migration, applies it, and moves the version to
 * that migration's target until none remains, then hands the final data to onSuccess. Migrations
 * must be added before Execute runs.
 */
using System;
using System.Collections.Generic;
using BrataRen.Framework.Logger;

public class MigrationData
{
    public readonly Version from;
    public readonly Version to;
    public readonly Func<object, object> function;

    public MigrationData(Version from, Version to, Func<object, object> function)
    {
        this.from = from;
        this.to = to;
        this.function = function;
    }
}

public class MigrationManager
{
    private readonly List<MigrationData> migrations = new List<MigrationData>();
    private readonly LogWriter logger;

    private Version dataVersion;
    private object data;

    public MigrationManager(string dataVersion, object data)
    {
        this.dataVersion = new Version(dataVersion);
        this.data = data;

        logger = BrataRen.Framework.Logger.GGLogger.GetLogWriter(GetType(), false);
    }

    public void AddMigration(string from, string to, Func<object, object> migrationFunction)
    {
        migrations.Add(new MigrationData(new Version(from), new Version(to), migrationFunction));
    }

    /// <summary>
    /// A throwing migration is logged, onFail runs, and onSuccess is never called. onSuccess also
    /// runs when no migration applies, with the data unchanged.
    /// </summary>
    public void Execute(Action<object> onSuccess, Action onFail)
    {
        MigrationData migration = GetNearestVersion(dataVersion);
        while (migration != null)
        {
            try
            {
                data = migration.function(data);
                logger.Info($"Data migrated from {dataVersion} to {migration.to}.");
            }
            catch (Exception e)
            {
                logger.Fatal(e.ToString());
                onFail?.Invoke();
                return;
            }

            dataVersion = migration.to;
            migration = GetNearestVersion(dataVersion);
        }

        onSuccess?.Invoke(data);
    }

    /// <summary>
    /// Picks the migration with the lowest from version that is not below the given one, so an
    /// exact match wins but a gap is jumped. For example, data at 1.0.5 with only a 1.1 to 2.0
    /// migration registered still runs that migration.
    /// </summary>
    private MigrationData GetNearestVersion(Version from)
    {
        MigrationData closest = null;
        foreach (MigrationData migration in migrations)
        {
            if (migration.from >= from)
            {
                if (closest == null)
                {
                    closest = migration;
                }
                else if (migration.from < closest.from)
                {
                    closest = migration;
                }
            }
        }

        return closest;
    }
}
