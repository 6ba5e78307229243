/*
 * Output options passed with each salary document to ISalaryDoc's print and save calls. The
 * constructor copies its eight arguments into public mutable fields in order and checks nothing,
 * so null paths or a zero copy count pass through unchanged.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class PrintSettings

    {
        public Boolean DisplayFileInWord;
        public Boolean Print;
        public String PrinterName;
        public Int32 NumberOfCopies;

        public Boolean LogoHeader;

        public Boolean LogoPage;
        public String LogoPath;
        public String WorkPath;
        public PrintSettings(
            Boolean displayFileInWord, 
            Boolean print , 
            String printerName , 
            int numberOfCopies , 
            bool logoHeader , 
            Boolean logoPage , 
            String logoPath , 
            String workPath) {

            this.DisplayFileInWord = displayFileInWord;
            this.Print = print;
            this.PrinterName = printerName;
            this.NumberOfCopies = numberOfCopies;
            this.LogoHeader = logoHeader;
            this.LogoPage = logoPage;
            this.LogoPath = logoPath;
            this.WorkPath = workPath;
        
        }
    }
}
