/*
 * Splits a transaction type response into succeeded and failed entries, both stored as Failed
 * items.
 */
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseTransactionType
    {

        /// <summary>
        /// Stored as Failed items too, so they have the same shape as the failures.
        /// </summary>
        public List<Failed> Succeeded { get; set; }
        public List<Failed> Failed { get; set; }

        public List<Failed> getSucceededList()
        {
            return Succeeded;
        }

        public List<Failed> getFailedList()
        {
            return Failed;
        }

        /// <summary>
        /// A null list counts as false; otherwise true only for exactly one entry.
        /// </summary>
        public bool success()
        {
            return (Succeeded != null ? Succeeded.Count == 1 : false);
        }

        public bool failure()
        {
            return (Failed != null ? Failed.Count == 1 : false);
        }

        /// <summary>
        /// Not null-guarded: throws when Failed is null or empty.
        /// </summary>
        public string failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }
    }
}
