/*
 * Reports a failure only when the Failed list holds exactly one entry, with a null or empty list
 * giving false. Call failureMsg only after that, because ElementAt(0) throws on a null or empty
 * list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseAccountingCode
    {
        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return Failed;
        }

        public Boolean failure()
        {
            if (Failed != null)
            {
                return Failed.Count == 1;
            }
            else
            {
                return false;
            }
        }

        public String failureMsg()
        {
            return getFailedList().ElementAt(0).Message;
        }
    }

}
