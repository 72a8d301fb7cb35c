/*
 * Placeholder notices that show a fixed modal message box for members that are unfinished, failed,
 * outdated or unsupported; each call blocks the calling thread until the user closes the box.
 */
using System.Windows.Forms;

namespace DORLANIA.Common
{
    /// <summary>
    /// 用户侧定义
    /// </summary>
    public static class GlobalDefine
    {
        /// <summary>
        /// 方法没有完成
        /// </summary>
        public static void NotComplete()
        {
            MessageBox.Show("Not Completed");
        }
        /// <summary>
        /// 命令的方法实现没有成功
        /// </summary>
        public static void NotDoSuccessful()
        {
            MessageBox.Show("Command Implemented Not DoSuccessful");
        }
        /// <summary>
        /// 老的方法比较老旧，不推荐使用
        /// </summary>
        public static void NotUsed()
        {
            MessageBox.Show("Old Method ,Currently Not Used");
        }
        /// <summary>
        /// 方法不受支持
        /// </summary>
        public static void NotSupport()
        {
            MessageBox.Show("Not Support");
        }
    }
}
