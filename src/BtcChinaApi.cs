/*
 * Wraps an exchange's JSON-RPC trading API and its public ticker, and returns each result as a
 * status string plus optional out data. Each trading method builds a raw params string and passes
 * it to NewRequst. NewRequst signs the call with HMAC-SHA1 and POSTs it with Basic auth and a
 * tonce header, using the static keys, which must be set first. Callers parse the reply and check
 * its "error" object before anything else: code 1 means a local transport failure, and other codes
 * are mapped by GetMsgByErrorCode. When there is no error object, that lookup throws and the catch
 * branch reads "result" instead. Tables come back with a header row at index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Security;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Specialized;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using System.Globalization;

namespace bcoin
{
    /// <summary>
    /// Ticker snapshot filled by GetLatestPrice from the ticker keys last, buy, sell, high, low and
    /// vol.
    /// </summary>
    struct ST_LatestPrice
    {
        double buy;
        double sell;
        double price;
        double high;
        double low;
        double vol;
        public double dBuy { get { return buy; } set { buy = value; } }
        public double dSell { get { return sell; } set { sell = value; } }
        public double dPrice { get { return price; } set { price = value; } }
        public double dHigh { get { return high; } set { high = value; } }
        public double dLow { get { return low; } set { low = value; } }
        public double dVol { get { return vol; } set { vol = value; } }
    }
    /// <summary>
    /// Account snapshot filled by GetAccountInfo; a JSON null amount is stored as 0 rather than
    /// failing the read.
    /// </summary>
    struct ST_BTCC_ACCOUNT_INFO
    {
        string name;
        double balanceBtc;
        double balanceCny;
        double frozenBtc;
        double frozenCny;
        public string strName { get { return name; } set { name = value; } }
        public double dBalanceBtc { get { return balanceBtc; } set { balanceBtc = value; } }
        public double dBalanceCny { get { return balanceCny; } set { balanceCny = value; } }
        public double dFrozenBtc { get { return frozenBtc; } set { frozenBtc = value; } }
        public double dFrozenCny { get { return frozenCny; } set { frozenCny = value; } }
    }
    class BtcChinaApi
    {
        /// <summary>
        /// Static, so every instance shares one key pair; both are empty until the caller assigns
        /// them, and NewRequst reads them on each call.
        /// </summary>
        public static string m_strAccessKey = "";
        public static string m_strSecretKey = "";
        public static string m_strTradeUrl = "https://api.btcchina.com/api_trade_v1.php";
        public static string m_strTickerUrl = "https://data.btcchina.com/data/ticker";

        /// <summary>
        /// Sends price and amount as "price,amount" in invariant culture, so the decimal mark is
        /// always '.', e.g. 3000.5 and 0.01 give "3000.5,0.01" and the body carries [3000.5,0.01].
        /// </summary>
        public string BuyOrder(double dPrice, double dAmount)
        {
            String PARAMS = dPrice.ToString(CultureInfo.InvariantCulture) + "," + dAmount.ToString(CultureInfo.InvariantCulture);

            string ret = NewRequst("buyOrder", PARAMS);
            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                // If the reply is not a JSON object, d is null; both lookups below then throw, and
                // the outer catch returns the exception text.
                Dictionary<string, object> d = jss.DeserializeObject(ret) as Dictionary<string, object>;
                try
                {
                    // 验证错误返回
                    int iErrorRet = (int)((d["error"] as Dictionary<string, object>)["code"]);
                    // Code 1 is the error JSON that SendPostByWebRequest builds from a
                    // WebException, so its message is returned as it stands instead of being
                    // looked up.
                    if (1 == iErrorRet)
                    {
                        return (string)((d["error"] as Dictionary<string, object>)["message"]);
                    }
                    else
                    {
                        return GetMsgByErrorCode(iErrorRet);
                    }
                }
                catch
                { 
                    // 验证正常返回
                    if ((bool)d["result"] == true)
                    {
                        return "订单完成！";
                    }
                    else
                    {
                        return "订单失败！";
                    }
                }
            }
            catch (Exception err)
            {
                    return err.Message;
            }
        }
        /// <summary>
        /// Same protocol and reply handling as BuyOrder, with the sellOrder method.
        /// </summary>
        public string SellOrder(double dPrice, double dAmount)
        {
            String PARAMS = dPrice.ToString(CultureInfo.InvariantCulture) + "," + dAmount.ToString(CultureInfo.InvariantCulture);

            string ret = NewRequst("sellOrder", PARAMS);
            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                Dictionary<string, object> d = jss.DeserializeObject(ret) as Dictionary<string, object>;
                try
                {
                    // 验证错误返回
                    int iErrorRet = (int)((d["error"] as Dictionary<string, object>)["code"]);
                    if (1 == iErrorRet)
                    {
                        return (string)((d["error"] as Dictionary<string, object>)["message"]);
                    }
                    else
                    {
                        return GetMsgByErrorCode(iErrorRet);
                    }
                }
                catch
                { 
                    // 验证正常返回
                    if ((bool)d["result"] == true)
                    {
                        return "订单完成！";
                    }
                    else
                    {
                        return "订单失败！";
                    }
                }
            }
            catch (Exception err)
            {
                    return err.Message;
            }
        }
        /// <summary>
        /// Sends the order id as a bare number; the success text echoes that id back.
        /// </summary>
        public string CancelOrder(int orderId)
        {
            string PARAMS = orderId.ToString();

            string ret = NewRequst("cancelOrder", PARAMS);

            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                Dictionary<string, object> d = jss.DeserializeObject(ret) as Dictionary<string, object>;
                try
                {
                    // 验证错误返回
                    int iErrorRet = (int)((d["error"] as Dictionary<string, object>)["code"]);
                    if (1 == iErrorRet)
                    {
                        return (string)((d["error"] as Dictionary<string, object>)["message"]);
                    }
                    else
                    {
                        return GetMsgByErrorCode(iErrorRet);
                    }
                }
                catch
                { 
                    // 验证正常返回
                    if ((bool)d["result"] == true)
                    {
                        return "订单号 " + orderId.ToString() + " 取消成功！";
                    }
                    else
                    {
                        return "订单取消失败！";
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message;
            }
        }
        /// <summary>
        /// Open orders send empty params, which puts "params": [] in the body and "params=" in the
        /// signed string; all orders send the JSON string "false" as the single parameter.
        /// </summary>
        public string GetOrder(bool isOpenOrder, out string[][] aaOrder)
        {
            aaOrder = null;

            String PARAMS = "";

            if (false == isOpenOrder)
            {
                PARAMS = "\"false\"";
            }

            string ret = NewRequst("getOrders", PARAMS);
            JObject o = null;
            try
            {
                o = (JObject)JsonConvert.DeserializeObject(ret);
            }
            catch (Exception err)
            {
                return err.Message;
            }
            try
            {
                // With Json.NET a missing "error" gives null, so the code read throws
                // NullReferenceException and control moves to the catch branch below.
                JObject oError = (JObject)o["error"];
                int iCode = (int)oError["code"];
                if (1 == iCode)
                {
                    return (string)oError["message"];
                }
                else
                {
                    return GetMsgByErrorCode(iCode);
                }
            }
            catch
            {
                try
                {
                    JObject oResult = (JObject)o["result"];
                    JArray o_order = (JArray)oResult["order"];
                    // An empty list returns early and leaves aaOrder null, so callers must check
                    // for null before they draw a table.
                    if (0 == o_order.Count)
                    {
                        return "没有未完成的订单！";
                    }
                    // One extra row for the header, e.g. 3 orders give 4 rows, with order i at row
                    // i+1.
                    aaOrder = new string[o_order.Count + 1][];
                    aaOrder[0] = new string[] { "订单号", "买卖标志", "委托价格", "委托数量", "尚未成交", "委托时间", "状态"};
                    for (int i = 0; i < o_order.Count; i++)
                    {
                        JObject o_one = (JObject)o_order[i];
                        // Any type other than "bid" is labelled as a sell.
                        String bs = o_one["type"].ToString() == "bid" ? "买入" : "卖出";
                        aaOrder[i + 1] = new string[] {
                            o_one["id"].ToString(),
                            bs,
                            ((double)o_one["price"]).ToString(),
                            ((double)o_one["amount_original"]).ToString(),
                            ((double)o_one["amount"]).ToString(),
                            GetDateStr(o_one["date"].ToString()),
                            o_one["status"].ToString()
                        };
                    }
                    return "未成交订单获取成功";
                }
                catch
                {
                    return "程序错误！";
                }
            }
        }
        public string GetOpenOrder(out string[][] aaOrder)
        {
            return GetOrder(true, out aaOrder);
        }
        /// <summary>
        /// Delegates to GetOrder with isOpenOrder false.
        /// </summary>
        public string GetAllOrder(out string[][] aaOrder, int iOrderAmount = 10)
        {
            return GetOrder(false, out aaOrder);
        }
        /// <summary>
        /// Reads profile.username, balance.btc/cny.amount and frozen.btc/cny.amount from the
        /// result; "OK" means every field was set.
        /// </summary>
        public string GetAccountInfo(out ST_BTCC_ACCOUNT_INFO stBtccAccountInfo)
        {
            stBtccAccountInfo = new ST_BTCC_ACCOUNT_INFO();

            String PARAMS = "";

            string ret = NewRequst("getAccountInfo", PARAMS);
            JObject o = null;
            try
            {
                o = (JObject)JsonConvert.DeserializeObject(ret);
            }
            catch (Exception err)
            {
                return err.Message;
            }
            try
            {
                JObject oError = (JObject)o["error"];
                int iCode = (int)oError["code"];
                if (1 == iCode)
                {
                    return (string)oError["message"];
                }
                else
                {
                    return GetMsgByErrorCode(iCode);
                }
            }
            catch
            {
                try
                {
                    JObject oResult = (JObject)o["result"];
                    
                    JObject oProfile = (JObject)oResult["profile"];
                    stBtccAccountInfo.strName = oProfile["username"].ToString();

                    JObject oBalance = (JObject)oResult["balance"];

                    JObject oBtc = (JObject)oBalance["btc"];
                    // A JSON null amount arrives as a JValue whose Value is null; the ternary
                    // checks for it because the double cast would throw, and turns it into 0.
                    stBtccAccountInfo.dBalanceBtc = ((JValue)oBtc["amount"]).Value == null ? 0 : ((double)oBtc["amount"]);

                    JObject oCny = (JObject)oBalance["cny"];
                    stBtccAccountInfo.dBalanceCny = ((JValue)oCny["amount"]).Value == null ? 0 : ((double)oCny["amount"]);

                    JObject oFrozen = (JObject)oResult["frozen"];

                    oBtc = (JObject)oFrozen["btc"];
                    stBtccAccountInfo.dFrozenBtc = ((JValue)oBtc["amount"]).Value == null ? 0 : ((double)oBtc["amount"]);

                    oCny = (JObject)oFrozen["cny"];
                    stBtccAccountInfo.dFrozenCny = ((JValue)oCny["amount"]).Value == null ? 0 : ((double)oCny["amount"]);

                    return "OK";
                }
                catch
                {
                    return "程序错误！";
                }
            }
        }
        /// <summary>
        /// iAmount is sent as the single parameter, e.g. the default 200 sends [200].
        /// </summary>
        public string GetMarketDepth(out string[][] aaDepth, int iAmount = 200)
        {
            aaDepth = null;

            String PARAMS = iAmount.ToString();

            string ret = NewRequst("getMarketDepth2", PARAMS);
            JObject o = null;
            try
            {
                o = (JObject)JsonConvert.DeserializeObject(ret);
            }
            catch (Exception err)
            {
                return err.Message;
            }
            try
            {
                JObject oError = (JObject)o["error"];
                int iCode = (int)oError["code"];
                if (1 == iCode)
                {
                    return (string)oError["message"];
                }
                else
                {
                    return GetMsgByErrorCode(iCode);
                }
            }
            catch
            {
                try
                {
                    JObject oResult = (JObject)o["result"];
                    JObject oDepth = (JObject)oResult["market_depth"];

                    JArray o_asks = (JArray)oDepth["ask"];
                    JArray o_bids = (JArray)oDepth["bid"];
                    // The check is on asks only, so a reply with no asks returns here even when
                    // bids exist, and aaDepth stays null.
                    if (0 == o_asks.Count)
                    {
                        return "服务器返回数量为 0！";
                    }
                    // Rows follow the longer side; the shorter side's cells stay null.
                    int iRows = Math.Max(o_asks.Count, o_bids.Count);
                    aaDepth = new string[iRows + 1][];
                    aaDepth[0] = new string[] { "买单数量", "买入价格", "卖出价格", "卖单数量" };
                    for (int i = 0; i < iRows; i++)
                    {
                        JObject o_one_ask = (JObject)o_asks.ElementAtOrDefault(i);
                        JObject o_one_bid = (JObject)o_bids.ElementAtOrDefault(i);

                        // Columns are bid amount, bid price, ask price, ask amount, so the amounts
                        // sit in columns 0 and 3, which are the columns DepthDataGridView draws
                        // bars in; ?. turns a missing side into a null cell.
                        aaDepth[i + 1] = new string[] {
                            o_one_bid?["amount"].ToString(),  // 买入数量
                            o_one_bid?["price"].ToString(),   // 买入价格
                            o_one_ask?["price"].ToString(),   // 卖出价格
                            o_one_ask?["amount"].ToString()   // 卖出数量
                        };
                    }
                    return "btcChina市场深度获取成功";
                }
                catch
                {
                    return "程序错误！";
                }
            }
        }
        /// <summary>
        /// Sends empty params; every transaction the server returns becomes a row.
        /// </summary>
        public string GetTransaction(out string[][] aaTransaction, int iAmount = 10)
        {
            aaTransaction = null;

            String PARAMS = "";

            string ret = NewRequst("getTransactions", PARAMS);
            JObject o = null;
            try
            {
                o = (JObject)JsonConvert.DeserializeObject(ret);
            }
            catch (Exception err)
            {
                return err.Message;
            }
            try
            {
                JObject oError = (JObject)o["error"];
                int iCode = (int)oError["code"];
                if (1 == iCode)
                {
                    return (string)oError["message"];
                }
                else
                {
                    return GetMsgByErrorCode(iCode);
                }
            }
            catch
            {
                try
                {
                    JObject oResult = (JObject)o["result"];
                    JArray o_trans = (JArray)oResult["transaction"];
                    if (0 == o_trans.Count)
                    {
                        return "没有交易记录！";
                    }
                    aaTransaction = new string[o_trans.Count + 1][];
                    aaTransaction[0] = new string[] { "交易ID", "交易类型", "比特币", "人民币", "均价", "交易时间"};
                    for (int i = 0; i < o_trans.Count; i++)
                    {
                        JObject o_one_trans = (JObject)o_trans[i];
                        // Average price is cny_amount / btc_amount negated, e.g. btc 0.5 and cny
                        // -1500 give 3000; a zero BTC amount yields 0, so the division is skipped.
                        Double ave_price = (double)o_one_trans["btc_amount"] == 0 ? 0 : (double)o_one_trans["cny_amount"] / (double)o_one_trans["btc_amount"] * -1;  // 计算均价
                        String type = "";
                        switch (o_one_trans["type"].ToString())
                        {
                            case "buybtc": type = "买入比特币"; break;
                            case "sellbtc": type = "卖出比特币"; break;
                            case "fundbtc": type = "比特币充值"; break;
                            case "withdrawbtc": type = "比特币提现"; break;
                            case "fundmoney": type = "人民币充值"; break;
                            case "withdrawmoney": type = "人民币提现"; break;
                            // Unknown transaction types are shown as their raw type string.
                            default: type = o_one_trans["type"].ToString(); break;
                        }

                        aaTransaction[i + 1] = new string[] {
                            o_one_trans["id"].ToString(),
                            type,
                            ((double)o_one_trans["btc_amount"]).ToString(),
                            ((double)o_one_trans["cny_amount"]).ToString("f2"),
                            ave_price.ToString("f2"),
                            GetDateStr(o_one_trans["date"].ToString())
                        };
                    }
                    return "最近10条交易记录获取成功";
                }
                catch
                {
                    return "程序错误！";
                }
            }
        }
        /// <summary>
        /// Uses an unauthenticated GET on the ticker URL. Any "error" object returns its message
        /// without code mapping, so a WebException reaches the caller as its text. Success returns
        /// "ok".
        /// </summary>
        public string GetLatestPrice(out ST_LatestPrice stLatestPrice)
        {
            stLatestPrice = new ST_LatestPrice();

            string ret = SendGetByWebRequest(m_strTickerUrl);
            JObject o = null;

            try
            {
                o = (JObject)JsonConvert.DeserializeObject(ret);
            }
            catch (Exception err)
            {
                return err.Message;
            }
            try
            {
                JObject oError = (JObject)o["error"];
                return (string)oError["message"];
            }
            catch 
            {
                try
                {
                    JObject oTicker = (JObject)o["ticker"];
                    stLatestPrice.dPrice = ((double)oTicker["last"]);
                    stLatestPrice.dBuy = ((double)oTicker["buy"]);
                    stLatestPrice.dSell = ((double)oTicker["sell"]);
                    stLatestPrice.dLow = ((double)oTicker["low"]);
                    stLatestPrice.dHigh = ((double)oTicker["high"]);
                    stLatestPrice.dVol = ((double)oTicker["vol"]);
                    return "ok";
                }
                catch 
                {
                    return "获取btcchina最新行情失败！";
                }
            }
        }
        /// <summary>
        /// The tonce is microseconds since the Unix epoch, e.g. 1000.5 ms becomes 1000500. The same
        /// value is signed and sent in the Json-Rpc-Tonce header.
        /// </summary>
        public string NewRequst(string strMethod, string strParams = "")
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long ticks = Convert.ToInt64((ts.TotalMilliseconds * 1000));
            string nonce = Convert.ToString(ticks);

            // The signed text is key=value pairs in exactly this insertion order, with values left
            // unencoded; strParams is signed as the same text that goes into the body.
            NameValueCollection paramsList = new NameValueCollection
            {
                {"tonce", nonce},
                {"accesskey", m_strAccessKey},
                {"requestmethod", "post"},
                {"id", "1"},
                {"method", strMethod},
                {"params", strParams}
            };

            string hash = GetHMACSHA1Hash(m_strSecretKey, BuildQueryString(paramsList));
            // The Basic credential is "accesskey:hexhash" in Base64, so the HMAC takes the place
            // of a password.
            string userPass = m_strAccessKey + ":" + hash;
            string base64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(userPass));
            // strParams is spliced in raw as the array contents, so callers must pass valid JSON
            // elements, e.g. numbers or a quoted string.
            string postData = "{\"method\": \"" + strMethod + "\", \"params\": [" + strParams
                + "], \"id\": 1}";

            return SendPostByWebRequest(m_strTradeUrl, base64, nonce, postData);
        }

        /// <summary>
        /// The body is sent as ASCII. Only a WebException is converted, into JSON with error code 1
        /// that the callers' error branch returns word for word; its response is closed first so
        /// the connection is released.
        /// </summary>
        public static string SendPostByWebRequest(string url, string base64, string tonce, string postData)
        {
            WebRequest request = WebRequest.Create(url);

            if (request == null)
            {
                return "Failed to create web request for url: " + url;
            }

            byte[] sentData = Encoding.ASCII.GetBytes(postData);
            request.Method = "POST";
            request.ContentType = "application/json-rpc";
            request.ContentLength = sentData.Length;
            request.Headers["Authorization"] = "Basic " + base64;
            request.Headers["Json-Rpc-Tonce"] = tonce;

            try
            {
                using (Stream sendStream = request.GetRequestStream())
                {
                    sendStream.Write(sentData, 0, sentData.Length);
                    sendStream.Close();
                }

                using (WebResponse response = request.GetResponse())
                {
                    using (Stream receiveStream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(receiveStream))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                ex.Response?.Close();
                // WebException 已被人为设置providerError错误码(code：1)
                return "{\"error\":{\"code\":1,\"message\":\"" + ex.Message + "\",\"id\": 1}}";
            }
        }

        /// <summary>
        /// Joins the pairs with '&amp;' in collection order without URL-encoding, e.g.
        /// ...&amp;method=getOrders&amp;params= when params are empty.
        /// </summary>
        private static string BuildQueryString(NameValueCollection parameters)
        {
            List<string> nvs = new List<string>();

            foreach (string key in parameters)
            {
                nvs.Add(key + "=" + parameters[key]);
            }

            return String.Join("&", nvs.ToArray<string>());
        }

        /// <summary>
        /// Key and input are ASCII-encoded; the 20-byte HMAC-SHA1 becomes 40 lowercase hex
        /// characters.
        /// </summary>
        private static string GetHMACSHA1Hash(string secret_key, string input)
        {
            var hmacsha1 = new HMACSHA1(Encoding.ASCII.GetBytes(secret_key));

            var buffer = new MemoryStream(Encoding.ASCII.GetBytes(input));

            var hash = hmacsha1.ComputeHash(buffer);

            var sb = new StringBuilder();

            foreach (var b in hash)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// A WebClient variant of SendPostByWebRequest with the same three headers; it encodes the
        /// body with Encoding.Default, and on WebException it returns the bare message instead of
        /// the code-1 JSON.
        /// </summary>
        private static string SendPostByWebClient(string url, string base64, string tonce, string postData)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-type"] = "application/json-rpc";
                client.Headers["Authorization"] = "Basic " + base64;
                client.Headers["Json-Rpc-Tonce"] = tonce;
                try
                {
                    byte[] responseData = client.UploadData(url, "POST", Encoding.Default.GetBytes(postData));
                    return "\nResponse: {0}" + Encoding.UTF8.GetString(responseData);
                }
                catch (WebException ex)
                {
                    return ex.Message;
                }
            }
        }
        /// <summary>
        /// A GET counterpart of SendPostByWebRequest, with the same code-1 error wrapping and no
        /// auth headers.
        /// </summary>
        private string SendGetByWebRequest(string url) 
        {
            WebRequest request = WebRequest.Create(url);

            if (request == null)
            {
                return "Failed to create web request for url: " + url;
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream receiveStream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(receiveStream))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                ex.Response?.Close();
                // WebException 已被人为设置providerError错误码(code：1)
                return "{\"error\":{\"code\":1,\"message\":\"" + ex.Message + "\",\"id\": 1}}";
            }
        }

        /// <summary>
        /// Turns Unix seconds into local time, e.g. "60" is 1970-01-01 00:01:00 UTC before the
        /// local shift, and prints it as "yy-MM-dd HH:mm:ss"; a non-integer string throws
        /// FormatException.
        /// </summary>
        private string GetDateStr(string strTime)
        {
            long iTicks = Convert.ToInt64(strTime) * TimeSpan.TicksPerSecond;
            //获取基准时间
            DateTime dBase = new DateTime(1970, 1, 1, 0, 0, 0);
            long iBtime = dBase.Ticks;
            //获取基础时间加上日期
            long iTime = iBtime + iTicks;

            //获取日期
            DateTime dDateTime = new DateTime(iTime);
            // The DateTime built from raw ticks has Unspecified kind, which ToLocalTime treats as
            // UTC, so the result is shifted into the machine's time zone.
            dDateTime = dDateTime.ToLocalTime();
            string strDateTime = dDateTime.ToString("yy-MM-dd HH:mm:ss");

            return strDateTime;
        }

        /// <summary>
        /// Code 1 never reaches here because callers handle it first; any code not listed, positive
        /// or negative, gets the generic unrecognised-code text.
        /// </summary>
        private string GetMsgByErrorCode(int iCode)
        {
            /*
            -32000 内部错误
            -32003 人民币账户余额不足
            -32004 比特币账户余额不足
            -32005 挂单没有找到
            -32006 无效的用户
            -32007 无效的货币
            -32008 无效的金额
            -32009 无效的钱包地址
            -32010 没有找到提现记录
            -32011 没有找到充值记录
            -32017 无效的类型
            -32018 无效的价格
            -32019 无效的参数
            -32025 订单已经取消
            */
            switch (iCode)
            {
                case -32000: return "内部错误";
                case -32003: return "人民币账户余额不足";
                case -32004: return "比特币账户余额不足";
                case -32005: return "挂单没有找到";
                case -32006: return "无效的用户";
                case -32007: return "无效的货币";
                case -32008: return "无效的金额";
                case -32009: return "无效的钱包地址";
                case -32010: return "没有找到提现记录";
                case -32011: return "没有找到充值记录";
                case -32017: return "无效的类型";
                case -32018: return "无效的价格";
                case -32019: return "无效的参数";
                case -32025: return "订单已经取消";
            }
            return "btcchina返回错误，错误码不能识别";
        }
    }
}
