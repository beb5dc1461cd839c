/*
 * Keeps one shared instance, created by the static constructor, whose public DataSet and five
 * string fields any caller can set and read.
 */
using System.Data;

namespace TRIAL.WELLATRA.OrderPurchase
{
	/// <summary>
	/// 単一クラス、入荷予定参照
	/// </summary>
	public class DepositSingleton 
    {
		private static DepositSingleton instance;

		public static DepositSingleton Instance	// 속성
		{
			get { if(instance == null) instance = new DepositSingleton(); return instance; }
		}
		static DepositSingleton()
		{
			instance = new DepositSingleton();
		}

		/// <summary>
		/// Public, so callers may also create separate objects that do not share the fields of
		/// Instance.
		/// </summary>
		public DepositSingleton()
		{

		}

		public DataSet ds;
		
		///発注先CD
		public string strPurchaserCD;
		
		///発注先名
		public string strPurchaserName;

		///EOS区分
		public string strEOSClassification;

		///取引開始日
		public string strStartDate;

		///取引終了日
		public string strEndDate;
	}
}
