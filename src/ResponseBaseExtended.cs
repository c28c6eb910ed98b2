/*
 * Splits results into Succeeded and Failed lists of Failed entries, each pairing an Item with a
 * Message.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class ResponseBaseExtended
    {
        public List<Failed> Succeeded { get; set; }
        public List<Failed> Failed { get; set; }

    }

    public class Failed
    {
        public Item Item { get; set; }
        public String Message { get; set; }
    }
}
