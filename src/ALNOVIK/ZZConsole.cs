/*
 * Pings one host once through a hidden command shell and prints a short status. Main takes the
 * host from the first argument or a default, then CmdPing checks its characters, sends ping and
 * exit commands to cmd.exe, reads all output, and maps known English ping phrases to a status
 * string.
 */
using System;
using System.Diagnostics;

namespace ALNOVIK
{
    class ZZConsole
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine(CmdPing(args.Length > 0 ? args[0] : "203.0.113.200"));
            // Waits for Enter so the printed result stays visible.
            Console.ReadLine();           
        }

        /// 通過Cmd指令獲取Ping狀態.
        private static string CmdPing(string strIp)
        {
            foreach (char ch in strIp ?? string.Empty)
            {
                // Only letters, digits, dots, hyphens and colons pass, and a null host becomes
                // empty and passes.
                if (!(char.IsLetterOrDigit(ch) || ch == '.' || ch == '-' || ch == ':'))
                {
                    return "無法解析主機";
                }
            }

            //實例一個Process類，啟動一個獨立進程
            Process p = new Process();
            //Process類有一個StartInfo屬性，這個是ProcessStartInfo類，包括了一些屬性和方法。
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;             //不使用操作系統的Shell 來啟動      
            p.StartInfo.RedirectStandardInput = true;    //重定向系統輸入
            p.StartInfo.RedirectStandardOutput = true; //重定向系統輸出
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true; //不當前顯示窗體

            string strRst;
            p.Start();
            p.StandardInput.WriteLine("ping -n 1 " + strIp);
            // Exit ends cmd, letting ReadToEnd below finish.
            p.StandardInput.WriteLine("exit");

            string strOutput = p.StandardOutput.ReadToEnd();
            // Zero loss alone is not enough: an unreachable reply from a router can still report
            // 0% loss, so it falls to the next branch.
            if (strOutput.IndexOf("(0% loss)") != -1 && strOutput.IndexOf("Destination host unreachable.") == -1)
            {
                strRst = "連接";
            }
            else
                if (strOutput.IndexOf("Destination host unreachable.") != -1)
            {
                strRst = "無法到達目的主機";
            }
            else
                    if (strOutput.IndexOf("Request timed out.") != -1)
            {
                strRst = "超時";
            }
            else
                        if (strOutput.IndexOf("Unknown host") != -1)
            {
                strRst = "無法解析主機";
            }
            else
            {
                // Output matching no phrase, such as non-English ping text, is returned whole.
                strRst = strOutput;
            }

            p.Close();

            return strRst;

        }

    }
}
