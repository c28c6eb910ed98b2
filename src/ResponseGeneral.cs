/*
 * Reports failure only when Failed holds exactly one entry; a null list is checked first and gives
 * false, and failureMsg, which reads entry 0, throws unless failure() was true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseGeneral
    {

        public List<Failed> Failed { get; set; }

        public List<Failed> getFailedList()
        {
            return this.Failed;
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
