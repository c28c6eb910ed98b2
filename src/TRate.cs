/*
 * A rate entry: validity start and percentage, both stored as strings.
 */
using System;

namespace ALVIVEL
{
    public class TRate
    {

        public String ValidFrom { get; set; }

        public String RatePercentage { get; set; }
    }
}
