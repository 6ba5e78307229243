/*
 * A dialog for editing an existing employee through a working copy. The constructor copies the
 * given employee's fields into SelectedEmployee, and the form binds to that copy. The edit action
 * writes every field back onto referenceEmployee and closes; closing any other way keeps the
 * original values. The field lists in the constructor and the edit action must stay matched, or a
 * field will be lost on the way in or out.
 */
using SalaireAlgerie.Business;

using System;
using System.Windows;
using System.Windows.Controls;

namespace SalaireAlgerie.UI
{
/// <summary>
/// Logique d'interaction pour EditEmployee.xaml
/// </summary>
public partial class EditEmployee:Window
{
public Employee SelectedEmployee {get;set;}
public Employee referenceEmployee;

public EditEmployee(Employee selectedEmployee)
{
InitializeComponent();
// A blank instance whose every field is overwritten just below.
SelectedEmployee=new Employee("",""	,0,new DateTime(1970,1,1),"","","","","","","");
referenceEmployee=selectedEmployee;
SelectedEmployee.FirstName=referenceEmployee.FirstName;
SelectedEmployee.LastName=referenceEmployee.LastName;
SelectedEmployee.Age=referenceEmployee.Age;
SelectedEmployee.DateOfBirth=referenceEmployee.DateOfBirth;
SelectedEmployee.PlaceOfBirth=referenceEmployee.PlaceOfBirth;
SelectedEmployee.Address=referenceEmployee.Address;
SelectedEmployee.Matricule=referenceEmployee.Matricule;
SelectedEmployee.PosteDeTravail=referenceEmployee.PosteDeTravail;
SelectedEmployee.Affectation=referenceEmployee.Affectation;
SelectedEmployee.Classification=referenceEmployee.Classification;
SelectedEmployee.NSS=referenceEmployee.NSS;
// Set after the copy so the first binding pass reads the copied values.
DataContext=this;
}
/// <summary>
/// Writes the working copy back in the same field order the constructor read it.
/// </summary>
void EditEmployeeCommand(object sender,RoutedEventArgs e)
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

void TextBox_TextChanged(object sender,TextChangedEventArgs e)
{
}


/// <summary>
/// Discards the working copy, so referenceEmployee keeps its earlier values.
/// </summary>
void CloseCommand(object sender,RoutedEventArgs e)
{
this.Close();
}
}
}
