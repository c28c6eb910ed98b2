/*
 * Holds a code, status, relations and language descriptions; the constructor creates both lists,
 * so AddDescription and AddRelation can append right away, in call order.
 */
using System;
using System.Collections.Generic;

namespace ALVIVEL
{
    public class SupplierVatCode
    {
        /// <summary>
        /// Unlike VatCode, this carries no VAT or cost rate lists.
        /// </summary>
        public List<Relation> Relations { get; set; }


        public String Status { get; set; }

        public String Code { get; set; }

        public List<DescriptionLanguage> Description { get; set; }

        public SupplierVatCode()
        {
            Description = new List<DescriptionLanguage>();
            Relations = new List<Relation>();
        }

        public void AddDescription(DescriptionLanguage _description)
        {
            Description.Add(_description);
        }

        public void AddRelation(Relation _relation)
        {
            Relations.Add(_relation);
        }
    }
}
