/*
 * Wraps the Failed list: failure() needs exactly one entry, and failureMsg takes that first
 * entry's Message, throwing if the list is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseCurrency
    {
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return this.Failed;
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
