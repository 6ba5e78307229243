/*
 * Bundles one Employee with its add, get, edit and delete commands, so a view can bind each row to
 * its own entity and actions.
 */
using SalaireAlgerie.Business;


namespace SalaireAlgerie.UI.Common
{
    public class EmployeeContainer
    {   
        /// <summary>
        /// Stores each argument as given, without checking any of them for null.
        /// </summary>
        public EmployeeContainer(Employee _employee, Command _add, Command _get, Command _edit, Command _delete)
        {
            employee = _employee;
            AddEmployeeCommand = _add;
            GetEmployeeCommand = _get;
            EditEmployeeCommand = _edit;
            DeleteEmployeeCommand = _delete;
        }

        public Employee employee { get; set; }
        public Command AddEmployeeCommand { get; set; }
        public Command GetEmployeeCommand { get; set; }
        public Command EditEmployeeCommand { get; set; }
        public Command DeleteEmployeeCommand { get; set; }
        
    }
}
