/*
 * Lets the user add a named person under the department chosen by radio button and shows that
 * person in a RadTreeView. Pressing Enter in the text box or clicking the add button calls
 * AddEmployee. It looks up departments in the OrganizationsDataSource page resource, and adding a
 * person there sets its Parent. The tree is then expanded along the person's "|"-separated path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;

namespace SilverlightApplication2 {
    public class MainPage : UserControl {
        internal Grid LayoutRoot;
        internal TextBox nameTextBox;
        internal RadTreeView treeView1;
        private bool _contentLoaded;
        /// <summary>
        /// Holds the Content text of the last checked radio button. It stays null until one is
        /// checked, and in that case AddEmployee matches no department.
        /// </summary>
        private string departmentName;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent() {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/SilverlightApplication2;component/MainPage.xaml", System.UriKind.Relative));
            LayoutRoot = (Grid)this.FindName("LayoutRoot");
            nameTextBox = (TextBox)this.FindName("nameTextBox");
            treeView1 = (RadTreeView)this.FindName("treeView1");
        }

        public MainPage() {
            InitializeComponent();
        }

        private void AddEmployee_Clicked(object sender, RoutedEventArgs e) {
            AddEmployee();
        }

        private void NameTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Enter) {
                AddEmployee();
            }
        }

        private void CollapseAll_Clicked(object sender, RoutedEventArgs e) {
            treeView1.CollapseAll();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e) {
            RadioButton radioButton = sender as RadioButton;
            departmentName = radioButton.Content.ToString();
        }

        /// <summary>
        /// The same Person instance is added to every department whose Name matches. Since each add
        /// sets Parent, the last match decides the path. For example, "Ann" added to WPF gives
        /// "Microsoft|WPF|Ann", which ExpandItemByPath splits on "|". With no match, the path is
        /// just the name.
        /// </summary>
        private void AddEmployee() {
            ObservableCollection<Organization> organizations = this.Resources["OrganizationsDataSource"] as ObservableCollection<Organization>;

            //New person instance.
            Person newEmployee = new Person() { Name = nameTextBox.Text };

            //Search in the 'OrganizationDataSource' collection that contains all names of departments.
            foreach(Organization o in organizations) {
                //Iterate the collection of Departments of Organization class.
                foreach(Department d in o.Departments) {
                    //If the name of department corresponds to 'departmentName' string.
                    if(d.Name == departmentName) {
                        //Add the new employee.
                        d.Employees.Add(newEmployee);
                    }
                }
            }

            //Expand 'newEmployee' item in the RadTreeView.
            treeView1.ExpandItemByPath(newEmployee.GetFullPath(), "|");
        }
    }
}
