/*
 * Implements a queue of Column2RawData items shared by code that enqueues and code that dequeues
 * under one lock. Two manual-reset events handle signalling, and the format id is carried
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrivoRia.Core.Entities;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Save standardization to database")]
    public class StandardSaveTaskData
    {
        /// <summary>
        /// Guards the queue. Enqueue and Dequeue take this lock, but Count does not.
        /// </summary>
        private readonly object syncObj;
        private readonly Queue<Column2RawData> column2RawQueue;

        public StandardSaveTaskData(Guid formatId)
        {
            syncObj = new object();
            column2RawQueue = new Queue<Column2RawData>();

            FormatId = formatId;

            // Both events start unsignalled. As manual-reset events they stay signalled once set
            // until something resets them, and nothing in this class resets them.
            NewDataAddedEvent = new ManualResetEvent(false);
            ProcessingCompletedEvent = new ManualResetEvent(false);
        }

        public ManualResetEvent NewDataAddedEvent { get; private set; }
        public ManualResetEvent ProcessingCompletedEvent { get; private set; }

        public int Count
        {
            get { return column2RawQueue.Count; }
        }

        public Guid FormatId { get; private set; }

        public void Enqueue(Column2RawData column2RawData)
        {
            lock (syncObj)
            {
                column2RawQueue.Enqueue(column2RawData);
                // The event is set inside the lock after the item is queued, so a waiter woken by
                // it finds that item unless another reader took it first.
                NewDataAddedEvent.Set();
            }
        }

        public Column2RawData Dequeue()
        {
            lock (syncObj)
            {
                // Queue.Dequeue throws InvalidOperationException when the queue is empty. A set
                // NewDataAddedEvent does not guarantee that an item remains.
                return column2RawQueue.Dequeue();
            }
        }
    }
}
