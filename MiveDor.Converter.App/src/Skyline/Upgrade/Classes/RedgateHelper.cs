/*
 * Compares a schema snapshot stored on disk against a live SQL Server database using the Redgate
 * SQL Compare engine. It records every difference in Global.SkylineDiff with a display colour and
 * counts the differing tables and views in Global.UpdatesRequired; both are reset at the start of
 * each call. When that count is above zero, it builds a synchronization script from the selected
 * differences and runs it against the live database. errNum is advanced before each stage, so an
 * error message shows how far the method got.
 */
using MiveDor.Converter.App.Classes;
using RedGate.SQLCompare.Engine;
using RedGate.Shared.ComparisonInterfaces;
using RedGate.Shared.SQL.ExecutionBlock;
using Telerik.WinControls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Skyline.Upgrade.Classes
{
    class RedgateHelper
    {
        /// <summary>
        /// Returns the number of differing tables and views, which is 0 when nothing differs. It
        /// returns -1 after an exception, or when ShowDifferences is set and DoUpgrade is not.
        /// errNum ends at 0 only on a successful run.
        /// </summary>
        public static int UpdateDbFromSnapShot(string snapshotPath,
            string databaseServer,
            string database,
            string username,
            string password,
            string logPath,
            out int errNum)
        {
            
            Global.UpdatesRequired = 0;
            errNum = -1;
            try
            {
                RedGate.SQLCompare.Engine.Database liveDb = new RedGate.SQLCompare.Engine.Database();
                RedGate.SQLCompare.Engine.Database snapshotDb = new RedGate.SQLCompare.Engine.Database();
                RedGate.SQLCompare.Engine.ConnectionProperties cp = new RedGate.SQLCompare.Engine.ConnectionProperties();
                cp.IntegratedSecurity = true;
                cp.DatabaseName = database;
                cp.ServerName = databaseServer;
                // Windows authentication is the default, and supplying either a username or a
                // password switches to SQL authentication.
                if (!string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(password))
                {
                    cp.UserName = username;
                    cp.Password = password;
                    cp.IntegratedSecurity = false;
                }
                errNum = 1;
                // The same option set is used for comparing and building the script so the two
                // agree.
                liveDb.Register(cp, Options.Default.Plus(new[] { Options.IgnoreUsers, Options.IgnoreOwners, Options.IgnoreSchemaObjectAuthorization, Options.CaseSensitiveObjectDefinition }));
                errNum = 2;
                snapshotDb.LoadFromDisk(snapshotPath);
                errNum = 3;
                Differences diffs = snapshotDb.CompareWith(liveDb, Options.Default.Plus(new[] { Options.IgnoreUsers, Options.IgnoreOwners, Options.IgnoreSchemaObjectAuthorization, Options.CaseSensitiveObjectDefinition }));
                errNum = 4;
                diffs.Count();
                // The list is created on first use and cleared, so it holds only this comparison's
                // results.
                if (Global.SkylineDiff == null)
                    Global.SkylineDiff = new List<Global.SkylineDbDiff>();
                Global.SkylineDiff.Clear();
                foreach (var difference in diffs)
                {
                    // Only tables and views are selected for the script. Changed ones are shown
                    // red and unchanged ones black, while all other object types are deselected
                    // and shown gray. For example, two changed tables, one unchanged view and
                    // three procedures give UpdatesRequired = 2 and six list entries.
                    if (difference.DatabaseObjectType == ObjectType.Table || difference.DatabaseObjectType == ObjectType.View)
                    {
                        difference.Selected = true;
                        if (difference.Type != DifferenceType.Equal)
                        {
                            Global.SkylineDiff.Add(new Global.SkylineDbDiff { Colour = System.Drawing.Color.Red, TableName = difference.Name });
                            Global.UpdatesRequired++;
                        }
                        else
                            Global.SkylineDiff.Add(new Global.SkylineDbDiff { Colour = System.Drawing.Color.Black, TableName = difference.Name });
                    }
                    else
                    {
                        difference.Selected = false;
                        Global.SkylineDiff.Add(new Global.SkylineDbDiff { Colour = System.Drawing.Color.Gray, TableName = difference.Name });
                    }
                }
                errNum = 5;

                /* Step 1
                 * Now we our number of differences find out whether we have any and whether to do the update
                 */

                if (Global.UpdatesRequired > 0)
                {
                    // With differences being shown, the upgrade goes ahead only if DoUpgrade is
                    // set. Otherwise the method returns -1 while UpdatesRequired still holds the
                    // count.
                    if (Global.ShowDifferences)
                    {
                        errNum = 6;
                        if (!Global.DoUpgrade)
                            return -1;
                    }

                    /* Step 2
                    * Generate our work object
                    */
                    errNum = 7;
                    RedGate.SQLCompare.Engine.Work work = new Work();
                    // The script covers only the differences whose Selected flag was set in the
                    // loop above.
                    work.BuildFromDifferences(diffs, Options.Default.Plus(new[] { Options.IgnoreUsers, Options.IgnoreOwners, Options.IgnoreSchemaObjectAuthorization, Options.CaseSensitiveObjectDefinition }), true);

                    /* Step 3
                     * Apply our differrence to our repository
                     */
                    errNum = 8;
                    // The using statement disposes of the execution block once it has run or
                    // thrown.
                    using (IExecutionBlock block = work.ExecutionBlock)
                    {

                        BlockExecutor executor = new BlockExecutor();


                        // The credentials follow the same rule as the connection setup, so both
                        // stages authenticate the same way.
                        if (!string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(password))
                        {
                            executor.ExecuteBlock(block, databaseServer, database, false, username, password);
                        }
                        else
                        {
                            executor.ExecuteBlock(block, databaseServer, database);
                        }

                    }
                }

                errNum = 0;
                return Global.UpdatesRequired;
            }
            catch (Exception ex)
            {
                // The caption carries the stage number. For example, "Error 2" means the failure
                // came after registration, while loading the snapshot.
                RadMessageBox.Show(ex.Message, "Error " + errNum, System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                return -1;
            }
        }
    }
}
