/*
 * failure() is true only for a Failed list of exactly one entry; failureMsg returns element 0's
 * Message and throws on a null or empty list, so test failure() first.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseChargeCodes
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
