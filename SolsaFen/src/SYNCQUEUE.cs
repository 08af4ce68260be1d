/*
 * A blocking producer-consumer queue: Enqueue adds under the instance lock and wakes one waiter,
 * and Dequeue sleeps until an item exists.
 */
using System.Collections.Generic;
using System.Threading;

namespace SolsaFen
{
    public class SyncQueue<T>
    {
        readonly Queue<T> theQueue = new Queue<T>();

        public void Enqueue(T item)
        {
            lock (this)
            {
                theQueue.Enqueue(item);
                Monitor.Pulse(this);
            }
        }
        public T Dequeue()
        {
            lock (this)
            {
                // The loop rechecks the count after each wake, so an item taken by another
                // consumer sends this one back to waiting.
                while (theQueue.Count == 0)
                {
                    Monitor.Wait(this);
                }
                return theQueue.Dequeue();
            }
        }

        public int CountItems()
        {
            return theQueue.Count;
        }

    }
}
