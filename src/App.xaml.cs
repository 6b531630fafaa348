/*
 * Application object that decides how the program starts and holds process-wide static state.
 * OnStartup refuses a second running copy, then reads the arguments: a report switch makes it pull
 * report file paths from the quoted command line and start ReportWindow.xaml, otherwise it looks
 * for a file path containing "MGD" to open. App_Startup sets the registry key and trial flag,
 * loads the theme dictionaries and creates the shared settings objects. App_Exit clears some of
 * those objects through Close.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;
using Microsoft.Shell;
using Xceed.Wpf.AvalonDock;
using System.Windows.Threading;
using System.Windows.Markup;

namespace OBROVIA
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application, ISingleInstanceApp
    {
        public static double WindowWidth = 0;//保存窗体之前的高确保窗体自动适应大小

        public static EWindowDefine MGDCurrentEWindowDefine = EWindowDefine.Main;
        public static EReportType MGDCurrentEReportType = EReportType.NoReprot;
        /// <summary>
        /// These flags and paths are written only by OnStartup and describe how the process was
        /// launched.
        /// </summary>
        public static bool IsArgsOpenFile = false;
        public static string ArgsOpenFile = string.Empty;
        public static bool IsReportMode = false;
        public static string ReportProjectFileTxtPath = string.Empty;
        public static string ReportModeFilePath = string.Empty;
        public static bool IsInput = false;
        public static bool IsSingleReportMode = false;
        
        /// <summary>
        /// 重写应用程序主入口方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // base.OnStartup raises the Startup event, so any Startup handler runs before the
            // instance check and argument parsing below.
            base.OnStartup(e);

            string CommandText = string.Empty;
            //确保单一进程
            Process current = Process.GetCurrentProcess();
            // Any other process with the same process name counts as a running copy; Shutdown does
            // not end this method, so the return is needed, and the existing window is shown with
            // nCmdShow 5 (SW_SHOW).
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    System.Windows.MessageBox.Show("程序已启动!");
                    Current.Shutdown();
                    ShowWindow(process.MainWindowHandle, 5);
                    return;
                }
            }
            if (e.Args.Length != 0)//带参数启动        
            {
                // Only the first report switch found takes effect; the loop body is the if/else
                // chain alone, and arguments that match no switch leave report mode off.
                for (int i = 0; i < e.Args.Length; i++)
                    if (e.Args[i] == "-report")
                    {
                        App.IsReportMode = true;
                        App.IsArgsOpenFile = false;
                        App.MGDCurrentEReportType = EReportType.SingleReprot;
                        break;
                    }
                    else if (e.Args[i] == "-projectreport")
                    {
                        App.IsReportMode = true;
                        App.IsArgsOpenFile = false;
                        App.MGDCurrentEReportType = EReportType.ProjectReport;
                        break;
                    }
                    else if (e.Args[i] == "-unitreport")
                    {
                        App.IsReportMode = true;
                        App.IsArgsOpenFile = false;
                        App.MGDCurrentEReportType = EReportType.UnitStaticReport;
                        break;
                    }

                // Paths are taken from the raw command line split on double quotes rather than
                // from e.Args, so a quoted path with spaces stays in one piece.
                CommandText = Environment.CommandLine;
                if (App.IsReportMode)
                {//2019-2-12,如果为项目报告则CommandText获取的是.txt文件
                    string projectTxt = string.Empty;
                    string ReportFilePath = string.Empty;
                    string[] allParaStr = CommandText.Split('\"');
                    // For "C:\X.exe" -report "D:\a.txt" "D:\r.doc" the pieces are "", C:\X.exe, "
                    // -report ", D:\a.txt, " ", D:\r.doc, "". The txt path becomes D:\a.txt and
                    // ReportFilePath ends as the last non-empty piece after it, D:\r.doc. If
                    // nothing follows, ReportFilePath equals the txt path.
                    for (int i = 0; i < allParaStr.Length; i++)
                    {
                        if (allParaStr[i].Contains("txt"))//自己设置的格式化数据文件类型
                            projectTxt = allParaStr[i];//打开.txt文件
                        if (projectTxt != string.Empty && allParaStr[i] != "")
                            ReportFilePath = allParaStr[i];
                    }
                    ReportProjectFileTxtPath = projectTxt;
                    ReportModeFilePath = ReportFilePath;
                    // Setting StartupUri here opens the report window in place of the default
                    // start window; the return skips the file-path extraction below.
                    this.StartupUri = new System.Uri("ReportWindow.xaml", UriKind.Relative);
                    return;//报告模式不需要其他过程了
                }
                //获取文件命令行
                string openFile = string.Empty;
                // The first piece containing "MGD" (case-sensitive) that does not end in .exe is
                // taken as the file to open. For "C:\X.exe" "D:\a.MGD" piece C:\X.exe is skipped
                // and D:\a.MGD is chosen.
                string[] temp = CommandText.Split('\"');
                for (int i = 0; i < temp.Length; i++)
                    if (temp[i].Contains("MGD") && !temp[i].TrimEnd().EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        openFile = temp[i].TrimStart();
                        IsArgsOpenFile = true;
                        break;
                    }
                // An unquoted command line leaves the exe and the file in one piece. For C:\X.exe
                // D:\a.MGD, ".exe" sits at index 4, and removing 9 characters drops the exe and
                // the separating space, leaving D:\a.MGD. This match is case-sensitive, unlike the
                // EndsWith check above.
                int index = openFile.IndexOf(".exe");
                if (index != -1)
                {
                    openFile = openFile.Remove(0, index + 5);
                }
                // When no piece matches, ArgsOpenFile stays empty and IsArgsOpenFile stays false.
                ArgsOpenFile = openFile;
            }
        }
        #region
        #region 定义属性

        /// <summary>
        /// These shared objects are null until InitializeGlobal creates them.
        /// </summary>
        public static CAppFile AppFile { get; set; }        //保存数据
        public static CFileProject FileProject { get; set; }//工程文件
        public static DislaySetting DisplaySetting { get; set; }    //页面显示设置属性
        public static MGDWavePara MGDWaveParaMsg { get; set; }   //波形显示参数
        public static SystemSetData MGDSystemSetData { get; set; }
        public static MGDExportDataManage MGDExportDataMng { get; set; } //导出数据管理
        public static PrintSetInfo MGDPrintSetInfo { get; set; }    //报告打印参数
        public static PrintPageInfo PrintPageInfo { get; set; } //打印时页面布局显示    
        public static MGDJSON MGDJSONIni { get; set; }      //2021-06-08配置文件读取--该类读取配置文件
        public static MGDPrintStyleJsonIni MGDPrintStyleJsonIniF { get; set; }//打印样式格式配置文件读取 
        public static PrintMessageChange MGDPrintMessageChange { get; set; }//2021-08-19打印样式文件   
        public static FixArgs MGDFixArgs { get; set; }//2022-06-13軌道交通小修改需求设置

        public static Boolean IsTrialTimeOut { get; set; }
        public static CAppFile copyAppFile { get; set; }
        #endregion
        /// <summary>
        /// 当前应用程序集名称
        /// </summary>
        public static string CurrentAssemblyName
        {
            get
            {
                // Used by SetRegistryKey to build the path Software\<key>\<assembly name>.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }
        }
        /// <summary>
        /// 应用程序注册表项
        /// </summary>
        private string _strAppRegistryKey = @"Software\示例软件\OBROVIA";
        /// <summary>
        /// 应用程序注册表项
        /// </summary>
        public string AppRegistryKey
        {
            get
            {
                return _strAppRegistryKey;
            }
        }
        #region 引入Dll
        /// <summary>
        /// 设置窗体状态WIN32
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        #endregion
        #endregion

        #region Initialize
        /// <summary>
        /// 初始化主题
        /// </summary>
        private void InitializeTheme()
        {
            // The flag makes loading run once per request. App_Startup sets it just before
            // calling, and clearing it afterwards stops a repeat call from merging the same
            // dictionaries twice.
            if (ConfigManage.IsLoadTheme)
            {
                string CurrentTheme = ConfigManage.CurrentTheme;

                // CurrentTheme is fixed to "Black", so these load from ../Theme/Black/; on
                // duplicate keys the later-added dictionary wins in WPF lookup, so this order
                // matters.
                App.Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format(@"../Theme/{0}/GrayTheme.xaml", CurrentTheme), UriKind.Relative)) as ResourceDictionary);
                App.Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format(@"../Theme/{0}/WindowBaseStyle.xaml", CurrentTheme), UriKind.Relative)) as ResourceDictionary);
                App.Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format(@"../Theme/{0}/UserControlBaseStyle.xaml", CurrentTheme), UriKind.Relative)) as ResourceDictionary);

                ConfigManage.IsLoadTheme = false;
            }
        }
        /// <summary>
        /// 初始化全局变量
        /// </summary>
        private void InitializeGlobal()
        {
            // Calling this again would replace every shared object and drop its state; copyAppFile
            // is a separate instance from AppFile.
            AppFile = new CAppFile();
            
            FileProject = new CFileProject();
            
            DisplaySetting = new DislaySetting();
           

            PrintPageInfo = new PrintPageInfo();
           

            MGDWaveParaMsg = new MGDWavePara();
           

            MGDSystemSetData = new SystemSetData();
           

            MGDExportDataMng = new MGDExportDataManage();
            

            MGDPrintSetInfo = new PrintSetInfo();
            
            MGDJSONIni = new MGDJSON();
            
            MGDPrintStyleJsonIniF = new MGDPrintStyleJsonIni();
         

            MGDPrintMessageChange = new PrintMessageChange();
            
            MGDFixArgs = new FixArgs();
            
            copyAppFile = new CAppFile();
        }
        #endregion
        #region 回收资源
        /// <summary>
        /// 回收资源
        /// </summary>
        private void Close()
        {
            // Only these four are released; the other shared objects keep their instances until
            // the process ends.
            AppFile = null;
            FileProject = null;
            DisplaySetting = null;
            PrintPageInfo = null;
        }
        #endregion
        #region 设置注册表RegistryKey
        /// <summary>
        /// 设置注册表RegistryKey
        /// </summary>
        /// <param name="RegistryKey"></param>
        private void SetRegistryKey(string RegistryKey)
        {
            //SubRegistryKey不能以\\开头
            _strAppRegistryKey = @"Software\" + RegistryKey + @"\" + CurrentAssemblyName;
            ////创建应用程序Key
            CRegeditOpt.CreateAppRegistryKey(RegistryKey);
        }
        /// <summary>
        /// 创建注册表子项基础设置Key
        /// </summary>
        private bool CreateBaseSettingKey()
        {
            // Its result decides below whether the trial check runs at all.
            return CRegeditOpt.CreateRegistrySubKey(@"BaseSetting");
        }
        /// <summary>
        ///  //是否超出试用次数
        /// </summary>
        /// <returns></returns>
        private bool IsTimeOutForTrial()
        {
            CTrialAndLogin trialAndLogin = new CTrialAndLogin();
            trialAndLogin.IsInTrial();
            return true;
        }
        #endregion
        #region 启动Handle

        /// <summary>
        /// 启动Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_Startup(object sender, StartupEventArgs e)
        {
         
            //设置注册表子项（仅仅针对综合仪）
            SetRegistryKey("示例软件");
            //初始化注册表设置数据
            if (CreateBaseSettingKey())
            {
                // Gets IsTimeOutForTrial's result when the BaseSetting subkey was created, and
                // false when creation failed.
                IsTrialTimeOut = IsTimeOutForTrial();
            }
            else
            {
                IsTrialTimeOut = false;
            }
            //初始化主题
            ConfigManage.IsLoadTheme = true;
            // The flag is set just before the call so that InitializeTheme merges the theme
            // dictionaries on this startup.
            InitializeTheme();
            //初始化全局属性
            InitializeGlobal();
        }
        #endregion
        #region 退出Handle

        /// <summary>
        /// 退出Handle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_Exit(object sender, ExitEventArgs e)
        {
            // Runs when the application exits.
            Close();
        }
        #endregion
        #region ISingleInstanceApp Members
        /// <summary>
        /// 接收到的命令行参数
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            //处理窗体显示
            if (this.MainWindow.WindowState == WindowState.Minimized)
            {
                // The passed arguments are not read; a signal from another launch only brings the
                // existing main window forward, restoring it first if minimized, and always
                // reports success.
                this.MainWindow.WindowState = WindowState.Normal;
            }
            this.MainWindow.Activate();

            return true;
        }

        #endregion
    }
}
