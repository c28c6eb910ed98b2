/*
 * Signals failure only when Failed holds exactly one entry; failureMsg reads entry 0 and throws if
 * Failed is null or empty, so check failure() first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseAccrualKey
    {
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return Failed;
        }

        public Boolean failure()
        {
            return Failed != null && Failed.Count == 1;
        }

        public String failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }
    }
}
