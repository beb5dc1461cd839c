// Stand-in for TranType of the maker's class library: Transaction and Required run the command
// in a transaction, NONE and DataAccess run it as it is.
namespace TRIAL.WELLATRA.ClassLibrary
{
    public enum TranType
    {
        Transaction,
        Required,
        NONE,
        DataAccess
    }
}
