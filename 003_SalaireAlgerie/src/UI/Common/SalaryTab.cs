/*
 * Wraps credits, debits and salaries together with the commands that act on them, for binding in
 * the salary tab. SalaryContainer also computes the salary's net pay when it is built, from the
 * month and from the credit and debit entities taken out of their containers.
 */
using SalaireAlgerie.Business;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace SalaireAlgerie.UI.Common
{
    public class DebitContainer : EntityBase
    {
        /// <summary>
        /// Keeps the Debit next to its add and delete commands; CreditContainer below does the same
        /// for a Credit.
        /// </summary>
        public DebitContainer(Debit _debit,Command _add, Command _delete)
        {
            debit = _debit;
            AddDebitCommand = _add;
            DeleteDebitCommand = _delete;
    
        }

        public Debit debit { get; set; }
        public Command AddDebitCommand { get; set; }
        public Command DeleteDebitCommand { get; set; }
    }
    public class CreditContainer : EntityBase
    {
        public CreditContainer(Credit _credit, Command _add, Command _delete)
        {
            credit = _credit;
            AddCreditCommand = _add;
            DeleteCreditCommand = _delete;
        }
        public Credit credit { get; set; }
        public Command AddCreditCommand { get; set; }
        public Command DeleteCreditCommand { get; set; }
    }

    public class SalaryContainer: EntityBase
    {   
        /// <summary>
        /// salary must not be null: it is dereferenced when net pay is set, so a null salary throws
        /// NullReferenceException.
        /// </summary>
        public SalaryContainer(Employee _employee,
                               Salary _salary, 
                               Month _month, 
                               ObservableCollection<CreditContainer> _credits,
                               ObservableCollection<DebitContainer> _debits,
                               Command _addSalary,
                               Command _getSalary, 
                               Command _getBaseSalary,
                               Command _edit,
                               Command _delete,
                               Command _getSalaryDoc
        )
        {
            employee = _employee;
            salary = _salary;
            month = _month;
            credits = _credits;
            debits = _debits;
            // A null collection becomes an empty one, so the loops below and any binding to
            // credits or debits never see null. If both are null, net pay is computed from two
            // empty lists.
            if (credits == null)
            {
                credits = new ObservableCollection<CreditContainer>();
            }
            if(debits == null)
            {
                debits = new ObservableCollection<DebitContainer>();
            }
            // getNetAPayer takes plain entities, so each container is unwrapped. For example,
            // three CreditContainers and no debits give creds with three Credits and an empty
            // debs.
            var creds= new System.Collections.Generic.List<Credit>();
            foreach (var element in credits)
            {
                creds.Add(element.credit);
            }
            var debs = new System.Collections.Generic.List<Debit>();
            foreach (var element in debits)
            {
                debs.Add(element.debit);
            }
            // NetApayer is set only here. Adding or removing items in credits or debits afterwards
            // does not recompute it within this class.
            salary.NetApayer = salary.getNetAPayer(month,creds , debs);
            AddSalaryCommand = _addSalary;
            GetSalaryCommand = _getSalary;
            this.GetBaseSalaryCommand = _getBaseSalary;
            this.EditSalaryCommand = _edit;
            this.DeleteSalaryCommand = _delete;
            this.GetSalaryDocCommand = _getSalaryDoc;
        }

        public Employee employee { get; set; }
        public Month month{ get; set; }
        public Salary salary { get; set; }
        public ObservableCollection<CreditContainer> credits { get; set; }
        public ObservableCollection<DebitContainer> debits { get; set; }
        public Command AddSalaryCommand { get; set; }
        public Command GetSalaryCommand { get; set; }
        public Command GetBaseSalaryCommand { get; set; }
        public Command EditSalaryCommand { get; set; }
        public Command DeleteSalaryCommand { get; set; }
        public Command GetSalaryDocCommand { get; set; }
    }
}
