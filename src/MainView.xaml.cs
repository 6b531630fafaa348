/*
 * Code-behind for the main view that keeps the project file tree and the layout in step with user
 * actions. Choosing a sort mode sets the project's sort type, re-sorts, and rebuilds the parameter
 * bar tree. A size change sets two grid heights from the main window's toolbar and status bar menu
 * checks. A docked pane group is held at 360 pixels wide, and when the left pane's visibility
 * changes while a file is open, the tree is rebuilt.
 */
namespace OBROVIA
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.ComponentModel;
    using Xceed.Wpf.AvalonDock.Layout;

	public partial class MainView : UserControl
	{
		public MainView()
		{
            this.InitializeComponent();
		}

        private void SwitchDisplayMode(object sender, EventArgs e)
        {
        }

        private void OnLeft1Closed(object sender, CancelEventArgs e)
        {
        }

        private void OnDocPaneChildChanged(object sender, EventArgs e)
        {   
        }
        private void paraBarLoaded(object sender, RoutedEventArgs e)
        {
            if (App.AppFile.IsOpen)
            {
            }
        }
        private void SomethingClick(object sender, MouseButtonEventArgs e)
        {
            Object item = e.OriginalSource;
           
        }

        private void MainViewLoaded(object sender, RoutedEventArgs e)
        {
        }

        #region 排序规则
        private void RankMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 maps to BaseProName, 1 to BaseFileName and 2 to BaseTeseDate; any other
            // index keeps the previous sort type but still re-sorts.
            if (RankMode.SelectedIndex == 0)
            {
                App.FileProject.m_FileSortType = FileSortType.BaseProName;

            }
            if (RankMode.SelectedIndex == 1)
            {

                App.FileProject.m_FileSortType = FileSortType.BaseFileName;

            }
            if (RankMode.SelectedIndex == 2)
            {
                App.FileProject.m_FileSortType = FileSortType.BaseTeseDate;
            }
            App.FileProject.SortFile();
            // The tree is rebuilt through the main window's view; if the main window is not a
            // MainWindow, nothing is rebuilt.
            MainWindow frame = Application.Current.MainWindow as MainWindow;
            if (frame != null && frame.myMainView != null)
                frame.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);

        }
        #endregion


        private void FileGb_Loaded(object sender, RoutedEventArgs e)
        {
            double width = FileGB.ActualWidth;
        }

       private void MainViewSizeChange(object sender, SizeChangedEventArgs e)
        {
            MainWindow frame = Application.Current.MainWindow as MainWindow;
            // The toolbar takes 30 pixels and the status bar 15 from 945: status bar only gives
            // 930, toolbar only 915, and both 900.
            if (!frame.menuToolBar.IsChecked && !frame.menuStatusBar.IsChecked)
            {
                MainModeGrid.Height = 945;
                ReportModeGrid.Height = 945;
            }
            if (frame.menuStatusBar.IsChecked && !frame.menuToolBar.IsChecked)
            {
                MainModeGrid.Height = 930;
                ReportModeGrid.Height = 930;
            }
            if (!frame.menuStatusBar.IsChecked && frame.menuToolBar.IsChecked)
            {
                MainModeGrid.Height = 915;
                ReportModeGrid.Height = 915;
            }
            if (frame.menuToolBar.IsChecked && frame.menuStatusBar.IsChecked)
            {
                MainModeGrid.Height = 900;
                ReportModeGrid.Height = 900;
            }

        }
        private void docpanelSingle_propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to the dock width is answered by setting it back to 360 pixels, so the
            // pane keeps a fixed width.
            if (e.PropertyName == "DockWidth")
            {
                (sender as LayoutAnchorablePaneGroup).DockWidth = new GridLength(360, GridUnitType.Pixel);
            }
        }

        private void gridLeft1_Loaded(object sender, RoutedEventArgs e)
        {
            

        }

        private void left1VisibleChanged(object sender, EventArgs e)
        {
            MainWindow frame = Application.Current.MainWindow as MainWindow;
            // The tree is rebuilt only when a file is open; otherwise it keeps its current nodes.
            if (App.AppFile.IsOpen)
            {
                frame.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
            }
           
        }

       
	}
}
