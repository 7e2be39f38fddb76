/*
 * Message codes (200s for session, permission, credential and validation cases, 300 for error) and
 * mobile operating systems.
 */
namespace SAPHGestaoInterfaceService.Enumeradores
{
    public enum eCodigoMensagem
    {
        Indefinido = 0,
        SessaoExpirada = 200,
        PermissaoNegada = 201,
        UsuarioSenhaInexistente = 202,
        ValidationException = 203,
        Erro = 300
    }

    public enum eSistemaOperacional
    {
        Indefinido = 0,
        Android = 1,
        iOS = 2
    }
}
