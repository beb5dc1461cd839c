/*
 * The tests call private members of frmDepositOrderSchedule by name through Ui.Call and read its
 * fields with Ui.Get. They cover the send-time check, the mapping from a list row's type code to a
 * delete level and codes, the saving of unticked days, and the check for whether a schedule
 * exists.
 */
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using TRIAL.WELLATRA.OrderPurchase;
using Xunit;
using static Tests.ScheduleTests;

namespace Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void IsTimesTakesHoursUpTo24AndMinutesUpTo59AsHHColonMM()
        {
            Ui.Run(() =>
            {
                var form = new frmDepositOrderSchedule();
                foreach (string good in new[] { "09:30", "00:00", "24:00", "23:59" })
                    Assert.True((bool)Ui.Call(form, "IsTimes", good), good);
                foreach (string bad in new[] { "25:00", "10:60", "9-30", "09-30", "930", "", "09:300", "ab:cd" })
                    Assert.False((bool)Ui.Call(form, "IsTimes", bad), bad);
            });
        }

        [Fact]
        public void GetInfoMapsTypeCodesToDeleteLevelsAndReadsTheCodesTheTypeUses()
        {
            Ui.Run(() =>
            {
                var form = new frmDepositOrderSchedule();
                SheetView list = Ui.Get<FpSpread>(form, "fpsShow").ActiveSheet;
                // The codes skip 3 and 7. Row i must still give level i, so code 4 maps to level 3
                // and code 9 to level 7.
                int[] types = { 0, 1, 2, 4, 5, 6, 8, 9 };
                list.RowCount = types.Length;
                for (int i = 0; i < types.Length; i++)
                {
                    list.Cells[i, 0].Text = types[i].ToString();
                    // The number before the colon, 20, is what comes back as
                    // m_strDeliveryDestinationCD for codes 8 and 9.
                    list.Cells[i, 2].Text = "20:新宿店/青果";
                    for (int c = 11; c <= 15; c++)
                        list.Cells[i, c].Text = (c * 10).ToString();
                    // The active cell is moved to row i before getInfo, which reads the active
                    // row.
                    list.SetActiveCell(i, 2);
                    Ui.Call(form, "getInfo");
                    Assert.Equal(i, Ui.Get<int>(form, "m_level"));
                    string codes = string.Join(",", new[] { "m_strGroupCD", "m_strDepCD", "m_strRegionCD", "m_strCatalogue", "m_strPriceList", "m_strDeliveryDestinationCD" }
                        .Select(f => Ui.Get<string>(form, f)));
                    Assert.Equal(new[] { "-1,-1,-1,-1,-1,-1", "-1,-1,130,-1,-1,-1", "-1,-1,-1,140,150,-1", "110,120,-1,-1,-1,-1",
                        "110,120,130,-1,-1,-1", "110,120,-1,140,150,-1", "-1,-1,-1,-1,-1,20", "110,120,-1,-1,-1,20" }[i], codes);
                }
            });
        }

        [Fact]
        public void UntickedDaySendsNineNAndIsCleared_TheRoundColumnChangesNothing()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                PickWeekday(form, 2);
                Tick(form, 0, 4);
                Tick(form, 0, 6);
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                // Ordered by TimesID, round 1 must have only Delivery_6 set and round 2 only
                // Delivery_5.
                Assert.Equal("0\t0\t0\t0\t0\t1\t0\n0\t0\t0\t0\t1\t0\t0", Ui.Sql(
                    "SELECT Delivery_1, Delivery_2, Delivery_3, Delivery_4, Delivery_5, Delivery_6, Delivery_7 FROM wrkOrderBook_Schedule " +
                    "WHERE Schedulelevel = 0 AND OrderWeekday = 2 ORDER BY TimesID"));
            });
        }

        [Fact]
        public void CheckScheduleSeesTickedDaysAndSendTimes()
        {
            Ui.Run(() =>
            {
                var form = OpenWith(0);
                // A freshly opened schedule with nothing ticked counts as empty.
                Assert.False((bool)Ui.Call(form, "CheckSchedule"));
                Tick(form, 1, 1);
                Ui.Raise(Ui.Get<FpSpread>(form, "fpnouhinnList"), "OnLeave");
                Assert.True((bool)Ui.Call(form, "CheckSchedule"));

                form = OpenWith(1);
                TextBox time = Ui.Get<TextBox>(form, "txtGetLetterTime");
                time.Text = "11:00";
                // For OpenWith(1), a send time confirmed with Enter is enough for CheckSchedule to
                // return true.
                Ui.Raise(time, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.True((bool)Ui.Call(form, "CheckSchedule"));
            });
        }
    }
}
