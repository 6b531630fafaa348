/*
 * Creates the application's routed commands once and hands them out through static read-only
 * properties, each backed by a private static field. The static constructor builds each command as
 * a RoutedUICommand with a text, a name and this class as owner, then attaches exactly one
 * KeyGesture to it. Because the class declares a static constructor, the runtime runs it before
 * any property is first read, so every property returns a populated instance, and repeated reads
 * return that same instance. Nothing here executes a command or holds application state: work
 * happens in whatever CommandBindings attach handlers to these objects, and WPF matches those
 * bindings by object identity, not by the command's name or text.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace OBROVIA
{
    #region CustomCommand Class
    /// <summary>
    /// Provides static properties that are the application specific commands that are bound to the UI.
    /// </summary>
    public class CustomCommands
    {
        /// <summary>
        /// Gets the Ctrl+O command. ExitExportReportCommand uses the same O key with Ctrl+Shift, so
        /// the two gestures differ only by Shift and must stay that way to remain distinct.
        /// </summary>
        public static RoutedUICommand OpenFileCommand
        {
            get
            {
                return _openfileCommand;
            }
        }


        /// <summary>
        /// Gets the Ctrl+S command. The S key is also used by SelectItemCommand with Alt and by
        /// WaveCompressCommand with Ctrl+Shift, so changing the modifiers here can collide with
        /// either of them.
        /// </summary>
        public static RoutedUICommand SaveFileCommand
        {
            get
            {
                return _savefileCommand;
            }
        }

        /// <summary>
        /// 另存为整个项目文件
        /// </summary>
        public static RoutedUICommand SaveAsCommand
        {
            // Returns the command built with Ctrl+A. Each read yields the one instance made in the
            // static constructor, and a CommandBinding registered elsewhere only recognises that
            // exact object.
            get
            {
                return _saveasCommand;
            }
        }

        /// <summary>
        /// 单个波_导出为图片
        /// </summary>
        public static RoutedUICommand SaveAsSingleWaveCommand
        {
            // Returns the Ctrl+H command. Its text and name are both SaveAsSingleWave. A MenuItem
            // bound to a RoutedUICommand with no header of its own shows that text.
            get
            {
                return _saveAsSingleWaveCommand;
            }
        }

        /// <summary>
        /// 波形组 - 导出为图片
        /// </summary>
        public static RoutedUICommand SaveAsWavesCommand
        {
            // Returns the Ctrl+N command, whose text and name are both SaveAsWaves.
            get
            {
                return _saveAsWavesCommand;
            }
        }


        /// <summary>
        /// 导出excel表格
        /// </summary>
        public static RoutedUICommand ExportExcelCommand
        {
            // Returns the Ctrl+E command. Adding Shift to the same key gives WaveExtendCommand
            // instead.
            get
            {
                return _exportExcelCommand;
            }
        }

        /// <summary>
        /// Gets the Alt+S command. It is one of the Alt-only letter gestures, along with Alt+P,
        /// Alt+M and Alt+C.
        /// </summary>
        public static RoutedUICommand SelectItemCommand
        {
            get
            {
                return _selectItemCommand;
            }
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public static RoutedUICommand PrintSettingsCommand
        {
            // Returns the Alt+P command. PrintExportCommand uses the same P key with Ctrl, so the
            // modifier alone decides which of the two a key press targets.
            get
            {
                return _printsettingsCommand;
            }
        }



        /// <summary>
        /// 最近打开的文件
        /// </summary>
        public static RoutedUICommand RecentListCommand
        {
            // Returns a command whose gesture is Key.None with no modifiers and the display string
            // "NONE". That string is what a bound menu item shows as shortcut text, because the
            // display string takes precedence over the key when it is not empty.
            get
            {
                return _recentListCommand;
            }
        }

        /// <summary>
        /// Gets the Alt+F4 command. Like the other gestures here, it is registered on the command
        /// itself, so it only reaches this command where an element on the keyboard focus route has
        /// a CommandBinding for it.
        /// </summary>
        public static RoutedUICommand ExitCommand
        {
            get
            {
                return _exitCommand;
            }
        }


        //波形撤销,回复功能
        /// <summary>
        /// 撤销上一通道的设置
        /// </summary>
        public static RoutedUICommand RecoverPreChnCommand
        {
            // Returns the Ctrl+Alt+C command. Checked against the constructor, it is the only
            // gesture in this class that combines Ctrl with Alt.
            get
            {
                return _recoverpreChnCommand;
            }
        }

        /// <summary>
        /// 恢复所有通道的设置
        /// </summary>
        public static RoutedUICommand RecoverAllCHnCommand 
        {
            // Returns the Ctrl+R command. Adding Shift to the same key gives
            // RecoverALLProjectCommand, so the two restore commands differ by one modifier.
            get
            {
                return _recoverallCHnCommand;
            }
        }

        /// <summary>
        /// 恢复所有通道的初始化参数
        /// </summary>
        public static RoutedUICommand RecoverALLProjectCommand
        {
            // Returns the Ctrl+Shift+R command. Its backing field is the one field here whose name
            // does not end in Command.
            get
            {
                return _recoverallProject;
            }
        }



        //波形的基本操作按钮
        /// <summary>
        /// 波形复制按钮
        /// </summary>
        public static RoutedUICommand WaveCopyCommand
        {
            // Returns the Ctrl+Shift+C command, with text and name WaveCopy.
            get
            {
                return _wavecopyCommand;
            }
        }

        /// <summary>
        /// 波形粘贴按钮
        /// </summary>

        public static RoutedUICommand WavePlasterCommand
        {
            // Returns the Ctrl+Shift+V command. Although the property and field say Plaster, the
            // command's text and name are WavePaste, so anything that looks the command up by name
            // must use that spelling.
            get
            {
                return _waveplasterCommand;
            }
        }

        /// <summary>
        /// 波形向左移动按钮
        /// </summary>
        public static RoutedUICommand WaveMoveLeftCommand
        {
            get
            {
                return _wavemoveleftCommand;
            }
        }

        /// <summary>
        /// 波形向右移动按钮
        /// </summary>
        public static RoutedUICommand WaveMoverightCommand
        {
            // Returns the Ctrl+L command, the rightward partner of Ctrl+J.
            get
            {
                return _wavemoverightCommand;
            }
        }

        /// <summary>
        /// 波形向上移动
        /// </summary>
        public static RoutedUICommand WaveMoveUpCommand
        {
            get
            {
                return _wavemoveupCommand;
            }
        }



        /// <summary>
        /// 波形向下移动
        /// </summary>
        public static RoutedUICommand WaveMoveDownCommand
        {
            get
            {
                // Returns the Ctrl+K command, the downward key of the J/L/I/K group.
                return _wavemovedownCommand;
            }
        }

        /// <summary>
        /// 波反向
        /// </summary>
        public static RoutedUICommand WaveMoveReverseCommand
        {
            get
            {
                // Returns the command named WaveReverse with Ctrl+V. WavePasterCommand uses the
                // same V key with Ctrl+Shift, so Shift alone separates the two.
                return _wavemovereverseCommand;
            }
        }

        /// <summary>
        /// 波形展宽
        /// </summary>
        public static RoutedUICommand WaveExtendCommand
        {
            get
            {
                // Returns the Ctrl+Shift+E command, which differs from ExportExcelCommand's Ctrl+E
                // only by Shift.
                return _waveextendCommand;
            }
        }

        /// <summary>
        /// 波形压缩
        /// </summary>
        public static RoutedUICommand WaveCompressCommand
        {
            get
            {
                // Returns the Ctrl+Shift+S command, which differs from SaveFileCommand's Ctrl+S
                // only by Shift.
                return _wavecompressCommand;
            }
        }

        //波形放大系数

        public static RoutedUICommand WaveAmplificationFactorCommandOne
        {
            // First of eight factor commands, named factorOne through factorEight in the
            // constructor. Each one gets a Key.None gesture with no modifiers and an empty display
            // string, so none of them carries a key combination. Which factor a command stands for
            // is decided by its handler, not by anything in this class.
            get
            {
                return _waveamplificationfactorCommandOne;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandTwo
        {
            get
            {
                return _waveamplificationfactorCommandTwo;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandThree
        {
            get
            {
                return _waveamplificationfactorCommandThree;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandFour
        {
            get
            {
                return _waveamplificationfactorCommandFour;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandFive
        {
            get
            {
                return _waveamplificationfactorCommandFive;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandSix
        {
            get
            {
                return _waveamplificationfactorCommandSix;
            }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandSeven
        {
            get
            {
                return _waveamplificationfactorCommandSeven;
            }
        }

        /// <summary>
        /// Last of the eight factor commands. Adding another one takes three matching edits: a
        /// property here, a private field, and a creation-plus-gesture pair in the static
        /// constructor. A missed constructor entry would leave the property returning null.
        /// </summary>
        public static RoutedUICommand WaveAmplificationFactorCommandEight
        {
            get
            {
                return _waveamplificationfactorCommandEight;
            }
        }

        //填充按钮

        /// <summary>
        /// 先填充按钮
        /// </summary>
        public static RoutedUICommand ForwardfillmodeCommand
        {
            // Gets the command named forwardfill. The four fill commands are independent objects,
            // and this class records no current fill mode, so any rule that only one mode is
            // active belongs to the handlers.
            get
            {
                return _forwardfillmodeCommand;
            }
        }

        /// <summary>
        /// 后填充按钮
        /// </summary>
        public static RoutedUICommand BackfillmodeCommand
        {
            // Returns the command named backfill, which, like the other fill commands, has a
            // Key.None gesture with an empty display string.
            get
            {
                return _backfillmodeCommand;
            }
        }

        /// <summary>
        /// 双向填充按钮
        /// </summary>
        public static RoutedUICommand TwoWayfillmodeCommand
        {
            // Returns the two-way fill command. Its text and name are spelled twoWavefill, which a
            // lookup by name must match exactly.
            get
            {
                return _twoWayfillmodeCommand;
            }
        }

        /// <summary>
        /// 不填充按钮
        /// </summary>
        public static RoutedUICommand NofillmodeCommand
        {
            // Returns the command named nofill, the fourth fill command, which has no key
            // combination.
            get
            {
                return _nofillmodeCommand;
            }
        }


   
        //按显示模式划分的预制命令
        

        /// <summary>
        /// 时间显示模式
        /// </summary>
        public static RoutedUICommand TimelookmodeCommand
        {
            // Returns the command named timeLookmode. Together with LengthlookmodeCommand it forms
            // a pair of display-mode commands, neither of which has a key combination. This class
            // does not remember which mode is selected.
            get
            {
                return _timelookmodeCommand;
            }
        }

        /// <summary>
        /// 长度显示模式
        /// </summary>
        public static RoutedUICommand LengthlookmodeCommand
        {
            get
            {
                // Returns the command named lengthLookMode, whose gesture is Key.None with an
                // empty display string.
                return _lengthlookmodeCommand;
            }
        }


        //按量程的修正方式划分的命令

        /// <summary>
        /// 自动取负按钮
        /// </summary>
        public static RoutedUICommand AutoReverseCommand
        {
            // Returns the command named autoreverse. It has no key combination, so it can only be
            // raised through a control or code that references it.
            get
            {
                return _autoreverseCommand;
            }
        }

        /// <summary>
        /// 自动标定量程按钮    (拉约束)
        /// </summary>
        public static RoutedUICommand AutoAsureCalCommand
        {
            get
            {
                // Returns the command named autoasurecal, whose gesture is Key.None with an empty
                // display string.
                return _autoasurecalCommand;
            }
        }

        /// <summary>
        /// 射线声速样表
        /// </summary>
        public static RoutedUICommand SetAverageWaveCommand
        {
            get
            {
                // Returns the Alt+M command named SetAverageWave. ExportBMPImageCommand uses M
                // with Ctrl, so the modifier is what separates the two.
                return _setaveragewaveCommand;
            }
        }

        /// <summary>
        /// 修正模式
        /// </summary>
        public static RoutedUICommand SetCalModeCommand
        {
            get
            {
                // Returns the Alt+C command. RecoverPreChnCommand uses C with Ctrl+Alt, so adding
                // Ctrl to this gesture would make the two identical.
                return _setCalModeCommand;
            }
        }


        /// <summary>
        /// 语言切换
        /// </summary>
        public static RoutedUICommand LanguageCommand
        {
            get
            {
                // Returns the command named language. Its backing field is spelled
                // _languageComamnd, and any code that touches the field directly must use that
                // spelling.
                return _languageComamnd;
            }
        }


        //界面
        /// <summary>
        /// 主界面
        /// </summary>
        public static RoutedUICommand MainViewCommand
        {
            get
            {
                // Returns the F1 command. The view and panel commands take the function keys F1 to
                // F6 with no modifier in the order MainView, SingleWaveView, SpectrumView,
                // MainPanel, ToolBar, StatusBar. PhaseView gets none, and AboutCommand takes F7.
                return _mainviewCommand;
            }
        }


        /// <summary>
        /// 单波界面
        /// </summary>
        public static RoutedUICommand SingleWaveViewCommand
        {
            get
            {
                // Returns the F2 command named SingleWaveView.
                return _singlewaveviewCommand;
            }
        }

        /// <summary>
        /// 频谱界面
        /// </summary>
        public static RoutedUICommand SpecturmViewCommand
        {
            get
            {
                // Returns the F3 command named SpectrumView. The property name is spelled
                // Specturm, so references must use that spelling.
                return _spectrumviewCommand;
            }
        }


        /// <summary>
        /// 相谱界面
        /// </summary>
        public static RoutedUICommand PhaseViewCommand
        {
            get
            {
                // Returns the PhaseView command. Its gesture is Key.None with the display string
                // "None", so it has no function key and a bound menu item shows None as its
                // shortcut text.
                return _phaseviewCommand;
            }
        }


        /// <summary>
        /// 主面板
        /// </summary>
        public static RoutedUICommand MainPanelCommand
        {
            get
            {
                // Returns the F4 command named MainPanel. It uses no modifier, which sets it apart
                // from ExitCommand's Alt+F4.
                return _mainpanelCommand;
            }
        }


        /// <summary>
        /// 工具栏
        /// </summary>
        public static RoutedUICommand ToolBarCommand
        {
            get
            {
                // Returns the F5 command named ToolBar.
                return _toolbarCommand;
            }
        }

        /// <summary>
        /// 状态栏
        /// </summary>
        public static RoutedUICommand StatusBarCommand
        {
            get
            {
                // Returns the F6 command named StatusBar.
                return _statusbarCommand;
            }
        }


        //信号处理

        /// <summary>
        /// 数字积分
        /// </summary>
        public static RoutedUICommand IntegralCommand
        {
            get
            {
                // Returns the command named integral. Its gesture uses Key.None with the display
                // string "J", so the letter is only shortcut text. The same pattern gives the
                // other signal-processing commands the letters I, F, E, D, H, B and Z.
                return _integralCommand;
            }
        }


        /// <summary>
        /// 数字微分
        /// </summary>
        public static RoutedUICommand DifferentialCommand
        {
            get
            {
                // Returns the command named differential, whose shortcut text is "I" on a Key.None
                // gesture.
                return _differentialCommand;
            }
        }


        /// <summary>
        /// 数字滤波
        /// </summary>
        public static RoutedUICommand DigitalfilteringCommand
        {
            get
            {
                // Returns the filtering command, whose text and name are spelled digitialfiltering
                // and whose shortcut text is "F".
                return _digitalfilteringCommand;
            }
        }


        /// <summary>
        /// 指数放大命令
        /// </summary>
        public static RoutedUICommand ExponentialAmplificationCommand
        {
            get
            {
                // Returns the command named exponentialamplification, whose shortcut text is "E"
                // on a Key.None gesture.
                return _exponentialamplificationCommand;
            }

        }


        /// <summary>
        /// 波形旋转
        /// </summary>
        public static RoutedUICommand WaveformrotationCommandPosition
        {
            get
            {
                // Returns the command named waveformrotation, shown with "D". The Up and Down
                // rotation commands that follow are separate objects shown with "H" and "B".
                return _waveformrotationCommandPosition;
            }
        }

        public static RoutedUICommand WaveformrotationCommandUp
        {
            get
            {
                // Returns the command named waveformrotationUp, whose shortcut text is "H".
                return _waveformrotationCommandUp;
            }
        }


        public static RoutedUICommand WaveformrotationCommandDown
        {
            get
            {
                // Returns the command named waveformrotationDown, whose shortcut text is "B".
                return _waveformrotationCommandDown;
            }
        }


        /// <summary>
        /// 小波分析
        /// </summary>
        public static RoutedUICommand WaveLetAnalysisCommand
        {
            get
            {
                // Returns the command named waveletanalysis, whose shortcut text is "Z" on a
                // Key.None gesture.
                return _waveletanalysisCommand;
            }

        }


        /// <summary>
        /// 拟合趋势
        /// </summary>
        public static RoutedUICommand FixArgsAnalysisCommand
        {
            get
            {
                // Returns the Ctrl+F command, whose text and name are spelled fixArgsAnalysesis.
                // ExportEMFImageCommand is also given Ctrl+F, so which of the two a key press
                // raises depends on which one has a CommandBinding on the current focus route.
                return _fixArgsAnalysisCommand;
            }
        }



        /// <summary>
        /// 希尔伯特降噪
        /// </summary>
        public static RoutedUICommand HilbertDenoisingCommand
        {
            get
            {
                // Returns the command named hilbertdenoising. It has a Key.None gesture with the
                // display string "None".
                return _hilbertdenoisingCommand;
            }

        }


        //4种分析图谱

        /// <summary>
        /// 频谱
        /// </summary>
        public static RoutedUICommand ViewSpectrumCommand
        {
            get
            {
                // Returns a command created with the text and name OpenFile. The same pair is
                // reused by several other commands, including OpenFileCommand itself. Routing
                // still keeps them apart because bindings compare command instances, but a
                // name-based lookup cannot tell them apart. Its shortcut text is "P".
                return _viewspectrumCommand;
            }
        }

        /// <summary>
        /// 相谱
        /// </summary>
        public static RoutedUICommand ViewPhaseCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "X" on a Key.None
                // gesture.
                return _viewphaseCommand;
            }
        }


        /// <summary>
        /// 反射提取
        /// </summary>
        public static RoutedUICommand ViewReflectionExtractionCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "R".
                return _viewreflectionextractionCommand;
            }
        }



        /// <summary>
        /// 数值仿真
        /// </summary>
        public static RoutedUICommand ViewNumeRicalSimulationCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "N". The property
                // name is spelled NumeRical.
                return _viewnumericalsimulationCommand;
            }
        }


        //能量图谱, 时频分析图谱
        /// <summary>
        /// 能量图谱
        /// </summary>
        public static RoutedUICommand ViewEnergyMapCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "Q".
                return _viewenergymapCommand;
            }
        }


        /// <summary>
        /// 时频分析图谱
        /// </summary>
        public static RoutedUICommand ViewTiFrequencyAnalysisCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "S".
                return _viewtifrequencyanalysisCommand;
            }
        }


        //清除缺陷和清除分析的数据
        /// <summary>
        /// 清除单个缺陷
        /// </summary>
        public static RoutedUICommand RevokeDefectCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "U" on a Key.None
                // gesture.
                return _revokedefectCommand;
            }
        }


        /// <summary>
        /// 清除所有缺陷
        /// </summary>
        public static RoutedUICommand RevokeAllDefectsCommand
        {
            get
            {
                // Returns another command named OpenFile, whose shortcut text is "K".
                return _revokealldefectsCommand;
            }
        }


        /// <summary>
        /// 解除当前报告模式
        /// </summary>
        public static RoutedUICommand ReportModeCommand
        {
            get
            {
                // Returns another command named OpenFile, whose gesture is Key.None with an empty
                // display string.
                return _reportmodeCommand;
            }
        }

        /// <summary>
        /// 生成单通道报告
        /// </summary>
        public static RoutedUICommand GenSingleReprotCommand
        {
            get
            {
                // Returns the Ctrl+D command named generateSingleReport. The property name is
                // spelled Reprot.
                return _gensinglereportCommand;
            }
        }

        /// <summary>
        /// 生成项目报告
        /// </summary>
        public static RoutedUICommand GenProjectReportCommand
        {
            get
            {
                // Returns the Ctrl+G command named genProReport. Its backing field is spelled
                // _genprojectreprotCommand.
                return _genprojectreprotCommand;
            }
        }


        /// <summary>
        /// 生成工件统计
        /// </summary>
        public static RoutedUICommand GenUnitStatisticCommand
        {
            get
            {
                // Returns the Ctrl+U command named genUnitStatic.
                return _genunitstatisticCommand;
            }
        }



        /// <summary>
        /// 波形统计命令 _ 通道统计变为波形统计
        /// </summary>
        public static RoutedUICommand WaveStaticCommand
        {
            get
            { 
                // Returns the command named WaveStaticCommand, whose gesture is Key.None with an
                // empty display string.
                return _waveStaticCommand;
            }
        }


        /// <summary>
        /// 输出数据到excel表格
        /// </summary>
        public static RoutedUICommand OutPutExcelCommand
        {
            get
            {
                // Returns the Ctrl+Shift+F command. Plain Ctrl+F is given to two other commands,
                // FixArgsAnalysisCommand and ExportEMFImageCommand.
                return _outputExcelCommand;
            }
        }

        /// <summary>
        /// 单波_导出图片
        /// </summary>
        public static RoutedUICommand SingleWaveBmpCommand
        {
            get
            {
                // Returns the Ctrl+B command, created with the shared text and name OpenFile.
                return _singlewaveBmpCommand;
            }
        }

        /// <summary>
        /// 截取区间
        /// </summary>
        public static RoutedUICommand SetIntervalPointCommand
        {
            get
            {
                // Returns the Ctrl+T command, also created with the text and name OpenFile.
                return _setintervalpointCommand;
            }
        }

        /// <summary>
        /// 关于命令
        /// </summary>
        public static RoutedUICommand AboutCommand
        {
            get
            {
                // Returns the F7 command named About, the next function key after the F1 to F6
                // view and panel commands.
                return _aboutCommand;
            }
        }
        #region 报告导出命令
        /// <summary>
        /// 导出word
        /// </summary>
        public static RoutedCommand ExportWordCommand
        {
            // The property is declared as RoutedCommand, but the constructor stores a
            // RoutedUICommand. A caller that wants the Text must cast down to RoutedUICommand. Its
            // gesture is Ctrl+W.
            get
            {
                return _ExportWordCommand;
            }
        }
        /// <summary>
        /// 导出EMF图片
        /// </summary>
        public static RoutedCommand ExportEMFImageCommand
        {
            get
            {
                // Returns the Ctrl+F export command. That gesture is also registered on
                // FixArgsAnalysisCommand.
                return _ExportEMFImageCommand;
            }
        }
        /// <summary>
        /// 导出位图
        /// </summary>
        public static RoutedCommand ExportBMPImageCommand
        {
            get
            {
                // Returns the Ctrl+M command. It shares the M key with SetAverageWaveCommand,
                // which uses Alt instead.
                return _ExportBMPImageCommand;
            }
        }
        /// <summary>
        /// 设置打印机
        /// </summary>
        public static RoutedCommand SetPrintMachineCommand
        {
            get
            {
                // Returns the SetPrintMachine command, whose gesture is Key.None with the display
                // string "None".
                return _SetPrintMachineCommand;
            }
        }
        /// <summary>
        /// 打印预览
        /// </summary>
        public static RoutedCommand PrintPreViewCommand
        {
            get
            {
                // Returns the Ctrl+Q command named PrintPreView.
                return _PrintPreViewCommand;
            }
        }
        /// <summary>
        /// 导出打印
        /// </summary>
        public static RoutedCommand PrintExportCommand
        {
            get
            {
                // Returns the Ctrl+P command. PrintSettingsCommand uses the same key with Alt.
                return _PrintExportCommand;
            }
        }
        /// <summary>
        /// 退出导出报告页面
        /// </summary>
        public static RoutedCommand ExitExportReportCommand
        {
            get
            {
                // Returns the Ctrl+Shift+O command, which differs from OpenFileCommand's Ctrl+O
                // only by Shift.
                return _ExitExportReportCommand;
            }
        }
        #endregion
        /// <summary>
        /// Backing fields for the properties. None is readonly, but nothing in this class assigns
        /// them outside the static constructor, which fills each field that a property returns
        /// before any property can be read.
        /// </summary>
        private static RoutedUICommand _openfileCommand;
        private static RoutedUICommand _savefileCommand;
        private static RoutedUICommand _saveasCommand;

        private static RoutedUICommand _saveAsSingleWaveCommand;
        private static RoutedUICommand _saveAsWavesCommand;

        private static RoutedUICommand _exportExcelCommand;
        private static RoutedUICommand _selectItemCommand;
        private static RoutedUICommand _printsettingsCommand;
        private static RoutedUICommand _recentListCommand;
        private static RoutedUICommand _exitCommand;
        private static RoutedUICommand _recoverpreChnCommand;
        private static RoutedUICommand _recoverallCHnCommand;
        private static RoutedUICommand _recoverallProject;
        private static RoutedUICommand _wavecopyCommand;
        private static RoutedUICommand _waveplasterCommand;
        private static RoutedUICommand _wavemoveleftCommand;
        private static RoutedUICommand _wavemoverightCommand;
        private static RoutedUICommand _wavemoveupCommand;
        private static RoutedUICommand _wavemovedownCommand;
        private static RoutedUICommand _wavemovereverseCommand;
        private static RoutedUICommand _waveextendCommand;
        private static RoutedUICommand _wavecompressCommand;

        private static RoutedUICommand _waveamplificationfactorCommandOne;
        private static RoutedUICommand _waveamplificationfactorCommandTwo;
        private static RoutedUICommand _waveamplificationfactorCommandThree;
        private static RoutedUICommand _waveamplificationfactorCommandFour;
        private static RoutedUICommand _waveamplificationfactorCommandFive;
        private static RoutedUICommand _waveamplificationfactorCommandSix;
        private static RoutedUICommand _waveamplificationfactorCommandSeven;
        private static RoutedUICommand _waveamplificationfactorCommandEight;

        private static RoutedUICommand _forwardfillmodeCommand;
        private static RoutedUICommand _backfillmodeCommand;
        private static RoutedUICommand _twoWayfillmodeCommand;
        private static RoutedUICommand _nofillmodeCommand;
        private static RoutedUICommand _lookmodeCommand;
        private static RoutedUICommand _timelookmodeCommand;
        private static RoutedUICommand _lengthlookmodeCommand;
        private static RoutedUICommand _autoreverseCommand;
        private static RoutedUICommand _autoasurecalCommand;
        private static RoutedUICommand _setaveragewaveCommand;
        private static RoutedUICommand _setCalModeCommand;
        private static RoutedUICommand _languageComamnd;
        private static RoutedUICommand _mainviewCommand;
        private static RoutedUICommand _singlewaveviewCommand;
        private static RoutedUICommand _spectrumviewCommand;
        private static RoutedUICommand _phaseviewCommand;
        private static RoutedUICommand _mainpanelCommand;
        private static RoutedUICommand _toolbarCommand;
        private static RoutedUICommand _statusbarCommand;
        private static RoutedUICommand _integralCommand;
        private static RoutedUICommand _differentialCommand;
        private static RoutedUICommand _digitalfilteringCommand;

        private static RoutedUICommand _exponentialamplificationCommand;
        private static RoutedUICommand _waveformrotationCommandPosition;
        private static RoutedUICommand _waveformrotationCommandUp;
        private static RoutedUICommand _waveformrotationCommandDown;
        private static RoutedUICommand _waveletanalysisCommand;
        private static RoutedUICommand _fixArgsAnalysisCommand;

        private static RoutedUICommand _hilbertdenoisingCommand;
        private static RoutedUICommand _viewspectrumCommand;
        private static RoutedUICommand _viewphaseCommand;
        private static RoutedUICommand _viewreflectionextractionCommand;
        private static RoutedUICommand _viewnumericalsimulationCommand;
        private static RoutedUICommand _viewenergymapCommand;
        private static RoutedUICommand _viewtifrequencyanalysisCommand;
        private static RoutedUICommand _revokedefectCommand;
        private static RoutedUICommand _revokealldefectsCommand;

        private static RoutedUICommand _reportmodeCommand;
        private static RoutedUICommand _gensinglereportCommand;
        private static RoutedUICommand _genprojectreprotCommand;
        private static RoutedUICommand _genunitstatisticCommand;

        private static RoutedUICommand _waveStaticCommand;
        private static RoutedUICommand _outputExcelCommand;
        private static RoutedUICommand _singlewaveBmpCommand;
        private static RoutedUICommand _setintervalpointCommand;

        private static RoutedUICommand _aboutCommand;



        /// <summary>
        /// Declared as RoutedCommand, yet assigned RoutedUICommand instances, which is allowed
        /// because RoutedUICommand derives from RoutedCommand. This typing is why the matching
        /// properties expose the base type.
        /// </summary>
        private static RoutedCommand _ExportWordCommand;
        private static RoutedCommand _ExportEMFImageCommand;
        private static RoutedCommand _ExportBMPImageCommand;
        private static RoutedCommand _SetPrintMachineCommand;
        private static RoutedCommand _PrintPreViewCommand;
        private static RoutedCommand _PrintExportCommand;
        private static RoutedCommand _ExitExportReportCommand;








        /// <summary>
        /// Runs once, before the first access to any static member of this class. KeyGesture
        /// rejects some combinations, for example a plain letter key without Ctrl, Alt or Windows.
        /// An exception thrown here makes the runtime fail every later use of any property with a
        /// TypeInitializationException. That is why letter shortcuts without modifiers appear only
        /// as display text on Key.None gestures, which pass validation.
        /// </summary>
        static CustomCommands()
        {
            //初始化命令以及快捷键
            _openfileCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            // Each command is created before its gesture is added, since adding to InputGestures
            // on an unassigned field would throw. The third KeyGesture argument is only display
            // text and is never parsed, so it has to be kept in step with the key and modifiers by
            // hand.
            _openfileCommand.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control, "Ctrl+O"));

            _savefileCommand = new RoutedUICommand("SaveFile", "SaveFile", typeof(CustomCommands));
            _savefileCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control, "Ctrl+S"));

            _saveasCommand = new RoutedUICommand("SaveAsFile", "SaveAsFile", typeof(CustomCommands));
            // Ctrl+A on the save-as command. The display text here agrees with the key and
            // modifier passed to KeyGesture.
            _saveasCommand.InputGestures.Add(new KeyGesture(Key.A, ModifierKeys.Control, "Ctrl+A"));
            _saveAsSingleWaveCommand = new RoutedUICommand("SaveAsSingleWave", "SaveAsSingleWave", typeof(CustomCommands));
            _saveAsSingleWaveCommand.InputGestures.Add(new KeyGesture(Key.H, ModifierKeys.Control,"Ctrl+H"));

            _saveAsWavesCommand = new RoutedUICommand("SaveAsWaves", "SaveAsWaves", typeof(CustomCommands));
            _saveAsWavesCommand.InputGestures.Add(new KeyGesture(Key.N, ModifierKeys.Control,"Ctrl+N"));
            _exportExcelCommand = new RoutedUICommand("ExportExcel", "ExportExcel", typeof(CustomCommands));
            _exportExcelCommand.InputGestures.Add(new KeyGesture(Key.E, ModifierKeys.Control, "Ctrl+E"));
            _selectItemCommand = new RoutedUICommand("SelectItem", "SelectItem", typeof(CustomCommands));
            _selectItemCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Alt, "Alt+S"));
            _printsettingsCommand = new RoutedUICommand("PrintSettings", "PrintSettings", typeof(CustomCommands));
            _printsettingsCommand.InputGestures.Add(new KeyGesture(Key.P, ModifierKeys.Alt, "Alt+P"));

            _recentListCommand = new RoutedUICommand("Recent", "Recent", typeof(CustomCommands));
            // Key.None with no modifiers is accepted by KeyGesture. "NONE" becomes the shortcut
            // text shown by a bound menu item.
            _recentListCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "NONE"));

            _exitCommand = new RoutedUICommand("Exit", "Exit", typeof(CustomCommands));//退出键
            // Function keys are accepted with or without modifiers, so Alt+F4 here and plain F1 to
            // F7 further down all pass KeyGesture validation.
            _exitCommand.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.Alt, "Alt+F4"));

            _recoverpreChnCommand = new RoutedUICommand("ReccoverPreChn", "RecoverPreChn", typeof(CustomCommands));
            // Modifier flags combine with a bitwise OR. The gesture matches only when Ctrl and Alt
            // are both held together with C.
            _recoverpreChnCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Alt|ModifierKeys.Control, "Ctrl+Alt+C"));

            _recoverallCHnCommand = new RoutedUICommand("RecoverAllChn", "RecoverAllChn", typeof(CustomCommands));
            _recoverallCHnCommand.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control, "Ctrl+R"));


            _recoverallProject = new RoutedUICommand("RecoverAllProject", "RecoverAllProject", typeof(CustomCommands));
            _recoverallProject.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl+Shift+R"));

            _wavecopyCommand = new RoutedUICommand("WaveCopy", "WaveCopy", typeof(CustomCommands));
            _wavecopyCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control|ModifierKeys.Shift, "Ctrl+Shift+C"));

            _waveplasterCommand = new RoutedUICommand("WavePaste", "WavePaste", typeof(CustomCommands));
            _waveplasterCommand.InputGestures.Add(new KeyGesture(Key.V, ModifierKeys.Control|ModifierKeys.Shift, "Ctrl+Shift+V"));


            _wavemoveleftCommand = new RoutedUICommand("WaveMoveLeft", "WaveMoveLeft", typeof(CustomCommands));
            _wavemoveleftCommand.InputGestures.Add(new KeyGesture(Key.J, ModifierKeys.Control, "Ctrl+J"));


            _wavemoverightCommand = new RoutedUICommand("WaveMoveRight", "WaveMoveRight", typeof(CustomCommands));
            _wavemoverightCommand.InputGestures.Add(new KeyGesture(Key.L, ModifierKeys.Control, "Ctrl+L"));

            _wavemoveupCommand = new RoutedUICommand("WaveMoveUp", "WaveMoveUp", typeof(CustomCommands));
            _wavemoveupCommand.InputGestures.Add(new KeyGesture(Key.I, ModifierKeys.Control,"Ctrl+I"));


            _wavemovedownCommand = new RoutedUICommand("WaveMoveDown", "WaveMoveDown", typeof(CustomCommands));
            _wavemovedownCommand.InputGestures.Add(new KeyGesture(Key.K,ModifierKeys.Control,"Ctrl+K"));


            _wavemovereverseCommand = new RoutedUICommand("WaveReverse", "WaveReverse", typeof(CustomCommands));
            _wavemovereverseCommand.InputGestures.Add(new KeyGesture(Key.V, ModifierKeys.Control, "Ctrl+V"));

            _waveextendCommand = new RoutedUICommand("WaveExtend", "WaveExtend", typeof(CustomCommands));
            _waveextendCommand.InputGestures.Add(new KeyGesture(Key.E, ModifierKeys.Control|ModifierKeys.Shift,"Ctrl+Shift+E"));

            _wavecompressCommand = new RoutedUICommand("WaveCompress", "WaveCompress", typeof(CustomCommands));
            _wavecompressCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control|ModifierKeys.Shift, "Ctrl+Shift+S"));

            //波形放大系数
            _waveamplificationfactorCommandOne = new RoutedUICommand("factorOne", "factorOne", typeof(CustomCommands));
            // An empty display string leaves a bound menu item to work out its shortcut text from
            // the key and modifiers themselves.
            _waveamplificationfactorCommandOne.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            _waveamplificationfactorCommandTwo = new RoutedUICommand("factorTwo", "factorTwo", typeof(CustomCommands));
            _waveamplificationfactorCommandTwo.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            _waveamplificationfactorCommandThree = new RoutedUICommand("factorThree", "factorThree", typeof(CustomCommands));
            _waveamplificationfactorCommandThree.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            _waveamplificationfactorCommandFour = new RoutedUICommand("factorFour", "factorFour", typeof(CustomCommands));
            _waveamplificationfactorCommandFour.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            _waveamplificationfactorCommandFive = new RoutedUICommand("factorFive", "factorFive", typeof(CustomCommands));
            _waveamplificationfactorCommandFive.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            _waveamplificationfactorCommandSix = new RoutedUICommand("factorSix", "factorSix", typeof(CustomCommands));
            _waveamplificationfactorCommandSix.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));

            _waveamplificationfactorCommandSeven = new RoutedUICommand("factorSeven", "factorSeven", typeof(CustomCommands));
            _waveamplificationfactorCommandSeven.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));

            _waveamplificationfactorCommandEight = new RoutedUICommand("factorEight", "factorEight", typeof(CustomCommands));
            _waveamplificationfactorCommandEight.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));



            //先填充模式
            _forwardfillmodeCommand = new RoutedUICommand("forwardfill", "forwardfill", typeof(CustomCommands));
            _forwardfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));

            //后填充模式
            _backfillmodeCommand = new RoutedUICommand("backfill", "backfill", typeof(CustomCommands));
            _backfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            // 双向填充模式
            _twoWayfillmodeCommand = new RoutedUICommand("twoWavefill", "twoWavefill", typeof(CustomCommands));
            _twoWayfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));


            // 无填充模式
            _nofillmodeCommand = new RoutedUICommand("nofill", "nofill", typeof(CustomCommands));
            _nofillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            //显示模式之时间显示模式
            _timelookmodeCommand = new RoutedUICommand("timeLookmode", "timeLookmode", typeof(CustomCommands));
            _timelookmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));


            //长度显示模式
            _lengthlookmodeCommand = new RoutedUICommand("lengthLookMode", "lengthLookMode", typeof(CustomCommands));
            _lengthlookmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));


            //自动取负
            _autoreverseCommand = new RoutedUICommand("autoreverse", "autoreverse", typeof(CustomCommands));
            _autoreverseCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,""));

            //自动标定量程(拉约束)
            _autoasurecalCommand = new RoutedUICommand("autoasurecal", "autoasurecal", typeof(CustomCommands));
            _autoasurecalCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));



            //射线声速样表
            _setaveragewaveCommand = new RoutedUICommand("SetAverageWave", "SetAverageWave", typeof(CustomCommands));
            _setaveragewaveCommand.InputGestures.Add(new KeyGesture(Key.M, ModifierKeys.Alt, "Alt+M"));


            //修正模式
            _setCalModeCommand = new RoutedUICommand("SetCalMode", "SetCalMode", typeof(CustomCommands));
            _setCalModeCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Alt, "Alt+C"));


            //语言切换
            _languageComamnd = new RoutedUICommand("language", "language", typeof(CustomCommands));
            _languageComamnd.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //界面



            _mainviewCommand = new RoutedUICommand("MainView", "MainView", typeof(CustomCommands));
            // Unlike letter keys, function keys need no modifier to form a valid gesture, which
            // lets F1 to F7 stand alone.
            _mainviewCommand.InputGestures.Add(new KeyGesture(Key.F1, ModifierKeys.None, "F1"));

            _singlewaveviewCommand = new RoutedUICommand("SingleWaveView", "SingleWaveView", typeof(CustomCommands));
            _singlewaveviewCommand.InputGestures.Add(new KeyGesture(Key.F2, ModifierKeys.None, "F2"));

            _spectrumviewCommand = new RoutedUICommand("SpectrumView", "SpectrumView", typeof(CustomCommands));
            _spectrumviewCommand.InputGestures.Add(new KeyGesture(Key.F3, ModifierKeys.None, "F3"));

            _phaseviewCommand = new RoutedUICommand("PhaseView", "PhaseView", typeof(CustomCommands));
            // PhaseView gets the Key.None pattern, with "None" as its display text, instead of a
            // function key.
            _phaseviewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "None"));

            _mainpanelCommand = new RoutedUICommand("MainPanel", "MainPanel", typeof(CustomCommands));
            _mainpanelCommand.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.None, "F4"));


            _toolbarCommand = new RoutedUICommand("ToolBar", "ToolBar", typeof(CustomCommands));
            _toolbarCommand.InputGestures.Add(new KeyGesture(Key.F5, ModifierKeys.None, "F5"));

            _statusbarCommand = new RoutedUICommand("StatusBar", "StatusBar", typeof(CustomCommands));
            _statusbarCommand.InputGestures.Add(new KeyGesture(Key.F6, ModifierKeys.None, "F6"));

            _integralCommand = new RoutedUICommand("integral", "integral", typeof(CustomCommands));
            // The key is Key.None, and "J" is display text only. A KeyGesture using Key.J with no
            // modifier would throw during type initialisation.
            _integralCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"J"));

            _differentialCommand = new RoutedUICommand("differential", "differential", typeof(CustomCommands));
            _differentialCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"I"));

            _digitalfilteringCommand = new RoutedUICommand("digitialfiltering", "digitialfiltering", typeof(CustomCommands));
            _digitalfilteringCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"F"));

            _exponentialamplificationCommand = new RoutedUICommand("exponentialamplification", "exponentialamplification", typeof(CustomCommands));
            _exponentialamplificationCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"E"));


            //波形旋转input command
            _waveformrotationCommandPosition = new RoutedUICommand("waveformrotation", "waveformrotation", typeof(CustomCommands));
            _waveformrotationCommandPosition.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"D"));

            _waveformrotationCommandUp = new RoutedUICommand("waveformrotationUp", "waveformrotationUp", typeof(CustomCommands));
            _waveformrotationCommandUp.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"H"));

            _waveformrotationCommandDown = new RoutedUICommand("waveformrotationDown", "waveformrotationDown", typeof(CustomCommands));
            _waveformrotationCommandDown.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None, "B"));


            //小波分析
            _waveletanalysisCommand = new RoutedUICommand("waveletanalysis", "waveletanalysis", typeof(CustomCommands));
            _waveletanalysisCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Z"));


            _fixArgsAnalysisCommand = new RoutedUICommand("fixArgsAnalysesis", "fixArgsAnalysesis", typeof(CustomCommands));
            _fixArgsAnalysisCommand.InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Control, "Ctrl+F"));


            //希尔伯特降噪
            _hilbertdenoisingCommand = new RoutedUICommand("hilbertdenoising", "hilbertdenoising", typeof(CustomCommands));
            _hilbertdenoisingCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"None"));


            // The text and name OpenFile are reused here and by several later commands. They
            // remain separate objects, so CommandBindings still route to each one independently.
            _viewspectrumCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewspectrumCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "P"));


            _viewphaseCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewphaseCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "X"));



            _viewreflectionextractionCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewreflectionextractionCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "R"));


            _viewnumericalsimulationCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewnumericalsimulationCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "N"));


            _viewenergymapCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewenergymapCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Q"));

            _viewtifrequencyanalysisCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _viewtifrequencyanalysisCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "S"));

            _revokedefectCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _revokedefectCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "U"));


            _revokealldefectsCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _revokealldefectsCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "K"));







            _reportmodeCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            // This command is named OpenFile and has no shortcut text, unlike the other
            // OpenFile-named commands nearby, which carry single letters.
            _reportmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            _gensinglereportCommand = new RoutedUICommand("generateSingleReport", "generateSingleReport", typeof(CustomCommands));
            _gensinglereportCommand.InputGestures.Add(new KeyGesture(Key.D, ModifierKeys.Control, "Ctrl+D"));
            _genprojectreprotCommand = new RoutedUICommand("genProReport", "genProReport", typeof(CustomCommands));
            _genprojectreprotCommand.InputGestures.Add(new KeyGesture(Key.G, ModifierKeys.Control, "Ctrl+G"));
            _genunitstatisticCommand = new RoutedUICommand("genUnitStatic", "genUnitStatic", typeof(CustomCommands));
            _genunitstatisticCommand.InputGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control, "Ctrl+U"));



            _waveStaticCommand = new RoutedUICommand("WaveStaticCommand", "WaveStaticCommand", typeof(CustomCommands));
            // Key.None with an empty display string, so this command has neither a key nor
            // shortcut text.
            _waveStaticCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None,"")); 

            _outputExcelCommand = new RoutedUICommand("outputExcelCommand", "outputExcelCommand", typeof(CustomCommands));
            _outputExcelCommand.InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl+Shift+F"));



            _singlewaveBmpCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _singlewaveBmpCommand.InputGestures.Add(new KeyGesture(Key.B, ModifierKeys.Control, "Ctrl+B"));



            _setintervalpointCommand = new RoutedUICommand("OpenFile", "OpenFile", typeof(CustomCommands));
            _setintervalpointCommand.InputGestures.Add(new KeyGesture(Key.T, ModifierKeys.Control, "Ctrl+T"));

            _aboutCommand = new RoutedUICommand("About", "About", typeof(CustomCommands));
            _aboutCommand.InputGestures.Add(new KeyGesture(Key.F7, ModifierKeys.None, "F7"));

            #region 报告导出
            _ExportWordCommand = new RoutedUICommand("ExportWord", "ExportWord", typeof(CustomCommands));
            // The object created here is a RoutedUICommand, but it is stored in a RoutedCommand
            // field. The Text is still present at runtime and is reachable through a cast.
            _ExportWordCommand.InputGestures.Add(new KeyGesture(Key.W,ModifierKeys.Control, "Ctrl+W"));

            _ExportEMFImageCommand = new RoutedUICommand("ExportEMFImage", "ExportEMFImage", typeof(CustomCommands));
            // This Ctrl+F gesture repeats the one given to the fixArgsAnalysesis command. Which
            // command responds depends on the CommandBindings along the focus route.
            _ExportEMFImageCommand.InputGestures.Add(new KeyGesture(Key.F,ModifierKeys.Control, "Ctrl+F"));

            _ExportBMPImageCommand = new RoutedUICommand("ExportBMPImage", "ExportBMPImage", typeof(CustomCommands));
            _ExportBMPImageCommand.InputGestures.Add(new KeyGesture(Key.M, ModifierKeys.Control, "Ctrl+M"));

            _SetPrintMachineCommand = new RoutedUICommand("SetPrintMachine", "SetPrintMachine", typeof(CustomCommands));
            _SetPrintMachineCommand.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None, "None"));

            _PrintPreViewCommand = new RoutedUICommand("PrintPreView", "PrintPreView", typeof(CustomCommands));
            _PrintPreViewCommand.InputGestures.Add(new KeyGesture(Key.Q,ModifierKeys.Control, "Ctrl+Q"));

            _PrintExportCommand = new RoutedUICommand("PrintExport", "PrintExport", typeof(CustomCommands));
            _PrintExportCommand.InputGestures.Add(new KeyGesture(Key.P, ModifierKeys.Control, "Ctrl+P"));

            _ExitExportReportCommand = new RoutedUICommand("ExitExportReport", "ExitExportReport", typeof(CustomCommands));
            // Ctrl+Shift+O is the last gesture set up here. After this the type is fully
            // initialised, and every property returns its stored command.
            _ExitExportReportCommand.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control|ModifierKeys.Shift, "Ctrl+Shift+O"));
            #endregion




        }

    }

    #endregion

}
