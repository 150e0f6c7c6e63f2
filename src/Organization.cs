using System;

namespace SilverlightApplication2 {
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;

    /// <summary>
    /// Collection used in an ObjectDataSource for placing the structure Org->Dep->Employee in a XML file instead of a datasource.
    /// </summary>
    public class Organizations : ObservableCollection<Organization> {
        /// <summary>
        /// Builds the sample tree Microsoft with Silverlight (Lena) and WPF (Paul).
        /// </summary>
        public Organizations() {
            //Create an instance of 'Microsoft' organization.
            Organization microsoft = new Organization { Name = "Microsoft" };

            //Create department 'Silverlight'.
            Department silverlight = new Department { Name = "Silverlight" };

            //New Person instance
            Person lena = new Person() { Name = "Lena" };

            //Add person in Employees collection of department 'Silverlight'.
            silverlight.Employees.Add(lena);

            //Create department 'WPF'.
            Department wpf = new Department { Name = "WPF" };

            //New Person instance
            Person paul = new Person() { Name = "Paul" };

            //Add person in Employees collection of department 'WPF'.
            wpf.Employees.Add(paul);

            //Add the departments in organization.
            microsoft.Departments.Add(silverlight);
            // Departments are added after their staff; each add still sets the department's
            // Parent, so paths stay complete regardless of order.
            microsoft.Departments.Add(wpf);

            //Add the organization.
            this.Add(microsoft);
        }
    }

    /// <summary>
    /// Root tree level; its departments get this organization as their parent.
    /// </summary>
    public class Organization : IPath {

        public Organization() {
            Departments = new ObservableCollection<Department>();
            Departments.CollectionChanged += DepartmentsCollection_CollectionChanged;
        }

        /// <summary>
        /// Sets the Parent of an added department; only the first new item is handled.
        /// </summary>
        private void DepartmentsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.Action == NotifyCollectionChangedAction.Add) {
                IPath department = e.NewItems[0] as IPath;
                department.Parent = this;
            }
        }
        public string Name { get; set; }
        public ObservableCollection<Department> Departments { get; private set; }

        public override string ToString() {
            return Name;
        }

        #region IPath Members

        /// <summary>
        /// Parent is ignored here, so an organization's path is always just its name.
        /// </summary>
        public string GetFullPath() {
            return ToString();
        }

        public IPath Parent { get; set; }

        #endregion
    }
}
