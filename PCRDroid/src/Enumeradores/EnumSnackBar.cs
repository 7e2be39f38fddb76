/*
 * Snack bar message categories; Default, the first member, is the zero value.
 */
namespace PCRDroid.Enumeradores
{
    public enum EnumSnackBar
    {
        Default,
        ServidorException,
        GPS,
        Internet
    }
}
