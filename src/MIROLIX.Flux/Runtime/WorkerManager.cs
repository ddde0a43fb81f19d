/*
 * Runs one background thread per configured process row, each executing its SQL command in a loop,
 * plus one thread that polls the request queue and dispatches each request. Start and
 * CheckUpdateThreadSettings both go through SyncThreads, which compares the config manager's rows
 * with ProcessThreadList under a lock on that dictionary. Stop only marks threads and wakes them,
 * so a later Start finds them Stopped and restarts every one. Every log entry goes into one
 * blocking collection drained by a thread started in the constructor, so handlers run on that
 * thread, in order, and never on the thread that wrote the entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MIROLIX.Flux.Configuration;
using MIROLIX.Flux.Queues;
using Newtonsoft.Json;

namespace MIROLIX.Flux.Runtime
{
    /// <summary>
    /// Proceso del Worker: su fila de configuración y las estadísticas de sus ejecuciones
    /// </summary>
    public class ProcessThread
    {
        /// <summary>
        /// Auto-reset and initially unset: the run loop waits on it between runs, and Stop or a
        /// forced execution sets it to end that wait early. A Set that arrives while the command is
        /// running stays signalled, so the next wait returns at once and the process runs again
        /// immediately.
        /// </summary>
        internal readonly AutoResetEvent Wake = new AutoResetEvent(false);
        /// <summary>
        /// Read by the run loop after each wake and by SyncThreads, which restarts a stopped entry
        /// even when its settings are unchanged.
        /// </summary>
        internal volatile bool Stopped;

        public ProcessThread(Dictionary<string, object> settings)
        {
            Settings = settings;
        }

        public Dictionary<string, object> Settings { get; private set; }

        /// <summary>
        /// Incremented before the command executes, so a failing run counts in both Runs and
        /// Errors; one scheduled and one forced failure give 2 and 2.
        /// </summary>
        public int Runs { get; internal set; }

        public int Errors { get; internal set; }

        public DateTime? LastRun { get; internal set; }

        /// <summary>
        /// Stopped is set before Wake so the woken loop exits instead of running once more; a
        /// command already executing still finishes.
        /// </summary>
        internal void Stop()
        {
            Stopped = true;
            Wake.Set();
        }
    }

    /// <summary>
    /// Manejador de los procesos (un thread por proceso) y de las peticiones de la cola
    /// </summary>
    public class WorkerManager
    {
        public delegate void EventLogEventHandler(object sender, EventLogEventArgs e);
        public delegate void ProcessLogEventHandler(object sender, ProcessLogEventArgs e);
        public delegate void OnStartEventHandler(object sender, EventArgs e);
        public delegate void OnProcessConfigChangeEventHandler(object sender, EventArgs e);

        public event EventLogEventHandler OnEventLogWrited;
        public event ProcessLogEventHandler OnProcessLogAdded;
        public event OnStartEventHandler OnStart;
        public event OnProcessConfigChangeEventHandler OnProcessConfigChange;

        readonly int instanceNumber;
        readonly string workerId;
        readonly IDatabaseAccess databaseAccess;
        readonly IQueueManager queueManager;
        readonly IConfigManager configManager;
        /// <summary>
        /// Reset by Start and set by Stop; the queue loop waits on it between polls, so Stop cuts
        /// that wait short.
        /// </summary>
        readonly ManualResetEvent stopping = new ManualResetEvent(false);
        readonly BlockingCollection<Action> logs = new BlockingCollection<Action>();
        volatile bool running;

        public WorkerManager(WorkerMode mode, int instanceNumber, string workerId, string workerInstanceId,
            Dictionary<string, object> settings, IDatabaseAccess databaseAccess, IQueueManager queueManager, IConfigManager configManager)
        {
            this.instanceNumber = instanceNumber;
            this.workerId = workerId;
            this.WorkerSettings = settings ?? new Dictionary<string, object>();
            this.databaseAccess = databaseAccess;
            this.queueManager = queueManager;
            this.configManager = configManager;
            // The log thread runs from construction, before Start; each queued closure reads the
            // event field only when it executes, so a handler subscribed after an entry is written
            // but before it is raised still receives it.
            new Thread(RaiseLogs) { IsBackground = true }.Start();
        }

        // Procesos en ejecución por IdThread
        public Dictionary<string, ProcessThread> ProcessThreadList { get; } = new Dictionary<string, ProcessThread>();

        public Dictionary<string, object> WorkerSettings { get; private set; }

        /// <summary>
        /// Arranca un thread por proceso configurado y atiende la cola
        /// </summary>
        public void Start()
        {
            // A second Start while running does nothing; if SyncThreads throws, for example on two
            // rows with the same IdThread, the error becomes an event and running stays false, so
            // the queue is not served.
            if (running)
                return;
            try
            {
                SyncThreads();
            }
            catch (Exception ex)
            {
                WriteEvent(EventType.Error, ex.Message);
                return;
            }
            running = true;
            stopping.Reset();
            new Thread(ServeQueue) { IsBackground = true }.Start();

            WriteEvent(EventType.Information, string.Format("Worker {0} instancia {1} iniciado: {2} procesos", workerId, instanceNumber, ProcessThreadList.Count));
            OnStart?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Detiene los threads sin esperarlos: pueden estar esperando a la ventana que llama
        /// </summary>
        public void Stop()
        {
            // Entries stay in ProcessThreadList, marked Stopped; the next Start's SyncThreads
            // gives each a new thread.
            running = false;
            stopping.Set();
            lock (ProcessThreadList)
                foreach (var process in ProcessThreadList.Values)
                    process.Stop();
            WriteEvent(EventType.Information, "Worker detenido");
        }

        /// <summary>
        /// Vuelve a leer los procesos: arranca los nuevos, detiene los eliminados y reinicia los modificados
        /// </summary>
        public void CheckUpdateThreadSettings()
        {
            try
            {
                var changes = SyncThreads();
                WriteEvent(EventType.Information, changes.Count == 0 ? "Procesos sin cambios" : string.Join("; ", changes));
            }
            catch (Exception ex)
            {
                WriteEvent(EventType.Error, ex.Message);
                return;
            }
            OnProcessConfigChange?.Invoke(this, EventArgs.Empty);
        }

        private List<string> SyncThreads()
        {
            // ToDictionary throws on a repeated id before the lock is taken, leaving the running
            // threads untouched.
            var rows = configManager.GetProcessSettings().ToDictionary(r => Convert.ToString(r["IdThread"]));
            var changes = new List<string>();
            lock (ProcessThreadList)
            {
                // ToList copies the ids so entries can be removed inside the loop; all removals
                // therefore come before changes and additions in the change list.
                foreach (var id in ProcessThreadList.Keys.Except(rows.Keys).ToList())
                {
                    ProcessThreadList[id].Stop();
                    ProcessThreadList.Remove(id);
                    changes.Add("Proceso eliminado: " + id);
                }

                foreach (var row in rows)
                {
                    ProcessThread current;
                    // Settings are compared as JSON text, so any differing column value, such as a
                    // new command or interval, counts as a change.
                    if (ProcessThreadList.TryGetValue(row.Key, out current))
                    {
                        // Uno detenido (Stop) se arranca de nuevo aunque no haya cambiado
                        if (!current.Stopped && JsonConvert.SerializeObject(current.Settings) == JsonConvert.SerializeObject(row.Value))
                            continue;
                        // The old thread exits after its current run or wait; it keeps its own
                        // ProcessThread, so its late counters never reach the replacing entry.
                        current.Stop();
                        changes.Add("Proceso modificado: " + row.Key);
                    }
                    else
                        changes.Add("Proceso añadido: " + row.Key);

                    var process = ProcessThreadList[row.Key] = new ProcessThread(row.Value);
                    new Thread(() => RunProcess(row.Key, process)) { IsBackground = true }.Start();
                }
            }
            return changes;
        }

        // Ejecuta el comando del proceso cada Interval segundos, o antes si se le fuerza
        private void RunProcess(string id, ProcessThread process)
        {
            // Read once per thread; a changed row always gets a new thread, so the command here
            // matches its row.
            var command = Convert.ToString(process.Settings["Command"]);
            while (!process.Stopped)
            {
                WriteProcessLog(id, ProcessLogEntryType.Start, command);
                process.LastRun = DateTime.Now;
                process.Runs++;
                try
                {
                    // Each run logs Start and then exactly one of End, with the affected-row count
                    // from Execute, or Error.
                    WriteProcessLog(id, ProcessLogEntryType.End, "Filas afectadas: " + databaseAccess.Execute(command));
                }
                catch (Exception ex)
                {
                    process.Errors++;
                    // La primera línea del mensaje de la base de datos (el resto es la posición del error)
                    WriteProcessLog(id, ProcessLogEntryType.Error, ex.Message.Split('\n')[0]);
                }
                // Waits Interval seconds, e.g. 3600 for an hour, unless woken; an Interval of 0
                // returns at once, so the command runs back to back.
                process.Wake.WaitOne(TimeSpan.FromSeconds(Convert.ToInt32(process.Settings["Interval"])));
            }
        }

        private void ServeQueue()
        {
            // Seconds between polls, taken from the worker settings once per queue thread; 5 when
            // absent.
            object interval;
            if (!WorkerSettings.TryGetValue("QueueInterval", out interval))
                interval = 5;

            while (running)
            {
                try
                {
                    var request = queueManager.GetNextRequest();
                    if (request != null)
                    {
                        // A served request skips the wait, so queued requests are drained one
                        // after another; the loop waits only when the queue is empty or a call
                        // failed.
                        Serve(request);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteEvent(EventType.Error, ex.Message);
                }
                // Woken early by Stop, after which the loop sees running false and exits.
                stopping.WaitOne(TimeSpan.FromSeconds(Convert.ToInt32(interval)));
            }
        }

        private void Serve(WorkerRequest request)
        {
            WriteEvent(EventType.Information, "Petición recibida: " + request.RequestType);
            switch (request.RequestType)
            {
                case WorkerRequestType.CheckUpdateProcess:
                    CheckUpdateThreadSettings();
                    break;

                case WorkerRequestType.ForceExecutionProcess:
                    object id;
                    ProcessThread process = null;
                    // A missing IdThread leaves id null, which converts to an empty string, finds
                    // no process and is reported as an error.
                    request.Parameters.TryGetValue("IdThread", out id);
                    lock (ProcessThreadList)
                        ProcessThreadList.TryGetValue(Convert.ToString(id), out process);
                    if (process == null)
                        WriteEvent(EventType.Error, "No existe el proceso: " + id);
                    else
                        process.Wake.Set();
                    break;

                case WorkerRequestType.ReportStats:
                    string stats;
                    // One report part per process; LastRun prints empty for a process that has not
                    // run yet.
                    lock (ProcessThreadList)
                        stats = string.Join("; ", ProcessThreadList.Select(p => string.Format(
                            "{0}: ejecuciones {1}, errores {2}, última {3}", p.Key, p.Value.Runs, p.Value.Errors, p.Value.LastRun)));
                    WriteEvent(EventType.Information, stats);
                    break;
            }
        }

        // Las entradas de log se avisan en orden desde un solo hilo, que no espera a quien las escribe
        private void RaiseLogs()
        {
            // Blocks until an entry is added; nothing completes the collection, so this thread
            // lives as long as the process.
            foreach (var raise in logs.GetConsumingEnumerable())
            {
                try
                {
                    raise();
                }
                catch (Exception) { } // Un suscriptor que falla (la ventana ya cerrada) no detiene al Worker
            }
        }

        private void WriteEvent(EventType type, string message)
        {
            var args = new EventLogEventArgs { EventLogEntry = new EventLogEntry { EventType = type, Message = message } };
            logs.Add(() => OnEventLogWrited?.Invoke(this, args));
        }

        private void WriteProcessLog(string id, ProcessLogEntryType type, string message)
        {
            var args = new ProcessLogEventArgs { ProcessLogEntry = new ProcessLogEntry { IdThread = id, ProcessLogEntryType = type, Message = message } };
            logs.Add(() => OnProcessLogAdded?.Invoke(this, args));
        }
    }
}
