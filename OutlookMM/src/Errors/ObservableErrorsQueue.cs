/*
 * A first-in, first-out queue of exceptions built on ObservableCollection, so Enqueue and Dequeue
 * raise change notifications; Dequeue returns null when the queue is empty.
 */
using System;
using System.Collections.ObjectModel;

namespace OutlookMM.Errors
{
    public class ObservableErrorsQueue : ObservableCollection<Exception>
    {
        public void Enqueue(Exception ex)
        {
            Add(ex);
        }

        public Exception Dequeue()
        {
            if (Count > 0)
            {
                Exception ex = this[0];
                RemoveItem(0);
                return ex;
            }
            else return null;
        }
    }
}
