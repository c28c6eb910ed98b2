/*
 * Holds Succeeded and Failed lists, both typed as Failed entries; success() and failure() each
 * test for exactly one entry in their own list, with null giving false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ALVIVEL
{
    public class ResponseFixedAsset
    {
        public List<Failed> Succeeded { get; set; }
        public List<Failed> Failed { get; set; }
        public List<Failed> getSucceededList()
        {
            return Succeeded;
        }

        public List<Failed> getFailedList()
        {
            return this.Failed;
        }

        public Boolean success()
        {
            return Succeeded != null && Succeeded.Count == 1;
        }

        public Boolean failure()
        {
            return Failed != null && Failed.Count == 1;
        }

        /// <summary>
        /// Reads only Failed entry 0 and throws on a null or empty Failed list, so check failure()
        /// first.
        /// </summary>
        public string failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }
    }
}
