/*
 * Two-state phone call status. Disconnected has the value 0, so it is the default.
 */
namespace PCRCore.Enumeradores
{
    public enum EnumPhoneCallState
    {
        /// <summary>
        /// Sem telefone
        /// </summary>
        Disconnected,

        /// <summary>
        /// Falando
        /// </summary>
        Connected,
    }
}
