/*
 * Holds a code and a description, both plain strings with no checks.
 */
using System;

namespace ALVIVEL
{
    public class ResponseDelete
    {

        public String code { get; set; }

        public String description { get; set; }

    }
}
