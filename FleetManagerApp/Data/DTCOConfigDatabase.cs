/*
 * Keeps the app's settings and connection history in a local SQLite database, using one async
 * connection that every method shares. The constructor creates all four tables before it returns.
 * Each save method inserts a row when the entity's Id is zero, otherwise updates it, and returns
 * the affected-row count. Saving a DTCO connection also trims that table to its twenty newest
 * rows, and the read methods return null when a query throws.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FleetManagerApp.Data;

namespace FleetManagerApp.Data
{
    public class DTCOConfigDatabase
    {
        readonly SQLiteAsyncConnection database;

        public DTCOConfigDatabase(string dbPath)
        {
            // The second argument is sqlite-net's flag for storing DateTime values as ticks.
            database = new SQLiteAsyncConnection(dbPath, true);
            // Wait blocks the constructor until each table exists, so methods called right after
            // construction find their tables; an existing table is kept with its rows.
            database.CreateTableAsync<ConnectedDtcoEntity>().Wait();
            database.CreateTableAsync<ConnectedSmartlinkEntity>().Wait();
            database.CreateTableAsync<LangSettingsEntity>().Wait();
            database.CreateTableAsync<LicenceAgreementEntity>().Wait();
        }

        /// <summary>
        /// Get all conected to DTCO entitys
        /// </summary>
        public async Task<List<ConnectedDtcoEntity>> GetAllConnectedDtcoAsync()
        {
            try
            {
                var result = await database.QueryAsync<ConnectedDtcoEntity>("SELECT * FROM [ConnectedDtcoEntity]");
                return result;
            }
            catch (Exception ex)
            {
                // A failed query yields null rather than an empty list, so callers must check for
                // null.
                return null;
            }
        }

        public async Task<int> SaveConnectedDtcoAsync(ConnectedDtcoEntity item)
        {
            var ret = 0;
            // An Id of zero marks an entity that has never been stored, so it is inserted.
            if (item.Id != 0)
                ret = await database.UpdateAsync(item);
            else
                ret = await database.InsertAsync(item);

            // Trimming runs after every save, so the table holds at most twenty rows once a save
            // completes.
            await DeleteConnections();
            return ret;
        }

        public Task<int> GetConnectedDtcoCount()
        {
            return database.ExecuteScalarAsync<int>("SELECT count(Id) FROM ConnectedDtcoEntity");
        }

        public Task<int> DeleteConnections()
        {
            // Keeps the twenty rows with the highest Id and deletes the rest; with Ids 1 to 23
            // stored, rows 1, 2 and 3 are removed.
            return database.ExecuteAsync("DELETE FROM ConnectedDtcoEntity WHERE Id NOT IN (SELECT Id FROM ConnectedDtcoEntity ORDER BY Id DESC limit 20)");
        }

        public async Task<LangSettingsEntity> GetAppLangAsync()
        {
            try
            {
                // Only one row is read; an empty table gives null, as a failed query does.
                var result = await database.Table<LangSettingsEntity>().FirstOrDefaultAsync();
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<int> SaveAppLangAsync(LangSettingsEntity lang)
        {
            var ret = 0;
            if (lang.Id != 0)
                ret = await database.UpdateAsync(lang);
            else
                ret = await database.InsertAsync(lang);

            return ret;
        }

        public async Task<int> SaveConnectedSmartlink(ConnectedSmartlinkEntity item)
        {
            var ret = 0;
            if (item.Id != 0)
                ret = await database.UpdateAsync(item);
            else
                ret = await database.InsertAsync(item);

            return ret;
        }

        public async Task<ConnectedSmartlinkEntity> GetLastConnectedSmartlink()
        {
            try
            {
                // Sorting by Id descending returns the row with the largest Id, or null when none
                // is stored.
                var result = await database.Table<ConnectedSmartlinkEntity>().OrderByDescending(x => x.Id).FirstOrDefaultAsync();
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public Task<int> DeleteConnectedSmartlinks()
        {
            // Removes every stored Smartlink row, after which GetLastConnectedSmartlink returns
            // null.
            return database.ExecuteAsync("DELETE FROM ConnectedSmartlinkEntity");
        }

        public async Task<int> SaveLicenceAgreement(LicenceAgreementEntity item)
        {
            var ret = 0;
            if (item.Id != 0)
                ret = await database.UpdateAsync(item);
            else
                ret = await database.InsertAsync(item);

            return ret;
        }

        public async Task<LicenceAgreementEntity> GetLicenceAgreement()
        {
            try
            {
                var result = await database.Table<LicenceAgreementEntity>().FirstOrDefaultAsync();
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
