using System.Collections.Generic;

namespace OBROVIA
{
    /// <summary>
    /// A folder or file of the project tree in ParameterBar.
    /// </summary>
    public class FileTreeNode
    {
        /// <summary>
        /// Folder path, or folder + "\\" + file name.
        /// </summary>
        public string Name { get; set; }
        public string DispayName { get; set; }
        /// <summary>
        /// Image path of the node's icon.
        /// </summary>
        public string Icon { get; set; }
        public List<FileTreeNode> Children { get; set; } = new List<FileTreeNode>();
    }
}
