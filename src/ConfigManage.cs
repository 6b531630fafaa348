/*
 * Supplies theme settings: CurrentTheme always returns "Black", and IsLoadTheme is a static flag
 * that App sets before loading theme dictionaries and clears afterwards.
 */
namespace OBROVIA
{
    /// <summary>
    /// 配置文件管理
    /// </summary>
    public class ConfigManage
    {
        #region 全局变量
        /// <summary>
        /// 当前应用程序主题
        /// </summary>
        public static string CurrentTheme
        {
            get
            {
                return "Black";
            }

        }

        public static bool IsLoadTheme
        {
            get;
            set;
        }
        #endregion

    }
}
