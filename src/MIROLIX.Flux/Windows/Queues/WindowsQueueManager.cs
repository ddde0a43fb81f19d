using MIROLIX.Flux.Configuration;
using MIROLIX.Flux.Queues;
using Newtonsoft.Json;

namespace MIROLIX.Flux.Windows.Queues
{
    /// <summary>
    /// Cola de peticiones de un Worker y una instancia en la base de datos
    /// </summary>
    public class WindowsQueueManager : IQueueManager
    {
        readonly string workerId;
        readonly int instanceNumber;
        readonly IDatabaseAccess databaseAccess;
        readonly IConfigManager configManager;

        public WindowsQueueManager(string workerId, int instanceNumber, IDatabaseAccess databaseAccess, IConfigManager configManager)
        {
            this.workerId = workerId;
            this.instanceNumber = instanceNumber;
            this.databaseAccess = databaseAccess;
            this.configManager = configManager;
        }

        /// <summary>
        /// Toma la petición más antigua sin tomar y la marca, de modo que se sirve una sola vez
        /// </summary>
        public WorkerRequest GetNextRequest()
        {
            var rows = databaseAccess.Query(string.Format(
                "UPDATE {0} SET taken = now() WHERE id = (SELECT id FROM {0} WHERE workerid = $1 AND instancenumber = $2 " +
                "AND taken IS NULL ORDER BY id LIMIT 1 FOR UPDATE SKIP LOCKED) RETURNING request", configManager.QueueTable),
                workerId, instanceNumber);

            return rows.Count == 0 ? null : JsonConvert.DeserializeObject<WorkerRequest>((string)rows[0]["request"]);
        }
    }
}
