/*
 * Links organizations, departments and persons into a parent chain that each uses to build its
 * full path.
 */
namespace SilverlightApplication2 {
    public interface IPath {
        string GetFullPath();
        IPath Parent { get; set; }
    }
}
