/*
 * Builds the schedule reservation report in code from what DepositSingleton holds: supplier, EOS
 * and period labels go into the page header, then eleven columns are laid out left to right, each
 * as a heading label in the header and a bound text box in the detail band, and the detail is
 * bound to one table of the singleton's DataSet.
 */
using System.Data;
using System.Drawing;
using DataDynamics.ActiveReports;

namespace TRIAL.WELLATRA.OrderPurchase
{
	/// <summary>
	/// 発注スケジュール予約の帳票：仕入先、EOS区分、変更期間と、仕入先のスケジュール一行ずつ
	/// </summary>
	public class rptDepositOrderSchedule : ActiveReport
	{
		/// <summary>
		/// 帳票の内容は btnPrint_Click が DepositSingleton に残した値から作る
		/// </summary>
		public rptDepositOrderSchedule()
		{
			DepositSingleton info = DepositSingleton.Instance;
			Font title = new Font("MS UI Gothic", 16f, FontStyle.Bold);
			Font bold = new Font("MS UI Gothic", 10f, FontStyle.Bold);

			this.PageHeader.Height = 130f;
			this.AddLabel(this.PageHeader, "発注スケジュール予約", null, 0f, 0f, 400f, title);
			this.AddLabel(this.PageHeader, "仕入先：" + info.strPurchaserCD + "　" + info.strPurchaserName, null, 0f, 40f, 400f, bold);
			this.AddLabel(this.PageHeader, "EOS区分：" + info.strEOSClassification, null, 420f, 40f, 200f, bold);
			this.AddLabel(this.PageHeader, "変更期間：" + info.strStartDate + " ～ " + info.strEndDate, null, 0f, 65f, 400f, bold);

			// 見出しと明細の列：便、登録タイプ、納品、送信時間、発注曜日ごとの最短納品日
			string[] heads = { "便", "登録タイプ", "納品", "送信", "日", "月", "火", "水", "木", "金", "土" };
			// heads, fields and widths are matched by index, so a column must be added to or
			// removed from all three arrays together.
			string[] fields = { "TimesID", "TypeName", "NohinText", "GetLetterTime", "Day1", "Day2", "Day3", "Day4", "Day5", "Day6", "Day7" };
			// x sums the widths as the loop runs, so the third column starts at 40 + 150 = 190 and
			// the whole row spans 850.
			float[] widths = { 40f, 150f, 250f, 60f, 50f, 50f, 50f, 50f, 50f, 50f, 50f };
			float x = 0f;
			this.Detail.Height = 22f;
			for (int i = 0; i < heads.Length; i++)
			{
				this.AddLabel(this.PageHeader, heads[i], null, x, 100f, widths[i], bold);
				this.AddLabel(this.Detail, null, fields[i], x, 0f, widths[i], null);
				x += widths[i];
			}

			if (info.ds != null)
				this.DataSource = info.ds.Tables["DepositOrdSchedsPurchChanInit"];
		}

		private void AddLabel(Section section, string text, string dataField, float x, float y, float width, Font font)
		{
			// A null dataField gives a fixed-text Label; any other value gives a TextBox bound to
			// that column.
			Label label = dataField == null ? new Label() : new TextBox();
			label.Text = text;
			label.DataField = dataField;
			label.Bounds = new RectangleF(x, y, width, 22f);
			if (font != null)
				label.Font = font;
			section.Controls.Add(label);
		}
	}
}
