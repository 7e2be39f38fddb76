/*
 * Same two view calls as IContractRegistrarView.IView, without IBaseView's callbacks.
 */
namespace PCRCore.Views
{
    public interface IRegistrarView
    {
        void MostrarErroCadastro(string mensagem);
        void NavegarParaTelaPrincipal();
    }
}
