using System;
using System.Diagnostics;

namespace Renlaza.DBSynchronization.Service
{
    public delegate void MessageListener(string message);
    public class RenlazaTraceListener : TraceListener
    {
        public event MessageListener OnMessage;
        private string _name;
        private EventLog _log;
        public RenlazaTraceListener(string name, OverflowAction action, int days, long maxSize)
        {
            _name = name;
            // CreateLog returns whether the source already existed, so size and overflow policy
            // are applied only on the run that creates the log; later runs keep whatever settings
            // the log already has. Source is set on every run, since entries can't be written
            // without it.
            bool existed = CreateLog();
            _log = new EventLog(_name);
            _log.Source = _name;
            if(!existed)
            {
                _log.MaximumKilobytes = maxSize;
                _log.ModifyOverflowPolicy(action, days);
            }

        }

        public bool CreateLog()
        {
            bool exists = EventLog.SourceExists(_name);
            if (!exists)
            {
                EventLog.CreateEventSource(_name,_name);
            }
            return exists;
        }

        public void DeleteLog()
        {
            try
            {
                EventLog.Delete(_name);
            }
            catch (Exception ex)
            {
                this.Fail(ex.Message); 
            }
        }

        /// <summary>
        /// Write has no separate buffering; each call becomes its own log entry.
        /// </summary>
        public override void Write(string message)
        {
            WriteLine(message);
          
        }

        public override void WriteLine(string message)
        {
            try
            {
                _log.WriteEntry(message,EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                this.Fail (ex.Message); 
            }
            // Subscribers are notified even when writing to the event log failed.
            if (OnMessage != null)
                OnMessage(message);
        }

        public override void WriteLine(object objExeption)
        {  
            // Any exception, subclasses such as InvalidOperationException included, is logged and
            // raised; other objects and null are ignored.
            if (objExeption is Exception)
            {
                try
                {
                    Exception ex = objExeption as Exception;
                    _log.WriteEntry(ex.Message, EventLogEntryType.Error);
                    if (OnMessage != null)
                        OnMessage(ex.Message);
                }
                catch (Exception ex)
                {
                    this.Fail(ex.Message);
                }
            }

        }

        /// <summary>
        /// A failure of this listener goes to the subscribers only: the base Fail writes through
        /// WriteLine, which would fail again and again until the stack overflows.
        /// </summary>
        public override void Fail(string message)
        {
            if (OnMessage != null)
                OnMessage(message);
        }
    }
}
