/*
 * Builds payslips with SalaryDoc in a fresh temporary folder and reads the Word files back with
 * the Open XML SDK to check their text, pay table, net line, header, footer and logo. One
 * employee, month, credit, debit, salary and company are shared by every test. The constructor
 * computes the salary's figures before any payslip is built, and Dispose removes the folder.
 * Printing is checked through the line written to the console, and a failed save through a -1
 * return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SalaireAlgerie.Business;
using SalaireAlgerie.Infrastructure;
using Xunit;

namespace SalaireAlgerie.Tests
{
    public class SalaryDocTests : IDisposable
    {
        // A picture of one pixel.
        private static readonly byte[] Png = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        /// <summary>
        /// xUnit builds one instance per test, so each test gets its own folder named by a new Guid
        /// and payslips from different tests never collide.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly Employee employee = new Employee("John", "Doe", 35, new DateTime(1990, 5, 17), "Alger", "Rue Didouche",
            "M-7", "Caissier", "Siege", "3/2", "0012");
        private readonly Month month = new Month(2, 1, 22, "employee");
        private readonly List<Credit> credits = new List<Credit> { new Credit("Prime de rendement", 500, 1, "month") };
        private readonly List<Debit> debits = new List<Debit> { new Debit("Avance sur salaire", 300, 2, "month") };
        private readonly Salary salary = new Salary(40000, 300, "month");
        private readonly CompanyInfos company = new CompanyInfos("SARL Test", "", "Alger Centre", "Alger", "16/00-1", "0123", "Pied de page");

        public SalaryDocTests()
        {
            // Fills in the figures the payslip prints, such as the IRG of 7610 and the net of
            // 39957 asserted below.
            this.salary.getNetAPayer(this.month, this.credits, this.debits);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private string WorkPath => Path.Combine(this.folder, "Bulletin");

        /// <summary>
        /// The file the tests expect to be written is a month folder under the work path, then last
        /// name, first name and employee Id, joined with backslashes.
        /// </summary>
        private string PayslipPath => this.WorkPath + "\\MARS-Y2020\\Doe John " + this.employee.Id + ".docx";

        /// <summary>
        /// The default logo path names no existing file, so only the logo test embeds an image;
        /// "Bureau" is the printer name the print test looks for.
        /// </summary>
        private PrintSettings Settings(bool displayFileInWord, bool print, string logoPath = "missing.png", int copies = 1)
        {
            return new PrintSettings(displayFileInWord, print, "Bureau", copies, true, true, logoPath, this.WorkPath);
        }

        [Fact]
        public void PrintWritesThePayslipOfTheMonth()
        {
            Assert.Equal(0, new SalaryDoc().printSalaryDoc(this.employee, this.salary, this.month, this.credits, this.debits,
                this.company, this.Settings(false, false)));

            using (var document = WordprocessingDocument.Open(this.PayslipPath, false))
            {
                var body = document.MainDocumentPart.Document.Body;
                Assert.Contains("Doe John", body.InnerText);
                Assert.Contains("BULLETIN DE PAYE", body.InnerText);

                // The fourth table holds the pay lines, and each row becomes its cell texts:
                // label, base, count, gain, retention. The IRG base traces as 40000 + 800 + 4000 =
                // 44800, less 9% social security (4032), plus the 22 × 300 = 6600 basket premium,
                // giving 47368.
                var pay = body.Elements<Table>().ElementAt(3).Elements<TableRow>().Select(
                    row => row.Elements<TableCell>().Select(cell => cell.InnerText).ToArray()).ToList();
                Assert.Equal(new[] { "SALAIRE", "40000", "22", "40000", "" }, pay[1]);
                Assert.Equal(new[] { "RETENUE IRG", "47368", "", "", "7610" }, pay[6]);
                Assert.Equal(new[] { "Prime de rendement", "", "1", "500", "" }, pay[7]);
                Assert.Equal(new[] { "Avance sur salaire", "", "2", "", "300" }, pay[8]);
                // Rows 0 to 6 come before the lines for the credits and debits, one line each.
                Assert.Equal(9, pay.Count);

                var net = body.Elements<Table>().ElementAt(4).Elements<TableRow>().Last();
                // InnerText joins the cells with no separator. The net 39757.6 + 500 - 300 =
                // 39957.6 shows without decimals, like the IRG of 7610.4.
                Assert.Equal("NET à payer39957 DA", net.InnerText);
                // The footer text goes in the single footer part, and the company's RC number goes
                // in the single header part.
                Assert.Contains("Pied de page", document.MainDocumentPart.FooterParts.Single().Footer.InnerText);
                Assert.Contains("RC: 16/00-1", document.MainDocumentPart.HeaderParts.Single().Header.InnerText);
            }
        }

        [Fact]
        public void TheLogoIsInTheHeaderAndOnThePageWhenItsFileExists()
        {
            var logo = Path.Combine(this.folder, "logo.png");
            // Writing a real PNG makes the logo path exist, and that is what switches the logo on.
            File.WriteAllBytes(logo, Png);

            new SalaryDoc().printSalaryDoc(this.employee, this.salary, this.month, this.credits, this.debits,
                this.company, this.Settings(false, false, logo));

            using (var document = WordprocessingDocument.Open(this.PayslipPath, false))
            {
                var main = document.MainDocumentPart;
                // The embedded image must be the file's exact bytes, drawn once in the body and
                // once in the header.
                Assert.Equal(Png, ReadAll(main.ImageParts.Single()));
                Assert.Single(main.Document.Body.Descendants<Drawing>());
                Assert.Single(main.HeaderParts.Single().Header.Descendants<Drawing>());
            }
        }

        [Fact]
        public void PrintReturnsMinusOneWhenThePayslipCannotBeSaved()
        {
            // A directory at the payslip's own path makes saving the .docx fail. printSalaryDoc
            // reports this as -1 instead of throwing, even with printing asked for.
            Directory.CreateDirectory(this.PayslipPath);

            Assert.Equal(-1, new SalaryDoc().printSalaryDoc(this.employee, this.salary, this.month, this.credits, this.debits,
                this.company, this.Settings(false, true)));
        }

        [Fact]
        public void PrintSendsThePayslipToTheChosenPrinter()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // The print request is only seen as a console line here. Standard output is captured,
            // then restored in finally even if the call throws.
            Console.SetOut(output);
            try
            {
                new SalaryDoc().printSalaryDoc(this.employee, this.salary, this.month, this.credits, this.debits,
                    this.company, this.Settings(false, true, copies: 2));
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("PrintOut: " + this.PayslipPath + " on printer 'Bureau', copies: 2", output.ToString());
        }

        [Fact]
        public void SaveWritesThePayslipWithoutOpeningOrPrintingIt()
        {
            // Word is not there to open or print it: either would fail.
            Assert.Equal(0, new SalaryDoc().saveSalaryDoc(this.employee, this.salary, this.month, this.credits, this.debits,
                this.company, this.Settings(true, true)));

            using (var document = WordprocessingDocument.Open(this.PayslipPath, false))
            {
                Assert.Contains("Doe John", document.MainDocumentPart.Document.Body.InnerText);
            }
        }

        /// <summary>
        /// Copies the image part's stream into a byte array so it can be compared with the PNG
        /// bytes written to disk.
        /// </summary>
        private static byte[] ReadAll(ImagePart part)
        {
            using (var stream = part.GetStream())
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
