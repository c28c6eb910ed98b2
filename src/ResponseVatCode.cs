/*
 * Wraps failed entries returned for a VAT code and reads one failure's message.
 */
using System.Linq;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class ResponseVatCode
    {
        public List<Failed> Failed { get; set; }

        /// <summary>
        /// Starting with an empty list lets failure() return false before any data arrives.
        /// </summary>
        public ResponseVatCode ()
        {
            Failed = new List<Failed>();
        }

        public List<Failed> getFailedList()
        {
            return Failed;
        }
        public bool failure()
        {
            return Failed.Count == 1;
        }

        /// <summary>
        /// Still throws on the initial empty list.
        /// </summary>
        public string failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }

    }
}
