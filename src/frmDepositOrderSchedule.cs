/*
 * Holds the controls, message texts and working state of an order schedule reservation form. The
 * parts are a sheet grid, seven weekday radio buttons, combo boxes for purchaser, region, price
 * list, delivery destination and department, and register, print, delete, stop and close buttons.
 * The constructor that takes a user role builds the designer controls, then creates a log writer,
 * then stores the role. The parameterless constructor only builds the controls, so logWriter stays
 * null and strUserRole stays empty on that path. Dispose releases the designer component container
 * and then runs the base form's cleanup.
 */
using System.Data;
using System.Windows.Forms;

using TRIAL.WELLATRA.ClassLibrary;

namespace TRIAL.WELLATRA.OrderPurchase
{
    public partial class frmDepositOrderSchedule : System.Windows.Forms.Form
    {
        /// <summary>
        /// ディーラー名ラベル
        /// </summary>
        private System.Windows.Forms.Label labPurchaserNM;
        /// <summary>
        /// ディーラー名テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox txtPurchaserNM;
        /// <summary>
        /// LoginType
        /// </summary>
        private System.Windows.Forms.Label labLoginType;
        /// <summary>
        /// 画面名ラベル
        /// </summary>
        private System.Windows.Forms.Label labfrmHeader;
        /// <summary>
        /// These two check boxes have no summary; their captions come from designer code, not from
        /// this declaration.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTimesCorrespond;
        private System.Windows.Forms.CheckBox chkAppointmentCorrespond;
        private System.Windows.Forms.Label labRegionNM;
        private System.Windows.Forms.TextBox txtRegionNM;
        /// <summary>
        /// LABPriceList
        /// </summary>
        private System.Windows.Forms.Label LABPriceList;
        /// <summary>
        /// txtPriceListNM
        /// </summary>
        private System.Windows.Forms.TextBox txtPriceListNM;
        /// <summary>
        /// labDeliveryDestinationNM
        /// </summary>
        private System.Windows.Forms.Label labDeliveryDestinationNM;
        /// <summary>
        /// txtDeliveryDestinationNM
        /// </summary>
        private System.Windows.Forms.TextBox txtDeliveryDestinationNM;
        /// <summary>
        /// labDepNM
        /// </summary>
        private System.Windows.Forms.Label labDepNM;
        /// <summary>
        /// txtDepNM
        /// </summary>
        private System.Windows.Forms.TextBox txtDepNM;

        /// <summary>
        /// txtCatalogue
        /// </summary>
        private System.Windows.Forms.TextBox txtCatalogue;
        /// <summary>
        /// txtGroupCD
        /// </summary>
        private System.Windows.Forms.TextBox txtGroupCD;

        /// <summary>
        /// Numbered labels with generic names; what each one shows is set in designer code, not
        /// here.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labNumber;
        private System.Windows.Forms.Label labMail;
        private System.Windows.Forms.Label labTimesNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// fpsShow
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpsShow;

        /// <summary>
        /// fpsShow_Sheet1
        /// </summary>
        private FarPoint.Win.Spread.SheetView fpsShow_Sheet1;

        /// <summary>
        /// gboShow
        /// </summary>
        private System.Windows.Forms.GroupBox gboShow;

        /// <summary>
        /// btnRegist
        /// </summary>
        private System.Windows.Forms.Button btnRegist;

        /// <summary>
        /// btnPrint
        /// </summary>
        private System.Windows.Forms.Button btnPrint;

        /// <summary>
        /// btnDelete
        /// </summary>
        private System.Windows.Forms.Button btnDelete;

        /// <summary>
        /// btnStop
        /// </summary>
        private System.Windows.Forms.Button btnStop;

        /// <summary>
        /// btnClose
        /// </summary>
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// A further run of generic labels, numbered 5 to 20, with no text or role given in this
        /// declaration.
        /// </summary>
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        
        /// <summary>
        /// Only the constructor that takes a user role creates this writer, so any code using it
        /// must allow for null when the form was built with the parameterless constructor.
        /// </summary>
        private TRIAL.WELLATRA.ClassLibrary.LogFile logWriter;

        /// <summary>
        /// fpnouhinnList
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpnouhinnList;

        /// <summary>
        /// fpnouhinnList_Sheet1
        /// </summary>
        private FarPoint.Win.Spread.SheetView fpnouhinnList_Sheet1;

        /// <summary>
        /// EOS分類
        /// </summary>
        private System.Windows.Forms.TextBox txtEOSClassification;

        /// <summary>
        /// 時間
        /// </summary>
        private System.Windows.Forms.TextBox txtTime;

        /// <summary>
        /// メール受取時間
        /// </summary>
        private System.Windows.Forms.TextBox txtGetLetterTime;

        /// <summary>
        /// The seven weekday buttons are declared out of numeric order, so code that maps them to
        /// days must go by the number in each name, not by declaration order.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnOrderWeekday1;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday7;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday6;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday5;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday3;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday4;
        private System.Windows.Forms.RadioButton rbtnOrderWeekday2;


        /// <summary>
        /// cboPurchaserCD
        /// </summary>
        private TRE.Extensions.ExtComboBox cboPurchaserCD;
        /// <summary>
        /// Declared as a ListBox despite the txt prefix, so it holds items and a selected index
        /// rather than free text.
        /// </summary>
        private System.Windows.Forms.ListBox txtLoginType;
        private TRE.Extensions.ExtComboBox cboRegionCD;
        private TRE.Extensions.ExtComboBox cboPriceList;
        private TRE.Extensions.ExtComboBox cboDeliveryDestinationCD;
        private TRE.Extensions.ExtComboBox cboDepCD;
        /// <summary>
        /// cboTimes is an ExtComboBox, while cboNumberOfTimes below is a plain WinForms ComboBox,
        /// so the two may not offer the same members.
        /// </summary>
        private TRE.Extensions.ExtComboBox cboTimes;
        private System.Windows.Forms.TextBox txtEOSFAX;
        private System.Windows.Forms.Label labAppointmentCorrespond;
        private System.Windows.Forms.Label lblUserName;
        /// <summary>
        /// These code text boxes are separate controls from the combo boxes of the same subjects
        /// declared above.
        /// </summary>
        private System.Windows.Forms.TextBox txtDepCD;
        private System.Windows.Forms.TextBox txtNouHinCD;
        private System.Windows.Forms.TextBox txtPriceList;
        private System.Windows.Forms.TextBox txtRegionCD;
        private System.Windows.Forms.TextBox txtPurchaserCD;
        private System.Windows.Forms.ComboBox cboNumberOfTimes;
        #region プロパティ

        /// <summary>
        /// 所属site
        /// </summary>
        private string m_strDepCD = string.Empty;

        /// <summary>
        /// 会社CD
        /// </summary>
        private string m_strGroupCD = string.Empty;

        /// <summary>
        /// 地区
        /// </summary>
        private string m_strRegionCD = string.Empty;

        /// <summary>
        /// 配送店
        /// </summary>
        private string m_strDeliveryDestinationCD = string.Empty;

        /// <summary>
        /// 能力区分
        /// </summary>
        private int m_level = 0;

        /// <summary>
        /// カタログ
        /// </summary>
        private string m_strCatalogue = string.Empty;

        /// <summary>
        /// 価格表
        /// </summary>
        private string m_strPriceList = string.Empty;

        /// <summary>
        /// 発注種
        /// </summary>
        private string m_strOrderType = string.Empty;

        /// <summary>
        /// Keeps a start date as text, not as a DateTime, and starts as an empty string; it is a
        /// different member from the txtStartDate control.
        /// </summary>
        private string strStartDate = "";

        #endregion

        ///<summary>
        /// 初期化
        ///</summary>
        /// <param name="UserRole">ユーザー情報</param>
        public frmDepositOrderSchedule(string UserRole)
        {
            // Builds the controls first, then derives the log folder from the working directory,
            // not from the executable's location. For example, a current directory of C:\app\bin
            // gives parent C:\app and a log path of C:\app\Log.
            InitializeComponent();

            // ログを保存するパス
            string strLogPath = System.IO.Directory.GetCurrentDirectory();

            // 親のパス
            strLogPath = System.IO.Directory.GetParent(strLogPath).FullName;

            // 子供のパス
            logWriter = new TRIAL.WELLATRA.ClassLibrary.LogFile(strLogPath + "\\Log");

            // ユーザー情報
            strUserRole = UserRole;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public frmDepositOrderSchedule()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

        }

        /// <summary>
        /// Message text for an entered time that does not fit the two-part ××：×× form it asks for;
        /// note that the colon in the text is full-width.
        /// </summary>
        private string strTimesError = "入力した時間が間違いましたが　××：××の格式のようなをお願いします";
        /// <summary>
        /// Prompt text asking the user to select a supplier.
        /// </summary>
        private string strPurchaserCD = "仕入先を選択してください";

        /// <summary>
        /// Confirmation text asking whether it is all right to end.
        /// </summary>
        private string strCancel = "終了して、よろしいですか？";

        /// <summary>
        /// Confirmation before deleting an order schedule; the next string is the matching
        /// completion notice.
        /// </summary>
        private string strDelete = "発注スケジュールを削除します。よろしいですか？";
        private string strDeleted = "発注スケジュールを削除しました。";
        /// <summary>
        /// Text for the order schedule reservation heading.
        /// </summary>
        private string strLabel = "発注スケジュール予約";
        private System.Windows.Forms.Label labTimesCorrespond;
        private System.Windows.Forms.Button btnShow;
        /// <summary>
        /// Declared without an initializer, so it is null until some code assigns a table.
        /// </summary>
        private System.Data.DataTable ScheduleTable;
        /// <summary>
        /// Text meaning all stores, available as a destination name.
        /// </summary>
        private string strDestinationNM = "全店";

        /// <summary>
        /// Message text saying there is no data.
        /// </summary>
        private string strNoData = "データがないです";
        /// <summary>
        /// Start and end dates are held in text boxes, so their contents are strings that need
        /// parsing before any date comparison.
        /// </summary>
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.TextBox txtStartDate;
        /// <summary>
        /// Created during field initialization, so it exists under both constructors, unlike
        /// ScheduleTable.
        /// </summary>
        System.Data.DataSet ds = new System.Data.DataSet();

        /// <summary>
        /// Starts at 0; its name ties it to the login type list box, whose items come from outside
        /// this declaration.
        /// </summary>
        int intLoginTypeIndex = 0;

        /// <summary>
        /// チェック対象
        /// </summary>
        int intChkWeekDay = 1;

        /// <summary>
        /// 指定ユーザー情報
        /// </summary>
        string strUserRole = "";

        // 予約登録確認メッセージ
        private string strReserveLoginMessage = "予約を登録しますが、よろしいですか？";

        // 予約上書き確認メッセージ
        private string strReserveOverwriteMessage = "すでに別の予約がありますが、その予約を取り消して新規登録しますが、よろしいですか？";
        // 確認メッセージ情報
        private string strLoginMessage = "登録します、よろしいですか？";

        /// <summary>
        /// Completion notice that pairs with the strLoginMessage confirmation above.
        /// </summary>
        private string strLoginedMess = "登録しました";

        /// <summary>
        /// Windows フォーム デザイナで必要です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when Dispose is called explicitly (disposing is
            // true), not on the finalizer path.
            if (disposing)
            {
                // components starts as null and stays so unless designer code assigns it, so the
                // check avoids calling Dispose on null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whatever the value of disposing, so the base form always gets its own cleanup.
            base.Dispose(disposing);
        }
    }
}
