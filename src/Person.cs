/*
 * Tree leaf for a named person. The department that adds it sets Parent, which gives a path such
 * as "Microsoft|Silverlight|Lena".
 */
namespace SilverlightApplication2 {
    public class Person : IPath {
        public string Name { get; set; }

        public override string ToString() {
            return Name;
        }

        #region IPath Members

        public IPath Parent { get; set; }
        
        /// <summary>
        /// Without a Parent, only Name is returned.
        /// </summary>
        public string GetFullPath() {
            if (Parent != null) {
                return Parent.GetFullPath() + "|" + ToString();
            } else
                return ToString();
        }

        #endregion
    }
}
