/*
 * Drives the deposit order schedule form as a user would, by selecting combo entries, typing
 * codes, raising validation or leave events and clicking grid cells. It then checks the purchaser
 * fields, the group list and the per-round delivery grid against the seeded database. Each test
 * runs inside Ui.Run, so it starts from the seed on the UI thread with empty message and answer
 * queues. Message boxes the form raises are read back from Ui.Messages in the order they appeared.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using TRE.Extensions;
using TRIAL.WELLATRA.OrderPurchase;
using Xunit;

namespace Tests
{
    /// <summary>Choosing a purchaser and editing its schedule.</summary>
    public class ScheduleTests
    {
        /// <summary>
        /// Selecting an index of the purchaser combo is what loads that purchaser; index 0 is
        /// expected to be the purchaser whose code is 1001.
        /// </summary>
        internal static frmDepositOrderSchedule OpenWith(int vendorIndex)
        {
            frmDepositOrderSchedule form = Ui.Open();
            Ui.Get<ExtComboBox>(form, "cboPurchaserCD").SelectedIndex = vendorIndex;
            return form;
        }

        /// <summary>
        /// Returns one string per sheet row, made of the Text of the requested columns joined with
        /// "|", so an empty cell shows as nothing between two bars, as in "全店|1||水|||||".
        /// </summary>
        internal static string[] Rows(frmDepositOrderSchedule form, string grid, params int[] columns)
        {
            SheetView sheet = Ui.Get<FpSpread>(form, grid).ActiveSheet;
            return Enumerable.Range(0, sheet.RowCount)
                .Select(r => string.Join("|", columns.Select(c => sheet.Cells[r, c].Text))).ToArray();
        }

        internal static string[] List(frmDepositOrderSchedule form)
        {
            // Columns 2 to 10 of the list sheet; the assertions read column 2 as the group name
            // and column 3 as the round number.
            return Rows(form, "fpsShow", 2, 3, 4, 5, 6, 7, 8, 9, 10);
        }

        /// <summary>Clicks a row of the list, or a day of the delivery grid (208 wide as designed, first column 16).</summary>
        internal static void ClickList(frmDepositOrderSchedule form, int row)
        {
            // Aims at x 50 and, from the top of the list control, 24 pixels down, then 20 per row,
            // then 5 into the row, so row 2 is clicked at y 69; the events are raised directly, so
            // no real mouse is involved.
            Ui.Click(Ui.Get<FpSpread>(form, "fpsShow"), 50, 24 + row * 20 + 5);
        }

        internal static void Tick(frmDepositOrderSchedule form, int row, int weekday)
        {
            FpSpread grid = Ui.Get<FpSpread>(form, "fpnouhinnList");
            // The x is the centre of a day column in design pixels scaled to the grid's real
            // width: the column starts at 16 + (weekday - 1) * 24 and its centre is 12 further, so
            // weekday 3 gives 76, which becomes 152 on a grid 416 wide; clicking toggles the cell
            // rather than setting it.
            Ui.Click(grid, (int)((16 + (weekday - 1) * 24 + 12) * grid.Width / 208f), row * 20 + 5);
        }

        internal static void PickWeekday(frmDepositOrderSchedule form, int weekday)
        {
            RadioButton button = Ui.Get<RadioButton>(form, "rbtnOrderWeekday" + weekday);
            button.PerformClick();
            // Leave is raised after the click so that handlers tied to leaving the button run as
            // well, as they would when focus moves away.
            Ui.Raise(button, "OnLeave");
        }

        [Fact]
        public void PurchaserFromListLoadsItsSchedule()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                Assert.Equal("1001", Ui.Get<TextBox>(form, "txtPurchaserCD").Text);
                Assert.Equal("北海食品", Ui.Get<TextBox>(form, "txtPurchaserNM").Text);
                Assert.Equal("EOS", Ui.Get<TextBox>(form, "txtEOSClassification").Text);
                Assert.True(Ui.Get<CheckBox>(form, "chkTimesCorrespond").Checked);
                Assert.False(Ui.Get<CheckBox>(form, "chkAppointmentCorrespond").Checked);
                Assert.Equal("2", Ui.Get<ComboBox>(form, "cboNumberOfTimes").Text);
                Assert.Equal("09:00", Ui.Get<TextBox>(form, "txtTime").Text);
                Assert.Equal("", Ui.Get<TextBox>(form, "txtStartDate").Text);
                // Two groups, each with one row per round, because this purchaser has two
                // deliveries a day.
                Assert.Equal(new[] { "全店|1||水|||||", "全店|2||木|||||", "北海道|1||金|||||", "北海道|2|||||||" }, List(form));
                // With no weekday picked yet, neither round has any day column ticked.
                Assert.Equal(new[] { "1|False|False|False|False|False|False|False", "2|False|False|False|False|False|False|False" },
                    Rows(form, "fpnouhinnList", 0, 1, 2, 3, 4, 5, 6, 7));
                // Loading must raise no message box; Ui.Messages collects the text of each one the
                // timer answers.
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void TypedPurchaserCodeLoadsItsReservation_UnknownCodeIsRefused()
        {
            Ui.Run(() =>
            {
                var form = Ui.Open();
                TextBox code = Ui.Get<TextBox>(form, "txtPurchaserCD");
                code.Text = "1002";
                // Assigning Text does not validate by itself; raising OnValidated runs the form's
                // code lookup as leaving the box would.
                Ui.Raise(code, "OnValidated");
                Assert.Equal("東京物産", Ui.Get<TextBox>(form, "txtPurchaserNM").Text);
                Assert.True(Ui.Get<CheckBox>(form, "chkAppointmentCorrespond").Checked);
                // This purchaser's start date is expected thirty days after the day the test runs,
                // so the expected text is computed from DateTime.Today.
                Assert.Equal(DateTime.Today.AddDays(30).ToString("yyyy/MM/dd"), Ui.Get<TextBox>(form, "txtStartDate").Text);
                Assert.Equal(new[] { "全店|1|||木||||" }, List(form));

                // An unknown code raises exactly one message box and clears both the code and the
                // name.
                code.Text = "9999";
                Ui.Raise(code, "OnValidated");
                Assert.Equal(new[] { "仕入先CDがない" }, Ui.Messages);
                Assert.Equal("", code.Text);
                Assert.Equal("", Ui.Get<TextBox>(form, "txtPurchaserNM").Text);
            });
        }

        [Fact]
        public void OrderTypeEnablesItsSelectors()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                // Order type index 9 is expected to enable the department and destination
                // selectors and the department code box while leaving the region selector
                // disabled.
                Ui.Get<ListBox>(form, "txtLoginType").SelectedIndex = 9;
                ExtComboBox departments = Ui.Get<ExtComboBox>(form, "cboDepCD");
                ExtComboBox stores = Ui.Get<ExtComboBox>(form, "cboDeliveryDestinationCD");
                Assert.True(departments.Enabled && stores.Enabled && Ui.Get<TextBox>(form, "txtDepCD").Enabled);
                Assert.False(Ui.Get<ExtComboBox>(form, "cboRegionCD").Enabled);
                Assert.Equal(new[] { "1", "2", "10" }, departments.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(3, stores.Items.Count);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void RegionFromListAddsItsGroupAndHighlightsIt_TypedUnknownRegionIsRefused()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                // Order type index 1 enables the region selector; picking region 1 appends one
                // list row per round, six rows in all.
                Ui.Get<ListBox>(form, "txtLoginType").SelectedIndex = 1;
                Ui.Get<ExtComboBox>(form, "cboRegionCD").SelectedIndex = 1;
                Assert.Equal("関東", Ui.Get<TextBox>(form, "txtRegionNM").Text);
                Assert.Equal(new[] { "全店|1", "全店|2", "北海道|1", "北海道|2", "関東|1", "関東|2" }, Rows(form, "fpsShow", 2, 3));
                SheetView list = Ui.Get<FpSpread>(form, "fpsShow").ActiveSheet;
                // The last row of the newly added group, index 5, becomes the active row and gets
                // the highlight color.
                Assert.Equal(5, list.ActiveRowIndex);
                Assert.Equal(System.Drawing.Color.FromArgb(135, 206, 250).ToArgb(), list.Rows[5].BackColor.ToArgb());

                TextBox code = Ui.Get<TextBox>(form, "txtRegionCD");
                code.Text = "3";
                Ui.Raise(code, "OnValidated");
                // A typed region code is validated like the purchaser code: 3 adds its group, and
                // 9 is unknown and gives one message.
                Assert.Contains("関西|1", Rows(form, "fpsShow", 2, 3));
                code.Text = "9";
                Ui.Raise(code, "OnValidated");
                Assert.Equal(new[] { "地域CDがない" }, Ui.Messages);
            });
        }

        [Fact]
        public void PriceListDepartmentAndDeliveryDestinationAddTheirGroups()
        {
            Ui.Run(() =>
            {
                // Each group added here gets a single row, so this purchaser is expected to have
                // one round; column 0 of each row holds the order type index that added it.
                var form = OpenWith(2);
                ListBox types = Ui.Get<ListBox>(form, "txtLoginType");
                types.SelectedIndex = 2;
                Ui.Get<ExtComboBox>(form, "cboPriceList").SelectedIndex = 1;
                types.SelectedIndex = 4;
                TextBox department = Ui.Get<TextBox>(form, "txtDepCD");
                department.Text = "010";
                // The department code is taken on Leave, not on Validated.
                Ui.Raise(department, "OnLeave");
                types.SelectedIndex = 9;
                Ui.Get<ExtComboBox>(form, "cboDepCD").SelectedIndex = 0;
                Ui.Get<ExtComboBox>(form, "cboDeliveryDestinationCD").SelectedIndex = 1;
                Assert.Equal(new[] { "0|全店", "2|特売売価", "4|洗剤", "9|20:新宿店/青果" }, Rows(form, "fpsShow", 0, 2));
                // The active row follows the last added group, which is row 3.
                Assert.Equal(3, Ui.Get<FpSpread>(form, "fpsShow").ActiveSheet.ActiveRowIndex);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void DeliveriesPerDayAddAndDropRoundsEverywhere()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                ComboBox number = Ui.Get<ComboBox>(form, "cboNumberOfTimes");
                // Index 2 means three rounds, so every group gains a third row and the round combo
                // offers three entries; index 0 then trims every group back to round 1.
                number.SelectedIndex = 2;
                Assert.Equal(new[] { "全店|1", "全店|2", "全店|3", "北海道|1", "北海道|2", "北海道|3" }, Rows(form, "fpsShow", 2, 3));
                Assert.Equal(3, Ui.Get<ExtComboBox>(form, "cboTimes").Items.Count);
                number.SelectedIndex = 0;
                Assert.Equal(new[] { "全店|1", "北海道|1" }, Rows(form, "fpsShow", 2, 3));
                Assert.Equal(1, Ui.Get<ExtComboBox>(form, "cboTimes").Items.Count);
            });
        }

        [Fact]
        public void SendTimeIsSavedOnEnter_BadTimesWarn()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                ExtComboBox round = Ui.Get<ExtComboBox>(form, "cboTimes");
                // Setting the round combo's Text selects round 2 and shows its stored time, 15:00
                // in the seed.
                round.Text = "2";
                Assert.Equal("15:00", Ui.Get<TextBox>(form, "txtTime").Text);
                TextBox time = Ui.Get<TextBox>(form, "txtGetLetterTime");
                time.Text = "16:30";
                // The send time is stored only on Enter, a KeyPress of '\r'; switching the round
                // away and back proves it was saved and not just shown.
                Ui.Raise(time, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal("16:30", Ui.Get<TextBox>(form, "txtTime").Text);
                round.Text = "1";
                round.Text = "2";
                Assert.Equal("16:30", Ui.Get<TextBox>(form, "txtTime").Text);
                // An hour above 23 and a value without a colon each give one warning starting with
                // the same text; the count ignores any other message.
                foreach (string bad in new[] { "25:00", "9-30" })
                {
                    time.Text = bad;
                    Ui.Raise(time, "OnKeyPress", new KeyPressEventArgs('\r'));
                }
                Assert.Equal(2, Ui.Messages.Count(m => m.StartsWith("入力した時間が間違いました")));
            });
        }

        [Fact]
        public void WeekdayShowsItsDeliveries_TickedDaysAreSavedOnLeave()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                PickWeekday(form, 2);
                // With weekday 2 picked, round 1 shows day column 4 ticked.
                Assert.Equal(new[] { "1|False|False|False|True", "2|False|False|False|False" }, Rows(form, "fpnouhinnList", 0, 1, 2, 3, 4));
                // Because clicks toggle, ticking columns 3 and 4 of round 1 moves its day from 4
                // to 3, and round 2 gains column 7.
                Tick(form, 0, 3);
                Tick(form, 0, 4);
                Tick(form, 1, 7);
                // Nothing is stored until the grid's Leave; picking weekday 1 and then 2 again
                // reloads the grid from what was saved.
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                PickWeekday(form, 1);
                PickWeekday(form, 2);
                Assert.Equal(new[] { "1|False|False|True|False", "2|False|False|False|False" }, Rows(form, "fpnouhinnList", 0, 1, 2, 3, 4));
                // Only the first four list fields are compared; round 1's day in the list changes,
                // and round 2's ticked column 7 shows in the grid.
                Assert.Equal(new[] { "全店|1||火", "全店|2||木" }, List(form).Take(2).Select(r => string.Join("|", r.Split('|').Take(4))));
                Assert.Equal("True", Rows(form, "fpnouhinnList", 7)[1]);
            });
        }

        [Fact]
        public void ClickedRowLoadsItsDeliveries_TickingThenSavesToThatGroup()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                Ui.Get<ListBox>(form, "txtLoginType").SelectedIndex = 2;
                // Adds the price list group as rows 4 and 5, after the two seeded groups.
                Ui.Get<ExtComboBox>(form, "cboPriceList").SelectedIndex = 0;
                PickWeekday(form, 2);
                // Clicking list row 2 highlights it and loads that row's group deliveries, whose
                // round 1 has column 6 ticked.
                ClickList(form, 2);
                Assert.Equal(System.Drawing.Color.FromArgb(135, 206, 250).ToArgb(), Ui.Get<FpSpread>(form, "fpsShow").ActiveSheet.Rows[2].BackColor.ToArgb());
                Assert.Equal(new[] { "1|False|False|False|False|False|True|False", "2|False|False|False|False|False|False|False" },
                    Rows(form, "fpnouhinnList", 0, 1, 2, 3, 4, 5, 6, 7));

                ClickList(form, 4);
                // Row 4 is the first row of the newly added price list group.
                Assert.Equal("標準売価", Rows(form, "fpsShow", 2)[4]);
                // Ticking column 2 of round 1 and then leaving the grid saves to the clicked group
                // only; the rows of the other groups stay as seeded.
                Tick(form, 0, 2);
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                PickWeekday(form, 2);
                Assert.Equal(new[] { "全店|1||水", "全店|2||木", "北海道|1||金", "北海道|2||", "標準売価|1||月", "標準売価|2||" },
                    List(form).Select(r => string.Join("|", r.Split('|').Take(4))));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void ChangePeriodIsReformatted_PastOrderedOrBadDatesWarnAndClear()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                TextBox start = Ui.Get<TextBox>(form, "txtStartDate");
                TextBox end = Ui.Get<TextBox>(form, "txtEndDate");
                // Five days ahead keeps the start date valid.
                DateTime day = DateTime.Today.AddDays(5);
                // Built without zero padding of month and day, which Leave rewrites as yyyy/MM/dd.
                start.Text = day.Year + "/" + day.Month + "/" + day.Day;
                Ui.Raise(start, "OnLeave");
                Assert.Equal(day.ToString("yyyy/MM/dd"), start.Text);
                // An end date one day before the start is refused and cleared.
                end.Text = day.AddDays(-1).ToString("yyyy/MM/dd");
                Ui.Raise(end, "OnLeave");
                Assert.Equal("", end.Text);
                // A start date of today is refused as well and cleared.
                start.Text = DateTime.Today.ToString("yyyy/MM/dd");
                Ui.Raise(start, "OnLeave");
                Assert.Equal("", start.Text);
                // Month 13 and day 45 cannot be parsed, so the end date is cleared.
                end.Text = "2026/13/45";
                Ui.Raise(end, "OnLeave");
                Assert.Equal("", end.Text);
                // Each of the three refusals gives one message, in the order they happened.
                Assert.Equal(new[] { "変更日より後の日付を設定してください。", "今日以降の日付を入力してください。", "日付の設定が正しくありません。" }, Ui.Messages);
            });
        }
    }
}
