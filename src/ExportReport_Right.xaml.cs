/*
 * Drives the right-hand export panel: a DataGrid bound to App.MGDExportDataMng.LDataNode whose
 * rows can be checked for export, moved (to top, up, down, to bottom) or sorted by file name or
 * anchor ID, while the selected row decides which wave parameters ExportMGDModel and
 * ExportMGDCurve show. Every reorder takes the same path: rewrite each node's Number on an array
 * taken from the list, rebuild LDataNode in Number order, then RefreshNode rebinds the grid,
 * reselects the row for CurrentSelectIndex and reloads the model. Two comparers with inverted
 * equality let repeated keys into a dictionary during sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace OBROVIA
{
    /// <summary>
    /// Equals answers false for equal strings and true for different ones, so a Dictionary built
    /// with it accepts repeated keys, such as two identical file names, without Add throwing.
    /// </summary>
    public class MyDictionaryComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            return (x == y) ? false : true;
        }

        public int GetHashCode(string obj)
        {
            return obj.GetHashCode();
        }
    }
    /// <summary>
    /// Same inverted rule as MyDictionaryComparer, for int keys.
    /// </summary>
    public class MyDictionaryComparerInt : IEqualityComparer<int>
    {
        public bool Equals(int x, int y)
        {
            return (x == y) ? false : true;
        }

        public int GetHashCode(int obj)
        {
            return obj.GetHashCode();
        }
    }
    /// <summary>
    /// ExportReport_Right.xaml 的交互逻辑
    /// </summary>
    public partial class ExportReport_Right : UserControl
    {
        public static DataToStringConverter dataToStringConverter = new DataToStringConverter();
        public static TimeToStringConverter timeToStringConverter = new TimeToStringConverter();

        public ExportReport_Right()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 刷新数据列表
        /// </summary>
        public void RefreshNode(List<DataNode> dataNodes)
        {
            // Clearing ItemsSource first forces the grid to rebuild its rows, because assigning
            // the same list instance again would not register as a change.
            gDagaGrid.ItemsSource = null;
            gDagaGrid.ItemsSource = dataNodes;

            // Selection is restored before the model is reloaded; UpdateModel indexes LMGDWavePara
            // with CurrentSelectIndex, which must be a valid index there.
            UpdateCurrentSelectItem();
            UpdateModel();
        }

        /// <summary>
        /// 更新检测报告界面中显示的一些基础信息
        /// </summary>
        public void UpdateReportMessage()
        {
            string strSingleReport = string.Empty;
            string strStandradMessage = string.Empty;

            // Report types without a branch here leave the label empty; the same holds below for
            // standard selections outside 0 to 3.
            if (App.MGDCurrentEReportType == EReportType.SingleReprot)
            {
                strSingleReport = "当前报告类型：单根锚杆报告";
            }
            else if (App.MGDCurrentEReportType == EReportType.ProjectReport)
            {
                strSingleReport = "当前报告类型：工程报告";
            }
            else if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
            {
                strSingleReport = "当前报告类型：单元统计报告";
            }
            else if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)
            {
                strSingleReport = "当前报告类型：波形统计表";
            }

            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0)
            {
                strStandradMessage = "当前规程：锚杆锚固质量无损检测技术规程JGJ/T182-2009";
            }
            else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 1)
            {
                strStandradMessage = "当前规程：水电水利工程锚杆无损检测规程DL/T5424-2009";
            }
            else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                strStandradMessage = "当前规程：建筑工程抗浮技术标准JGJ 476-2019";
            }
            else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 3)
            {
                strStandradMessage = "当前规程：水电水利工程锚杆无损检测规程DL/T 5820 - 2021";
            }

            TB_Single.Text = strSingleReport;
            TB_Standrad.Text = strStandradMessage;
        }

        /// <summary>
        /// 刷新model中的值,传入报告类型切换报告
        /// </summary>
        private void UpdateModel()
        {
            // CurrentSelectIndex points into LMGDWavePara, not into the grid's row order; the two
            // are linked through each DataNode's MGDWaveParaIndex.
            ExportMGDModel.SetValue(App.MGDExportDataMng.LMGDWavePara[App.MGDExportDataMng.CurrentSelectIndex]);
        }

        /// <summary>
        /// 更新波形统计表中的波形统计表单
        /// </summary>
        /// <param name="Int32Integral"></param>
        /// <param name="FA"></param>
        /// <param name="FV"></param>
        /// <param name="FD"></param>
        /// <param name="FT"></param>
        /// <param name="FDL"></param>
        /// <param name="FL"></param>
        public void UpdateExportWaveMsg(
            int Int32Integral,
            float FA,
            float FV,
            float FD,
            float FT,
            float FDL,
            float FL
            )
        {
            ExportMGDCurveMsg.SetWaveMsgValue(
                Int32Integral,
                FA,
                FV,
                FD,
                FT,
                FDL,
                FL);
            // Setting IsReDraw tells the curve message to redraw with the values just passed in.
            ExportMGDCurveMsg.IsReDraw = true;
        }


        /// <summary>
        /// 刷新选中曲线
        /// </summary>
        private void UpdateCurrentSelectItem()
        {
            // Grid rows are in LDataNode order, so the matching list index is the row index; if no
            // node matches, the selection is left as it is, and if several match, the last one
            // wins.
            for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
            {
                if (App.MGDExportDataMng.CurrentSelectIndex == App.MGDExportDataMng.LDataNode[i].MGDWaveParaIndex)
                {
                    gDagaGrid.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// 动态调整数据列表宽度
        /// </summary>
        private void gDagaGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The six columns take 1, 1.5, 1.5, 1, 1 and 4 tenths of the grid width, adding up to
            // the whole; at 800 pixels that is 80, 120, 120, 80, 80 and 320. This runs on load
            // only, so later resizes keep these widths.
            double Width = gDagaGrid.ActualWidth / 10;

            Colums1.Width = new DataGridLength(Width);
            Colums2.Width = new DataGridLength(Width * 1.5);
            Colums3.Width = new DataGridLength(Width * 1.5);
            Colums4.Width = new DataGridLength(Width);
            Colums5.Width = new DataGridLength(Width);
            Colums6.Width = new DataGridLength(Width * 4);
        }

        /// <summary>
        /// 点击文件列表中的全选
        /// </summary>
        private void IsSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so the indeterminate state falls to the else branch and
            // unchecks every node.
            if (isSelectAll.IsChecked == true)
            {
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode[i].IsCheckOrNot = true;
                }
            }
            else
            {
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode[i].IsCheckOrNot = false;
                }
            }

            RefreshNode(App.MGDExportDataMng.LDataNode);
        }

        /// <summary>
        /// 将当前选中行选项上移到最顶部
        /// </summary>
        private void UpToTopClick(object sender, RoutedEventArgs e)
        {
            // Row 0 is already at the top and -1 means no selection, so both skip the move.
            if (gDagaGrid.SelectedIndex > 0)
            {
                DataNode[] tempNodes = App.MGDExportDataMng.LDataNode.ToArray();

                // Numbers are taken to run 1 to n in list order. With four rows and row 2
                // selected, the selected node becomes 1 and rows 0 and 1 shift to 2 and 3, while
                // row 3 keeps 4.
                tempNodes[gDagaGrid.SelectedIndex].Number = 1;

                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    if (i < gDagaGrid.SelectedIndex)
                    {
                        tempNodes[i].Number += 1;
                    }
                }
                // SortedList.Add throws on a repeated key, so the renumbering must leave every
                // Number unique; the list is then rebuilt in ascending Number order.
                SortedList<int, DataNode> sortedList = new SortedList<int, DataNode>();

                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    sortedList.Add(tempNodes[i].Number, tempNodes[i]);
                }

                IList<DataNode> dataNodes = sortedList.Values;

                // The sorted values are read from the SortedList, not from LDataNode, so clearing
                // the list here does not lose them.
                App.MGDExportDataMng.LDataNode.Clear();

                for (int i = 0; i < dataNodes.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode.Add(dataNodes[i]);
                }

                RefreshNode(App.MGDExportDataMng.LDataNode);
            }
        }

        /// <summary>
        /// 将当前选中行选项上移一位
        /// </summary>
        private void UpTClick(object sender, RoutedEventArgs e)
        {
            if (gDagaGrid.SelectedIndex > 0)
            {
                DataNode[] tempNodes = App.MGDExportDataMng.LDataNode.ToArray();

                // Swaps the Numbers of the selected row and the one above: with Numbers 2 and 3 at
                // rows 1 and 2 and row 2 selected, the selected node becomes 2 and the row above
                // becomes 3.
                tempNodes[gDagaGrid.SelectedIndex].Number -= 1;
                tempNodes[gDagaGrid.SelectedIndex - 1].Number = tempNodes[gDagaGrid.SelectedIndex].Number + 1;


                SortedList<int, DataNode> sortedList = new SortedList<int, DataNode>();
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    sortedList.Add(tempNodes[i].Number, tempNodes[i]);
                }

                IList<DataNode> dataNodes = sortedList.Values;

                App.MGDExportDataMng.LDataNode.Clear();

                for (int i = 0; i < dataNodes.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode.Add(dataNodes[i]);
                }

                RefreshNode(App.MGDExportDataMng.LDataNode);

            }

        }

        /// <summary>
        /// 将当前选中行选项下移一位
        /// </summary>
        private void DownClick(object sender, RoutedEventArgs e)
        {

            // The upper bound excludes the last row, which has nothing below it.
            if (gDagaGrid.SelectedIndex >= 0 && gDagaGrid.SelectedIndex < App.MGDExportDataMng.LDataNode.Count - 1)
            {
                DataNode[] tempNodes = App.MGDExportDataMng.LDataNode.ToArray();

                // Mirror of UpTClick: the selected node's Number goes up by one and the row below
                // takes the old value, so the two swap places.
                tempNodes[gDagaGrid.SelectedIndex].Number += 1;
                tempNodes[gDagaGrid.SelectedIndex + 1].Number = tempNodes[gDagaGrid.SelectedIndex].Number - 1;


                SortedList<int, DataNode> sortedList = new SortedList<int, DataNode>();
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    sortedList.Add(tempNodes[i].Number, tempNodes[i]);
                }

                IList<DataNode> dataNodes = sortedList.Values;

                App.MGDExportDataMng.LDataNode.Clear();

                for (int i = 0; i < dataNodes.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode.Add(dataNodes[i]);
                }

                RefreshNode(App.MGDExportDataMng.LDataNode);
            }
        }

        /// <summary>
        /// 将当前选中行选项下移到最底部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownToBottomClick(object sender, RoutedEventArgs e)
        {
            if (gDagaGrid.SelectedIndex >= 0 && gDagaGrid.SelectedIndex != App.MGDExportDataMng.LDataNode.Count - 1)
            {
                DataNode[] tempNodes = App.MGDExportDataMng.LDataNode.ToArray();

                // The selected node takes n and every later row moves up one; with four rows and
                // row 1 selected, Numbers 1, 2, 3, 4 become 1, 4, 2, 3.
                tempNodes[gDagaGrid.SelectedIndex].Number = App.MGDExportDataMng.LDataNode.Count;

                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    if (i > gDagaGrid.SelectedIndex)
                    {
                        tempNodes[i].Number -= 1;
                    }
                }

                SortedList<int, DataNode> sortedList = new SortedList<int, DataNode>();
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    sortedList.Add(tempNodes[i].Number, tempNodes[i]);
                }

                IList<DataNode> dataNodes = sortedList.Values;

                App.MGDExportDataMng.LDataNode.Clear();

                for (int i = 0; i < dataNodes.Count; i++)
                {
                    App.MGDExportDataMng.LDataNode.Add(dataNodes[i]);
                }
                RefreshNode(App.MGDExportDataMng.LDataNode);
            }
        }

        private void gDagaGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }

        /// <summary>
        /// 当前选中项行发生变化时，绑定的合成模型进行切换显示相应波形数据
        /// </summary>
        private void gDagaGrid_SelectCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // SelectedItem is null while the selection is cleared, for example when RefreshNode
            // detaches ItemsSource, so nothing is switched then.
            DataNode Dataselect = (DataNode)gDagaGrid.SelectedItem;
            if (Dataselect != null)
            {
                // The node's MGDWaveParaIndex becomes the current wave index before
                // SwithcProMessage and UpdateModel read it.
                App.MGDExportDataMng.CurrentSelectIndex = Dataselect.MGDWaveParaIndex;
                App.MGDExportDataMng.SwithcProMessage();

                ExportMGDCurve.IsReDraw = true;
                UpdateModel();
            }


        }

        /// <summary>
        /// 列表按照列头排序
        /// </summary>
        private void gDagaGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Only the file name and anchor ID columns are sorted here; any other header just
            // refreshes the list, and e.Handled stops the grid's own sort in both cases.
            string strColumeHeader = (string)(e.Column.Header);
            DataNode[] tempNodes = App.MGDExportDataMng.LDataNode.ToArray();

            Dictionary<string, DataNode> dic = new Dictionary<string, DataNode>(new MyDictionaryComparer());
            if (strColumeHeader.CompareTo("文件名") == 0 || strColumeHeader.CompareTo("锚杆编号") == 0)
            {
                for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
                {
                    string strkey = null;
                    if (strColumeHeader.CompareTo("文件名") == 0)
                    {
                        // The file name key leaves out its last four characters, so names are
                        // compared without that suffix.
                        strkey = tempNodes[i].FileName.Substring(0, tempNodes[i].FileName.Length - 4);
                    }
                    else
                    {
                        strkey = tempNodes[i].MaoGanID;
                    }
                    // The inverted comparer lets two nodes with the same key both be added.
                    dic.Add(strkey, tempNodes[i]);
                }

                // Keys and Values enumerate in the same order, so Keylist[i] belongs to
                // Valuelist[i]; the swaps below move both lists together to keep that pairing.
                List<string> Keylist = dic.Keys.ToList();
                List<DataNode> Valuelist = dic.Values.ToList();
				
                // Bubble sort that walks from the end toward position i, swapping neighbours
                // whenever ShareElement.CarmpareString reports true for the left and right key;
                // the resulting order is whatever that method defines, and the grid's sort
                // direction is not used.
                for (int i = 0; i < Keylist.Count - 1; i++)
                {
                    for (int j = Keylist.Count - 1; j > i; j--)
                    {
                        if (ShareElement.CarmpareString(Keylist[j - 1], Keylist[j]))
                        {
                            string tempKey = Keylist[j];
                            Keylist[j] = Keylist[j - 1];
                            Keylist[j - 1] = tempKey;

                            DataNode tempDATA = Valuelist[j];
                            Valuelist[j] = Valuelist[j - 1];
                            Valuelist[j - 1] = tempDATA;
                        }
                    }
                }
				
                App.MGDExportDataMng.LDataNode.Clear();
                for (int i = 0; i < Valuelist.Count; i++)
                {
                    // Renumbering 1 to n in the new order restores the consecutive Numbers that
                    // the move buttons rely on.
                    Valuelist[i].Number = i + 1;
                    App.MGDExportDataMng.LDataNode.Add(Valuelist[i]);
                }

                RefreshNode(App.MGDExportDataMng.LDataNode);
            }


            else
            {
                RefreshNode(App.MGDExportDataMng.LDataNode);
            }

            e.Handled = true;
        }

        private void CB_Unchecked(object sender, RoutedEventArgs e)
        {
            // isAll ends true only if every node is checked and isNotAll only if none is; an empty
            // list leaves both false.
            bool isAll = false;
            bool isNotAll = false;

            for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
            {
                if (!App.MGDExportDataMng.LDataNode[i].IsCheckOrNot)
                {
                    isAll = false;
                    break;
                }
                else if (App.MGDExportDataMng.LDataNode[i].IsCheckOrNot && i == App.MGDExportDataMng.LDataNode.Count - 1)
                {
                    isAll = true;
                }
            }
            for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
            {
                if (App.MGDExportDataMng.LDataNode[i].IsCheckOrNot)
                {
                    isNotAll = false;
                    break;
                }
                else if (!App.MGDExportDataMng.LDataNode[i].IsCheckOrNot && i == App.MGDExportDataMng.LDataNode.Count - 1)
                {
                    isNotAll = true;
                }
            }

            // The select-all box becomes true when all nodes are checked, false when none are, and
            // indeterminate (null) for a mix or an empty list.
            if (isAll | isNotAll)
            {
                if (isAll)
                {
                    isSelectAll.IsChecked = true;
                }
                else
                {
                    isSelectAll.IsChecked = false;
                }
            }
            else
            {
                isSelectAll.IsChecked = null;
            }
        }

        private void CB_Checked(object sender, RoutedEventArgs e)
        {
            // Only two outcomes are set here: true when every node is checked, otherwise
            // indeterminate; an empty list also gives indeterminate.
            bool isAll = false;

            for (int i = 0; i < App.MGDExportDataMng.LDataNode.Count; i++)
            {
                if (!App.MGDExportDataMng.LDataNode[i].IsCheckOrNot)
                {
                    isAll = false;
                    break;
                }
                else if (App.MGDExportDataMng.LDataNode[i].IsCheckOrNot && i == App.MGDExportDataMng.LDataNode.Count - 1)
                {
                    isAll = true;
                }
            }

            if (isAll)
            {
                isSelectAll.IsChecked = true;
            }
            else
            {
                isSelectAll.IsChecked = null;
            }
        }

        private void SP_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }

}
