/*
 * A dialog for entering a new employee. The form edits a blank Employee of its own, not the
 * constructor argument. Only the add action copies the entered values onto referenceEmployee;
 * closing discards them.
 */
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
public Employee referenceEmployee;

public AddEmployee(Employee selectedEmployee)
{
InitializeComponent();
// The form starts from blank values and ignores the argument's current contents.
SelectedEmployee=new Employee("",""	,0,new DateTime(1970,1,2),"","","","","","","");
// Bindings in the window resolve against this window, reaching SelectedEmployee.
DataContext=this;
referenceEmployee=selectedEmployee;
}


/// <summary>
/// Copies each field across with no validation; Age and DateOfBirth are copied separately, so
/// neither is derived from the other.
/// </summary>
void AddEmployeeCommand(object sender,RoutedEventArgs e)
{
referenceEmployee.FirstName=SelectedEmployee.FirstName;
referenceEmployee.LastName=SelectedEmployee.LastName;
referenceEmployee.Age=SelectedEmployee.Age;
referenceEmployee.DateOfBirth=SelectedEmployee.DateOfBirth;
referenceEmployee.PlaceOfBirth=SelectedEmployee.PlaceOfBirth;
referenceEmployee.Address=SelectedEmployee.Address;
referenceEmployee.Matricule=SelectedEmployee.Matricule;
referenceEmployee.PosteDeTravail=SelectedEmployee.PosteDeTravail;
referenceEmployee.Affectation=SelectedEmployee.Affectation;
referenceEmployee.Classification=SelectedEmployee.Classification;
referenceEmployee.NSS=SelectedEmployee.NSS;
this.Close();
}

/// <summary>
/// Leaves referenceEmployee unchanged.
/// </summary>
void CloseCommand(object sender,RoutedEventArgs e)
{
this.Close();
}
}
}
