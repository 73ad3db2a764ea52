/*
 * Runs a trading window on top of BtcChinaApi. Each handler clears the status label, calls one API
 * method and shows the string it returns, and ShowMsg appends every message of one action. Grids
 * are filled by FillGrid from string tables whose first row holds the headers. LoadAll refreshes
 * ticker, depth, account, open orders and transactions, both at load and after an order or cancel
 * whose message ends with the expected success text.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace bcoin
{
    public partial class MainForm : Form
    {
        BtcChinaApi m_api = new BtcChinaApi();

        public MainForm()
        {
            InitializeComponent();
            // dgvDepth exists only once InitializeComponent has run, so its content type is set
            // here.
            dgvDepth.m_eType = DataGridView_Content_Type.DEPTH;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadAll();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            LoadMarket();
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            PlaceOrder(true);
        }

        private void btnSell_Click(object sender, EventArgs e)
        {
            PlaceOrder(false);
        }

        private void btnOpenOrder_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            LoadOrder(true);
        }

        private void btnAllOrder_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            LoadOrder(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";
            if (null == dgvOrder.CurrentRow)
            {
                ShowMsg("请选择要撤销的订单！");
                return;
            }
            // Column 0 of the order grid holds the order id, as in the tables GetOpenOrder
            // returns; a cancel message such as 订单号 5 取消成功！ ends with 取消成功！, so the view reloads.
            AfterOrder(m_api.CancelOrder(int.Parse(dgvOrder.CurrentRow.Cells[0].Value.ToString())), "取消成功！");
        }

        private void PlaceOrder(bool bBuy)
        {
            lblStatus.Text = "";
            double dPrice, dAmount;
            if (!double.TryParse(txtPrice.Text, out dPrice) || !double.TryParse(txtAmount.Text, out dAmount))
            {
                ShowMsg("请输入正确的价格和数量！");
                return;
            }
            AfterOrder(bBuy ? m_api.BuyOrder(dPrice, dAmount) : m_api.SellOrder(dPrice, dAmount), "订单完成！");
        }

        private void AfterOrder(string strMsg, string strOk)
        {
            ShowMsg(strMsg);
            // Success is recognised by the suffix alone, so a refusal message leaves the grids as
            // they are.
            if (strMsg.EndsWith(strOk))
            {
                LoadAll();
            }
        }

        private void LoadAll()
        {
            LoadMarket();
            // After an order, the order grid shows open orders again even if all orders were
            // displayed.
            LoadOrder(true);

            string[][] aaTransaction;
            ShowMsg(m_api.GetTransaction(out aaTransaction));
            FillGrid(dgvTransaction, aaTransaction);
        }

        /// <summary>
        /// Ticker, depth and account.
        /// </summary>
        private void LoadMarket()
        {
            ST_LatestPrice stPrice;
            ShowMsg(m_api.GetLatestPrice(out stPrice));
            lblTicker.Text = string.Format("最新价 {0}   买一 {1}   卖一 {2}   最高 {3}   最低 {4}   成交量 {5}",
                stPrice.dPrice, stPrice.dBuy, stPrice.dSell, stPrice.dHigh, stPrice.dLow, stPrice.dVol);

            string[][] aaDepth;
            ShowMsg(m_api.GetMarketDepth(out aaDepth));
            FillGrid(dgvDepth, aaDepth);
            // Takes the largest amount among bid column 0 and ask column 3, skipping the header
            // row and the nulls that pad the shorter side; for bids 2990×1 and 2980×2 and asks
            // 3010×0.5, 3020×1 and 3030×2 it gives 2.
            dgvDepth.m_dMaxAmount = null == aaDepth ? 0 : aaDepth.Skip(1).SelectMany(a => new string[] { a[0], a[3] })
                .Where(s => null != s).Max(s => double.Parse(s));

            ST_BTCC_ACCOUNT_INFO stAccount;
            ShowMsg(m_api.GetAccountInfo(out stAccount));
            lblAccount.Text = string.Format("用户 {0}   比特币 {1}（冻结 {2}）   人民币 {3}（冻结 {4}）",
                stAccount.strName, stAccount.dBalanceBtc, stAccount.dFrozenBtc, stAccount.dBalanceCny, stAccount.dFrozenCny);
        }

        private void LoadOrder(bool bOpen)
        {
            string[][] aaOrder;
            ShowMsg(bOpen ? m_api.GetOpenOrder(out aaOrder) : m_api.GetAllOrder(out aaOrder));
            FillGrid(dgvOrder, aaOrder);
        }

        /// <summary>
        /// Row 0 of aaData gives the column headers; null empties the grid.
        /// </summary>
        private static void FillGrid(DataGridView dgv, string[][] aaData)
        {
            // Rows are cleared before the null check, so a null table leaves an empty grid that
            // keeps its previous columns.
            dgv.Rows.Clear();
            if (null == aaData)
            {
                return;
            }
            dgv.ColumnCount = aaData[0].Length;
            for (int i = 0; i < aaData[0].Length; i++)
            {
                dgv.Columns[i].HeaderText = aaData[0][i];
            }
            foreach (string[] aRow in aaData.Skip(1))
            {
                // Each string of the row fills one cell in column order, and a null entry gives an
                // empty cell.
                dgv.Rows.Add(aRow);
            }
        }

        private void ShowMsg(string strMsg)
        {
            // Appends rather than replaces, so callers clear the label first and the messages of
            // one action stay side by side, three spaces apart.
            lblStatus.Text += strMsg + "   ";
        }
    }
}
