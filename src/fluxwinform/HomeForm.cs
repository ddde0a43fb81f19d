/*
 * Builds a worker from the process's own file name and the app configuration, then acts as a live
 * monitor for it. The constructor derives the worker name and instance number, creates the
 * database access, config manager and queue manager, and hands them to one WorkerManager whose
 * events drive every display update. The log handlers write each entry to the console box and,
 * when Refresh is checked and the type passes the filter, to a ListView, marshalling all control
 * access through Invoke. The two filter arrays are shared state: the combo handlers write them and
 * the log handlers read them. Buttons start the worker, request a settings recheck, or show sample
 * request JSON, and closing the form stops the worker before exiting the application.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MIROLIX.Flux.Runtime;
using System.Configuration;
using System.Collections;
using MIROLIX.Flux.Queues;
using MIROLIX.Flux.Configuration;
using System.Collections.Generic;
using MIROLIX.Flux.Windows.Queues;
using Newtonsoft.Json;
using MIROLIX.Flux.Windows.Configuration;
using System.IO;

namespace MIROLIX.Flux.Windows.Worker.WinForm
{
    public partial class HomeForm : Form
    {
        // Manejador de los procesos a ejecutar (thread)
        WorkerManager managWorker;



        // Entradas de Log a mostrar
        string[] processLogEntryTypeShow = null;

        /// <summary>
        /// Null means no filter and every entry is listed; an empty array hides every entry.
        /// </summary>
        string[] eventEntryTypeShow = null;



        #region Formulario

        /// <summary>
        /// Inicialización del formulario y carga de la configuración
        /// </summary>
        public HomeForm()
        {
            // Must run first, since the lines below subscribe to combo events and set the title on
            // controls it creates.
            InitializeComponent();

            // Obtener el nombre de la instancia
            var instanceName = AppDomain.CurrentDomain.FriendlyName;
            
            // Example: a friendly name "FluxWorker_3.host.exe" loses its extension to become
            // "FluxWorker_3.host", which splits into "FluxWorker" and "3.host"; the later
            // Split('.') reduces the second part to 3.
            var id = Path.GetFileNameWithoutExtension(instanceName).Split('_');
                
            // Names with no '_' or with more than one (such as "My_Worker_1") give a count other
            // than 2 and stop construction; a non-numeric suffix fails later in Convert.ToInt32.
            if (id.Length != 2)
                throw new Exception("Nombre de instancia incorrecto: el formato del nombre debe incluir un número final separado por '_'.");

            
            // Se obtiene el id del Worker, lo viene a ser igual que el nombre del servicio
            var workerName = id[0];


            // Se obtiene el número de instancia que se debe crear
            var instanceNumber = Convert.ToInt32(id[1].Split('.')[0]);

            // Obtener Configuraciones del Worker
            Dictionary<string, object> Settings = null;
            // When the section is absent, Settings stays null and null is passed to WorkerManager.
            var config = System.Configuration.ConfigurationManager.GetSection("WorkerSettings");
            if (config != null)
            {
                // The section must resolve to a Hashtable, or the 'as' cast yields null before
                // Cast runs; keys become strings and values stay objects.
                Settings = (
                            ConfigurationManager.GetSection("WorkerSettings") as Hashtable)
                            .Cast<DictionaryEntry>()
                            .ToDictionary(n => n.Key.ToString(), n => n.Value);
            }

            // Configuración de la capa de acceso a la información
            IDatabaseAccess databaseAccess = new WindowsDatabaseAccess()
            {
                ConnectionString = ConfigurationManager.ConnectionStrings["FluxConnectionString"].ToString(),
                TimeOut = 0 // Sin tiempo límite
            };

            // Configuración del acceso a la configuración
            IConfigManager configManager = new ConfigManager(
                workerName, // workerID
                instanceNumber, 
                null,
                null,
                databaseAccess // Capa de acceso a la información
                );

            // Configuración del acceso a las colas
            IQueueManager queueManager = new WindowsQueueManager(
                workerName, // workerID
                instanceNumber,
                databaseAccess,
                configManager
                );

            // Configuración del WorkerManager

            managWorker = new WorkerManager(
                WorkerMode.Service,
                instanceNumber,
                workerName, //WorkerId,
                workerName, // WorkerInstanceId
                Settings,
                databaseAccess,
                queueManager,
                configManager);

            // The worker name appears twice because the same value is passed as both worker id and
            // instance id above.
            this.Text = string.Format("FluxWorker Instancia: {0} - {1} - Id: {2}", instanceNumber, workerName, workerName);

            // Eventos de los logs: 
            managWorker.OnEventLogWrited += new WorkerManager.EventLogEventHandler(ManagWorker_OnEventLogWrited);
            managWorker.OnProcessLogAdded += new WorkerManager.ProcessLogEventHandler(ManagWorker_OnProcessLogAdded);
            // Start and every process config change share one handler, so both grids are rebuilt
            // from scratch each time.
            managWorker.OnStart += new WorkerManager.OnStartEventHandler(ManagWorker_OnUpdateConfig);
            managWorker.OnProcessConfigChange += new WorkerManager.OnProcessConfigChangeEventHandler(ManagWorker_OnUpdateConfig);


            // Eventos del combo
            this.cmdProcessLogEntryTypes.CheckBoxCheckedChanged += CmdProcessLogEntryTypes_CheckBoxCheckedChanged;
            // Subscribed here, before HomeForm_Load fills and checks the combo items.
            this.cmdEventLogEntryTypes.CheckBoxCheckedChanged += CmdEventLogEntryTypes_CheckBoxCheckedChanged;
            

            
        }

        /// <summary>
        /// Recomputes the whole filter from every item rather than adjusting it by the one toggled
        /// item.
        /// </summary>
        private void CmdEventLogEntryTypes_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            var items = this.cmdEventLogEntryTypes.CheckBoxItems;
            // Example: with "All", "Error" and "Information" checked, the array is those three
            // texts sorted; items with empty text are ignored, and "All" is included whenever it
            // is checked.
            eventEntryTypeShow = items.Where(i => i.Text != string.Empty && i.Checked == true).Select(i => i.Text).OrderBy(o => o).ToArray();

            // Assumes the sender is the toggled item itself; the filter above was taken before
            // this propagation changes the other items.
            if (((PresentationControls.CheckBoxComboBoxItem)sender).Text == "All")
            {
                foreach (PresentationControls.CheckBoxComboBoxItem item in this.cmdEventLogEntryTypes.CheckBoxItems)
                {
                    if (item.Text != "All")
                    {
                        // Copies the state of "All" to every other item, so toggling it checks or
                        // clears them all.
                        item.Checked = ((PresentationControls.CheckBoxComboBoxItem)sender).Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Same logic as the event-log filter, writing processLogEntryTypeShow for
        /// ManagWorker_OnProcessLogAdded.
        /// </summary>
        private void CmdProcessLogEntryTypes_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            var items = this.cmdProcessLogEntryTypes.CheckBoxItems;
            processLogEntryTypeShow = items.Where(i => i.Text != string.Empty && i.Checked == true).Select(i => i.Text).OrderBy(o => o).ToArray();

            if (((PresentationControls.CheckBoxComboBoxItem)sender).Text == "All")
            {
                foreach (PresentationControls.CheckBoxComboBoxItem item in this.cmdProcessLogEntryTypes.CheckBoxItems)
                {
                    if (item.Text != "All")
                    {
                        item.Checked = ((PresentationControls.CheckBoxComboBoxItem)sender).Checked;
                    }
                }
            }
        }

        



        private void ManagWorker_OnUpdateConfig(object sender, EventArgs e)
        {
            try
            {
                var dic = ((WorkerManager)sender).ProcessThreadList;
                    // Invoke runs the lambda synchronously on the control's thread and needs its
                    // window handle, so an event raised before the form is shown throws here and
                    // is swallowed by the empty catch.
                    this.dtgProcessThreads.Invoke(new Action(() =>
                    {
                    this.dtgProcessThreads.Rows.Clear();
                        this.dtgProcessThreads.Columns.Clear();


                        foreach (var i in dic)
                        {
                            if (i.Value.Settings != null)
                            {
                                foreach (var cnf in i.Value.Settings)
                                {
                                    // Columns are the union of setting keys across all threads,
                                    // keyed by setting name.
                                    if (!this.dtgProcessThreads.Columns.Contains(cnf.Key))
                                        this.dtgProcessThreads.Columns.Add(cnf.Key, cnf.Key);
                                }

                                // Values are placed by position, so a row lines up with the
                                // headers only when its settings hold the same keys in the same
                                // order as the columns.
                                this.dtgProcessThreads.Rows.Add(
                                    i.Value.Settings.Values.ToArray());
                            }
                        }

                    }));

                var wset = ((WorkerManager)sender).WorkerSettings;
                    this.dtgWorkerSettings.Invoke(new Action(() =>
                    {
                        this.dtgWorkerSettings.Rows.Clear();
                        this.dtgWorkerSettings.Columns.Clear();

                        foreach (var i in wset)
                        {
                            if (!this.dtgWorkerSettings.Columns.Contains(i.Key))
                                this.dtgWorkerSettings.Columns.Add(i.Key, i.Key);
                        }
                        // A settings dictionary with no keys leaves the grid with no columns and
                        // no row.
                        if (this.dtgWorkerSettings.Columns.Count > 0)
                            this.dtgWorkerSettings.Rows.Add(wset.Values.ToArray());
                    })); 

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every entry reaches the console; the list only gets it when Refresh is checked and its
        /// type passes processLogEntryTypeShow.
        /// </summary>
        private void ManagWorker_OnProcessLogAdded(object sender, ProcessLogEventArgs e)
        {
            
            // En la consola
            try
            {
                this.textViewer.Invoke(new Action(() =>
                {
                    this.textViewer.AppendText(new string('-', 100));
                    this.textViewer.AppendText(string.Format("\r\n{0}", e.ProcessLogEntry.ToString()));
                }));

                // En la lista
                bool refresh = true;
                // The checkbox is read through Invoke as well; because Invoke is synchronous,
                // refresh holds the checkbox value once this call returns.
                this.chkUpdateProcessLogEntries.Invoke(new Action(() =>
                {
                    refresh = this.chkUpdateProcessLogEntries.Checked;
                }));

                if (refresh)
                {
                    var dic = e.ProcessLogEntry.ToDictionary();
                    this.lstProcessLogEntry.Invoke(new Action(() =>
                    {

                        // Headers are built lazily from the first entry's keys, and again after
                        // Clear Log removes them.
                        if (this.lstProcessLogEntry.Columns.Count < 1)
                        {
                            // Inicializa
                            this.lstProcessLogEntry.Columns.Add("0", "0");

                            foreach (var i in dic)
                            {
                                // The leading "0" column holds the ListViewItem's own text, left
                                // empty, so the AddRange values below start under the first key's
                                // header.
                                this.lstProcessLogEntry.Columns.Add(i.Key, i.Key);
                            }

                            this.lstProcessLogEntry.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        }

                        // The dictionary must contain "ProcessLogEntryType"; a missing key throws
                        // and the entry is dropped by the catch.
                        if (processLogEntryTypeShow == null || processLogEntryTypeShow.Contains(dic["ProcessLogEntryType"].ToString()))
                        {
                            // Pone las líneas
                            ListViewItem itm = new ListViewItem();
                            // Convert.ToString turns null values into empty strings, keeping every
                            // row the same width.
                            var cellValues = dic.Values.Select(i => Convert.ToString(i)).ToArray();
                            itm.SubItems.AddRange(cellValues);
                            this.lstProcessLogEntry.Items.Add(itm);
                        }

                        // Scrolls to the newest row only while the list lacks focus, so a user
                        // browsing the list is not moved.
                        if (!this.lstProcessLogEntry.Focused && this.lstProcessLogEntry.Items.Count > 0)
                            this.lstProcessLogEntry.Items[this.lstProcessLogEntry.Items.Count - 1].EnsureVisible();

                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the process-log handler, the console write sits outside the try, so an exception
        /// there reaches whoever raised the event.
        /// </summary>
        private void ManagWorker_OnEventLogWrited(object sender, EventLogEventArgs e)
        {
            
            // En la consola
            this.textViewer.Invoke(new Action(() =>
            {
                this.textViewer.AppendText(new string('-', 100));
                this.textViewer.AppendText(string.Format("\r\n{0}", e.EventLogEntry.ToString()));
            }));

            // En la lista
            bool refresh = true;
            try
            { 
                this.chkUpdateEventLogEntries.Invoke(new Action(() =>
                {
                    refresh = this.chkUpdateEventLogEntries.Checked;
                }));

                if (refresh)
                {
                    var dic = e.EventLogEntry.ToDictionary();
                    this.lstEventLog.Invoke(new Action(() =>
                    {

                        if (this.lstEventLog.Columns.Count < 1)
                        {
                            // Inicializa
                            this.lstEventLog.Columns.Add("0", "0");

                            foreach (var i in dic)
                            {
                                this.lstEventLog.Columns.Add(i.Key, i.Key);
                            }

                            this.lstEventLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                        }

                        // The dictionary must contain "EventType", compared against the checked
                        // combo texts.
                        if (eventEntryTypeShow == null || eventEntryTypeShow.Contains(dic["EventType"].ToString()))
                        {
                            // Pone las líneas
                            ListViewItem itm = new ListViewItem();
                            var cellValues = dic.Values.Select(i => Convert.ToString(i)).ToArray();
                            itm.SubItems.AddRange(cellValues);
                            this.lstEventLog.Items.Add(itm);
                        }

                        if (!this.lstEventLog.Focused && this.lstEventLog.Items.Count > 0)
                            this.lstEventLog.Items[this.lstEventLog.Items.Count - 1].EnsureVisible();

                    }));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        
        /// <summary>
        /// Until the first CheckBoxCheckedChanged, both filter arrays are null and every entry is
        /// listed.
        /// </summary>
        private void HomeForm_Load(object sender, EventArgs e)
        {
            var eventTypeNames = Enum.GetNames(typeof(EventType));
            this.cmdEventLogEntryTypes.Items.AddRange(eventTypeNames);
            // "All" goes in at index 0 after the enum names, and the loop below leaves it
            // unchecked while checking every type.
            this.cmdEventLogEntryTypes.Items.Insert(0, "All");
            foreach (PresentationControls.CheckBoxComboBoxItem item in this.cmdEventLogEntryTypes.CheckBoxItems)
            {
                if (item.Text != "All") 
                    item.Checked = true;
            }

            var processLogEntryTypeNames = Enum.GetNames(typeof(ProcessLogEntryType));
            this.cmdProcessLogEntryTypes.Items.AddRange(processLogEntryTypeNames);
            this.cmdProcessLogEntryTypes.Items.Insert(0, "All");
            foreach (PresentationControls.CheckBoxComboBoxItem item in this.cmdProcessLogEntryTypes.CheckBoxItems)
            {
                if (item.Text != "All")
                    item.Checked = true;
            }
        }

        private void btnClearEventLogEntries_Click(object sender, EventArgs e)
        {
            try
            {
                this.lstEventLog.Invoke(new Action(() =>
                {
                    this.lstEventLog.Items.Clear();
                    // Clearing the columns too makes the next entry rebuild headers from its own
                    // keys.
                    this.lstEventLog.Columns.Clear();
                }));

            }
            catch (Exception)
            { }
        }

        private void btnClearProcessLogEntries_Click(object sender, EventArgs e)
        {
            try
            {
                this.lstProcessLogEntry.Invoke(new Action(() =>
                {
                    this.lstProcessLogEntry.Items.Clear();
                    // Same reset as the event list: rows and headers go, and the next process log
                    // entry recreates them.
                    this.lstProcessLogEntry.Columns.Clear();
                }));
            }
            catch (Exception)
            { }
        }

        #region Buttons
        private void btnUpdateRequest_Click(object sender, EventArgs e)
        {
            // The grids change only through ManagWorker_OnUpdateConfig, not from this call
            // directly.
            managWorker.CheckUpdateThreadSettings();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            managWorker.Start();
        }
        
        private void HomeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The worker is stopped while the form still exists, before FormClosed ends the
            // application.
            managWorker.Stop();
        }

        private void HomeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ExitThread ends this thread's message loop; Exit then closes the remaining forms on
            // every thread.
            Application.ExitThread();
            Application.Exit();
        }
        #endregion

        private void btnTriggerCheckUpdateProcess_Click(object sender, EventArgs e)
        {
            WorkerRequest requestExample = new WorkerRequest(WorkerRequestType.CheckUpdateProcess);
            // Only serializes the request into the text box; nothing is sent to the worker.
            txtRequestSample.Text = JsonConvert.SerializeObject(requestExample);
        }

        private void btnTriggerForceExecutionProcess_Click(object sender, EventArgs e)
        {
            // The cast requires Parameters to hold a Dictionary<string, object>; the added
            // IdThread entry appears in the JSON.
            WorkerRequest requestExample = new WorkerRequest(WorkerRequestType.ForceExecutionProcess);
            ((Dictionary<string, object>)requestExample.Parameters).Add("IdThread", "incluir_id");
            txtRequestSample.Text = JsonConvert.SerializeObject(requestExample);
        }

        private void btnTriggerReportStats_Click(object sender, EventArgs e)
        {
            WorkerRequest requestExample = new WorkerRequest(WorkerRequestType.ReportStats);
            // Same sample output as the other trigger buttons, for a ReportStats request with no
            // parameters added.
            txtRequestSample.Text = JsonConvert.SerializeObject(requestExample);
        }
    }
}
