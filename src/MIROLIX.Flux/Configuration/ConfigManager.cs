using System.Collections.Generic;

namespace MIROLIX.Flux.Configuration
{
    public interface IConfigManager
    {
        string QueueTable { get; }

        List<Dictionary<string, object>> GetProcessSettings();
    }

    /// <summary>
    /// Configuración de los procesos de un Worker y una instancia, leída de la base de datos
    /// </summary>
    public class ConfigManager : IConfigManager
    {
        readonly string workerId;
        readonly int instanceNumber;
        readonly string processTable;
        readonly IDatabaseAccess databaseAccess;

        /// <param name="processTable">Tabla de procesos (null: la del esquema)</param>
        /// <param name="queueTable">Tabla de la cola (null: la del esquema)</param>
        public ConfigManager(string workerId, int instanceNumber, string processTable, string queueTable, IDatabaseAccess databaseAccess)
        {
            this.workerId = workerId;
            this.instanceNumber = instanceNumber;
            this.processTable = processTable ?? "process";
            this.QueueTable = queueTable ?? "queue";
            this.databaseAccess = databaseAccess;
        }

        public string QueueTable { get; private set; }

        /// <summary>
        /// Una fila por proceso (thread) con todas sus columnas
        /// </summary>
        public List<Dictionary<string, object>> GetProcessSettings()
        {
            return databaseAccess.Query(string.Format(
                "SELECT * FROM {0} WHERE workerid = $1 AND instancenumber = $2 ORDER BY idthread", processTable),
                workerId, instanceNumber);
        }
    }
}
