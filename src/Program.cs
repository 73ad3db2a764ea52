using System;
using System.Configuration;
using System.Windows.Forms;

namespace bcoin
{
    static class Program
    {
        /// <summary>
        /// Reads the keys and the two addresses from bcoin.exe.config; a missing address keeps the
        /// one that BtcChinaApi names.
        /// </summary>
        [STAThread]
        static void Main()
        {
            BtcChinaApi.m_strAccessKey = ConfigurationManager.AppSettings["AccessKey"] ?? BtcChinaApi.m_strAccessKey;
            BtcChinaApi.m_strSecretKey = ConfigurationManager.AppSettings["SecretKey"] ?? BtcChinaApi.m_strSecretKey;
            BtcChinaApi.m_strTradeUrl = ConfigurationManager.AppSettings["TradeUrl"] ?? BtcChinaApi.m_strTradeUrl;
            BtcChinaApi.m_strTickerUrl = ConfigurationManager.AppSettings["TickerUrl"] ?? BtcChinaApi.m_strTickerUrl;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
