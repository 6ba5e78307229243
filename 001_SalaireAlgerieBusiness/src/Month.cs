/*
 * One pay month for one employee, linked by EmployeeId. Salary multiplies its working-day count by
 * the daily basket premium.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class Month : EntityBase

    {
        private Month()
        {

        }
        public Month( int _month, int _year, int jours_ouvrables , String employeeId)
        {
            this.month = _month;
            this.year = _year;
            
            this.Jours_ouvrables = jours_ouvrables;
            
            this.EmployeeId = employeeId;
            // The cast is zero-based, so 0 gives JANV and 11 gives DEC. A value outside 0–11 has
            // no name, and ToString returns the number.
            this.monthName = ((MonthEnum)this.month).ToString();
           
        }
        public String monthName { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        public int Jours_ouvrables { get; set; }
        public String EmployeeId { get; set; }
    }
}
