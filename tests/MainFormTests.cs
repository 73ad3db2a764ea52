/*
 * Starts the API stub and shows the main form. It checks that loading fills the depth grid with
 * three rows scaled to a max amount of 2. It then checks that buying with an amount but no price
 * shows the status prompt and leaves no open order on the stub.
 */
using System.Windows.Forms;
using Xunit;

namespace bcoin
{
    public class MainFormTests
    {
        [Fact]
        public void LoadScalesDepthAndEmptyPriceSendsNoOrder()
        {
            BtcChinaApiTests.StartStub();
            using (MainForm form = new MainForm())
            {
                form.Show();
                DepthDataGridView dgvDepth = (DepthDataGridView)form.Controls.Find("dgvDepth", true)[0];
                Assert.Equal(3, dgvDepth.Rows.Count);
                Assert.Equal(2, dgvDepth.m_dMaxAmount);

                // The price box stays empty, so the buy is rejected.
                form.Controls.Find("txtAmount", true)[0].Text = "1";
                ((Button)form.Controls.Find("btnBuy", true)[0]).PerformClick();
                Assert.Equal("请输入正确的价格和数量！   ", ((StatusStrip)form.Controls.Find("statusStrip", true)[0]).Items[0].Text);
                string[][] aaOrder;
                Assert.Equal("没有未完成的订单！", new BtcChinaApi().GetOpenOrder(out aaOrder));
            }
        }
    }
}
