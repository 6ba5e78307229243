/*
 * Holds an employee's identity and job details. EntityBase's constructor runs first, so the Id
 * copied into the private EmployeeId is already a fresh GUID. Age is stored as given and is
 * recomputed only when DateOfBirth is set through its property.
 */
using System;

namespace SalaireAlgerie.Business
{
    public class Employee : EntityBase

    {
        private String EmployeeId;
        private DateTime dateOfBirth;

        private Employee()
        {

        }

        public Employee(String firstName, String lastName, int age, DateTime dateOfBirth,
            String placeOfBirth, String address, String matricule, String posteDeTravail, String affectation, String classification,String nSS)
        {
            this.EmployeeId = this.Id;
            FirstName = firstName;
            LastName = lastName;
            // The field is set directly rather than through the property, so Age keeps the passed
            // value instead of one derived from this date.
            this.dateOfBirth = dateOfBirth;
            Age = age;
            PlaceOfBirth = placeOfBirth;
            Address = address;
            Matricule = matricule;
            PosteDeTravail = posteDeTravail;
            Affectation = affectation;
            Classification = classification;
            NSS = nSS;
        }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public int Age { get; set; }
        public DateTime DateOfBirth {
            get {
                return dateOfBirth;
            }
            set
            {
                dateOfBirth = value;
                // Age is elapsed days divided by 365 and truncated, so 3660 days gives 10; a date
                // in the future gives zero or a negative value.
                Age = (int)((DateTime.Now - dateOfBirth).TotalDays / 365);
            }

        }
        public String PlaceOfBirth { get; set; }
        public String Address { get; set; }
        public String Matricule { get; set; }
        public String PosteDeTravail { get; set; }
        public string Affectation { get; set; }
        public string Classification { get; set; }
        public string NSS { get; set; }
    }
}
