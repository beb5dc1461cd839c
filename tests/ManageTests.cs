/*
 * The tests run frmDepositOrderSchedule through its register, delete, reservation-list, stop and
 * close buttons, each inside Ui.Run. They then check three things: the messages the form showed
 * (Ui.Messages), rows read back from the database with Ui.Sql, and today's log file. Where a
 * button raises a confirmation, the answers are passed to Ui.Answers before the click. Several
 * tests call Ui.Messages.Clear between steps, so each assertion sees only the messages of its own
 * step. OpenWith, Tick, ClickList, Rows and List come from ScheduleTests through the using static
 * directive.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using TRE.Extensions;
using TRIAL.WELLATRA.OrderPurchase;
using Xunit;
using static Tests.ScheduleTests;

namespace Tests
{
    /// <summary>Register, delete, the reservation list, stop and close.</summary>
    public class ManageTests
    {
        static string Log()
        {
            // The log file is named after today's date in yyyyMMdd form with a .log extension,
            // inside a Log folder under Ui.Root.
            return File.ReadAllText(Path.Combine(Ui.Root, "Log", DateTime.Now.ToString("yyyyMMdd") + ".log"));
        }

        static void EnterStart(frmDepositOrderSchedule form, DateTime day)
        {
            TextBox start = Ui.Get<TextBox>(form, "txtStartDate");
            // Setting Text alone is not enough. The test also raises OnLeave so that the form
            // handles the date as it does when the box loses focus.
            start.Text = day.ToString("yyyy/MM/dd");
            Ui.Raise(start, "OnLeave");
        }

        [Fact]
        public void RegisterSavesPeriodAndScheduleWithoutEmptyRoundsAndGroups()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                // The GetLetter rows asserted below hold two rounds, TimesID 1 and 2, sent at
                // 09:00 and 15:00.
                Ui.Get<ComboBox>(form, "cboNumberOfTimes").SelectedIndex = 2;
                Ui.Get<ListBox>(form, "txtLoginType").SelectedIndex = 1;
                // The region is switched to index 2 and then back to index 1. The saved level-1
                // rows below name both 北海道 and 関東.
                Ui.Get<ExtComboBox>(form, "cboRegionCD").SelectedIndex = 2;
                Ui.Get<ExtComboBox>(form, "cboRegionCD").SelectedIndex = 1;
                Tick(form, 0, 3);
                // After the ticks, OnLeave is raised on the delivery grid. Every test that ticks
                // does this before the schedule is saved or checked.
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                EnterStart(form, DateTime.Today.AddDays(7));
                // Yes is queued before the click. It answers the confirmation, which is the first
                // of the two expected messages.
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                Assert.Equal(new[] { "登録します、よろしいですか？", "登録しました" }, Ui.Messages);
                // No end date was entered, so EndDate reads back as NULL. Ui.Sql gives the columns
                // separated by a tab.
                Assert.Equal(DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "\tNULL", Ui.Sql("SELECT StartDate, EndDate FROM DepositOrderBook_Date WHERE PurchaserCD = 1001"));
                // Rows are separated by a newline. The save must keep level 0 (全店) and level 1
                // (北海道, 関東) for both rounds and nothing else, which is the test's rule about empty
                // rounds and groups.
                Assert.Equal("0\t全店\t1\n0\t全店\t2\n1\t北海道\t1\n1\t北海道\t2\n1\t関東\t1\n1\t関東\t2", Ui.Sql(
                    "SELECT DISTINCT Schedulelevel, NohinText, TimesID FROM DepositOrderBook_Schedule WHERE PurchaserCD = 1001 ORDER BY 1, 2, 3"));
                Assert.Equal("1", Ui.Sql("SELECT Delivery_3 FROM DepositOrderBook_Schedule WHERE PurchaserCD = 1001 AND RegionCD = 2 AND TimesID = 1 AND OrderWeekday = 1"));
                Assert.Equal("1\t09:00\n2\t15:00", Ui.Sql("SELECT TimesID, GetLetterTime FROM DepositOrderBook_GetLetter WHERE PurchaserCD = 1001"));
                Assert.Contains("ベンダーCD：1001  ベンダー名：北海食品  変更期間：" + DateTime.Today.AddDays(7).ToString("yyyy/MM/dd") + "～  登録されました。", Log());
                // After a successful registration, the purchaser combo reads empty.
                Assert.Equal("", Ui.Get<ExtComboBox>(form, "cboPurchaserCD").Text);
            });
        }

        [Fact]
        public void RegisterRefusesNoStartDateAndUnchangedSchedule_UpdatesAChangedPeriod()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                // This first click has no start date entered yet, so it gives the first refusal.
                // The second click has a date but an untouched schedule, so it gives the second.
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                EnterStart(form, DateTime.Today.AddDays(7));
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                Assert.Equal(new[] { "変更日を入力してください。", "スケジュール内容は変更してないので、登録できません。" }, Ui.Messages);

                Ui.Messages.Clear();
                // For purchaser 1002, both a start and an end date are entered. The confirmation
                // then differs in wording from the first registration test, and both dates are
                // saved.
                Ui.Get<ExtComboBox>(form, "cboPurchaserCD").Text = "1002";
                EnterStart(form, DateTime.Today.AddDays(10));
                TextBox end = Ui.Get<TextBox>(form, "txtEndDate");
                end.Text = DateTime.Today.AddDays(20).ToString("yyyy/MM/dd");
                Ui.Raise(end, "OnLeave");
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                Assert.Equal(new[] { "予約を登録しますが、よろしいですか？", "登録しました" }, Ui.Messages);
                Assert.Equal(DateTime.Today.AddDays(10).ToString("yyyy-MM-dd") + "\t" + DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"),
                    Ui.Sql("SELECT StartDate, EndDate FROM DepositOrderBook_Date WHERE PurchaserCD = 1002"));
            });
        }

        [Fact]
        public void ReservationInUseNeedsAChangedPeriod_AChangedOneReplacesIt()
        {
            Ui.Run(() =>
            {
                // CURDATE() - INTERVAL 1 DAY moves 1002's start date to yesterday, so its
                // reservation has already begun. A register click without a new date is then
                // refused with the single message asserted next.
                Ui.Sql("UPDATE DepositOrderBook_Date SET StartDate = CURDATE() - INTERVAL 1 DAY WHERE PurchaserCD = 1002");
                var form = OpenWith(1);
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                Assert.Equal(new[] { "変更日を修正しませんでした。" }, Ui.Messages);

                Ui.Messages.Clear();
                EnterStart(form, DateTime.Today.AddDays(5));
                // With a new start date five days ahead and a ticked cell, registering asks
                // whether to cancel the existing reservation. The new date then replaces the old
                // one.
                Tick(form, 0, 5);
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnRegist").PerformClick();
                Assert.Equal(new[] { "すでに別の予約がありますが、その予約を取り消して新規登録しますが、よろしいですか？", "登録しました" }, Ui.Messages);
                Assert.Equal(DateTime.Today.AddDays(5).ToString("yyyy-MM-dd"), Ui.Sql("SELECT StartDate FROM DepositOrderBook_Date WHERE PurchaserCD = 1002"));
                // GROUP_CONCAT orders the weekdays, so the rows with Delivery_5 set must be
                // exactly weekdays 1 and 3.
                Assert.Equal("1,3", Ui.Sql("SELECT GROUP_CONCAT(OrderWeekday ORDER BY 1) FROM DepositOrderBook_Schedule WHERE PurchaserCD = 1002 AND Delivery_5 = 1"));
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedGroup_AllStoresRowOnlyAsks_NoPurchaserIsRefused()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                // No purchaser is chosen yet, so the delete is refused before any confirmation.
                Ui.Get<Button>(form, "btnDelete").PerformClick();
                Assert.Equal(new[] { "仕入先を選択してください" }, Ui.Messages);

                Ui.Messages.Clear();
                Ui.Get<ExtComboBox>(form, "cboPurchaserCD").SelectedIndex = 0;
                // The first delete targets list row 0. After txtLoginType switches to index 1, the
                // second targets list row 3. Each delete needs its own Yes.
                ClickList(form, 0);
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnDelete").PerformClick();
                Ui.Get<ListBox>(form, "txtLoginType").SelectedIndex = 1;
                ClickList(form, 3);
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnDelete").PerformClick();
                Assert.Equal(new[] { "発注スケジュールを削除します。よろしいですか？", "発注スケジュールを削除しました。",
                    "発注スケジュールを削除します。よろしいですか？", "発注スケジュールを削除しました。" }, Ui.Messages);
                // Only the 全店 rows stay in columns 2 and 3 of fpsShow, and the work table keeps no
                // level-1 rows.
                Assert.Equal(new[] { "全店|1", "全店|2" }, Rows(form, "fpsShow", 2, 3));
                Assert.Equal("0", Ui.Sql("SELECT COUNT(*) FROM wrkOrderBook_Schedule WHERE Schedulelevel = 1"));
            });
        }

        [Fact]
        public void ReservationListBringsTheChosenVendorBack()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                string[] shown = null;
                // The handler runs against the list dialog that btnShow opens. It reads the four
                // cells of the first row into shown, then clicks and double-clicks a row to pick
                // it.
                Ui.OnDialog(list =>
                {
                    FpSpread grid = Ui.Get<FpSpread>(list, "fpsShowTime");
                    shown = Enumerable.Range(0, 4).Select(c => grid.ActiveSheet.Cells[0, c].Text).ToArray();
                    Ui.Click(grid, 20, 24 + 5);
                    Ui.Raise(grid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 20, 24 + 5, 0));
                });
                Ui.Get<Button>(form, "btnShow").PerformClick();
                string start = DateTime.Today.AddDays(30).ToString("yyyy/MM/dd");
                // The list's first row is 1002 / 東京物産, with a start date 30 days ahead and an
                // empty end date. After the pick, the main form shows that vendor and start date.
                Assert.Equal(new[] { "1002", "東京物産", start, "" }, shown);
                Assert.Equal("東京物産", Ui.Get<TextBox>(form, "txtPurchaserNM").Text);
                Assert.Equal(start, Ui.Get<TextBox>(form, "txtStartDate").Text);
                Assert.Equal(new[] { "全店|1|||木||||" }, List(form));
                Assert.Contains("一覧完了", Log());
            });
        }

        [Fact]
        public void ListDeleteAsksByStartDateAndDeletes_NoReservationsIsSaid()
        {
            Ui.Run(() =>
            {
                // A period for 1001 starting today is inserted. That makes one reservation in use,
                // which is why the first delete asks with a different question.
                Ui.Sql("INSERT INTO DepositOrderBook_Date VALUES (1001, CURDATE(), NULL)");
                var form = Ui.Open();
                Ui.OnDialog(list =>
                {
                    FpSpread grid = Ui.Get<FpSpread>(list, "fpsShowTime");
                    // Four OKs are queued, one for each message that the two deletes produce.
                    Ui.Answers(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.OK);
                    Ui.Click(grid, 20, 24 + 5);
                    Ui.Get<Button>(list, "btnDelete").PerformClick();
                    Ui.Click(grid, 20, 24 + 5);
                    Ui.Get<Button>(list, "btnDelete").PerformClick();
                    Ui.Get<Button>(list, "btnClose").PerformClick();
                });
                Ui.Get<Button>(form, "btnShow").PerformClick();
                Assert.Equal(new[] { "その予約を使用していますが、削除してよろしいですか？", "発注スケジュールを削除しました。",
                    "発注スケジュールを削除します。よろしいですか？", "発注スケジュールを削除しました。" }, Ui.Messages);
                // After both deletes, DepositOrderBook_Date and DepositOrderBook_Schedule are both
                // empty.
                Assert.Equal("0\t0", Ui.Sql("SELECT (SELECT COUNT(*) FROM DepositOrderBook_Date), (SELECT COUNT(*) FROM DepositOrderBook_Schedule)"));
                Assert.Contains("ベンダーCD：1002  ベンダー名：東京物産", Log());

                Ui.Messages.Clear();
                // A second Show with nothing left only says there are no reservations.
                Ui.Get<Button>(form, "btnShow").PerformClick();
                Assert.Equal(new[] { "予約情報はありません。" }, Ui.Messages);
            });
        }

        [Fact]
        public void StopAsksThenResetsScreenAndWorkTables_NoPurchaserIsRefused()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                // Without a purchaser, Stop is refused. Only the second Stop asks, and that one is
                // answered Yes.
                Ui.Get<Button>(form, "btnStop").PerformClick();
                Ui.Get<ExtComboBox>(form, "cboPurchaserCD").SelectedIndex = 0;
                Ui.Answers(DialogResult.Yes);
                Ui.Get<Button>(form, "btnStop").PerformClick();
                Assert.Equal(new[] { "仕入先を選択してください", "中止します、よろしいですか？" }, Ui.Messages);
                Assert.Equal("", Ui.Get<TextBox>(form, "txtPurchaserNM").Text);
                // After stopping, the vendor name is blank and wrkOrderBook_Schedule has no rows.
                Assert.Equal("0", Ui.Sql("SELECT COUNT(*) FROM wrkOrderBook_Schedule"));
            });
        }

        [Fact]
        public void CloseAsks_CancelStays_OkCloses()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                // Cancel must leave the form open. OK may either dispose or just hide the form,
                // and the assertion accepts both.
                Ui.Answers(DialogResult.Cancel);
                Ui.Get<Button>(form, "btnClose").PerformClick();
                Assert.True(form.Visible);
                Ui.Answers(DialogResult.OK);
                Ui.Get<Button>(form, "btnClose").PerformClick();
                Assert.True(form.IsDisposed || !form.Visible);
                Assert.Equal(new[] { "終了して、よろしいですか？", "終了して、よろしいですか？" }, Ui.Messages);
                Assert.Contains("予約スケジュール画面閉じる", Log());
            });
        }
    }
}
