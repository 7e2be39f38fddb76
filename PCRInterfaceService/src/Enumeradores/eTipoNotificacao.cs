/*
 * Notification kinds, numbered explicitly from zero, so Geral is the default.
 */
namespace PCRInterfaceService.Enumeradores
{
    public enum eTipoNotificacao
    {
        Geral = 0,
        AlertaPcr = 1,
        RetiraTopicRegiao = 2
    }
}
