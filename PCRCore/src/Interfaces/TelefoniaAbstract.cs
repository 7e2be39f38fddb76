/*
 * Platform telephony that FacadeTelefonia holds: places a call to a number.
 */
namespace PCRCore.Interfaces
{
    public abstract class TelefoniaAbstract
    {
        public abstract bool MakeCall(string number, object args = null);
    }
}
