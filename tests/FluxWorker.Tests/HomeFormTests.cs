/*
 * Drives the worker window end to end against the test database. Each test runs in a fresh
 * AppDomain whose friendly name is an executable name, from which the window takes its instance:
 * FluxWorker_1.exe gives instance 1 and FluxWorker.exe is refused. Open resets the FluxWorker rows
 * of the process and queue tables, shows the form and visits every tab; Click, Count and
 * ProcessThreads find controls by name. Worker events reach the window from other threads, so
 * WaitFor polls a condition while pumping messages before assertions are made.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIROLIX.Flux.Queues;
using MIROLIX.Flux.Runtime;
using MIROLIX.Flux.Windows.Configuration;
using MIROLIX.Flux.Windows.Worker.WinForm;
using Newtonsoft.Json;
using PresentationControls;
using Xunit;

namespace FluxWorker.Tests
{
    /// <summary>
    /// Los trabajos de la ventana, en un dominio con el nombre del ejecutable de la instancia 1
    /// y la configuración de las pruebas (base de datos flux_test)
    /// </summary>
    public class HomeFormTests
    {
        // ft1 se ejecuta cada segundo, ft2 falla y ft9 es de otra instancia
        const string Rows = "INSERT INTO process VALUES ('ft1', 'FluxWorker', 1, 'UPDATE process SET interval = interval WHERE idthread = ''ft1''', 1), " +
            "('ft2', 'FluxWorker', 1, 'SELECT * FROM nope', 3600), ('ft9', 'FluxWorker', 2, 'SELECT 1', 1);";

        /// <summary>
        /// DoCallBack carries the delegate into the new domain, so its target must be serializable;
        /// an instance of this class is that target.
        /// </summary>
        [Serializable]
        class Guarded
        {
            public CrossAppDomainDelegate Body;

            // Los fallos de xunit no cruzan dominios: se pasan como texto
            public void Run()
            {
                // Rethrowing as a plain Exception holding the full text brings the failure back as
                // a message; Assert.Throws<Exception> in the instance test depends on that exact
                // type.
                try { Body(); }
                catch (Exception ex) { throw new Exception(ex.ToString()); }
            }
        }

        static void InInstance(string exeName, CrossAppDomainDelegate body)
        {
            // Same base directory and configuration file as the test domain, so the new domain
            // loads the same assemblies and the FluxConnectionString entry.
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            var domain = AppDomain.CreateDomain(exeName, null, setup);
            // The domain is unloaded even when the body fails.
            try { domain.DoCallBack(new Guarded { Body = body }.Run); }
            finally { AppDomain.Unload(domain); }
        }

        static void Sql(string sql)
        {
            // A new access object per call; several statements in the text go through one Execute.
            new WindowsDatabaseAccess { ConnectionString = ConfigurationManager.ConnectionStrings["FluxConnectionString"].ToString() }.Execute(sql);
        }

        static HomeForm Open(string rows)
        {
            // The given rows run after the deletes in the same batch, so each test starts with
            // only its own processes for FluxWorker and an empty queue; Open("") leaves no
            // processes.
            Sql("DELETE FROM process WHERE workerid = 'FluxWorker'; DELETE FROM queue WHERE workerid = 'FluxWorker';" + rows);
            var form = new HomeForm();
            form.Show();

            // Mono crea los controles de una pestaña al mostrarla; hasta entonces su Invoke no pasa al hilo de la ventana
            var tabs = Get<TabControl>(form, "tabEventLogEntry");
            foreach (TabPage page in tabs.TabPages)
                tabs.SelectedTab = page;
            return form;
        }

        static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Click(Form form, string name)
        {
            var button = Get<Button>(form, name);
            // PerformClick raises Click only when the button can be selected, so its tab, taken to
            // be the button's direct parent, is shown first.
            Get<TabControl>(form, "tabEventLogEntry").SelectedTab = (TabPage)button.Parent;
            button.PerformClick();
        }

        // Veces que el texto aparece en la consola o en las líneas de una lista
        static int Count(Form form, string list, string text)
        {
            // List row cells are joined with " | ", so "Information | Worker ..." matches a
            // type-and-message row and "ft1 | End" matches every End row of ft1.
            var lines = list == "textViewer" ? Get<TextBox>(form, list).Text.Split('\n')
                : Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            return lines.Count(l => l.Contains(text));
        }

        static string[] ProcessThreads(Form form)
        {
            // Skips the grid's new-row line; each row becomes id and interval, e.g. "ft1 1".
            return Get<DataGridView>(form, "dtgProcessThreads").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["idthread"].Value + " " + r.Cells["interval"].Value).ToArray();
        }

        static void WaitFor(Func<bool> done)
        {
            // Checks every 20 ms for up to 20 seconds; DoEvents lets calls sent to the window from
            // worker threads run on this thread, which the condition needs to turn true.
            for (var end = DateTime.Now.AddSeconds(20); !done(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, "Tiempo agotado");
                Application.DoEvents();
            }
        }

        [Fact]
        public void Start_OpensTheWindowOfTheInstance()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open("");
                Assert.Equal("FluxWorker Instancia: 1 - FluxWorker - Id: FluxWorker", form.Text);
                var events = Get<CheckBoxComboBox>(form, "cmdEventLogEntryTypes").CheckBoxItems;
                Assert.Equal(new[] { "All", "Information", "Warning", "Error" }, events.Select(i => i.Text));
                // Of the event types only All starts unticked.
                Assert.Equal(new[] { false, true, true, true }, events.Select(i => i.Checked));
                Assert.Equal(new[] { "All", "Start", "End", "Error" }, Get<CheckBoxComboBox>(form, "cmdProcessLogEntryTypes").CheckBoxItems.Select(i => i.Text));
                form.Close();
            });

            // A name without the instance suffix makes the constructor throw; the message arrives
            // wrapped by Guarded.
            var ex = Assert.Throws<Exception>(() => InInstance("FluxWorker.exe", () => new HomeForm()));
            Assert.Contains("Nombre de instancia incorrecto", ex.Message);
        }

        [Fact]
        public void StartWorker_ShowsThreadsSettingsAndStart()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                Click(form, "btnStart");
                // Two processes, not three: ft9 belongs to instance 2.
                WaitFor(() => Count(form, "lstEventLog", "Information | Worker FluxWorker instancia 1 iniciado: 2 procesos") == 1);
                Assert.Equal(new[] { "ft1 1", "ft2 3600" }, ProcessThreads(form));
                Assert.Equal("1", Get<DataGridView>(form, "dtgWorkerSettings").Rows[0].Cells["QueueInterval"].Value);
                Assert.Equal(1, Count(form, "textViewer", "Worker FluxWorker instancia 1 iniciado"));
                form.Close();
            });
        }

        [Fact]
        public void RunProcesses_LogsEndWithRowsAndErrorWithTheDatabaseMessage()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                Click(form, "btnStart");
                // Both the list and the console must show at least two ft1 runs, one per second,
                // and the single ft2 failure, logged with only the first line of the database
                // message.
                foreach (var list in new[] { "lstProcessLogEntry", "textViewer" })
                    WaitFor(() => Count(form, list, "ft1 | End | Filas afectadas: 1") >= 2
                        && Count(form, list, "ft2 | Error | 42P01: relation \"nope\" does not exist") == 1);
                Assert.Equal(0, Count(form, "textViewer", "ft9"));

                // Detenido y arrancado de nuevo sin cambios en la base de datos, vuelve a ejecutar sus procesos
                var worker = (WorkerManager)typeof(HomeForm).GetField("managWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Stop leaves both entries marked stopped; Start must restart them although their
                // rows did not change, so the start event appears twice and ft1 keeps running.
                worker.Stop();
                worker.Start();
                WaitFor(() => Count(form, "textViewer", "iniciado: 2 procesos") == 2);
                var runs = Count(form, "textViewer", "ft1 | End");
                WaitFor(() => Count(form, "textViewer", "ft1 | End") > runs);
                form.Close();
            });
        }

        [Fact]
        public void FilterLogs_KeepsUntickedTypesOutAndAllTogglesEveryType()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                var types = Get<CheckBoxComboBox>(form, "cmdProcessLogEntryTypes").CheckBoxItems;
                // Unticking Error keeps ft2's failures out of the process list while the console
                // still receives them.
                types.Single(i => i.Text == "Error").Checked = false;
                Click(form, "btnStart");
                WaitFor(() => Count(form, "textViewer", "ft2 | Error") == 1 && Count(form, "textViewer", "ft1 | End") >= 1);
                Assert.Equal(0, Count(form, "lstProcessLogEntry", "Error"));
                Assert.Equal(1, Count(form, "lstProcessLogEntry", "ft2 | Start"));

                // Ticking All, the first item, ticks every type and unticking it clears all; with
                // nothing ticked the list must stop growing while the console gets at least two
                // more ft1 runs.
                types[0].Checked = true;
                Assert.All(types, i => Assert.True(i.Checked));
                types[0].Checked = false;
                Assert.All(types, i => Assert.False(i.Checked));
                var shown = Count(form, "lstProcessLogEntry", "ft1");
                var console = Count(form, "textViewer", "ft1 | End");
                WaitFor(() => Count(form, "textViewer", "ft1 | End") > console + 1);
                Assert.Equal(shown, Count(form, "lstProcessLogEntry", "ft1"));
                form.Close();
            });
        }

        [Fact]
        public void PauseList_TakesNoEntriesWhileConsoleDoes()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                // With updates off the event list takes nothing, yet the console still gets the
                // start event.
                Get<CheckBox>(form, "chkUpdateEventLogEntries").Checked = false;
                Click(form, "btnStart");
                WaitFor(() => Count(form, "textViewer", "iniciado") == 1);
                Assert.Empty(Get<ListView>(form, "lstEventLog").Items);
                form.Close();
            });
        }

        [Fact]
        public void ClearLog_EmptiesItsList()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                Click(form, "btnStart");
                WaitFor(() => Count(form, "lstProcessLogEntry", "End") > 0 && Count(form, "lstEventLog", "iniciado") > 0);
                // Each clear button empties only its own list.
                Click(form, "btnClearEventLogEntries");
                Assert.Empty(Get<ListView>(form, "lstEventLog").Items);
                Assert.NotEmpty(Get<ListView>(form, "lstProcessLogEntry").Items);
                Click(form, "btnClearProcessLogEntries");
                Assert.Empty(Get<ListView>(form, "lstProcessLogEntry").Items);
                form.Close();
            });
        }

        [Fact]
        public void UpdateThreads_StartsNewStopsDeletedAndRestartsChanged()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                Click(form, "btnStart");
                WaitFor(() => ProcessThreads(form).Length == 2);
                // ft1 deleted, ft2 changed in command and interval and ft3 added, all before the
                // reload.
                Sql("DELETE FROM process WHERE idthread = 'ft1'; UPDATE process SET command = 'SELECT 1', interval = 60 WHERE idthread = 'ft2';" +
                    "INSERT INTO process VALUES ('ft3', 'FluxWorker', 1, 'SELECT 1', 1);");
                Click(form, "btnUpdateRequest");
                // Checked without waiting, so the update click refreshes the grid before it
                // returns.
                Assert.Equal(new[] { "ft2 60", "ft3 1" }, ProcessThreads(form).OrderBy(t => t));
                // One summary event, with the removal first.
                WaitFor(() => Count(form, "lstEventLog", "Proceso eliminado: ft1; Proceso modificado: ft2; Proceso añadido: ft3") == 1);

                WaitFor(() => Count(form, "textViewer", "ft3 | End") > 0 && Count(form, "textViewer", "ft2 | End") > 0);
                // ft1's Start count must stay fixed while ft3 reaches three End entries, which
                // shows ft1's thread stopped.
                var ft1 = Count(form, "textViewer", "ft1 | Start");
                WaitFor(() => Count(form, "textViewer", "ft3 | End") > 2);
                Assert.Equal(ft1, Count(form, "textViewer", "ft1 | Start"));
                form.Close();
            });
        }

        [Fact]
        public void RequestSamples_ShowTheJsonOfEachRequest()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open("");
                foreach (var type in Enum.GetNames(typeof(WorkerRequestType)))
                {
                    // Each request type has a btnTrigger button that fills the sample box with its
                    // JSON; only ForceExecutionProcess carries a parameter, with the value
                    // "incluir_id".
                    Click(form, "btnTrigger" + type);
                    var request = JsonConvert.DeserializeObject<WorkerRequest>(Get<TextBox>(form, "txtRequestSample").Text);
                    Assert.Equal(type, request.RequestType.ToString());
                    Assert.Equal(type == "ForceExecutionProcess" ? "incluir_id" : null, request.Parameters.Values.SingleOrDefault());
                }
                form.Close();
            });
        }

        [Fact]
        public void Queue_ServesEachRequestOnceToItsInstance()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                var form = Open(Rows);
                Click(form, "btnStart");
                // Waits for ft2's first scheduled failure so the forced run below is its second.
                WaitFor(() => Count(form, "textViewer", "ft2 | Error") == 1);
                const string Queue = "INSERT INTO queue (workerid, instancenumber, request) VALUES ";
                // Forcing ft2, forcing the unknown "nada", a reload that picks up the new ft3, and
                // a stats request for instance 2 that this instance never takes.
                Sql("INSERT INTO process VALUES ('ft3', 'FluxWorker', 1, 'SELECT 1', 60);" + Queue +
                    "('FluxWorker', 1, '{\"RequestType\":\"ForceExecutionProcess\",\"Parameters\":{\"IdThread\":\"ft2\"}}'), " +
                    "('FluxWorker', 1, '{\"RequestType\":\"ForceExecutionProcess\",\"Parameters\":{\"IdThread\":\"nada\"}}'), " +
                    "('FluxWorker', 1, '{\"RequestType\":\"CheckUpdateProcess\",\"Parameters\":{}}'), " +
                    "('FluxWorker', 2, '{\"RequestType\":\"ReportStats\",\"Parameters\":{}}');");
                WaitFor(() => Count(form, "textViewer", "ft2 | Error") == 2 && Count(form, "lstEventLog", "Proceso añadido: ft3") == 1);
                Assert.Equal(1, Count(form, "lstEventLog", "Error | No existe el proceso: nada"));

                // Queued after the others, so its report shows ft2 with 2 runs and 2 errors: the
                // scheduled one plus the forced one.
                Sql(Queue + "('FluxWorker', 1, '{\"RequestType\":\"ReportStats\",\"Parameters\":{}}');");
                WaitFor(() => Count(form, "lstEventLog", "ejecuciones") > 0);
                Assert.Equal(1, Count(form, "lstEventLog", "Information | ft1: ejecuciones "));
                Assert.Equal(1, Count(form, "lstEventLog", "ft2: ejecuciones 2, errores 2, última "));
                // The three requests for instance 1 in the first batch plus this stats request.
                Assert.Equal(4, Count(form, "lstEventLog", "Petición recibida"));
                // ft3 is listed with its 60 and ft2 keeps its 3600.
                Assert.Equal(new[] { "ft1 1", "ft2 3600", "ft3 60" }, ProcessThreads(form));
                form.Close();
            });
        }

        [Fact]
        public void Close_StopsTheWorker()
        {
            InInstance("FluxWorker_1.exe", () =>
            {
                Open("").Close();

                // ft1 inserts a tick row on each run, once per second, giving a count to watch
                // after the window closes.
                Sql("CREATE TABLE IF NOT EXISTS tick (at timestamp); DELETE FROM tick;");
                var form = Open("INSERT INTO process VALUES ('ft1', 'FluxWorker', 1, 'INSERT INTO tick VALUES (now())', 1);");
                Click(form, "btnStart");
                WaitFor(() => Count(form, "textViewer", "ft1 | End") > 0);
                form.Close();
                var db = new WindowsDatabaseAccess { ConnectionString = ConfigurationManager.ConnectionStrings["FluxConnectionString"].ToString() };
                // The first pause lets a run already in flight finish; over the next 2.5 seconds a
                // still-running ft1 would add rows, so an unchanged count shows Close stopped the
                // worker.
                Thread.Sleep(500);
                var ticks = db.Query("SELECT count(*) AS n FROM tick")[0]["n"];
                Thread.Sleep(2500);
                Assert.Equal(ticks, db.Query("SELECT count(*) AS n FROM tick")[0]["n"]);
            });
        }
    }
}
