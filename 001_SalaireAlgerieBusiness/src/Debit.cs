/*
 * Records one amount withheld from a month's pay, linked by MonthId; Salary.getNetAPayer sums only
 * each debit's Value into Debits and subtracts it, so Quantity does not change the total.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class Debit : EntityBase

    {
        private Debit()
        {

        }
        public Debit(String label, Decimal value, int quantity , String monthId)
        {
            this.Value = value;
            this.Label = label;
            this.Quantity = quantity;
            this.MonthId = monthId;
        }
        public Decimal Value { get; set; }
        public String Label { get; set; }
        public String MonthId { get; set; }
        public int Quantity { get; set; }
    }
}
