/*
 * Models a department that owns an observable list of Person employees and acts as a node in the
 * IPath chain. Each employee added to the list is given this department as its Parent. GetFullPath
 * then joins the parent's path and Name with "|".
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace SilverlightApplication2 {
    public class Department : IPath{

        public Department() {
            Employees = new ObservableCollection<Person>();
            Employees.CollectionChanged += EmployeesCollection_CollectionChanged;
        }

        /// <summary>
        /// Only e.NewItems[0] gets its Parent set. Removing an employee leaves its Parent
        /// unchanged.
        /// </summary>
        private void EmployeesCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if(e.Action == NotifyCollectionChangedAction.Add) {
                IPath person = e.NewItems[0] as IPath;
                person.Parent = this;
            }
        }

        public string Name { get; set; }
        public ObservableCollection<Person> Employees { get; private set; }

        public override string ToString() {
            return Name;
        }

        #region IPath Members

        /// <summary>
        /// For example, "WPF" under "Microsoft" gives "Microsoft|WPF", and a department with no
        /// Parent gives just its Name.
        /// </summary>
        public string GetFullPath() {
            if (Parent != null) {
                return Parent.GetFullPath() + "|" + ToString();
            } else
                return ToString();
        }

        public IPath Parent { get; set; }

        #endregion
    }
}
