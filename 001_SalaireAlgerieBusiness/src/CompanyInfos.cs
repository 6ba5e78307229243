/*
 * Carries the employer details passed with each salary document to ISalaryDoc. The constructor's
 * order differs from the field order: shortAddress comes fourth, before nRC and rCMebember, so
 * positional callers must follow the parameter list. All fields are public and mutable, and
 * nothing is checked.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class CompanyInfos
    {
        public String CompanyName;
        public String CompanyLogo;
        public String LongAddress;
        public String NRC;
        public String Footer;
        public String RCMebember;
        public String ShortAddress;

        public CompanyInfos(String companyName, String companyLogo , String longAddress , String shortAddress, String nRC, String rCMebember , String footer)
        {
            this.CompanyName = companyName;
            this.CompanyLogo = companyLogo;
            this.LongAddress = longAddress;
            this.ShortAddress = shortAddress;
            this.NRC = nRC;
            this.RCMebember = rCMebember;
            this.Footer = footer;
        }
    }
}
