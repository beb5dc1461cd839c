/*
 * The test checks the print button on frmDepositOrderSchedule. Printing is refused with no
 * purchaser and again with no start date. With both given, the test reads the texts of every page
 * of the report shown in viewer1 and closes the report from the dialog handler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataDynamics.ActiveReports.Document;
using Xunit;
using static Tests.ScheduleTests;

namespace Tests
{
    public class PrintTests
    {
        [Fact]
        public void PrintShowsThePurchasersScheduleReport_WithoutPurchaserOrStartDateIsRefused()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                Ui.Get<Button>(form, "btnPrint").PerformClick();
                Ui.Get<TRE.Extensions.ExtComboBox>(form, "cboPurchaserCD").SelectedIndex = 0;
                // The first click has no purchaser and the second has no start date, which gives
                // the two refusals in order.
                Ui.Get<Button>(form, "btnPrint").PerformClick();
                Assert.Equal(new[] { "データがないです", "変更日を入力してください。" }, Ui.Messages);

                TextBox start = Ui.Get<TextBox>(form, "txtStartDate");
                start.Text = DateTime.Today.AddDays(3).ToString("yyyy/MM/dd");
                Ui.Raise(start, "OnLeave");
                Document document = null;
                Ui.OnDialog(report =>
                {
                    document = Ui.Get<DataDynamics.ActiveReports.Viewer.Viewer>(report, "viewer1").Document;
                    report.Close();
                });
                Ui.Get<Button>(form, "btnPrint").PerformClick();
                string[] texts = document.Pages.SelectMany(p => p.Items).Select(i => i.Text).ToArray();
                Assert.Contains("仕入先：1001　北海食品", texts);
                Assert.Contains("EOS区分：EOS", texts);
                Assert.Contains("変更期間：" + start.Text + " ～ ", texts);
                // The region names must appear in this order across all pages: 全店 twice, then 北海道
                // twice.
                Assert.Equal(new[] { "全店", "全店", "北海道", "北海道" }, texts.Where(t => t == "全店" || t == "北海道"));
                // After printing, the start date box is disabled.
                Assert.False(Ui.Get<TextBox>(form, "txtStartDate").Enabled);
            });
        }
    }
}
