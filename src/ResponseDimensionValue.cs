/*
 * Exposes only a Failed list bound to the JSON key "Failed"; failure() is true for exactly one
 * entry, and failureMsg reads entry 0, throwing on a null or empty list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseDimensionValue
    {
        [JsonProperty("Failed")]
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return this.Failed;
        }

        public bool failure()
        {
            return Failed != null && Failed.Count == 1;
        }

        public String failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }

    }
}
