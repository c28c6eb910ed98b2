/*
 * Collects SupplierVatCode entries into one list. The constructor creates that list, so
 * AddSupplierVatCode works at once, and getList hands back the same list, not a copy.
 */
using System.Collections.Generic;

namespace ALVIVEL
{
    public class RequestSupplierVatCode
    {
        public List<SupplierVatCode> SupplierVatCode { get; set; }

        public RequestSupplierVatCode()
        {
            SupplierVatCode = new List<SupplierVatCode>();
        }

        public void AddSupplierVatCode(SupplierVatCode _supplierVatCode)
        {
            SupplierVatCode.Add(_supplierVatCode);
        }

        public List<SupplierVatCode> getList()
        {
            return SupplierVatCode;
        }
    }
}
