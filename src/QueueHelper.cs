using System;
using System.Collections.Generic;

namespace StationControl
{
    public class QueueHelper
    {

        /// <summary>
        /// Items are queued in array order, so the first element is dequeued first. A null array
        /// throws, and items queued before a failure stay queued.
        /// </summary>
        public void Enqueue<T>(Queue<T> queue, T[] array)
        {
            try
            {
                foreach (T item in array)
                {
                    queue.Enqueue(item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
