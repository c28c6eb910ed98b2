/*
 * Holds a code with status, relations, descriptions and two TRate lists, one for VAT rates and one
 * for cost rates. The constructor creates all four lists so each Add method can append at once;
 * items keep call order and duplicates are not filtered.
 */
using System;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class VatCode
    {
        public List<Relation> Relations { get; set; }
        public List<TRate> VatRates { get; set; }
        public List<TRate> CostRates { get; set; }


        public String Status { get; set; }

        public String Code { get; set; }

        public List<DescriptionLanguage> Description { get; set; }

        public VatCode()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
            VatRates = new List<TRate>();
            CostRates = new List<TRate>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }

        public void AddVatRate(TRate _vatRate)
        {
            VatRates.Add(_vatRate);
        }

        /// <summary>
        /// Adds to CostRates, which is kept apart from VatRates.
        /// </summary>
        public void AddCostRate(TRate _costRate)
        {
            CostRates.Add(_costRate);
        }
    }
}
