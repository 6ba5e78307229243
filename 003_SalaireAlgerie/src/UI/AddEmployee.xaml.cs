using SalaireAlgerie.Business;

using System;
using System.Windows;
using System.Windows.Controls;

namespace SalaireAlgerie.UI
{
/// <summary>
/// Logique d'interaction pour AddEmployee.xaml
/// </summary>
public partial class AddEmployee:Window
{
public Employee SelectedEmployee {get;set;}
public Employee referanceEmployee;

public AddEmployee(Employee selectedEmployee)
{
InitializeComponent();
// The form edits a blank scratch record, so the caller's employee stays untouched until Ajouter is
// pressed.
SelectedEmployee=new Employee("",""	,0,new DateTime(1970,1,2),"","","","","","","");
DataContext=this;
// The caller's record is filled in place; the caller must pass a non-null employee and read it
// back after the dialog closes.
referanceEmployee=selectedEmployee;
}


void AddEmployeeCommand(object sender,RoutedEventArgs e)
{
// Closing with Fermer or the window's close button skips this copy and leaves the caller's record
// as it was.
referanceEmployee.FirstName=SelectedEmployee.FirstName;
referanceEmployee.LastName=SelectedEmployee.LastName;
referanceEmployee.Age=SelectedEmployee.Age;
referanceEmployee.DateOfBirth=SelectedEmployee.DateOfBirth;
referanceEmployee.PlaceOfBirth=SelectedEmployee.PlaceOfBirth;
referanceEmployee.Address=SelectedEmployee.Address;
referanceEmployee.Matricule=SelectedEmployee.Matricule;
referanceEmployee.PosteDeTravail=SelectedEmployee.PosteDeTravail;
referanceEmployee.Affectation=SelectedEmployee.Affectation;
referanceEmployee.Classification=SelectedEmployee.Classification;
referanceEmployee.NSS=SelectedEmployee.NSS;
this.Close();
}

void CloseCommand(object sender,RoutedEventArgs e)
{
this.Close();
}
}
}
