/*
 * Notification kinds, numbered 0 to 2 in declaration order.
 */
namespace PCRCore.Enumeradores
{
    public enum EnumTipoNotificacao
    {
        Geral,
        AlertaPcr,
        RetiraTopicRegiao
    }
}
