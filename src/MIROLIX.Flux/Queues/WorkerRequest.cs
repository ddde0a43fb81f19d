using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MIROLIX.Flux.Queues
{
    public enum WorkerRequestType
    {
        CheckUpdateProcess,
        ForceExecutionProcess,
        ReportStats
    }

    /// <summary>
    /// Petición al Worker, tal como llega en JSON por la cola
    /// </summary>
    public class WorkerRequest
    {
        public WorkerRequest(WorkerRequestType requestType)
        {
            RequestType = requestType;
            Parameters = new Dictionary<string, object>();
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public WorkerRequestType RequestType { get; set; }

        public IDictionary<string, object> Parameters { get; set; }
    }

    public interface IQueueManager
    {
        // Siguiente petición del Worker (null si no hay ninguna)
        WorkerRequest GetNextRequest();
    }
}
