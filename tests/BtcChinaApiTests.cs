/*
 * Exercises BtcChinaApi against a fresh ExchangeStub for every test. The constructor starts a stub
 * on a free loopback port and points the static keys and URLs at it. Each test therefore begins
 * with the stub's seeded state: 5 BTC, 50000 CNY, bids 2990×1 and 2980×2, and asks 3010×0.5,
 * 3020×1 and 3030×2. Because those settings are static and shared, tests run one at a time.
 */
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace bcoin
{
    public class BtcChinaApiTests
    {
        BtcChinaApi m_api = new BtcChinaApi();

        public BtcChinaApiTests()
        {
            StartStub();
        }

        // A fresh stand-in on a free port, with BtcChinaApi's settings pointing at it.
        internal static void StartStub()
        {
            // Port 0 lets the system choose a free port, which is read and released so the stub's
            // HttpListener can bind to it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Serve never returns, so it runs on a background thread that does not keep the test
            // process alive.
            new Thread(new ExchangeStub(iPort).Serve) { IsBackground = true }.Start();
            BtcChinaApi.m_strAccessKey = ExchangeStub.ACCESS_KEY;
            BtcChinaApi.m_strSecretKey = ExchangeStub.SECRET_KEY;
            BtcChinaApi.m_strTradeUrl = "http://127.0.0.1:" + iPort + "/api_trade_v1.php";
            BtcChinaApi.m_strTickerUrl = "http://127.0.0.1:" + iPort + "/data/ticker";
        }

        int FirstOpenOrderId()
        {
            string[][] aaOrder;
            m_api.GetOpenOrder(out aaOrder);
            // Row 0 is the header, so this reads the id of the first open order and needs at least
            // one open order to exist.
            return int.Parse(aaOrder[1][0]);
        }

        [Fact]
        public void TickerShowsTradesAndBestPrices()
        {
            // Buying 1 at 3020 fills 0.5 at 3010 and 0.5 at 3020, so last and high are 3020, low
            // is 3010 and volume is 1; the best bid stays 2990 and the best ask is the 0.5 left at
            // 3020.
            m_api.BuyOrder(3020, 1);
            ST_LatestPrice stPrice;
            Assert.Equal("ok", m_api.GetLatestPrice(out stPrice));
            Assert.Equal(new double[] { 3020, 3020, 3010, 1, 2990, 3020 }, new[] { stPrice.dPrice, stPrice.dHigh, stPrice.dLow, stPrice.dVol, stPrice.dBuy, stPrice.dSell });
        }

        [Fact]
        public void MarketDepthShowsRestingOrder()
        {
            m_api.BuyOrder(2995, 1);
            string[][] aaDepth;
            Assert.Equal("btcChina市场深度获取成功", m_api.GetMarketDepth(out aaDepth));
            // Each depth row holds bid amount, bid price, ask price and ask amount, and the new
            // 2995 bid is now the best.
            Assert.Equal(new[] { "1", "2995", "3010", "0.5" }, aaDepth[1]);
        }

        [Fact]
        public void MarketDepthWithFewerBidsThanAsksKeepsEveryRow()
        {
            string[][] aaDepth;
            m_api.GetMarketDepth(out aaDepth);
            Assert.Equal(4, aaDepth.Length);
            // Two bid levels and three ask levels give a header plus three rows, and the last row
            // has null bid cells.
            Assert.Equal(new[] { null, null, "3030", "2" }, aaDepth[3]);
        }

        [Fact]
        public void AccountInfoShowsBalanceAndFrozen()
        {
            // This sell crosses no bid, so 2 BTC move from balance to frozen and CNY is untouched.
            m_api.SellOrder(4000, 2);
            ST_BTCC_ACCOUNT_INFO stAccount;
            Assert.Equal("OK", m_api.GetAccountInfo(out stAccount));
            Assert.Equal("stub-user", stAccount.strName);
            Assert.Equal(new double[] { 3, 50000, 2, 0 }, new[] { stAccount.dBalanceBtc, stAccount.dBalanceCny, stAccount.dFrozenBtc, stAccount.dFrozenCny });
        }

        [Fact]
        public void TwoBuysCrossingTheBookMoveTheBalances()
        {
            Assert.Equal("订单完成！", m_api.BuyOrder(3010, 0.5));
            Assert.Equal("订单完成！", m_api.BuyOrder(3020, 0.5));
            ST_BTCC_ACCOUNT_INFO stAccount;
            m_api.GetAccountInfo(out stAccount);
            // Fills of 0.5 at 3010 and at 3020 cost 1505 and 1510 and add 1 BTC to the 5
            // deposited.
            Assert.Equal(new double[] { 6, 50000 - 1505 - 1510, 0 }, new[] { stAccount.dBalanceBtc, stAccount.dBalanceCny, stAccount.dFrozenCny });
        }

        [Fact]
        public void SellFillsBestBidAndRestsTheRest()
        {
            // Only the 2990 bid is at or above the limit, so 1 fills and the remaining 0.5 stays
            // frozen: 3.5 BTC and 50000 + 2990 CNY.
            Assert.Equal("订单完成！", m_api.SellOrder(2990, 1.5));
            ST_BTCC_ACCOUNT_INFO stAccount;
            m_api.GetAccountInfo(out stAccount);
            Assert.Equal(new double[] { 3.5, 52990, 0.5 }, new[] { stAccount.dBalanceBtc, stAccount.dBalanceCny, stAccount.dFrozenBtc });
        }

        [Fact]
        public void CancelReleasesFrozenFunds()
        {
            m_api.BuyOrder(2000, 1);
            int iId = FirstOpenOrderId();
            Assert.Equal("订单号 " + iId + " 取消成功！", m_api.CancelOrder(iId));
            ST_BTCC_ACCOUNT_INFO stAccount;
            m_api.GetAccountInfo(out stAccount);
            Assert.Equal(new double[] { 50000, 0 }, new[] { stAccount.dBalanceCny, stAccount.dFrozenCny });
        }

        [Fact]
        public void OpenOrdersListRestingOrder()
        {
            m_api.BuyOrder(2000, 1);
            string[][] aaOrder;
            Assert.Equal("未成交订单获取成功", m_api.GetOpenOrder(out aaOrder));
            Assert.Equal(new[] { "买入", "2000", "1", "1", "open" }, new[] { aaOrder[1][1], aaOrder[1][2], aaOrder[1][3], aaOrder[1][4], aaOrder[1][6] });
        }

        [Fact]
        public void AllOrdersListCancelledOrder()
        {
            m_api.SellOrder(4000, 1);
            m_api.CancelOrder(FirstOpenOrderId());
            string[][] aaOrder;
            Assert.Equal("未成交订单获取成功", m_api.GetAllOrder(out aaOrder));
            Assert.Equal(new[] { "卖出", "cancelled" }, new[] { aaOrder[1][1], aaOrder[1][6] });
        }

        [Fact]
        public void TransactionsShowTradeAndDeposits()
        {
            m_api.BuyOrder(3010, 0.5);
            string[][] aaTransaction;
            Assert.Equal("最近10条交易记录获取成功", m_api.GetTransaction(out aaTransaction));
            // The newest transaction comes first, so the trade precedes the two seeding deposits,
            // which appear in reverse order.
            Assert.Equal(new[] { "买入比特币", "0.5", "-1505.00", "3010.00" }, new[] { aaTransaction[1][1], aaTransaction[1][2], aaTransaction[1][3], aaTransaction[1][4] });
            Assert.Equal(new[] { "人民币充值", "比特币充值" }, new[] { aaTransaction[2][1], aaTransaction[3][1] });
        }

        [Fact]
        public void BuyAndSellUnderDecimalCommaCultureKeepPriceAndAmount()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A culture with decimal commas checks that 2000.5 and 0.1 still reach the stub
            // unchanged; the culture is restored before reading back.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            m_api.BuyOrder(2000.5, 0.1);
            m_api.SellOrder(4000.5, 0.2);
            Thread.CurrentThread.CurrentCulture = culture;
            string[][] aaOrder;
            m_api.GetOpenOrder(out aaOrder);
            Assert.Equal(new[] { "2000.5", "0.1", "4000.5", "0.2" }, new[] { aaOrder[1][2], aaOrder[1][3], aaOrder[2][2], aaOrder[2][3] });
        }

        [Fact]
        public void WrongSecretKeyGivesUnauthorized()
        {
            BtcChinaApi.m_strSecretKey = "wrong";
            // With the wrong secret the stub's HMAC check fails and it answers with HTTP 401.
            Assert.Contains("401", m_api.BuyOrder(2000, 1));
        }

        [Fact]
        public void OrderBeyondBalanceIsRefused()
        {
            Assert.Equal("人民币账户余额不足", m_api.BuyOrder(3000, 20));
            Assert.Equal("比特币账户余额不足", m_api.SellOrder(3000, 6));
        }

        [Fact]
        public void CancelTwiceOrUnknownIsRefused()
        {
            m_api.BuyOrder(2000, 1);
            int iId = FirstOpenOrderId();
            m_api.CancelOrder(iId);
            Assert.Equal("订单已经取消", m_api.CancelOrder(iId));
            Assert.Equal("挂单没有找到", m_api.CancelOrder(999));
        }

        [Fact]
        public void NoOpenOrdersGivesNullArray()
        {
            string[][] aaOrder;
            Assert.Equal("没有未完成的订单！", m_api.GetOpenOrder(out aaOrder));
            // With no orders of its own the account gives a null table rather than a header-only
            // one.
            Assert.Null(aaOrder);
        }
    }
}
