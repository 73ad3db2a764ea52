// A stand-in for the exchange's server, written from the calls in src/BtcChinaApi.cs: the signed
// JSON-RPC methods by POST and the public ticker by GET, on one account and an order book kept in
// memory. Start: mono ExchangeStub.exe [port], port 18080 by default, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace bcoin
{
    public class ExchangeStub
    {
        public const string ACCESS_KEY = "stub-access-key";
        public const string SECRET_KEY = "stub-secret-key";
        const string USER_NAME = "stub-user";

        class Order
        {
            public int iId;
            public bool bMine;
            public bool bBid;
            public decimal dPrice;
            public decimal dAmountOriginal;
            public decimal dAmount;
            public long lDate;
            public string strStatus = "open";
        }

        class RpcException : Exception
        {
            public int m_iCode;
            public RpcException(int iCode, string strMessage) : base(strMessage)
            {
                m_iCode = iCode;
            }
        }

        decimal m_dBtc = 0;
        decimal m_dCny = 0;
        decimal m_dFrozenBtc = 0;
        decimal m_dFrozenCny = 0;
        List<Order> m_lstOrder = new List<Order>();
        List<JObject> m_lstTransaction = new List<JObject>();
        List<decimal[]> m_lstTrade = new List<decimal[]>();
        HttpListener m_listener = new HttpListener();

        public ExchangeStub(int iPort)
        {
            // 账户的充值记录与其他交易者的挂单：卖单价位多于买单价位
            Deposit("fundbtc", 5, 0);
            Deposit("fundmoney", 0, 50000);
            PlaceOrder(false, true, 2990, 1);
            PlaceOrder(false, true, 2980, 2);
            PlaceOrder(false, false, 3010, 0.5m);
            PlaceOrder(false, false, 3020, 1);
            PlaceOrder(false, false, 3030, 2);

            m_listener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            m_listener.Start();
        }

        static void Main(string[] args)
        {
            new ExchangeStub(args.Length > 0 ? int.Parse(args[0]) : 18080).Serve();
        }

        public void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx = m_listener.GetContext();
                string strAnswer = "";
                if ("GET" == ctx.Request.HttpMethod)
                {
                    strAnswer = Ticker().ToString(Formatting.None);
                }
                else
                {
                    string strPost = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    JObject oPost = JObject.Parse(strPost);
                    if (IsSigned(ctx.Request, strPost, (string)oPost["method"]))
                    {
                        strAnswer = Call((string)oPost["method"], (JArray)oPost["params"]);
                    }
                    else
                    {
                        ctx.Response.StatusCode = 401;
                    }
                }
                byte[] aAnswer = Encoding.UTF8.GetBytes(strAnswer);
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(aAnswer, 0, aAnswer.Length);
                ctx.Response.Close();
            }
        }

        // Authorization: Basic base64(accesskey:hex HMAC-SHA1) over the text that NewRequst signs.
        bool IsSigned(HttpListenerRequest request, string strPost, string strMethod)
        {
            try
            {
                string[] aUser = Encoding.ASCII.GetString(Convert.FromBase64String(request.Headers["Authorization"].Substring(6))).Split(':');
                int iStart = strPost.IndexOf('[') + 1;
                string strSigned = "tonce=" + request.Headers["Json-Rpc-Tonce"] + "&accesskey=" + aUser[0]
                    + "&requestmethod=post&id=1&method=" + strMethod + "&params=" + strPost.Substring(iStart, strPost.LastIndexOf(']') - iStart);
                byte[] aHash = new HMACSHA1(Encoding.ASCII.GetBytes(SECRET_KEY)).ComputeHash(Encoding.ASCII.GetBytes(strSigned));
                return ACCESS_KEY == aUser[0] && BitConverter.ToString(aHash).Replace("-", "").ToLower() == aUser[1];
            }
            catch
            {
                return false;
            }
        }

        string Call(string strMethod, JArray aParams)
        {
            JToken oResult;
            try
            {
                switch (strMethod)
                {
                    case "buyOrder": oResult = PlaceOrder(true, true, (decimal)aParams[0], (decimal)aParams[1]); break;
                    case "sellOrder": oResult = PlaceOrder(true, false, (decimal)aParams[0], (decimal)aParams[1]); break;
                    case "cancelOrder": oResult = CancelOrder((int)aParams[0]); break;
                    case "getOrders":
                        bool bOpenOnly = 0 == aParams.Count || (bool)aParams[0];
                        oResult = new JObject { { "order", new JArray(m_lstOrder.Where(o => o.bMine && (!bOpenOnly || "open" == o.strStatus)).Select(ToJson)) } };
                        break;
                    case "getAccountInfo":
                        oResult = new JObject
                        {
                            { "profile", new JObject { { "username", USER_NAME } } },
                            { "balance", Amounts(m_dBtc, m_dCny) },
                            { "frozen", Amounts(m_dFrozenBtc, m_dFrozenCny) }
                        };
                        break;
                    case "getMarketDepth2":
                        oResult = new JObject { { "market_depth", new JObject { { "bid", Depth(true, (int)aParams[0]) }, { "ask", Depth(false, (int)aParams[0]) } } } };
                        break;
                    case "getTransactions": oResult = new JObject { { "transaction", new JArray(m_lstTransaction.Take(10)) } }; break;
                    default: throw new RpcException(-32019, "unknown method");
                }
            }
            catch (Exception err)
            {
                RpcException errRpc = err as RpcException ?? new RpcException(-32019, err.Message);
                return new JObject { { "error", new JObject { { "code", errRpc.m_iCode }, { "message", errRpc.Message } } }, { "id", 1 } }.ToString(Formatting.None);
            }
            // The stub always answers with id 1, whatever the request sent, unlike JSON-RPC, which
            // echoes the request's id.
            return new JObject { { "result", oResult }, { "id", 1 } }.ToString(Formatting.None);
        }

        JToken PlaceOrder(bool bMine, bool bBid, decimal dPrice, decimal dAmount)
        {
            if (0 >= dPrice)
            {
                throw new RpcException(-32018, "invalid price");
            }
            if (0 >= dAmount)
            {
                throw new RpcException(-32008, "invalid amount");
            }
            if (bMine && bBid && dPrice * dAmount > m_dCny)
            {
                throw new RpcException(-32003, "insufficient CNY balance");
            }
            if (bMine && !bBid && dAmount > m_dBtc)
            {
                throw new RpcException(-32004, "insufficient BTC balance");
            }
            Order oTaker = new Order { iId = m_lstOrder.Count + 1, bMine = bMine, bBid = bBid, dPrice = dPrice, dAmountOriginal = dAmount, dAmount = dAmount, lDate = Now() };
            m_lstOrder.Add(oTaker);
            Freeze(oTaker, dAmount);

            // 价格优先、时间优先，按挂单的价格成交
            var lstMaker = m_lstOrder.Where(o => "open" == o.strStatus && o.bBid != bBid && (bBid ? o.dPrice <= dPrice : o.dPrice >= dPrice))
                .OrderBy(o => bBid ? o.dPrice : -o.dPrice).ThenBy(o => o.iId).ToList();
            foreach (Order oMaker in lstMaker.TakeWhile(o => 0 < oTaker.dAmount))
            {
                decimal dFill = Math.Min(oTaker.dAmount, oMaker.dAmount);
                Fill(oTaker, dFill, oMaker.dPrice);
                Fill(oMaker, dFill, oMaker.dPrice);
                m_lstTrade.Add(new decimal[] { oMaker.dPrice, dFill });
            }
            return true;
        }

        JToken CancelOrder(int iId)
        {
            Order o = m_lstOrder.FirstOrDefault(m => m.bMine && m.iId == iId);
            if (null == o)
            {
                throw new RpcException(-32005, "order not found");
            }
            if ("open" != o.strStatus)
            {
                throw new RpcException(-32025, "order already cancelled");
            }
            Freeze(o, -o.dAmount);
            o.strStatus = "cancelled";
            return true;
        }

        // Moves the account's funds for dAmount of an order between available and frozen.
        void Freeze(Order o, decimal dAmount)
        {
            if (!o.bMine)
            {
                return;
            }
            if (o.bBid)
            {
                m_dCny -= dAmount * o.dPrice;
                m_dFrozenCny += dAmount * o.dPrice;
            }
            else
            {
                m_dBtc -= dAmount;
                m_dFrozenBtc += dAmount;
            }
        }

        void Fill(Order o, decimal dFill, decimal dPrice)
        {
            o.dAmount -= dFill;
            if (0 == o.dAmount)
            {
                o.strStatus = "closed";
            }
            if (!o.bMine)
            {
                return;
            }
            Freeze(o, -dFill);
            decimal dBtc = o.bBid ? dFill : -dFill;
            m_dBtc += dBtc;
            m_dCny -= dBtc * dPrice;
            AddTransaction(o.bBid ? "buybtc" : "sellbtc", dBtc, -dBtc * dPrice);
        }

        void Deposit(string strType, decimal dBtc, decimal dCny)
        {
            m_dBtc += dBtc;
            m_dCny += dCny;
            AddTransaction(strType, dBtc, dCny);
        }

        void AddTransaction(string strType, decimal dBtc, decimal dCny)
        {
            m_lstTransaction.Insert(0, new JObject { { "id", m_lstTransaction.Count + 1 }, { "type", strType }, { "btc_amount", dBtc }, { "cny_amount", dCny }, { "date", Now() } });
        }

        JArray Depth(bool bBid, int iLimit)
        {
            return new JArray(m_lstOrder.Where(o => "open" == o.strStatus && o.bBid == bBid).GroupBy(o => o.dPrice)
                .OrderBy(g => bBid ? -g.Key : g.Key).Take(iLimit)
                .Select(g => new JObject { { "price", g.Key }, { "amount", g.Sum(o => o.dAmount) } }));
        }

        JObject Ticker()
        {
            IEnumerable<decimal> lstPrice = m_lstTrade.Select(t => t[0]).DefaultIfEmpty();
            IEnumerable<Order> lstOpen = m_lstOrder.Where(o => "open" == o.strStatus);
            return new JObject { { "ticker", new JObject
            {
                { "last", lstPrice.Last() },
                { "high", lstPrice.Max() },
                { "low", lstPrice.Min() },
                { "vol", m_lstTrade.Sum(t => t[1]) },
                { "buy", lstOpen.Where(o => o.bBid).Select(o => o.dPrice).DefaultIfEmpty().Max() },
                { "sell", lstOpen.Where(o => !o.bBid).Select(o => o.dPrice).DefaultIfEmpty().Min() }
            } } };
        }

        static JObject ToJson(Order o)
        {
            return new JObject
            {
                { "id", o.iId }, { "type", o.bBid ? "bid" : "ask" }, { "price", o.dPrice }, { "amount_original", o.dAmountOriginal },
                { "amount", o.dAmount }, { "date", o.lDate }, { "status", o.strStatus }
            };
        }

        static JObject Amounts(decimal dBtc, decimal dCny)
        {
            return new JObject { { "btc", new JObject { { "amount", dBtc } } }, { "cny", new JObject { { "amount", dCny } } } };
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
