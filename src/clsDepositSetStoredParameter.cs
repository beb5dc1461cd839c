/*
 * Builds arrays of SqlParameter objects for stored procedure calls, with one overload per
 * parameter count and type layout. Every overload takes all the values first and then the
 * parameter names in the same order, and pairs value i with name i at array index i. Most
 * overloads type slot 0 as Int, slot 1 as VarChar and every later slot as Int. One eight-slot form
 * is all Int, and the nine- and eleven-slot string forms are all VarChar. The class keeps no state
 * and each call returns a new array, so one instance can serve any number of calls.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

/// <summary>
/// 입고예정 이력
/// </summary>
namespace TRIAL.WELLATRA.OrderPurchase {
    /// <summary>
	///入荷予定照会のパラメータ
	/// </summary>
    public class clsDepositSetStoredParameter {

		/// <summary>
		/// Empty constructor; the class has no fields, so every instance behaves the same.
		/// </summary>
		public clsDepositSetStoredParameter() {}

	  	/// <summary>
	  	/// Empty finalizer with nothing to release, since no call leaves anything held on the
	  	/// object.
	  	/// </summary>
	  	~clsDepositSetStoredParameter() {}

		#region 入荷予定照会Stored_Procedure 사용하는 Function

	  /// <summary>
	  /// [入荷予定 1] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intParameterValue ,  string strStoredparameter)
	  {   			
		// Single-slot layout: the array length equals the number of values, and index 0 holds the
		// only parameter. For example, passing 5 and "@id" returns one Int parameter named "@id"
		// with value 5.
		SqlParameter[] arrSqlParameter = new SqlParameter[1]; 

		// The name is used exactly as given, so it must match the stored procedure's parameter
		// name character for character.
		arrSqlParameter[0] = new SqlParameter(strStoredparameter, SqlDbType.Int);
		// The int is boxed into Value; an Int parameter holds any 32-bit value, so no range check
		// is needed here.
		arrSqlParameter[0].Value = intParameterValue;											

		// The caller owns the returned array; nothing in this class keeps a reference to it.
		return arrSqlParameter;
	  }

	  /// <summary>
	  /// [入荷予定 2] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue, 
		  string strFirstStoredparameter,  string strSecStoredparameter)
	  {
		  
		  // Two-slot layout: the values come as int then string, and the names follow in that
		  // order. Calling with 5, "A01", "@id", "@code" gives index 0 = Int "@id" 5 and index 1 =
		  // VarChar "@code" "A01".
		  SqlParameter[] arrSqlParameter = new SqlParameter[2]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  // No Size is set, so the VarChar length comes from the string at execution. A null
		  // string is stored as null rather than DBNull.Value, and SqlClient then treats the
		  // parameter as not supplied instead of sending SQL NULL.
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  // The array has no empty slots: both indices were filled above, in the same order as the
		  // name arguments.
		  return arrSqlParameter;
	  }

	  /// <summary>
	  /// [入荷予定 5] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter,
		  string strFourthStoredparameter,  string strFifthStoredparameter)
	  {
		  
		  // Five-slot layout: int, string, then three ints, with the five names after all five
		  // values. Because the names are separate positional string arguments, two names given in
		  // swapped positions still compile but bind each name to the other's value.
		  SqlParameter[] arrSqlParameter = new SqlParameter[5]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  // Slots 2 to 4 repeat the Int pattern; only slot 1 is text in this layout.
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;	
		  
		  return arrSqlParameter;
	  }

	  /// <summary>
	  /// [入荷予定 6] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  int  intSixthParameterValue,
		  string strFirstStoredparameter,  string strSecStoredparameter, string strThirdStoredparameter,
		  string strFourthStoredparameter, string strFifthStoredparameter, string strSixthStoredparameter)
	  {
		  
		  // Six-slot layout: the five-slot pattern plus one more Int at index 5. Adding a value in
		  // any of these forms means adding its name at the end of the name list as well, or the
		  // pairs shift.
		  SqlParameter[] arrSqlParameter = new SqlParameter[6]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;
		  
		  // Index 5 is the last slot; the array length is fixed at 6 above, so a seventh value
		  // needs a different overload.
		  arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[5].Value = intSixthParameterValue;	
		  
		  return arrSqlParameter;
	  
	  }

	  /// <summary>
	  /// [入荷予定 7] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  int  intSixthParameterValue, int  intSeventhParameterValue, string strFirstStoredparameter, 
		  string strSecStoredparameter, string strThirdStoredparameter, string strFourthStoredparameter,
		  string strFifthStoredparameter,string strSixthStoredparameter, string strSeventhStoredparameter)
	  {
		  
		  // Seven-slot layout: int, string, then five ints. With values 1, "X", 2, 3, 4, 5, 6 the
		  // array holds Int 1, VarChar "X", then Int 2 through 6 at indices 2 to 6.
		  SqlParameter[] arrSqlParameter = new SqlParameter[7]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;
		  
		  arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[5].Value = intSixthParameterValue;	
		  
		  // Index 6 takes the seventh value and the seventh name, filling the array of length 7.
		  arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.Int);
		  arrSqlParameter[6].Value = intSeventhParameterValue;	  

		  return arrSqlParameter;
	  
	  }

	  /// <summary>
	  /// [入荷予定 8] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  int  intSixthParameterValue,  int  intSeventhParameterValue, int  intEighthParameterValue,
		  string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter, 
		  string strFourthStoredparameter, string strFifthStoredparameter,string strSixthStoredparameter, 
		  string strSeventhStoredparameter, string strEighthStoredparameter)
	  {
		  
		  // Eight-slot layout with a string at index 1. The next overload has the same counts but
		  // an int second value, and the compiler picks between the two by the type of the second
		  // argument alone.
		  SqlParameter[] arrSqlParameter = new SqlParameter[8]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;
		  
		  arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[5].Value = intSixthParameterValue;	
		  
		  arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.Int);
		  arrSqlParameter[6].Value = intSeventhParameterValue;
		  
		  // Index 7 is the final slot of this eight-slot form.
		  arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[7].Value = intEighthParameterValue;	
		  
		  return arrSqlParameter;
	  
	  }

	  /// <summary>
	  /// [入荷予定 8] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, int  intSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  int  intSixthParameterValue,  int  intSeventhParameterValue, int  intEighthParameterValue,
		  string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter, 
		  string strFourthStoredparameter, string strFifthStoredparameter,string strSixthStoredparameter, 
		  string strSeventhStoredparameter, string strEighthStoredparameter)
	  {
		  
		  // All-Int eight-slot layout, differing from the form above only in slot 1. Passing 10 as
		  // the second argument selects this overload and sends an Int; passing "10" selects the
		  // other and sends VarChar text, so the database type follows the caller's argument type.
		  SqlParameter[] arrSqlParameter = new SqlParameter[8]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  // Slot 1 is Int only in this form; every other int-first overload types slot 1 as
		  // VarChar.
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.Int);
		  arrSqlParameter[1].Value = intSecParameterValue;			
		  
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;
		  
		  arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[5].Value = intSixthParameterValue;	
		  
		  arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.Int);
		  arrSqlParameter[6].Value = intSeventhParameterValue;
		  
		  arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[7].Value = intEighthParameterValue;	
		  
		  return arrSqlParameter;
	  
	  }

	  /// <summary>
	  /// [入荷予定 9] の修正Parameter
	  /// </summary>
	  public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
		  int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
		  int  intSixthParameterValue,  int  intSeventhParameterValue, int  intEighthParameterValue,
		  int  intNinthParameterValue,
		  string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter, 
		  string strFourthStoredparameter, string strFifthStoredparameter,string strSixthStoredparameter, 
		  string strSeventhStoredparameter, string strEighthStoredparameter, string strNinthStoredparameter)
	  {
		  
		  // Nine-slot layout: int, string, then seven ints. A call with nine string values
		  // resolves instead to the all-VarChar overload below, which has the same count but
		  // different types.
		  SqlParameter[] arrSqlParameter = new SqlParameter[9]; 
		  
		  arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
		  arrSqlParameter[0].Value = intFirstParameterValue;	
		  
		  arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
		  arrSqlParameter[1].Value = strSecParameterValue;			
		  
		  arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
		  arrSqlParameter[2].Value = intThirdParameterValue;	
		  
		  arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[3].Value = intFourthParameterValue;	
		  
		  arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[4].Value = intFifthParameterValue;
		  
		  arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[5].Value = intSixthParameterValue;	
		  
		  arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.Int);
		  arrSqlParameter[6].Value = intSeventhParameterValue;
		  
		  arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[7].Value = intEighthParameterValue;	
		  
		  // Index 8 pairs the ninth value with the ninth name, so the array of length 9 has no
		  // null slots.
		  arrSqlParameter[8] = new SqlParameter(strNinthStoredparameter, SqlDbType.Int);
		  arrSqlParameter[8].Value = intNinthParameterValue;	

		  return arrSqlParameter;
	  
	  }


		/// <summary>
		/// [入荷予定 9] の修正Parameter
		/// </summary>
		public SqlParameter[] setDepositSqlParameter(string strFirstParameterValue, string strSecParameterValue,
			string strThirdParameterValue, string strFourthParameterValue,
			string strFifthParameterValue, string strSixthParameterValue,
			string strSeventhParameterValue, string strEighthParameterValue,
			string strNinthParameterValue, string strFirstStoredparameter,
			string strSecStoredparameter, string strThirdStoredparameter, 
			string strFourthStoredparameter, string strFifthStoredparameter,
			string strSixthStoredparameter, string strSeventhStoredparameter, 
			string strEighthStoredparameter, string strNinthStoredparameter)
		{
		  
			// Every value and every parameter in this overload is VarChar, so the procedure receives
			// text and any numeric conversion happens on the server side.
			SqlParameter[] arrSqlParameter = new SqlParameter[9]; 
		  
			// Because every argument here is a string, a name passed in a value position, or a
			// value in a name position, compiles without error and only fails or binds wrongly at
			// execution. A null value is stored as null, so that parameter counts as not supplied.
			arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[0].Value = strFirstParameterValue;	
		  
			arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[1].Value = strSecParameterValue;			
		  
			arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[2].Value = strThirdParameterValue;	
		  
			arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[3].Value = strFourthParameterValue;	
		  
			arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[4].Value = strFifthParameterValue;
		  
			arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[5].Value = strSixthParameterValue;	
		  
			arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[6].Value = strSeventhParameterValue;
		  
			arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[7].Value = strEighthParameterValue;	
		  
			arrSqlParameter[8] = new SqlParameter(strNinthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[8].Value = strNinthParameterValue;	

			return arrSqlParameter;
		}
		
		/// <summary>
		/// [入荷予定 10] の修正Parameter
		/// </summary>
		public SqlParameter[] setDepositSqlParameter(int  intFirstParameterValue, string strSecParameterValue,
			int  intThirdParameterValue,  int  intFourthParameterValue,  int  intFifthParameterValue,
			int  intSixthParameterValue,  int  intSeventhParameterValue, int  intEighthParameterValue,
			int  intNinthParameterValue, int  intTenthParameterValue,
			string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter, 
			string strFourthStoredparameter, string strFifthStoredparameter,string strSixthStoredparameter, 
			string strSeventhStoredparameter, string strEighthStoredparameter, string strNinthStoredparameter,
			string strTenthStoredparameter)
		{
		  
			// Ten-slot layout: int, string, then eight ints, the longest of the mixed forms. For
			// instance, values 1, "X" and 2 to 9 give Int 1 at index 0, VarChar "X" at index 1 and
			// Int 2 to 9 at indices 2 to 9.
			SqlParameter[] arrSqlParameter = new SqlParameter[10]; 
		  
			arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.Int);
			arrSqlParameter[0].Value = intFirstParameterValue;	
		  
			arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[1].Value = strSecParameterValue;			
		  
			arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.Int);
			arrSqlParameter[2].Value = intThirdParameterValue;	
		  
			arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.Int);
			arrSqlParameter[3].Value = intFourthParameterValue;	
		  
			arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.Int);
			arrSqlParameter[4].Value = intFifthParameterValue;
		  
			arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.Int);
			arrSqlParameter[5].Value = intSixthParameterValue;	
		  
			arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.Int);
			arrSqlParameter[6].Value = intSeventhParameterValue;
		  
			arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.Int);
			arrSqlParameter[7].Value = intEighthParameterValue;	
		  
			arrSqlParameter[8] = new SqlParameter(strNinthStoredparameter, SqlDbType.Int);
			arrSqlParameter[8].Value = intNinthParameterValue;	
		  
			// Index 9 is the tenth and last slot of the array of length 10.
			arrSqlParameter[9] = new SqlParameter(strTenthStoredparameter, SqlDbType.Int);
			arrSqlParameter[9].Value = intTenthParameterValue;	

			return arrSqlParameter;
		}

		/// <summary>
		/// [入荷予定 11] の修正Parameter
		/// </summary>
		public SqlParameter[] setDepositSqlParameter(string strFirstParameterValue, string strSecParameterValue,
			string strThirdParameterValue, string strFourthParameterValue,
			string strFifthParameterValue, string strSixthParameterValue,
			string strSeventhParameterValue, string strEighthParameterValue,
			string strNinthParameterValue,  string strTenthParameterValue,
			string strEleventhParameterValue,
			string strFirstStoredparameter,  string strSecStoredparameter,  string strThirdStoredparameter, 
			string strFourthStoredparameter, string strFifthStoredparameter,string strSixthStoredparameter, 
			string strSeventhStoredparameter, string strEighthStoredparameter, string strNinthStoredparameter,
			string strTenthStoredparameter, string strEleventhStoredparameter)
		{
		  
			// Eleven-value layout where every slot is VarChar, as in the nine-string form.
			SqlParameter[] arrSqlParameter = new SqlParameter[11]; 
		  
			// Eleven-slot layout with no Int slots, so numbers must be passed as text, for example
			// "12" rather than 12. The compiler chooses between the two all-string overloads by
			// argument count: 18 strings select the nine-slot form and 22 select this one.
			arrSqlParameter[0] = new SqlParameter(strFirstStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[0].Value = strFirstParameterValue;	
		  
			arrSqlParameter[1] = new SqlParameter(strSecStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[1].Value = strSecParameterValue;			
		  
			arrSqlParameter[2] = new SqlParameter(strThirdStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[2].Value = strThirdParameterValue;	
		  
			arrSqlParameter[3] = new SqlParameter(strFourthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[3].Value = strFourthParameterValue;	
		  
			arrSqlParameter[4] = new SqlParameter(strFifthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[4].Value = strFifthParameterValue;
		  
			arrSqlParameter[5] = new SqlParameter(strSixthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[5].Value = strSixthParameterValue;	
		  
			arrSqlParameter[6] = new SqlParameter(strSeventhStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[6].Value = strSeventhParameterValue;
		  
			arrSqlParameter[7] = new SqlParameter(strEighthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[7].Value = strEighthParameterValue;	
		  
			arrSqlParameter[8] = new SqlParameter(strNinthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[8].Value = strNinthParameterValue;	
		  
			arrSqlParameter[9] = new SqlParameter(strTenthStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[9].Value = strTenthParameterValue;	
		  
			// Index 10 is the last slot of the array of length 11; it pairs the eleventh value
			// with the eleventh name.
			arrSqlParameter[10] = new SqlParameter(strEleventhStoredparameter, SqlDbType.VarChar);
			arrSqlParameter[10].Value = strEleventhParameterValue;


			// As in every overload, a new array is returned and nothing is cached between calls.
			return arrSqlParameter;
		}		
		#endregion End of Method.
	}	
}
