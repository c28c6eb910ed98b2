/*
 * Wraps failed entries returned for a supplier and reads one failure's message.
 */
using System.Linq;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class ResponseSupplier
    {
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return Failed;
        }

        /// <summary>
        /// True only for exactly one entry; a null list throws.
        /// </summary>
        public bool failure()
        {
            return Failed.Count == 1;
        }

        public string failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }
    }
}
