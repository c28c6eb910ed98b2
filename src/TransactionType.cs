/*
 * Holds a status, code and descriptions; the constructor creates the description list so
 * AddDescription can append without a null check.
 */
using System.Collections.Generic;

namespace ALVIVEL
{
    public class TransactionType
    {
        public string status { get; set; }
        public string code { get; set; }
        public List<DescriptionLanguage> description { get; set; }

        public TransactionType()
        {
            description = new List<DescriptionLanguage>();
        }
        public void AddDescription(DescriptionLanguage _description)
        {
            description.Add(_description);
        }
    }
}
