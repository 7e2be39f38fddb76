/*
 * Registration contract: the listener registers the device with a key, and the view shows errors,
 * navigates, and toggles the register action.
 */
namespace PCRCore.Views
{
    public interface IContractRegistrarView
    {
        public interface IUserActionsListener
        {
            void RegistrarDispositivo(string chave);
        }
        public interface IView : IBaseView
        {
            void MostrarErroCadastro(string mensagem);
            void NavegarParaTelaPrincipal();

            void HabilitaRegistra();
            void DesabilitaRegistra();
        }
    }
}
