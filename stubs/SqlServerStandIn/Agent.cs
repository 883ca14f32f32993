// SQL Server Agent in the stand-in, as far as the project's SQL needs: msdb keeps the job tables
// (sysjobs, sysjobsteps, sysschedules, sysjobschedules) and the procedures that fill them (sp_add_job,
// sp_add_jobstep, sp_add_jobserver, sp_add_schedule, sp_update_schedule, sp_attach_schedule); a runner
// runs the T-SQL steps of each enabled job on a schedule of minutes (freq_subday_type 4) every
// freq_subday_interval minutes, each run in a session of its own from master.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public partial class Engine
    {
        /// <summary>
        /// The Agent here keeps only what scheduling by minutes needs. job_id is an integer, where
        /// SQL Server's msdb uses uniqueidentifier. sp_add_jobserver does nothing, and
        /// sp_update_schedule changes only freq_subday_interval. freq_type and freq_interval are
        /// stored but never read by the runner.
        /// </summary>
        static readonly string[] AgentTables = {
            "CREATE TABLE IF NOT EXISTS sysjobs (job_id INTEGER PRIMARY KEY, name TEXT COLLATE NOCASE, description TEXT, enabled INTEGER)",
            "CREATE TABLE IF NOT EXISTS sysjobsteps (job_id INTEGER, step_name TEXT COLLATE NOCASE, subsystem TEXT, command TEXT)",
            "CREATE TABLE IF NOT EXISTS sysschedules (schedule_id INTEGER PRIMARY KEY, name TEXT COLLATE NOCASE, freq_type INTEGER, freq_interval INTEGER, "
                + "freq_subday_type INTEGER, freq_subday_interval INTEGER)",
            "CREATE TABLE IF NOT EXISTS sysjobschedules (schedule_id INTEGER, job_id INTEGER)" };

        static readonly string[] AgentProcs = {
            "CREATE PROCEDURE sp_add_job @job_name sysname, @description nvarchar(512) = NULL, @enabled tinyint = 1 AS "
                + "INSERT INTO sysjobs (name, description, enabled) VALUES (@job_name, @description, @enabled)",
            "CREATE PROCEDURE sp_add_jobstep @job_name sysname, @step_name sysname, @subsystem nvarchar(40) = 'TSQL', @command nvarchar(max) = NULL AS "
                + "INSERT INTO sysjobsteps (job_id, step_name, subsystem, command) SELECT job_id, @step_name, @subsystem, @command FROM sysjobs WHERE name = @job_name",
            "CREATE PROCEDURE sp_add_jobserver @job_name sysname, @server_name sysname = NULL AS RETURN",
            "CREATE PROCEDURE sp_add_schedule @schedule_name sysname, @freq_type int = 1, @freq_interval int = 0, @freq_subday_type int = 0, @freq_subday_interval int = 0 AS "
                + "INSERT INTO sysschedules (name, freq_type, freq_interval, freq_subday_type, freq_subday_interval) "
                + "VALUES (@schedule_name, @freq_type, @freq_interval, CAST(@freq_subday_type AS int), @freq_subday_interval)",
            "CREATE PROCEDURE sp_update_schedule @name sysname, @freq_subday_interval int = NULL AS "
                + "UPDATE sysschedules SET freq_subday_interval = ISNULL(@freq_subday_interval, freq_subday_interval) WHERE name = @name",
            "CREATE PROCEDURE sp_attach_schedule @job_name sysname, @schedule_name sysname AS "
                + "INSERT INTO sysjobschedules (schedule_id, job_id) SELECT schedule_id, job_id FROM sysschedules, sysjobs WHERE sysschedules.name = @schedule_name AND sysjobs.name = @job_name" };

        /// <summary>msdb's job tables and procedures, made when msdb is first opened.</summary>
        void OpenAgent()
        {
            foreach (string table in AgentTables) Run(table);
            foreach (string proc in AgentProcs)
                using (var cmd = new SqliteCommand("INSERT OR REPLACE INTO _standin_objects (name, xtype, body) VALUES (@n, 'P', @b)", _conn))
                {
                    cmd.Parameters.AddWithValue("@n", proc.Split(' ')[2]);
                    cmd.Parameters.AddWithValue("@b", proc);
                    cmd.ExecuteNonQuery();
                }
        }

        /// <summary>The Agent's runner: as with a daily schedule from midnight, a job runs its steps in order
        /// each time the clock passes a multiple of its interval.</summary>
        public static void RunAgent(string dir)
        {
            var lastSlot = new Dictionary<long, long>();
            while (true)
            {
                Thread.Sleep(TimeSpan.FromSeconds(10));
                var steps = new List<(long Job, long Minutes, string Command)>();
                string msdb = Path.Combine(dir, "MSDB.sqlite");
                if (!File.Exists(msdb)) continue;
                try
                {
                    using (var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = msdb, Pooling = false, Mode = SqliteOpenMode.ReadOnly }.ToString()))
                    {
                        c.Open();
                        using (var cmd = new SqliteCommand("SELECT j.job_id, s.freq_subday_interval, t.command FROM sysjobs j "
                            + "JOIN sysjobschedules js ON js.job_id = j.job_id JOIN sysschedules s ON s.schedule_id = js.schedule_id "
                            + "JOIN sysjobsteps t ON t.job_id = j.job_id WHERE j.enabled = 1 AND s.freq_subday_type = 4 AND s.freq_subday_interval > 0 ORDER BY t.rowid", c))
                        using (var r = cmd.ExecuteReader())
                            while (r.Read()) steps.Add((r.GetInt64(0), r.GetInt64(1), r.GetString(2)));
                    }
                }
                catch (SqliteException) { continue; }
                var due = new Dictionary<long, long>();
                foreach (var step in steps)
                {
                    long slot = DateTime.Now.Ticks / TimeSpan.FromMinutes(step.Minutes).Ticks;
                    if (!lastSlot.TryGetValue(step.Job, out long last)) last = lastSlot[step.Job] = slot;
                    if (slot == last && !due.ContainsKey(step.Job)) continue;
                    due[step.Job] = slot;
                    // Every step runs in a new session, and a failing step is only logged, so the
                    // job's later steps still run. SQL Server Agent by default quits a job when
                    // one of its steps fails.
                    try { new TdsSession(dir).RunAgentStep(step.Command); }
                    catch (Exception e) { Console.Error.WriteLine("SQL Server Agent job " + step.Job + ": " + e.Message); }
                }
                foreach (var job in due) lastSlot[job.Key] = job.Value;
            }
        }
    }
}
