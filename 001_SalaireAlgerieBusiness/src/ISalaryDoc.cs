/*
 * Contract for producing a salary document from an employee, the computed salary, month, credit
 * and debit lists, company details and print settings; each method returns an int that the
 * implementation defines.
 */
using System.Collections.Generic;

namespace SalaireAlgerie.Business
{
    public interface ISalaryDoc
    {
        int printSalaryDoc(Employee e, Salary s, Month m, 
            List<Credit>c,List<Debit>d ,
            CompanyInfos ci,
            PrintSettings ps);
        int saveSalaryDoc(Employee e, Salary s, Month m,
           List<Credit> c, List<Debit> d,
           CompanyInfos ci,
           PrintSettings ps);
    }
}
