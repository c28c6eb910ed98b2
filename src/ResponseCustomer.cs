/*
 * Reports a single failure from the Failed list: failure() is true for exactly one entry, and
 * failureMsg reads entry 0, which throws on a null or empty list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseCustomer
    {

        /// <summary>
        /// Binds this property to the JSON key "Failed".
        /// </summary>
        [JsonProperty("Failed")]
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return this.Failed;
        }

        public bool failure()
        {
            if (Failed != null && Failed.Count == 1) {
                return true;
            }
            return false;
        }

        public string failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }

    }
}
