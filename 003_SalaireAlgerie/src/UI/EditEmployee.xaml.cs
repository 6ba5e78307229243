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
public Employee referanceEmployee;

public EditEmployee(Employee selectedEmployee)
{
InitializeComponent();
// The form binds to a separate copy so that Fermer discards edits; only Enregistrer writes them
// back.
SelectedEmployee=new Employee("",""	,0,new DateTime(1970,1,1),"","","","","","","");
referanceEmployee=selectedEmployee;
// The fields are copied one by one, so a property added to Employee must be added here and in the
// write-back below, or it will be reset or lost.
SelectedEmployee.FirstName=referanceEmployee.FirstName;
SelectedEmployee.LastName=referanceEmployee.LastName;
SelectedEmployee.Age=referanceEmployee.Age;
SelectedEmployee.DateOfBirth=referanceEmployee.DateOfBirth;
SelectedEmployee.PlaceOfBirth=referanceEmployee.PlaceOfBirth;
SelectedEmployee.Address=referanceEmployee.Address;
SelectedEmployee.Matricule=referanceEmployee.Matricule;
SelectedEmployee.PosteDeTravail=referanceEmployee.PosteDeTravail;
SelectedEmployee.Affectation=referanceEmployee.Affectation;
SelectedEmployee.Classification=referanceEmployee.Classification;
SelectedEmployee.NSS=referanceEmployee.NSS;
// The data context is set after the copy so the bindings first read the existing values.
DataContext=this;
}
void EditEmployeeCommand(object sender,RoutedEventArgs e)
{
// Only this handler changes the caller's record; every other way of closing leaves it as it was.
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

void TextBox_TextChanged(object sender,TextChangedEventArgs e)
{
}


void CloseCommand(object sender,RoutedEventArgs e)
{
this.Close();
}
}
}
