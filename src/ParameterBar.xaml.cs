/*
 * Shows the project's folders and their files as a two-level tree, and switches or removes them on
 * user action. InitialTreeNode turns three parallel lists (folder paths, file names per folder,
 * analysed flags per file) into nodes. It then marks the open file's icon and expands only the
 * open folder, both found through the one-based FileOpenDocumentIndex and FileOpenIndex on
 * App.FileProject, where 0 means none. Selecting a file node queues SwitchItemPro to open it;
 * right-clicking a folder offers a menu that removes it from all three lists.
 */
namespace OBROVIA
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;


	public partial class ParameterBar : UserControlBase
	{
        public ParameterBar()
		{
			this.InitializeComponent();
		}
        private static readonly string FOLDER_ICON = "Images\\Folder.png";
        private static readonly string FILE_DOCUMETN = "Images\\fileD.png";
        private static readonly string FILE_OPENDOCUMENT = "Images\\fileDC.png";
        public delegate bool SwitchFileHandler(string strItemPro);


        /// <summary>
        /// The three lists must line up by folder index, and filepath[ii] and AnalyseData[ii] by
        /// file index. For example, a folder "A" with an analysed file "b.dat" yields a child shown
        /// as "b.dat*" with Name "A\b.dat".
        /// </summary>
        public void InitialTreeNode(List<string> filedocumentpath , List<string[]> filepath , List<bool[]> AnalyseData)
        {
            List<FileTreeNode> nodes = new List<FileTreeNode>();
            for(int ii = 0; ii < filedocumentpath.Count; ii++)
            {
                FileTreeNode parent = new FileTreeNode() { DispayName = filedocumentpath[ii], Name = filedocumentpath[ii], Icon = FOLDER_ICON };
                for (int jj = 0; jj < filepath[ii].Length; jj++)                   
                {
                    FileTreeNode child = new FileTreeNode() { DispayName = filepath[ii][jj], Name = filedocumentpath[ii] + "\\" + filepath[ii][jj], Icon = FILE_DOCUMETN };
                    if (AnalyseData[ii][jj])
                        child.DispayName = child.DispayName + "*";
                    parent.Children.Add(child);
                }
                nodes.Add(parent);
            }
            // Clearing before reassigning makes the tree rebuild even for the same list; the icon
            // and expansion steps then work on the new nodes.
            FileTree.ItemsSource = null;
            FileTree.ItemsSource = nodes;
            UpdateFileIcon();
            ExpandOpenNode();
        }

        private void UserControl_Load(object sender, RoutedEventArgs e)
        {
            // A placeholder root named "default" is shown first, and selecting it is ignored.
            SetDefault();
            if (App.IsArgsOpenFile == true)
            {
                // The flag is reset before opening, so the file given at start is opened only
                // once.
                App.IsArgsOpenFile = false;
                MainWindow frame = Application.Current.MainWindow as MainWindow;
                frame.OpenFileByClickDocument();
            }
            else
            {
                InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                
            }           
        }

        private void SetDefault()
        {
            List<FileTreeNode> nodes = new List<FileTreeNode>();
            FileTreeNode parent = new FileTreeNode() { Name = "default", Icon = FOLDER_ICON };
            nodes.Add(parent);
            FileTree.ItemsSource = null;
            FileTree.ItemsSource = nodes;
        }

        private void ExpandOpenNode()
        {
            for (int i = 0; i < FileTree.Items.Count; i++)
            {
                // Containers not yet generated come back null and are skipped, so their folders
                // keep their default state.
                TreeViewItem item = (TreeViewItem)FileTree.ItemContainerGenerator.ContainerFromIndex(i);
                if (item != null && item.HasItems)
                {
                    // Compares with i + 1 because the open index is one-based; with index 2, only
                    // the second folder is expanded.
                    if ((i + 1) == App.FileProject.FileOpenDocumentIndex)
                    {
                        item.IsExpanded = true;
                    }
                    else
                    {
                        item.IsExpanded = false;
                    }
                }

            }
        }

        private void UpdateFileIcon()
        {
            // With no open folder, the icons keep what InitialTreeNode gave them.
            if (App.FileProject.FileOpenDocumentIndex == 0)
                return;
            int ii = 0;
            foreach (FileTreeNode parent in this.FileTree.ItemsSource)
            {
                // With folder index 2 and file index 3, the third file of the second folder gets
                // the open icon and every other file the plain one.
                if (ii == App.FileProject.FileOpenDocumentIndex - 1 && parent != null)
                {
                    for (int jj = 0; jj < parent.Children.Count; jj++)
                    {
                        if (jj == App.FileProject.FileOpenIndex - 1)
                        {
                            parent.Children[jj].Icon = FILE_OPENDOCUMENT;
                        }
                        else
                        {
                            parent.Children[jj].Icon = FILE_DOCUMETN;

                        }
                    }
                }
                else
                {
                    for (int jj = 0; jj < parent.Children.Count; jj++)
                    {
                        parent.Children[jj].Icon = FILE_DOCUMETN;
                    }
                }
                ii++;
            }
        }

        #region 数据操作

        /**
          * @brief  切换工程件
          * @param  sender： 被点击对象origin
          *         e: 事件参数
          * @return None
          */
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var item = e.NewValue as FileTreeNode;
            if(item != null && item.Name == "default")
                return;
            // Only nodes without children are treated as files to open, and reselecting the file
            // already open is ignored.
            if (item != null && item.Children.Count == 0)
            {
                MainWindow frame = Application.Current.MainWindow as MainWindow;
                if (string.Compare(App.FileProject.OpenFile, item.Name) != 0)
                {
                    // Queued on the dispatcher so the switch runs after the selection change has
                    // finished.
                    FileTree.Dispatcher.BeginInvoke((SwitchFileHandler)SwitchItemPro, item.Name);
                }
            }
        }

        public bool SwitchItemPro(string strItemPro)
        {
            //切换
            MainWindow frame = Application.Current.MainWindow as MainWindow;
            frame.UpdateStatusInfo("正在打开工程件", 0);
            // If opening fails, it returns false without recording the file or rebuilding the
            // tree.
            if (frame.OpenFile(strItemPro))
            {
                frame.UpdateStatusInfo("打开工程文件完毕", 0);
                // The new open file is recorded first; then the paths are refreshed and the tree
                // is rebuilt from them before the view refresh.
                App.FileProject.OpenFile = strItemPro;
                App.FileProject.GetPath();
                InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);              
                App.MGDWaveParaMsg.BIsDeal = false;
                frame.RefreshView();
                return true;
            }
            return false;
        }
#endregion

        #region 删除操作

        private void TreeView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the clicked element to the nearest parent of exactly TreeViewItem
            // type; a click outside any item stops here.
            TreeViewItem item = VisualUpwardSeach<TreeViewItem>(e.OriginalSource as DependencyObject) as TreeViewItem;
            if (item != null)
            {
                // A new menu is built for each right click, and the event is left unhandled so it
                // keeps routing.
                item.ContextMenu = GetItemRightContextMenu();
                item.Focus();
                e.Handled = false;
            }
            else return;
            // Only folder items, which have children, show the menu; file items get it hidden.
            if (item.HasItems)
            {
                item.ContextMenu.Visibility = Visibility.Visible;
            }
            else
            {
                item.ContextMenu.Visibility = Visibility.Hidden;
            }
        }

        private DependencyObject VisualUpwardSeach<T>(DependencyObject source)
        {
            // Compares exact types, so subclasses of T are not matched; returns null once the root
            // is passed.
            while (source != null && source.GetType() != typeof(T))
            {
                source = VisualTreeHelper.GetParent(source);
            }
            return source;
        }

        private ContextMenu GetItemRightContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            MenuItem item_ok = new MenuItem();
            item_ok.Header = "删除";
            item_ok.Click += OK_Click;
            menu.Items.Add(item_ok);
            MenuItem item_canel = new MenuItem();
            item_canel.Header = "取消";
            item_canel.Click += CanCel_Click;
            menu.Items.Add(item_canel);
            return menu;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's parent menu points back to the tree item it was opened on, whose
            // header is the folder node.
            var item = ((((((e.OriginalSource as MenuItem).Parent) as ContextMenu).PlacementTarget) as TreeViewItem).Header as FileTreeNode);
            int ii = 0;
            // Folder nodes show their path as their display name, so matching it against
            // FileDocumentPath finds the folder's list index.
            for (; ii < App.FileProject.FileDocumentPath.Count; ii++)
            {
                if (item.DispayName == App.FileProject.FileDocumentPath[ii])
                    break;
            }
            // Made one-based to compare with FileOpenDocumentIndex; for example, removing index 1
            // while folder 3 is open shifts the open index to 2.
            ii++;
            if (ii < App.FileProject.FileOpenDocumentIndex)
            {
                App.FileProject.FileOpenDocumentIndex = App.FileProject.FileOpenDocumentIndex - 1;
            }
            else if (ii == App.FileProject.FileOpenDocumentIndex)
            {
                // Removing the open folder clears both open indices and closes the open file.
                App.FileProject.FileOpenDocumentIndex = 0;
                App.FileProject.FileOpenIndex = 0;
                App.AppFile.CloseFile();
                MainWindow frame = Application.Current.MainWindow as MainWindow;
            }
            // The lists are removed at the same position so folders and their file lists stay
            // aligned.
            App.FileProject.FileDocumentPath.RemoveAt(ii - 1);
            App.FileProject.FilePath.RemoveAt(ii - 1);
            App.FileProject.IsFileAnalyse.RemoveAt(ii - 1);
            InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
        }

        private void CanCel_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

	}
}
