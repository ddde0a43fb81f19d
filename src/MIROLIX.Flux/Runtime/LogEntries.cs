/*
 * Defines log records that render themselves in two ways: ToDictionary gives named fields, and
 * ToString joins those values with " | " for console output, so a key added to a subclass's
 * dictionary changes both. Event and process entries each carry their own enum, and the two
 * EventArgs classes wrap an entry for event handlers.
 */
using System;
using System.Collections.Generic;

namespace MIROLIX.Flux.Runtime
{
    public enum WorkerMode
    {
        Service
    }

    public enum EventType
    {
        Information,
        Warning,
        Error
    }

    public enum ProcessLogEntryType
    {
        Start,
        End,
        Error
    }

    /// <summary>
    /// Entrada de log: ToDictionary() para las listas y ToString() para la consola
    /// </summary>
    public abstract class LogEntry
    {
        /// <summary>
        /// Date is set once, in local time, when the entry object is created, not when it is later
        /// shown or stored.
        /// </summary>
        public DateTime Date { get; } = DateTime.Now;

        public string Message { get; set; }

        public abstract Dictionary<string, object> ToDictionary();

        public override string ToString()
        {
            return string.Join(" | ", ToDictionary().Values);
        }
    }

    public class EventLogEntry : LogEntry
    {
        public EventType EventType { get; set; }

        public override Dictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object> { { "Date", Date }, { "EventType", EventType }, { "Message", Message } };
        }
    }

    public class ProcessLogEntry : LogEntry
    {
        public string IdThread { get; set; }

        public ProcessLogEntryType ProcessLogEntryType { get; set; }

        public override Dictionary<string, object> ToDictionary()
        {
            // The keys double as field names; an End entry for thread "T1" prints as "<date> | T1
            // | End | <message>".
            return new Dictionary<string, object> { { "Date", Date }, { "IdThread", IdThread }, { "ProcessLogEntryType", ProcessLogEntryType }, { "Message", Message } };
        }
    }

    public class EventLogEventArgs : EventArgs
    {
        public EventLogEntry EventLogEntry { get; set; }
    }

    public class ProcessLogEventArgs : EventArgs
    {
        public ProcessLogEntry ProcessLogEntry { get; set; }
    }
}
