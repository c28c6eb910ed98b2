/*
 * Carries a status, code, descriptions and an AnalyzeLines flag together with a Failed list.
 * failure() needs exactly one Failed entry, and failureMsg, which reads entry 0, throws when
 * Failed is null or empty.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALVIVEL
{
    public class ResponseDimension
    {
        public string Status{ get; set; }
        public bool AnalyzeLines{ get; set; }
        public string Code{ get; set; }
        public List<DescriptionLanguage> Description{ get; set; }

        public List<Failed> Failed{ get; set; }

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
