/*
 * Builds a list of VatCode entries; the constructor creates it so AddVatCode never meets null, and
 * getList returns that same list.
 */
using System.Collections.Generic;

namespace ALVIVEL
{
    public class RequestVatCode
    {
        public List<VatCode> vatcodes { get; set; }
        public RequestVatCode()
        {
            this.vatcodes = new List<VatCode>();
        }
        public void AddVatCode(VatCode _vatCode)
        {
            this.vatcodes.Add(_vatCode);
        }
        public List<VatCode> getList()
        {
            return this.vatcodes;
        }
    }
}
