/*
 * Records one extra amount added to a month's pay, linked by MonthId; Salary.getNetAPayer sums
 * only each credit's Value into Credits, so Quantity does not change the total.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class Credit:EntityBase

    {
        private Credit()
        {

        }
        public Credit(String label, Decimal value, int quantity, String monthId)
        {
            this.Value = value;
            this.Label = label;
            this.Quantity = quantity;
            this.MonthId = monthId;
        }
        public Decimal Value { get; set; }
        public String Label { get; set; }
        public String MonthId {get;set;}
        public int Quantity { get; set; }
    }
}
