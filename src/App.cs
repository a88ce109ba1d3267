using System;
using System.Windows;

namespace SolreZo
{
    /// <summary>
    /// 程序入口：打开主窗口
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// WPF needs an STA thread, so Main must carry STAThread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new App().Run(new MainWindow());
        }
    }
}
